namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    public partial class ScannerCapabilities
    {
        private readonly ScannerSource m_ScannerSource;

        public ScannerCapabilities()
        {
        }

        /// <summary>
        /// The capabilities of the scanner of a reserved source.
        /// </summary>
        public ScannerCapabilities(ScannerSource scannerSource)
        {
            m_ScannerSource = scannerSource;
        }

        /// <summary>
        /// Takes the capabilities of the source's scanner. The driver's source module offers no
        /// capability queries that the library names, so every value is allowed and the driver
        /// refuses what its scanner lacks when the settings are pushed to it.
        /// </summary>
        public void getCaps()
        {
            SetAllCaps();
            ScannerName = m_ScannerSource.Name;
        }
    }
}
