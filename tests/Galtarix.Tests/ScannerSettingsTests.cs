using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Xunit;

namespace Galtarix.Tests
{
    public class ScannerSettingsTests
    {
        private static ScannerCapabilities Capabilities()
        {
            ScannerCapabilities capabilities = new ScannerCapabilities();
            capabilities.NonColorDPICaps = new List<int> { 150, 300, 600 };
            capabilities.PaperSizeCaps = new List<PaperSize> { PaperSize.Legal, PaperSize.A4, PaperSize.A5 };
            return capabilities;
        }

        [Fact]
        public void DpiConflictTakesNearestAndSaysWhichWay()
        {
            ScannerCapabilities capabilities = Capabilities();
            ScannerCapabilities.DPIConflictIndicator indicator = ScannerCapabilities.DPIConflictIndicator.Closest;
            Assert.Equal(150, capabilities.GetClosestNonColorDPI(75, ref indicator));
            Assert.Equal(ScannerCapabilities.DPIConflictIndicator.NearestHigher, indicator);
            Assert.Equal(600, capabilities.GetClosestNonColorDPI(1200, ref indicator));
            Assert.Equal(ScannerCapabilities.DPIConflictIndicator.NearestLower, indicator);
            Assert.Equal(300, capabilities.GetClosestNonColorDPI(240, ref indicator));
            Assert.Equal(ScannerCapabilities.DPIConflictIndicator.Closest, indicator);
        }

        [Fact]
        public void PaperSizeConflictPicksTheReplacement()
        {
            ScannerCapabilities capabilities = Capabilities();
            ScannerCapabilities.PaperSizeConflictIndicator indicator = ScannerCapabilities.PaperSizeConflictIndicator.SizeOK;
            Assert.Equal(PaperSize.A4, capabilities.GetClosestPaperSize(PaperSize.A3, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseA4ForA3, indicator);
            Assert.Equal(PaperSize.A4, capabilities.GetClosestPaperSize(PaperSize.B5, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseA4, indicator);
            Assert.Equal(PaperSize.Legal, capabilities.GetClosestPaperSize(PaperSize.Letter, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseFirstCap, indicator);
            capabilities.PaperSizeCaps.Remove(PaperSize.A4);
            Assert.Equal(PaperSize.A5, capabilities.GetClosestPaperSize(PaperSize.A4, ref indicator));
            Assert.Equal(ScannerCapabilities.PaperSizeConflictIndicator.UseA5ForA3A4, indicator);
        }
    }
}
