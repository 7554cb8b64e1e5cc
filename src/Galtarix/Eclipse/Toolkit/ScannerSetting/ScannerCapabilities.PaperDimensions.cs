/*
 * Converts a named paper size to pixels. Each size is first given in inches, with metric sizes as
 * millimetres divided by 25.4. Width and height are multiplied by the integer resolution from
 * ScannerSettings.DPI2Int, rounded, and swapped for landscape.
 */
using System;
using System.Drawing;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// The part of ScannerCapabilities that gives ScannerSettings the size of a paper.
    /// </summary>
    public partial class ScannerCapabilities
    {
        /// <summary>
        /// The size in pixels of a paper size at a resolution, turned for landscape.
        /// </summary>
        public Size KFGetPaperDimensions(PaperSize paperSize, DPI dpi, PaperOrientation orientation)
        {
            SizeF inches;
            switch (paperSize)
            {
                case PaperSize.Letter: inches = new SizeF(8.5f, 11f); break;
                case PaperSize.Legal: inches = new SizeF(8.5f, 14f); break;
                case PaperSize.B: inches = new SizeF(11f, 17f); break;
                case PaperSize.A3: inches = new SizeF(297f / 25.4f, 420f / 25.4f); break;
                case PaperSize.A4: inches = new SizeF(210f / 25.4f, 297f / 25.4f); break;
                case PaperSize.A5: inches = new SizeF(148f / 25.4f, 210f / 25.4f); break;
                case PaperSize.A6: inches = new SizeF(105f / 25.4f, 148f / 25.4f); break;
                case PaperSize.B4: inches = new SizeF(250f / 25.4f, 353f / 25.4f); break;
                case PaperSize.B5: inches = new SizeF(176f / 25.4f, 250f / 25.4f); break;
                // Any size not listed above, None included, throws instead of giving an empty
                // size.
                default: throw new UnexpectedValueException(this, paperSize);
            }
            int resolution = ScannerSettings.DPI2Int(dpi);
            // Example at 200 DPI: A4 gives 210/25.4*200 ≈ 1653.5, rounded to 1654, and
            // 297/25.4*200 ≈ 2338.6, rounded to 2339. Exact halves follow Math.Round's
            // round-to-even default.
            Size size = new Size((int)Math.Round(inches.Width * resolution), (int)Math.Round(inches.Height * resolution));
            return (orientation == PaperOrientation.Landscape) ? new Size(size.Height, size.Width) : size;
        }
    }
}
