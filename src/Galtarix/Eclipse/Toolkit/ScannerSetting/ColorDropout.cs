namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// The color the scanner drops out of BW and grayscale images.
    /// </summary>
    public enum ColorDropout
    {
        None,
        Red,
        Green,
        Blue,
    }

    /// <summary>
    /// Chroma sampling of JPEG-compressed color images.
    /// </summary>
    public enum ColorSampling
    {
        Full,
        MPEG_2,
    }
}
