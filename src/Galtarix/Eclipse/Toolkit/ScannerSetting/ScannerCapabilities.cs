/*
 * Holds, in public fields, the allowed values of each scanner setting, with every list empty until
 * filled. It also maps a requested resolution or paper size onto an allowed one, and a ref
 * indicator reports how the substitute was chosen. SetAllCaps swaps in a full set for each list.
 * The nearest-match methods read those lists and index their first entry, so an empty list makes
 * them throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// What a scanner can do: the values each scanner setting may take on it.
    /// </summary>
    public partial class ScannerCapabilities
    {
        /// <summary>
        /// How a resolution the scanner lacks was replaced.
        /// </summary>
        public enum DPIConflictIndicator
        {
            /// <summary>The nearest resolution, above or below.</summary>
            Closest,
            /// <summary>The lowest resolution, all being higher.</summary>
            NearestHigher,
            /// <summary>The highest resolution, all being lower.</summary>
            NearestLower,
        }

        /// <summary>
        /// How a paper size the scanner lacks was replaced.
        /// </summary>
        public enum PaperSizeConflictIndicator
        {
            /// <summary>
            /// SizeOK means the requested size was listed. Each other member names the substitute
            /// rule that GetClosestPaperSize applied.
            /// </summary>
            SizeOK,
            UseA4,
            UseA4ForA3,
            UseA5ForA3A4,
            UseLetter,
            UseFirstCap,
        }

        public string ScannerName;
        public bool HasHVRS;
        public bool ColorDetectionCap;
        public bool BackgroundSmoothingCap;
        public bool RotationCap;
        /// <summary>
        /// Lists start empty rather than null, so a fresh instance allows nothing and every
        /// Contains check answers false.
        /// </summary>
        public List<ColorMode> ColorModeCaps = new List<ColorMode>();
        public List<int> NonColorDPICaps = new List<int>();
        public List<int> ColorDPICaps = new List<int>();
        public List<Feeder> FeederCaps = new List<Feeder>();
        public List<Sides> SidesCaps = new List<Sides>();
        public List<PaperOrientation> PaperOrientationCaps = new List<PaperOrientation>();
        public List<PaperSize> PaperSizeCaps = new List<PaperSize>();
        public List<PaperSizePlusLandscape> PaperSizeLandscapeCaps = new List<PaperSizePlusLandscape>();
        public List<ColorDropout> BWColorDropoutCaps = new List<ColorDropout>();
        public List<ColorDropout> GrayColorDropoutCaps = new List<ColorDropout>();
        public List<FeederSpeed> FeederSpeedCaps = new List<FeederSpeed>();
        public List<MultiFeedSensitivity> FeederSensitivityCaps = new List<MultiFeedSensitivity>();
        public List<ErrorAction> MultiFeedActions = new List<ErrorAction>();
        public List<ErrorAction> OutOfPaperActions = new List<ErrorAction>();
        public List<ErrorAction> PaperJamActions = new List<ErrorAction>();
        public List<ErrorAction> CoverOpenActions = new List<ErrorAction>();
        public bool MultiFeedDetectCap;
        public bool MultiFeedDetectHVRSConfigureCap;
        /// <summary>
        /// SetAllCaps leaves HasHVRS and these imprinter fields untouched, so they keep their
        /// type's default unless set elsewhere.
        /// </summary>
        public bool ImprinterAvailCap;
        public int ImprinterPrefixMaxLengthCap;
        public Range ImprinterTopOffsetRCap;
        public Range ImprinterLeftOffsetRCap;
        public Range ImprinterCounterLengthRCap;
        public Range ImprinterCounterStartRCap;
        public Range ImprinterCounterStepCap;
        public List<FontSize> ImprinterFontSizeRCap = new List<FontSize>();
        public List<TextOrientationIA> ImprinterTextOrientationRCap = new List<TextOrientationIA>();

        /// <summary>
        /// Allows every value of every setting, as for a source with no scanner behind it.
        /// </summary>
        public void SetAllCaps()
        {
            // Each list is replaced with a new instance rather than cleared, so lists taken from
            // this object earlier keep their old contents.
            ColorModeCaps = new List<ColorMode>(new ColorMode[] { ColorMode.BW, ColorMode.Grayscale, ColorMode.Color });
            NonColorDPICaps = new List<int>(new int[] { 75, 100, 150, 200, 240, 300, 400, 500, 600 });
            // Color resolutions start as a separate copy of the non-color ones, so a later change
            // to one list leaves the other as it is.
            ColorDPICaps = new List<int>(NonColorDPICaps);
            FeederCaps = new List<Feeder>(new Feeder[] { Feeder.Flatbed, Feeder.ADF });
            SidesCaps = Utils.AllValues<Sides>();
            PaperOrientationCaps = Utils.AllValues<PaperOrientation>();
            PaperSizeCaps = Utils.AllValues<PaperSize>();
            // None is removed before the landscape list is built, so it appears in neither list,
            // and each remaining size is paired with true.
            PaperSizeCaps.Remove(PaperSize.None);
            PaperSizeLandscapeCaps = PaperSizeCaps.ConvertAll(delegate(PaperSize size) { return new PaperSizePlusLandscape(size, true); });
            BWColorDropoutCaps = Utils.AllValues<ColorDropout>();
            GrayColorDropoutCaps = Utils.AllValues<ColorDropout>();
            FeederSpeedCaps = new List<FeederSpeed>(new FeederSpeed[] { FeederSpeed.Slow, FeederSpeed.Fast });
            FeederSensitivityCaps = new List<MultiFeedSensitivity>(new MultiFeedSensitivity[] { MultiFeedSensitivity.Low, MultiFeedSensitivity.Normal, MultiFeedSensitivity.High });
            MultiFeedActions = Utils.AllValues<ErrorAction>();
            OutOfPaperActions = Utils.AllValues<ErrorAction>();
            PaperJamActions = Utils.AllValues<ErrorAction>();
            CoverOpenActions = Utils.AllValues<ErrorAction>();
            MultiFeedDetectCap = true;
            MultiFeedDetectHVRSConfigureCap = true;
            ColorDetectionCap = true;
            BackgroundSmoothingCap = true;
            RotationCap = true;
        }

        public int GetClosestNonColorDPI(int dpi, ref DPIConflictIndicator indicator)
        {
            return GetClosestDPI(NonColorDPICaps, dpi, ref indicator);
        }

        public int GetClosestColorDPI(int dpi, ref DPIConflictIndicator indicator)
        {
            return GetClosestDPI(ColorDPICaps, dpi, ref indicator);
        }

        /// <summary>
        /// The listed resolution nearest to the one asked for (the higher one on a tie).
        /// </summary>
        private static int GetClosestDPI(List<int> caps, int dpi, ref DPIConflictIndicator indicator)
        {
            List<int> sorted = new List<int>(caps);
            sorted.Sort();
            // Below the lowest listed value the lowest is used, and above the highest the highest.
            // Only a value inside the range is matched by distance. Sorting a copy leaves caps in
            // its own order.
            if (dpi < sorted[0])
            {
                indicator = DPIConflictIndicator.NearestHigher;
                return sorted[0];
            }
            if (dpi > sorted[sorted.Count - 1])
            {
                indicator = DPIConflictIndicator.NearestLower;
                return sorted[sorted.Count - 1];
            }
            int closest = sorted[0];
            foreach (int cap in sorted)
            {
                // Because the list is ascending and the test is <=, a later entry of equal
                // distance replaces an earlier one. Example: caps 150, 200 and 300 with 250 asked
                // give distances 100, 50 and 50, so 300 is returned.
                if (Math.Abs(cap - dpi) <= Math.Abs(closest - dpi))
                    closest = cap;
            }
            indicator = DPIConflictIndicator.Closest;
            return closest;
        }

        /// <summary>
        /// A listed paper size for one the scanner lacks: the next smaller A size for A3 and A4,
        /// Letter for the North American sizes, A4 for the others, or else the first listed.
        /// </summary>
        public PaperSize GetClosestPaperSize(PaperSize paperSize, ref PaperSizeConflictIndicator indicator)
        {
            // The indicator is set before any check, so it reads SizeOK whenever the requested
            // size is listed.
            indicator = PaperSizeConflictIndicator.SizeOK;
            if (PaperSizeCaps.Contains(paperSize))
                return paperSize;
            if (paperSize == PaperSize.A3 && PaperSizeCaps.Contains(PaperSize.A4))
            {
                indicator = PaperSizeConflictIndicator.UseA4ForA3;
                return PaperSize.A4;
            }
            // A4 reaches this test only when A4 is not listed, and A3 only when A4 is missing too,
            // so A5 comes after the one-step-smaller size.
            if ((paperSize == PaperSize.A3 || paperSize == PaperSize.A4) && PaperSizeCaps.Contains(PaperSize.A5))
            {
                indicator = PaperSizeConflictIndicator.UseA5ForA3A4;
                return PaperSize.A5;
            }
            // Legal, B and Letter count as North American, and any other size, None included,
            // takes the A4 branch.
            bool american = paperSize == PaperSize.Legal || paperSize == PaperSize.B || paperSize == PaperSize.Letter;
            if (american && PaperSizeCaps.Contains(PaperSize.Letter))
            {
                indicator = PaperSizeConflictIndicator.UseLetter;
                return PaperSize.Letter;
            }
            if (!american && PaperSizeCaps.Contains(PaperSize.A4))
            {
                indicator = PaperSizeConflictIndicator.UseA4;
                return PaperSize.A4;
            }
            // The order of PaperSizeCaps decides this last fallback, and an empty list throws
            // here.
            indicator = PaperSizeConflictIndicator.UseFirstCap;
            return PaperSizeCaps[0];
        }
    }
}
