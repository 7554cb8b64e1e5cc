using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Image color. The values rise from BW through Grayscale to Color, and combine as flags
    /// when a set of colors is meant. Bitonal and BlackAndWhite are other names of BW.
    /// </summary>
    [Flags]
    public enum ColorMode
    {
        None = 0,
        BW = 1,
        Bitonal = BW,
        BlackAndWhite = BW,
        Grayscale = 2,
        Color = 4,
        /// <summary>
        /// Whatever the scanner gives by default.
        /// </summary>
        DefaultColor = 8,
    }
}
