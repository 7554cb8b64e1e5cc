using System;
using System.Linq;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// Imprinter settings
    /// Configures if, and how, counters are imprinted on scanned pages/documents.
    /// </summary>
    [Serializable]
    public class ImprinterSettings : ISerialize
    {
        private Boolean _isCounterValueUsed;  // True to imprint counters, False otherwise
        private int InitialValue;
        private bool _isDailyResetEnabled;

        /// <summary>
        /// counter value setting
        /// </summary>
        public Boolean IsCounterValueUsed
        {
            get
            {
                return _isCounterValueUsed;
            }
        }
        /// <summary>
        /// Allows the next consecutively scanned counter value to be defined
        /// </summary>
        public int NextCounterValue{ get; set; }

        /// <summary>
        /// Defines by how much the current counter is incremented after scanning
        /// </summary>
        public int CounterStep { get; set; }

        /// <summary>
        /// Gets or Sets the date which was used for last scan
        /// </summary>
        public string LastScanDate { get; set; }

        /// <summary>
        /// Class version
        /// </summary>
        public int ClassVersion
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Name of the scanner for the settings
        /// </summary>
        public String ScannerName
        {
            get;
            private set;
        }

        private static ImprinterSettings _imprinterSetting;

        /// <summary>
        /// Save the setting of imprinter properties.
        /// </summary>
        /// <param name="serializer"></param>
        public void Serialize(Serializer serializer)
        {
            // The six field names written here must match the names read in Deserialize, or
            // loading fails and the settings are rebuilt from the scanner.
            serializer.Write("IsCounterValueUsed", IsCounterValueUsed);
            serializer.Write("NextCounterValue", NextCounterValue);
            serializer.Write("CounterStep", CounterStep);
            serializer.Write("InitialValue", InitialValue);
            serializer.Write("IsDailyResetEnabled", _isDailyResetEnabled);
            serializer.Write("LastScanDate", LastScanDate);
        }

        /// <summary>
        /// load the setting from files.
        /// </summary>
        /// <param name="deserializer"></param>
        /// <param name="classVersion">class version</param>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            // ScannerName is not stored in the file; LoadSetting sets it after reading.
            _isCounterValueUsed = deserializer.Read<bool>("IsCounterValueUsed");
            NextCounterValue = deserializer.Read<int>("NextCounterValue");
            CounterStep = deserializer.Read<int>("CounterStep");
            InitialValue = deserializer.Read<int>("InitialValue");
            _isDailyResetEnabled = deserializer.Read<bool>("IsDailyResetEnabled");
            LastScanDate = deserializer.Read<string>("LastScanDate");
        }

        /// <summary>
        /// Returns the instance of Imprinter Setting.
        /// </summary>
        /// <param name="scannerSource">Scanner Name</param>
        /// <returns>Instance of ImprinterSetting</returns>
        public static ImprinterSettings GetInstance(ScannerSource scannerSource)
        {
            // Only one scanner's settings are cached at a time, so switching scanners reloads from
            // disk and drops the previous instance.
            if (_imprinterSetting == null || !string.Equals(scannerSource.Name, _imprinterSetting.ScannerName))
            {
                LoadSetting(scannerSource);
            }
            // The daily reset runs on every call, not only on load, so a long-running session
            // still resets once the date changes.
            if (_imprinterSetting.IsCounterValueUsed && _imprinterSetting._isDailyResetEnabled)
            {
                // The date is compared as a "yyyy-MM-dd" string, so a stored value in any other
                // format always triggers a reset. A null LastScanDate would throw here.
                if (!_imprinterSetting.LastScanDate.Equals(System.DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    // The counter goes back to InitialValue, which is 1 for settings built from
                    // the scanner, not to the scanner's own start number.
                    _imprinterSetting.NextCounterValue = _imprinterSetting.InitialValue;
                    _imprinterSetting.LastScanDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                }
            }
            return _imprinterSetting;
        }

        /// <summary>
        /// Load imprinter setting from the ImprinterSettings.xml file or from the scanner
        /// </summary>
        /// <param name="scannerSource">Scanner Source</param>
        private static void LoadSetting(ScannerSource scannerSource)
        {
            // For example, a scanner named "S1" reads
            // "<AppData>\Scanners\Profiles\S1\ImprinterSettings.xml".
            string fileName = System.IO.Path.Combine(ToolkitManager.ApplicationDataDirectory, "Scanners", "Profiles", scannerSource.Name, "ImprinterSettings.xml");
            try
            {
                _imprinterSetting = TextDeserializer.ReadFile<ImprinterSettings>(fileName, "ImprinterSettings");
                _imprinterSetting.ScannerName = scannerSource.Name;
            }
            catch (Exception)
            {
                // Any read failure, including a missing file, replaces the settings with scanner
                // defaults and writes them out at once, so the file exists on the next load.
                _imprinterSetting = GetScannerImprinterSettings(scannerSource);
                SaveSetting(scannerSource);
            }
        }

        /// <summary>
        /// Get Scanner Imprinter Settings
        /// </summary>
        /// <param name="scannerSource">scanner source</param>
        private static ImprinterSettings GetScannerImprinterSettings(ScannerSource scannerSource)
        {
            // These defaults of 0 and 1 remain if the scanner query throws.
            int value = 0;
            int step = 1;
            try
            {
                KPM.GetSimpleSetting(scannerSource.SourceKPM,
                    KPM_SET.KPM_SET_lCOUNTERSTARTNUMBER, ref value, "KPM_SET_lCOUNTERSTARTNUMBER");
                KPM.GetSimpleSetting(scannerSource.SourceKPM, KPM_SET.KPM_SET_lCOUNTERINCVALUE, ref step, "KPM_SET_lCOUNTERINCVALUE");
            }
            catch (Exception)
            {
                //Leave default
            }
            // New settings start with imprinting off, daily reset on and today's date, so no reset
            // happens until the date changes.
            return new ImprinterSettings()
            {
                ScannerName = scannerSource.Name,
                _isCounterValueUsed = false,
                NextCounterValue = value,
                CounterStep = step,
                InitialValue = 1,
                _isDailyResetEnabled = true,
                LastScanDate = System.DateTime.Now.ToString("yyyy-MM-dd")
            };
        }

        /// <summary>
        /// Save Imprinter Setting
        /// </summary>
        /// <param name="scannerSource">scanner source</param>
        public static void SaveSetting(ScannerSource scannerSource)
        {
            try
            {
                if (_imprinterSetting != null)
                {
                    // A negative counter is pushed to the scanner and then read back, so the saved
                    // value is whatever the scanner accepted.
                    if(_imprinterSetting.NextCounterValue < 0)
                    {
                        int value = 0;
                        KPM.SetSimpleSetting(scannerSource.SourceKPM, KPM_SET.KPM_SET_lCOUNTERSTARTNUMBER,
                                             _imprinterSetting.NextCounterValue, "KPM_SET_lCOUNTERSTARTNUMBER");
                        KPM.GetSimpleSetting(scannerSource.SourceKPM,
                                KPM_SET.KPM_SET_lCOUNTERSTARTNUMBER, ref value, "KPM_SET_lCOUNTERSTARTNUMBER");
                        _imprinterSetting.NextCounterValue = value;
                    }
                    string fileName = System.IO.Path.Combine(ToolkitManager.ApplicationDataDirectory, "Scanners", "Profiles", scannerSource.Name, "ImprinterSettings.xml");
                    // This writes under the element name that LoadSetting reads back; all failures
                    // here are swallowed, so a failed save leaves only the in-memory settings.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
                    TextSerializer.WriteFile(fileName, "ImprinterSettings", _imprinterSetting);
                }
            }
            catch (Exception)
            {
                //Ignore Exception
            }
        }
    }
}
