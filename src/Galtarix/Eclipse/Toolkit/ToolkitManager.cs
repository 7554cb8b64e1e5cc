using System;
using System.IO;
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The library's facade: the hosting application's name and mode, its log, the licence
    /// queries (forwarded to EclipseLicensing) and event raising. The host sets its name and mode
    /// before it opens a scan session.
    /// </summary>
    public partial class ToolkitManager
    {
        private static string m_ApplicationName = "Galtarix";
        private static string m_LogFolder = string.Empty;

        public static string ApplicationName
        {
            get { return m_ApplicationName; }
            set { m_ApplicationName = value ?? string.Empty; }
        }

        /// <summary>
        /// True when the host is the scanning application of a capture host (Condor).
        /// </summary>
        public static bool CondorMode { get; set; }

        public static bool UsingGaltarixExpress { get; set; }

        public static bool UsingGaltarixDesktop { get; set; }

        public static bool UsingVrsServer { get; set; }

        public static bool UsingVrsEclipseApp { get; set; }

        /// <summary>
        /// True while the reserved source is the folder import rather than a scanner.
        /// </summary>
        public static bool UsingFolderScan { get; set; }

        /// <summary>
        /// Length in days of the trial of a software licence.
        /// </summary>
        public static int ApplicationTrialPeriod
        {
            get { return 30; }
        }

        /// <summary>
        /// Days a licence keeps working after activation was started but not finished.
        /// </summary>
        public static int ApplicationGracePeriod
        {
            get { return 14; }
        }

        /// <summary>
        /// Days between reminders to activate the licence.
        /// </summary>
        public static int ApplicationReminderDays
        {
            get { return 7; }
        }

        /// <summary>
        /// Folder of the log that LogAppend writes; empty for no log file.
        /// </summary>
        public static string LogFolder
        {
            get { return m_LogFolder; }
            set { m_LogFolder = value ?? string.Empty; }
        }

        /// <summary>
        /// Appends a time-stamped line to the log file (the application name, ".log", in
        /// LogFolder), and to the trace listeners.
        /// </summary>
        public static void LogAppend(string text)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text;
            System.Diagnostics.Trace.WriteLine(line);
            if (LogFolder.Length > 0)
            {
                lock (m_LogLock)
                    File.AppendAllText(Path.Combine(LogFolder, ApplicationName + ".log"), line + Environment.NewLine);
            }
        }

        private static readonly object m_LogLock = new object();

        /// <summary>
        /// The driver's text for a status code, or the code itself when the driver has none.
        /// </summary>
        public static string StatusToErrorText(int status)
        {
            StringBuilder text = new StringBuilder(string.Empty, 999);
            int result = 0;
            KPM.KCLGetKERRLocalizedStatusText(status, text, text.Capacity, ref result);
            return result == 0 ? text.ToString() : "Error " + status;
        }

        /// <summary>
        /// The text shown for an enum value: the string resource named "Type_Value" where there is
        /// one, else the value's name.
        /// </summary>
        public static string GetEnumString(Enum value)
        {
            string text = Resources.ResourceManager.GetString(value.GetType().Name + "_" + value, Resources.Culture);
            return text ?? value.ToString();
        }

        /// <summary>
        /// Raises an event: calls the handler, if any, with sender and args.
        /// </summary>
        public static void RaiseEvent<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler != null)
                handler(sender, args);
        }

        /// <summary>
        /// Raises a plain event: calls the handler, if any, with sender and args.
        /// </summary>
        public static void RaiseEvent(EventHandler handler, object sender, EventArgs args)
        {
            if (handler != null)
                handler(sender, args);
        }

        public static EclipseLicenseLevel GetLicenseLevel(bool forceCheck)
        {
            return EclipseLicensing.GetLicenseLevel(forceCheck);
        }

        public static bool GetScannerLicense(string scannerName, out EclipseLicenseLevel scannerLevel)
        {
            return EclipseLicensing.GetScannerLicense(scannerName, out scannerLevel);
        }

        public static EclipseLicenseLevel GetReservedScannerLicenseLevel()
        {
            return EclipseLicensing.GetReservedScannerLicenseLevel();
        }

        private static string m_ImageFolder = Path.Combine(Path.GetTempPath(), "Galtarix", "Images");
        private static string m_TempImageFolder = Path.Combine(Path.GetTempPath(), "Galtarix", "Scan");
        private static string m_AdhocImageFolder = Path.Combine(Path.GetTempPath(), "Galtarix", "Adhoc");
        private static int m_PollingInterval = 2;

        /// <summary>
        /// Folder of the images kept between scans (the last page for a rescan).
        /// </summary>
        public static string ImageFolder
        {
            get { Directory.CreateDirectory(m_ImageFolder); return m_ImageFolder; }
            set { m_ImageFolder = value; }
        }

        /// <summary>
        /// Folder of the library's own data, such as the scanner profiles.
        /// </summary>
        public static string ApplicationDataDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationName); }
        }

        /// <summary>
        /// Folder a scan writes its images to, and the driver its settings; emptied when a scan
        /// starts.
        /// </summary>
        public static string TempImageFolder
        {
            get { Directory.CreateDirectory(m_TempImageFolder); return m_TempImageFolder; }
            set { m_TempImageFolder = value; }
        }

        /// <summary>
        /// Folder of the images of an ad hoc scan.
        /// </summary>
        public static string AdhocImageFolder
        {
            get { return m_AdhocImageFolder; }
            set { m_AdhocImageFolder = value; }
        }

        /// <summary>
        /// The host's id, handed to the processing servers it starts; empty for none.
        /// </summary>
        public static string CallerId { get; set; } = string.Empty;

        /// <summary>
        /// How many processing servers run: one a processor unless set.
        /// </summary>
        public static int VrsProcessorCount { get; set; } = VRS.DefaultVrsProcessorCount;

        /// <summary>
        /// Seconds a sheet may wait for its processing results; 0 waits without end.
        /// </summary>
        public static int ImageProcessorTimeout { get; set; } = 300;

        /// <summary>
        /// Profile of the ad hoc scan in progress (3 black and white, another positive one
        /// colour); 0 for none.
        /// </summary>
        public static int CurrentAdhocProfile { get; set; }

        /// <summary>
        /// Seconds between looks into a folder that is waited on for new files.
        /// </summary>
        public static int PollingInterval
        {
            get { return m_PollingInterval; }
            set { m_PollingInterval = value; }
        }

        /// <summary>
        /// The host's settings object while the library runs inside the capture host.
        /// </summary>
        public static Galtarix.CondorCentral.ICondorAll CondorSettings { get; set; }

        /// <summary>
        /// The host's error-trap settings while the library runs inside the capture host.
        /// </summary>
        public static Galtarix.TrapSettings.TrapSet TrapSettings { get; set; }

        /// <summary>
        /// True when the licence is a software licence (activated), not a hardware key.
        /// </summary>
        public static bool UsingSoftwareLicense { get; set; }

        /// <summary>
        /// Checks the software licence before a batch; a licence that does not hold stops it.
        /// </summary>
        public static void CheckSoftwareLicense()
        {
            if (!EclipseLicensing.GetScannerLicense(ScannerSource.CurrentScanner.Name, out EclipseLicenseLevel level))
                throw new ToolkitException(ScannerSource.CurrentScanner, Resources.LicenseErrorCaption);
        }


        /// <summary>
        /// The host's control whose thread shows the library's dialogs; null for none.
        /// </summary>
        public static System.Windows.Forms.Control CurrentControl { get; set; }

        /// <summary>
        /// True when the caller is not on the thread of CurrentControl.
        /// </summary>
        public static bool InvokeRequired
        {
            get { return CurrentControl != null && CurrentControl.InvokeRequired; }
        }

        public static object Invoke(Delegate method)
        {
            return CurrentControl.Invoke(method);
        }

        public static IAsyncResult BeginInvoke(Delegate method)
        {
            return CurrentControl.BeginInvoke(method);
        }

        /// <summary>
        /// The dialog that shows a scanner fault while auto resolve waits for it to clear.
        /// </summary>
        public static System.Windows.Forms.Form CreateAutoResolveDialog(AutoResolveDialogManager manager)
        {
            return new AutoResolveDialog(manager);
        }
    }
}
