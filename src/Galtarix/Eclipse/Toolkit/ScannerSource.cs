namespace Galtarix.Eclipse.Toolkit {
        using System;
        using System.IO;
        using System.Text;
        using System.Collections.Generic;
        using System.Threading;
        using System.Windows.Forms;
        using System.Runtime.InteropServices;

        using KfxConfigIO;
        using VrsCmdSettingsClass = Galtarix.Eclipse.Toolkit.VrsCmdSettings;

        /// <summary>
        /// Scanner source
        /// </summary>
        public class ScannerSource : ScanSource
        {
                /// <summary>
                /// Page kept for RescanLastPageScanned. ScanSheet sets it after a single non-batch
                /// sheet, and Start, Reserve, Unreserve and ClearLastPageScanned clear it, so a
                /// rescan is only possible after a one-sheet scan.
                /// </summary>
                private Galtarix.Eclipse.Toolkit.Pages.Page m_LastPageScanned;
                /// <summary>
                /// Raw color mode captured at Start. RescanLastPageScanned refuses to rescan,
                /// returning null, once ScannerSettings.RawColor no longer matches this value.
                /// </summary>
                private ColorMode m_LastRawColor;
                /// <summary>
                /// Set by Stop, by CheckAutoResolveCanceled and by a -58 import status. ScanSheet
                /// acts on it through StopScanner, which clears it again, while ImportSheet only
                /// reads it and leaves it set.
                /// </summary>
                private bool m_StopRequested;
                /// <summary>
                /// Nonzero failure status of a back-side scan, stored by ScanPage in place of
                /// returning it. It ends the ScanSheet while loop at its next test, is reported
                /// once after the loop and is then reset to 0.
                /// </summary>
                private int m_ScanCancelled;
                /// <summary>
                /// Sheets returned since Start. It drives the one-sheet limit outside batch mode in
                /// ScanSheet and ImportSheet and the every-50-sheets license check in GetSheet.
                /// </summary>
                private int m_SheetsScanned;
                /// <summary>
                /// In Condor folder scans, the number of images handed to the KPM process but not
                /// yet read back by ScanPage. It goes up once per imported side and down once per
                /// page read.
                /// </summary>
                private int m_folderScanImageQueueCount;
                /// <summary>
                /// Sheets imported into the KPM queue since Start in Condor folder scans. Outside
                /// batch mode it stops further queueing once one sheet has been imported.
                /// </summary>
                private int m_folderScanSheetsImported;
                private const int c_bufSize100 = 100;
                private const int c_bufSize1000 = 1000;
                /// <summary>
                /// Capacity of the persistent HVRS result buffer allocated below.
                /// </summary>
                private const int c_HVRSScanResult3000 = 3000;
                /// <summary>
                /// Result of the license lookup in Start. The periodic check in GetSheet acts only
                /// when this was true or the dongle has already been flagged as removed.
                /// </summary>
                private bool m_LicensedAtStart;
                /// <summary>
                /// Set when a periodic license check in GetSheet fails. While it is set, pages get
                /// the Demo level, and a later passing check can clear it again.
                /// </summary>
                private bool m_DongleRemoved;
                /// <summary>
                /// When true, GetImage writes every retrieved image to a file under c:\ from its
                /// finally block. No code in this class sets it.
                /// </summary>
                private bool m_DumpImage;
                /// <summary>
                /// Sequence number appended to dumped image file names. It goes up on every
                /// GetImage call while dumping is on, even when no image handle came back.
                /// </summary>
                private int m_dumpCount;
                /// <summary>
                /// Pages imported since Start, changed only under m_PageCountLock through
                /// IncrementPageCount. Throttle reads it as the number of images already delivered.
                /// </summary>
                private int m_PageCount;
                /// <summary>
                /// Throttle rate for folder import in images per second, set in Start to the
                /// per-minute value from FolderScanSpeedByLicenseLevel divided by 60.
                /// </summary>
                private double m_ImagesPerSecond;
                /// <summary>
                /// Start of the current timing interval for the throttle. Throttle and Pause add
                /// the elapsed time to m_ActiveScanningTime and then move this to the current time.
                /// </summary>
                private DateTime m_IntervalStartTime;
                /// <summary>
                /// Import time that counts against the throttle. Time spent in Pause is left out,
                /// so waiting for files does not build up credit for a later burst of pages.
                /// </summary>
                private TimeSpan m_ActiveScanningTime;
                private const int c_sourceNameMax = 100;
                private const string c_kodakI1440 = "Kodak i1440";
                private const string c_kodakI1420 = "Kodak i1420";
                /// <summary>
                /// Round-robin position in FolderScanList for batch imports with several folder
                /// scans. Start resets it to 0, and ImportSheet wraps it back to 0 once it passes
                /// the end of the list.
                /// </summary>
                private int m_FolderScanIndex;
                /// <summary>
                /// The client's OutOfPaperAction, saved in Start before a folder scan forces
                /// AutoResolve. ImportSheet puts it back when the import ends without another
                /// sheet.
                /// </summary>
                private Galtarix.Eclipse.Toolkit.ScannerSetting.ErrorAction m_SaveOutOfPaperAction;
                /// <summary>
                /// The source most recently made current by Reserve. Reserve restores the previous
                /// value when a reservation fails, and Start and SetupVRS read its Name.
                /// </summary>
                private static ScannerSource m_currentScanner;
                /// <summary>
                /// Set by Reserve when the running executable has one particular name. CreatePage
                /// then records raw image file names, and IsThePageBlankAndDeleted accepts blank
                /// pages as deletable.
                /// </summary>
                private bool bIsAdhocScan;
                /// <summary>
                /// Last status from Reserve. Reserve's finally block sets it to Reserved whenever
                /// m_Reserved ends up true, whatever status the try block left.
                /// </summary>
                private ScanStatus m_scanStatus;
                private ScannerInfo m_ScannerInfo;
                /// <summary>
                /// KPM process handle taken from the KPM layer during Reserve and passed to every
                /// KPM call in this class. Unload destroys it and sets it back to 0.
                /// </summary>
                protected int m_SourceKPM;
                /// <summary>
                /// Set to true by ReportScanError when status -35 is reported. It is protected, so
                /// derived classes may also write it.
                /// </summary>
                protected bool m_ScannerNotReady;
                private Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerCapabilities m_ScannerCapabilities;
                private Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerSettings m_ScannerSettings;
                private VrsCmdSettings m_VrsCmdSettings;
                /// <summary>
                /// True between a successful Reserve and the next Unreserve. Start throws without
                /// it, StopScanner does nothing without it, and Reserve's finally block reads it to
                /// decide the outcome.
                /// </summary>
                protected bool m_Reserved;
                private const bool ImprinterUIAvailable = false;
                /// <summary>
                /// Persistent HVRS result text. GetImage refreshes it for each page, and CreatePage
                /// copies it into each page's VrsCmdSettings.HvrsResults. Start empties it, and
                /// GetImage empties it for non-HVRS sources.
                /// </summary>
                private StringBuilder m_HVRS_ScanResult_Persistent = new StringBuilder(string.Empty, c_HVRSScanResult3000);
                /// <summary>
                /// License level that CreatePage stamps onto each page. Reserve sets it to Demo,
                /// Start sets it from the license lookup, and GetSheet may drop it to Demo during a
                /// scan.
                /// </summary>
                private EclipseLicenseLevel m_EclipseLicenseLevel = EclipseLicenseLevel.Demo;
                /// <summary>
                /// Lock object for m_PageCount, so increments and reads through IncrementPageCount
                /// are atomic across threads.
                /// </summary>
                private object m_PageCountLock = new object();
                /// <summary>
                /// Folder import speed limit in images per minute for each license level, filled by
                /// the constructor. Start looks up the current level, so a level with no entry here
                /// would make that lookup throw KeyNotFoundException.
                /// </summary>
                private Dictionary<EclipseLicenseLevel, int> FolderScanSpeedByLicenseLevel = new Dictionary<EclipseLicenseLevel, int>();
                /// <summary>
                /// Holds the auto-resolve state used by the scan loops. The AutoResolveStarted and
                /// AutoResolveFinished events add and remove their handlers directly on this
                /// object.
                /// </summary>
                private AutoResolveManager m_AutoResolveManager = new AutoResolveManager();
                /// <summary>
                /// Driver settings text read after a hardware reservation. The folder scan source
                /// always gets an empty string here.
                /// </summary>
                private string m_DefaultDriverSettings = "";

                /// <summary>
                /// Evaluated once when the type is initialized: true only for OS version 5.0.
                /// CannotGetCachedImagesOnStop combines it with one driver file name.
                /// </summary>
                private static bool m_Windows2000 = Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0;
                /// <summary>
                /// Shared by all instances. ScanPage sets it when it has switched the UI bag to
                /// detect-only blank page mode, and ScanSheet clears it and switches the mode back
                /// off when a scan ends without a sheet.
                /// </summary>
                private static bool bBlankPageDeletionON = false;
                /// <summary>
                /// Shared list that FindSources fills while holding Monitor on the list object
                /// itself. Assigning a new list through ScannerList changes which object later
                /// FindSources calls lock and fill.
                /// </summary>
                private static List<ScannerInfo> m_ScannerList = new List<ScannerInfo>();
                /// <summary>
                /// Folder scan objects used when a job supplies several folders. When it holds
                /// entries, ImportSheet rotates through it in batch mode, and ImportPage takes each
                /// entry's own VRS settings.
                /// </summary>
                private static List<FolderScan> m_FolderScanList = new List<FolderScan>();
                /// <summary>
                /// Single folder scan used when FolderScanList is empty. Reserve's one-time warning
                /// flag, ImportSheet's held front page and ImportStop's reset all act on this
                /// object.
                /// </summary>
                private static FolderScan m_FolderScan = new FolderScan();
                /// <summary>
                /// Set by Start to true for the folder scan source and to false for hardware.
                /// </summary>
                private static bool m_UsingFolderScan = false;
                private static VRSServerDriverSettings m_ServerDriverSettings = new VRSServerDriverSettings();
                /// <summary>
                /// Defaults to true. In Condor mode every FindSources call overwrites it from the
                /// ALLOWFOLDERSCAN configuration value.
                /// </summary>
                private static bool m_allowFolderScan = true;
                /// <summary>
                /// Refreshed from EclipseLicensing by FindSources and by Start. It lets
                /// ScannerSelectable accept any installed source in Express mode, and it makes
                /// GetSheet skip its periodic license check.
                /// </summary>
                private static bool m_bBackdoorLicense = false;

                /// <summary>
                /// Constructs scanner with ScannerInfo
                /// </summary>
                /// <param name="scannerInfo">ScannerInfo</param>
                public ScannerSource(ScannerInfo scannerInfo)
                {
                        // The info is kept as passed. Name, IsHVRS and every reservation step read
                        // it later.
                        m_ScannerInfo = scannerInfo;
                        // Int32.MaxValue acts as no limit. At 2147483647 / 60, about 35.8 million
                        // images per second, the throttle's minimum time stays near zero for any
                        // page count, so Throttle never sleeps.
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Demo] = Int32.MaxValue; // infinity
                        // Values are images per minute. Desktop's 30 becomes 0.5 images per second
                        // in Start, so ten imported pages cannot take less than 20 seconds of
                        // active time.
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Desktop] = 30;
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Workgroup] = 60;
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.LV] = 90;
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.MV] = 120;
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.HV] = 150;
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.SHV] = Int32.MaxValue; // infinity
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Import] = Int32.MaxValue; // infinity
                        // Same rate as Desktop: 30 per minute, one image every 2 seconds.
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Evaluation] = 30; // same as desktop
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Basic] = Int32.MaxValue; // infinity
                        FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.HighPerformance] = Int32.MaxValue; // infinity
                }

                #region Static member access

                /// <summary>
                /// Scanner list
                /// </summary>
                public static List<ScannerInfo> ScannerList {
                                // Returns the shared list itself, not a copy, so callers see
                                // FindSources refill it. FindSources returns a separate copy.
                                get { return m_ScannerList; }
                                set { m_ScannerList = value; }
                }

                /// <summary>
                /// Allow folder scanning
                /// </summary>
                public static bool AllowFolderScan {
                    // In Condor mode, each FindSources call replaces whatever was assigned here
                    // with the configured value.
                    get { return ScannerSource.m_allowFolderScan; }
                    set { ScannerSource.m_allowFolderScan = value; }
                }
                /// <summary>
                /// Current scanner
                /// </summary>
                public static ScannerSource CurrentScanner {
                                // Reserve sets this to the source being reserved before it raises
                                // ReservingScanner, because the static reserve events use the
                                // current scanner as both sender and argument.
                                get { return m_currentScanner; }
                                set { m_currentScanner = value; }
                }

                /// <summary>
                /// Set/get the list of FolderScan objects being used for the scan
                /// </summary>
                public static List<FolderScan> FolderScanList {
                                get { return m_FolderScanList; }
                                set { m_FolderScanList = value; }
                }

                /// <summary>
                /// Returns true if the list of FolderScan objects holds at least one entry
                /// </summary>
                public static bool HaveFolderScanList {
                                // Null-safe: a null list and an empty list both count as no list,
                                // which sends ImportSheet and ImportPage to the single static
                                // FolderScan.
                                get { return ((ScannerSource.FolderScanList != null) && (ScannerSource.FolderScanList.Count > 0)); }
                }

                /// <summary>
                /// Set/get flag used to indicate scan is using folder scan(s)
                /// </summary>
                public static bool UsingFolderScan {
                                // Written by Start on every scan, so a value assigned here lasts
                                // only until the next Start.
                                get { return ScannerSource.m_UsingFolderScan; }
                                set { ScannerSource.m_UsingFolderScan = value; }
                }

                /// <summary>
                /// Folder scan
                /// </summary>
                public static FolderScan FolderScan {
                                // Replacing this object discards any front page held on the old
                                // one, and its warning flag with it.
                                get { return m_FolderScan; }
                                set { m_FolderScan = value; }
                }


                /// <summary>
                /// VRS Sever driver settings.
                /// </summary>
                public static VRSServerDriverSettings ServerDriverSettings {
                    get { return ScannerSource.m_ServerDriverSettings; }
                    set { ScannerSource.m_ServerDriverSettings = value; }
                }

                #endregion
        
                #region Dynamic member access

                /// <summary>
                /// Gets/sets adhoc flag
                /// </summary>
                public bool IsAdhocScan {
                    // Reserve can set this to true but never to false, so once set it stays set
                    // for this instance unless a caller clears it.
                    get { return bIsAdhocScan; }
                    set { bIsAdhocScan = value; }
                }
                /// <summary>
                /// Auto resolve manager
                /// </summary>
                public AutoResolveManager AutoResolveManager {
                    // Read-only; the same manager lives as long as this source, so auto-resolve
                    // handlers stay attached across scans.
                    get { return m_AutoResolveManager; }
                }

                /// <summary>
                /// Status of scan
                /// </summary>
                public ScanStatus ScanStatus {
                                get { return m_scanStatus; }
                                set { m_scanStatus = value; }
                }

                /// <summary>
                /// Returns true if scanner source driver type is HVRS
                /// Note that the "driver type" is not the typical driver type
                /// but instead is the "scanner-type" which is "HVRS" for 
                /// sources implemented with HVRS
                /// </summary>
                public bool IsHVRS {
                                // True when DriverType is HVRS. Such sources push settings through
                                // PushDownHVRSSettings, refresh persistent HVRS results for each
                                // image, and in ScanSheet wait on auto resolve instead of
                                // sleeping.
                                get { return this.ScannerInfo.DriverType == Galtarix.Eclipse.Toolkit.ScannerInfo.ScannerDriverType.HVRS; }
                }

                /// <summary>
                /// Returns true if scanner source driver type is HVRS and the 
                /// scanner name contains HOWELL
                /// </summary>
                public bool IsHVRSAndCanIgnoreMF {
                                // The scanner name is upper-cased before a substring test, so the
                                // match ignores case. ScanPage and ScanSheet use this to keep
                                // status -306 from aborting these sources.
                                get { return (IsHVRS && (ScannerInfo.ScannerName.ToUpper().Contains("HOWELL"))); }
                }

                /// <summary>
                /// Last page scanned
                /// </summary>
                public Galtarix.Eclipse.Toolkit.Pages.Page LastPageScanned {
                                get { return m_LastPageScanned; }
                                // The setter is protected, so derived classes can choose the page
                                // that RescanLastPageScanned will acquire again.
                                protected set { m_LastPageScanned = value; }
                }

                /// <summary>
                /// Source info
                /// </summary>
                public ScannerInfo ScannerInfo {
                                get { return m_ScannerInfo; }
                }

                /// <summary>
                /// Indicates if scanner is ready to scan. Returns true if scanner is open,
                /// or false after receiving ERR_NO_PAPER once until the next scan.
                /// </summary>
                public bool ScannerNotReady {
                                // Reflects the field that ReportScanError sets on status -35.
                                get { return m_ScannerNotReady; }
                }

                /// <summary>
                /// Source KPM value
                /// </summary>
                public int SourceKPM {
                                // Zero before Reserve creates the KPM process and again after
                                // Unload.
                                get { return m_SourceKPM; }
                }


                /// <summary>
                /// Scanner capabilities
                /// </summary>
                public Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerCapabilities ScannerCapabilities {
                                // Reserve replaces this with a new object each time. Hardware
                                // sources fill it from the driver and then FixupScannersCaps
                                // adjusts it, while the folder scan source gets every capability.
                                get { return m_ScannerCapabilities; }
                                set { m_ScannerCapabilities = value; }
                }

                /// <summary>
                /// Scanner settings
                /// </summary>
                public Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerSettings ScannerSettings {
                                // Reserve creates a new object and applies defaults. Start then
                                // reads BatchMode, RawColor, OutOfPaperAction and FeederSpeed from
                                // it.
                                get { return m_ScannerSettings; }
                                set { m_ScannerSettings = value; }
                }

                /// <summary>
                /// Default Driver settings
                /// </summary>
                public string DefaultDriverSettings {
                                // Text captured during Reserve, before SetDefaults runs on the new
                                // settings object.
                                get { return m_DefaultDriverSettings; }
                                set { m_DefaultDriverSettings = value; }
                }

                /// <summary>
                /// Scanner cmd settings
                /// </summary>
                public VrsCmdSettings VrsCmdSettings {
                                // Null until the first Start. Outside Condor mode SetupVRS creates
                                // it once and reuses it, in Condor mode every Start creates a new
                                // one, and RescanLastPageScanned replaces it with the caller's
                                // settings.
                                get { return m_VrsCmdSettings; }
                                set { m_VrsCmdSettings = value; }
                }

                /// <summary>
                /// Display name
                /// </summary>
                /// <seealso cref="ScanSource.Name"/>
                public override string Name {
                                // The display name is the scanner name. The literal "FolderScan"
                                // in this name marks the folder import source throughout this
                                // class.
                                get { return m_ScannerInfo.ScannerName; }
                }

                /// <summary>
                /// Returns true if the source is reserved
                /// </summary>
                /// <returns>True if reserved</returns>
                public override bool IsReserved() {
                                return m_Reserved;
                }



                /// <summary>
                /// PageCount
                /// </summary>
                public int PageCount {
                                // Plain read without the lock. IncrementPageCount(0) returns the
                                // same value under the lock.
                                get { return m_PageCount; }
                }

                #endregion

                #region Events

                /// <summary>
                /// Raised when source enumeration is about to begin
                /// </summary>
                public static event EventHandler FindingScanners;

                /// <summary>
                /// Raised when the enumeration is complete
                /// </summary>
                public static event EventHandler<ScannersFoundEventArgs> ScannersFound;

                /// <summary>
                /// Raised when a request is made to reserve this scanner.
                /// </summary>
                public static event EventHandler<ScannerSourceArgs> ReservingScanner;

                /// <summary>
                /// Raised when Reserve() fails
                /// </summary>
                public static event EventHandler<ScannerSourceArgs> ReserveScannerFailed;

                /// <summary>
                /// Raised when the scanner is reserved and ready to scan
                /// </summary>
                public static event EventHandler<ScannerSourceArgs> ScannerReserved;

                /// <summary>
                /// Raised when the scanner is unreserved
                /// </summary>
                public static event EventHandler<ScannerSourceArgs> ScannerUnreserved;

                /// <summary>
                /// Raised when scanning begins
                /// </summary>
                public static event EventHandler<ScannerSourceArgs> ScanStarted;

                /// <summary>
                /// Raised when an error status is reported from VRS
                /// </summary>
                public static event EventHandler<ScanErrorArgs> ScanError;

                /// <summary>
                /// Raised when there are no more pages to be scanned
                /// </summary>
                public event EventHandler<ScannerSourceArgs> ScanStopped;

                /// <summary>
                /// Raised when a VirtualRescan sheet is stopping to auto resolve
                /// </summary>
                public event EventHandler<AutoResolveArgs> AutoResolveStarted {

                    // Handlers live on the AutoResolveManager, not in this class, so they fire
                    // whenever the manager raises the event.
                    add {
                        this.m_AutoResolveManager.AutoResolveStarted += value;
                    }

                    remove {
                        this.m_AutoResolveManager.AutoResolveStarted -= value;
                    }

                }

                /// <summary>
                /// Raised after a VirtualRescan sheet is auto resolved
                /// </summary>
                public event EventHandler<AutoResolveArgs> AutoResolveFinished {

                    // Same forwarding as AutoResolveStarted; removing a handler that was never
                    // added does nothing.
                    add {
                        this.m_AutoResolveManager.AutoResolveFinished += value;
                    }

                    remove {
                        this.m_AutoResolveManager.AutoResolveFinished -= value;
                    }

                }
                #endregion
                #region Static Members

                /// <summary>
                /// returns true if there is a backdoor license.
                /// </summary>
                public static bool BackdoorLicense
                {
                    // False until FindSources or Start has refreshed the field from
                    // EclipseLicensing.
                    get { return ScannerSource.m_bBackdoorLicense; }
                }


                /// <summary>
                /// FilterSource always returns true.
                /// </summary>
                public static bool FilterSources
                {
                    // The getter always yields true and the setter discards its value, so
                    // assigning this property has no effect.
                    get
                    {
                        return true;
                    }
                    set
                    {
                    }
                }



                /// <summary>
                /// Finds sources connected to machine
                /// </summary>
                /// <returns>List of ScannerInfo being sources</returns>
                public static List<ScannerInfo> FindSources()
                {
                        // The whole enumeration runs under Monitor on the shared list, so two
                        // callers cannot interleave Clear and Add. Monitor.Exit in the finally
                        // block releases it even when a native call or a configuration read
                        // throws.
                        try {
                                Monitor.Enter(m_ScannerList);
                                // Every call starts from an empty list; sources found by earlier
                                // calls are not merged in.
                                m_ScannerList.Clear();
                                RaiseFindingScanners();
                                // Read before the loop because ScannerSelectable consults it for
                                // each source.
                                m_bBackdoorLicense = EclipseLicensing.HaveBackdoorLicense;
                                Int32 foundKeys = 0;
                                // The filter value passed to the native enumeration depends on the
                                // product mode. The returned count only decides whether the
                                // per-source loop runs at all.
                                if (ToolkitManager.UsingGaltarixDesktop)
                                {
                                        foundKeys = ScannerSource.FindConnectedScannerSource_Filtered(28);
                                }
                                else
                                {
                                        foundKeys = ScannerSource.FindConnectedScannerSource_Filtered(32);
                                }
                                if (foundKeys > 0) {
                                                // The native iterator takes isFirst = 1 on the first
                                                // call to start over and 0 afterward to move on to
                                                // the next source; a zero return status means a
                                                // source was returned.
                                                Int32 first = 1;
                                                // Each buffer holds up to c_bufSize100 characters,
                                                // and the same size goes to the native call as its
                                                // limit.
                                                StringBuilder sourceName = new StringBuilder(string.Empty, c_bufSize100);
                                                StringBuilder mfgName = new StringBuilder(string.Empty, c_bufSize100);
                                                StringBuilder scannerName = new StringBuilder(string.Empty, c_bufSize100);
                                                StringBuilder sbScannerNameDM = new StringBuilder(string.Empty, c_bufSize100);
                                                Int32 compatible = 0;
                                                Int32 certified = 0;
                                                Int32 driverInstalled = 0;
                                                Int32 scannerType = 0;
                                                // In the native signature, compatible receives
                                                // isVRSCertified, certified receives the following
                                                // certification flag, and scannerType receives
                                                // VRSSupportType.
                                                Int32 stat = ScannerSource.FindConnectedScannerSource_GetSourceInfoEx(first,
                                                                                                                                                                                sourceName, c_bufSize100,
                                                                                                                                                                                mfgName, c_bufSize100,
                                                                                                                                                                                scannerName, c_bufSize100,
                                                                                                                                                                                ref driverInstalled, ref compatible, ref certified, ref scannerType);
                                                first = 0;
                                                // Loops until the native iterator returns a nonzero
                                                // status, which ends the enumeration whether it
                                                // means no more sources or a failure.
                                                while (stat == 0) {
                                                        // The device manager name is fetched for the source
                                                        // just returned. Its status is not checked, so on
                                                        // failure the buffer keeps its previous text.
                                                        ScannerSource.FindConnectedScannerSource_GetNameFromDeviceManager(sbScannerNameDM, c_bufSize100);
                                                        ScannerInfo info = new ScannerInfo();
                                                        info.ScannerName = scannerName.ToString();
                                                        info.ScannerDriverName = sourceName.ToString();
                                                        info.ScannerNameByWindowDeviceManager = sbScannerNameDM.ToString();
                                                        // In Condor mode only the compatible flag matters:
                                                        // nonzero makes the source Certified and Compatible
                                                        // is its opposite, so exactly one of the two is true
                                                        // and CertifiedStar is false.
                                                        if (ToolkitManager.CondorMode) {
                                                                info.Certified = ((compatible == 0) ? false : true);
                                                                info.Compatible = (!info.Certified);
                                                                info.CertifiedStar = false;
                                                        }
                                                        else {
                                                                // Outside Condor mode the values must match exactly:
                                                                // compatible 1 sets Compatible, certified 1 sets
                                                                // Certified, and certified 2 sets CertifiedStar
                                                                // without Certified.
                                                                info.Compatible = (compatible == 1) ? true : false;
                                                                info.Certified = (certified == 1) ? true : false;
                                                                info.CertifiedStar = (certified == 2) ? true : false;
                                                        }
                                                        // Any nonzero value counts as installed.
                                                        info.DriverInstalled = (driverInstalled == 0) ? false : true;
                                                        // The native scanner type integer is cast straight
                                                        // to the enum, so both sides must use the same
                                                        // numbering.
                                                        info.DriverType = (ScannerInfo.ScannerDriverType) scannerType;

                                                        // Rejected sources are skipped, but the iterator
                                                        // still moves past them below.
                                                        if (ScannerSource.ScannerSelectable(info)) {
                                                                Boolean bScannerAlreadyExists = false;
                                                                // Duplicates are found by case-insensitive scanner
                                                                // name. The first source with a given name is kept,
                                                                // and later ones with that name are dropped even
                                                                // when their drivers differ.
                                                                for (int i = 0; i < m_ScannerList.Count && (!bScannerAlreadyExists); i++) {
                                                                        ScannerInfo existingInfo = (ScannerInfo) m_ScannerList[i];
                                                                        if (string.Compare(existingInfo.ScannerName, scannerName.ToString(), true) == 0)
                                                                                bScannerAlreadyExists = true;
                                                                }
                                                                if (!bScannerAlreadyExists) {
                                                                        m_ScannerList.Add(info);
                                                                }
                                                        }
                                                        // The ref flags are zeroed before each call so the
                                                        // previous source's values do not carry over to the
                                                        // next one.
                                                        compatible = 0;
                                                        certified = 0;
                                                        driverInstalled = 0;
                                                        scannerType = 0;
                                                        stat = ScannerSource.FindConnectedScannerSource_GetSourceInfoEx(first,
                                                                                                                                                                                        sourceName, c_bufSize100,
                                                                                                                                                                                        mfgName, c_bufSize100,
                                                                                                                                                                                        scannerName, c_bufSize100,
                                                                                                                                                                                        ref driverInstalled, ref compatible, ref certified, ref scannerType);

                                                } // while
                            
                                }

                                // In Condor mode, whether the folder scan entry appears depends on
                                // configuration, not on the AllowFolderScan setter.
                                if (ToolkitManager.CondorMode)
                                {
                                        // If folder scanning has been enabled in the configuration,
                                        // then we enable it here
                                        string s;
                                        string kCInstallPath = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor";
                                        try
                                        {
                                            // The value is read from the registry-backed
                                            // configuration under the Condor key. A KCIOException
                                            // is treated like a missing value; other exception
                                            // types still propagate.
                                            KCIOConfigParam.GetConfigParamStr(kCInstallPath, "ALLOWFOLDERSCAN", out s, null);
                                        }
                                        catch (KfxConfigIOcls.Exception.KCIOException)
                                        {
                                                s = null;
                                        }
                                        int epVal = 0;
                                        // Only a value that parses to exactly 1 enables folder
                                        // scanning; null, empty text, non-numeric text, 0 and 2
                                        // all disable it.
                                        if ((s != null)&&(s.Length > 0) && Int32.TryParse(s, out epVal) && (epVal == 1))
                                        {
                                                AllowFolderScan = true;
                                        }
                                        else
                                        {
                                                AllowFolderScan = false;
                                        }
                                }

                                // The folder scan entry bypasses ScannerSelectable and the
                                // duplicate check, and is appended on each call where folder
                                // scanning is allowed.
                                if (AllowFolderScan) {
                                        ScannerInfo info = new ScannerInfo();
                                        info.ScannerName = "FolderScan";
                                        info.ScannerDriverName = Resources.ScanFromFolder;
                                        info.Certified = true;          // allow these attributes so the folder scan source doesn't look bad
                                        info.CertifiedStar = true;
                                        info.DriverInstalled = true;
                                        // The FileScan driver type sets it apart from hardware.
                                        // Its name "FolderScan" is what Reserve, Start, GetSheet
                                        // and Unreserve test.
                                        info.DriverType = ScannerInfo.ScannerDriverType.FileScan;

                                        m_ScannerList.Add(info);
                                }
                        }
                        finally {
                                // Released before sorting, so the sort and the ScannersFound event
                                // run outside the lock.
                                Monitor.Exit(m_ScannerList);
                        }

                        // Sorted by scanner name with the default culture-sensitive,
                        // case-sensitive comparison, so the folder scan entry takes its place
                        // among the hardware names instead of staying last.
                        m_ScannerList.Sort(delegate(ScannerInfo x, ScannerInfo y) {
                                return string.Compare(x.ScannerName, y.ScannerName);
                        });


                        // Subscribers receive the shared list itself, not the copy built below.
                        RaiseSourcesFoundEvent(m_ScannerList);
            
                        // return copy
                        List<ScannerInfo> scannerList = new List<ScannerInfo>();
                        // The copy holds the same ScannerInfo objects, so changes to an entry show
                        // in both lists, but adding to or removing from the returned list leaves
                        // the shared one as it is.
                        scannerList.AddRange(m_ScannerList);

                        return scannerList;
                }

                /// <summary>
                /// In Express mode a source passes only if its driver is installed and then either
                /// the backdoor license is present or it is non-TWAIN and Compatible. In Desktop
                /// mode only the installed driver is required, and in any other mode every source
                /// passes. Example: an installed TWAIN source is rejected in Express without that
                /// license and accepted in Desktop mode.
                /// </summary>
                private static bool ScannerSelectable(ScannerInfo si)
                {
                    if (ToolkitManager.UsingGaltarixExpress)
                    {
                        if (!si.DriverInstalled)
                        {
                            return false;
                        }

                        // Checked after the driver test, so even with this license a source
                        // without an installed driver is rejected.
                        if (m_bBackdoorLicense)
                        {
                            return true;
                        }
                        if (si.DriverType == ScannerInfo.ScannerDriverType.TWAIN)
                        {
                            return false;
                        }
                        if (!si.Compatible)
                        {
                            return false;
                        }
                    }
                    else if (ToolkitManager.UsingGaltarixDesktop)
                    {
                        if (!si.DriverInstalled)
                        {
                            return false;
                        }
                    }

                    return true;
                }
        #endregion

        #region Scanning
                        /// <summary>
                        /// Reserves the scanner
                        /// </summary>
                        /// <returns>One of ScanStatus enumeration</returns>
                        public override ScanStatus Reserve()
                        {
                                // An already reserved source returns at once, before the try
                                // block, so no events fire and CurrentScanner does not change.
                                if (IsReserved())
                                {
                                    return Galtarix.Eclipse.Toolkit.ScanStatus.Reserved;
                                }
                                
                                // Kept so the finally block can restore it if this reservation
                                // fails. That earlier source has been unreserved by then and is
                                // not reserved again.
                                ScannerSource saveCurrentScanner = CurrentScanner;

                                try
                                {
                                    // Only one source stays reserved at a time: the earlier one
                                    // releases its driver before this one claims one.
                                    if ((saveCurrentScanner != null) && 
                                        saveCurrentScanner.IsReserved())
                                    {
                                        saveCurrentScanner.Unreserve();
                                    }
                                    // Set before RaiseReservingScanner, which sends CurrentScanner
                                    // as both sender and argument.
                                    CurrentScanner = this;
                                    RaiseReservingScanner();

                                    // Outside Condor mode the folder scan source needs no driver
                                    // and no KPM process. It gets every capability, default
                                    // settings and an empty driver settings string, and is marked
                                    // reserved directly.
                                    if ((Name == "FolderScan") && (!ToolkitManager.CondorMode))
                                    {
                                        m_ScannerCapabilities = new Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerCapabilities(this);
                                        m_ScannerCapabilities.SetAllCaps();
                                        m_ScannerCapabilities.ScannerName = Name;
                                        m_ScannerSettings = new Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerSettings();
                                        m_DefaultDriverSettings = "";
                                        m_ScannerSettings.SetDefaults();
                                        m_Reserved = true;
                                        // The warning appears only in Express mode at the
                                        // Evaluation license level, and only once per FolderScan
                                        // object, since the flag is cleared after the message box
                                        // closes.
                                        if (m_FolderScan.ShowWarningMessage &&
                                                ToolkitManager.UsingGaltarixExpress &&
                                                (ToolkitManager.GetLicenseLevel(true) == EclipseLicenseLevel.Evaluation)) {
                                                ToolkitMessageBox.Show(String.Format(Resources.FolderScanWarningMessage, "FolderScan"),
                                                                                                           "FolderScan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                m_FolderScan.ShowWarningMessage = false;
                                        }
                                    }
                                    else
                                    {
                                        // Returning from inside try still runs the finally block,
                                        // where m_Reserved is false, so Unload runs and the
                                        // previous current scanner is restored.
                                        if (DriverNotFound()) {
                                            m_scanStatus = ScanStatus.DriverNotInstalled;
                                            RaiseReserveScannerFailed();
                                            return m_scanStatus;
                                        }

                                        // In this branch the folder scan source appears only in
                                        // Condor mode, and it skips native scanner configuration.
                                        if (Name != "FolderScan")
                                        {
                                            ConfigureScanner();
                                        }


                                        // Clears the previous KPM source before its handle is read
                                        // below.
                                        KPM.CleanupSourceKPM();

                                        if ((Name == "FolderScan") && (ToolkitManager.CondorMode))
                                        {
                                            // Condor folder scans feed files through KPM, so the
                                            // KPM is marked as a disk source; every other source
                                            // clears the mark.
                                            KPM.IsDiskSource = true;
                                        }
                                        else
                                        {
                                            KPM.IsDiskSource = false;
                                        }
                                        // The handle created by the KPM layer is cached here, and
                                        // every KPM call for this source uses this copy. Unload
                                        // later clears both this copy and KPM.SourceKPM.
                                        m_SourceKPM = KPM.SourceKPM;

                                        // The presence flag is set only when both the application
                                        // name and the executable name match. The file name is
                                        // lower-cased first, so its case does not matter.
                                        if (ToolkitManager.ApplicationName.Equals("Galtarix Express")
                                            && Path.GetFileNameWithoutExtension(Application.ExecutablePath).ToLower() == "kofaxexpress")
                                        {
                                            KPM.SetSimpleSetting(KPM.SourceKPM, 221, 1, "KPM_SET_bGaltarixExpressPresent");
                                        }

                                        // One executable name switches this source into ad hoc
                                        // mode: three KPM settings carry the presence flag, the ad
                                        // hoc image folder and the active profile, and
                                        // bIsAdhocScan is set.
                                        if (Path.GetFileNameWithoutExtension(Application.ExecutablePath).ToLower() == "vrsfastscanui")
                                        {
                                            String strPlaceholder = "place holder";
                                            KPM.SetSimpleSetting(KPM.SourceKPM, 244, 1, "KPM_SET_bGaltarixAdhocScanPresent");
                                            KPM.SetSettingStringToKPM(KPM.SourceKPM, 245, ToolkitManager.AdhocImageFolder, strPlaceholder);
                                            KPM.SetSimpleSetting(KPM.SourceKPM, 246, ToolkitManager.CurrentAdhocProfile, "KPM_SET_szGaltarixAdhocActiveProfile");
                                            bIsAdhocScan = true;
                                        }

                                        if (!ToolkitManager.CondorMode)
                                        {
                                            // VRS Drivers running inside Condor will be handled by other entities and cannot
                                            // assume VRS whatever is an active component.
                                            KPM.SetSimpleSetting(m_SourceKPM, 208, 1, "EclipsePresent");                // Set Eclipse Present kpm setting
                                        }
                                        // Certified ISIS sources get " CERTIFIED" appended to the
                                        // driver name, HVRS sources send an empty string, and the
                                        // rest send the driver name unchanged. Example: a
                                        // certified ISIS driver "x.pxn" is sent as "x.pxn
                                        // CERTIFIED".
                                        String szSourceConfigStr = m_ScannerInfo.ScannerDriverName;
                                        if ((m_ScannerInfo.DriverType == ScannerInfo.ScannerDriverType.ISIS) &&
                                              m_ScannerInfo.Certified)
                                        {
                                                szSourceConfigStr = szSourceConfigStr + " CERTIFIED";
                                        }
                                        else if (IsHVRS == true)
                                        {
                                                szSourceConfigStr = string.Empty;
                                        }

                                        KPM.SetSettingStringToKPM(m_SourceKPM, 23, szSourceConfigStr, string.Format(Resources.KPMProcessSetSettingException, new String[] { "KPM_SET_szSRCCONFIGSTR" }));

                                        int status = KPM.CallMethod(m_SourceKPM, 56); // KPM_PROCESS_EXEC_RESV_SCANNER
                                        // Two specific statuses get exactly one retry. A second
                                        // failure of any kind goes to the mapping below.
                                        if (status == -210 || status == -217) {
                                                // retry
                                                status = KPM.CallMethod(m_SourceKPM, 56); // KPM_PROCESS_EXEC_RESV_SCANNER
                                        }
                                        // Mapping: 0 gives Reserved, -41 gives ScannerInUse, -314
                                        // gives DriverLicenseFailed with a message box, and any
                                        // other value gives DriverFailed with a message that shows
                                        // the code and its text.
                                        if (status == 0) {
                                                m_scanStatus = ScanStatus.Reserved;
                                        }
                                        else if (status == -41) {
                                                m_scanStatus = ScanStatus.ScannerInUse;
                                        }
                                        else if (status == -314) {
                                                m_scanStatus = ScanStatus.DriverLicenseFailed;
                                                ToolkitMessageBox.Show(Resources.VRSFileImportUnlicensedError, Resources.FileScanFailedCaption);
                                        }
                                        else {
                                                m_scanStatus = ScanStatus.DriverFailed;
                                                ToolkitMessageBox.Show(string.Format(Resources.ScannerReservationError, ScannerInfo.ScannerName, status, ToolkitManager.StatusToErrorText(status)),
                                                        Resources.ScannerReserveFailedCaption);
                                        }

                                        // Failing statuses return here. The finally block sees
                                        // m_Reserved still false, unloads the KPM process and
                                        // restores the previous current scanner.
                                        if (m_scanStatus != ScanStatus.Reserved) {
                                                RaiseReserveScannerFailed();
                                                return m_scanStatus;
                                        }
                                        if (!ToolkitManager.CondorMode)
                                        {
                                            // VRS Drivers running inside Condor will handle their own batch control and shouldn't
                                            // be interfered with, they are configured with a desitinged flag for that purpose already.
                                            KPM.SetSimpleSetting(m_SourceKPM, 206, 1, "KPM_SET_bNoVRSProcessing");
                                        }
                                        // Set before the capability and settings work below. If
                                        // that work throws, the exception is wrapped, but the
                                        // finally block still treats the source as reserved and
                                        // raises the reserved events.
                                        m_Reserved = true;

                                        // The UI bag flag is 1 for one executable name and 0
                                        // otherwise. IsThePageBlankAndDeleted reads this flag to
                                        // decide whether blank pages are dropped.
                                        if (Path.GetFileNameWithoutExtension(Application.ExecutablePath).ToLower() == "vrstestconsole")
                                        {  // working with VRSTestConsole
                                            KPM.KASSetSetting(KPM.UIBag, "VRSTestConsolePresent", "Attribute.Value", 1);
                                        }
                                        else
                                        {   // working with FastAdhocScanUI or kofaxexpress
                                            KPM.KASSetSetting(KPM.UIBag, "VRSTestConsolePresent", "Attribute.Value", 0);
                                        }

                                        // Hardware sources ask the driver for capabilities and
                                        // then adjust them in FixupScannersCaps. The Condor folder
                                        // scan source, the only folder case that reaches here,
                                        // gets every capability instead.
                                        m_ScannerCapabilities = new Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerCapabilities(this);
                                        if (Name != "FolderScan") {
                                                m_ScannerCapabilities.getCaps();
                                                FixupScannersCaps();

                                        }
                                        else {
                                                m_ScannerCapabilities.SetAllCaps();
                                        }
                                        m_ScannerCapabilities.ScannerName = Name;

                                        m_ScannerSettings = new Galtarix.Eclipse.Toolkit.ScannerSetting.ScannerSettings();
                                        if (Name != "FolderScan") {
                                                // Read from the new settings object before
                                                // SetDefaults is applied below.
                                                m_DefaultDriverSettings = m_ScannerSettings.GetDriverSettings();
                                        }
                                        else {
                                                m_DefaultDriverSettings = "";
                                        }
                                        m_ScannerSettings.SetDefaults();

                                        if ((Name == "FolderScan") && (!ToolkitManager.CondorMode) && m_FolderScan.ShowWarningMessage && ToolkitManager.UsingGaltarixExpress
                                                && (ToolkitManager.GetLicenseLevel(true) == EclipseLicenseLevel.Evaluation)) {
                                                // licensed at evaluation level, show warning message
                                                ToolkitMessageBox.Show(String.Format(Resources.FolderScanWarningMessage, "FolderScan"), "FolderScan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                m_FolderScan.ShowWarningMessage = false;
                                        }
                                    }
                                }
                                catch (Exception e) {
                                        // Any exception, including one thrown by an event handler,
                                        // is wrapped with this source attached. The finally block
                                        // still runs while the wrapped exception propagates.
                                        throw new ScannerSourceException(this, e, Resources.ReserveException);
                                }

                                finally
                                {
                                        // This block decides the outcome for every path through
                                        // the try block, including early returns and exceptions.
                                        if (m_Reserved) {
                                                // Reset to Demo here; Start sets the level actually
                                                // stamped on pages.
                                                m_EclipseLicenseLevel = EclipseLicenseLevel.Demo;
                                                if (!ToolkitManager.UsingVrsServer) {
                                                        ToolkitManager.GetReservedScannerLicenseLevel();
                                                }
                                                m_scanStatus = ScanStatus.Reserved;
                                                m_LastPageScanned = null;
                                                // StatusChanged fires before ScannerReserved.
                                                RaiseStatusChangedEvent(StatusChangedEventArgs.StatusChanged.Reserved);
                                                RaiseScannerReserved();
                                        }
                                        else {
                                                // Unload does nothing when no KPM process was
                                                // created, as on the driver-not-found path.
                                                Unload();
                                                CurrentScanner = saveCurrentScanner;
                                        }
                                }
                                // After a successful reservation this is Reserved, because the
                                // finally block overwrote the status.
                                return m_scanStatus;
                        }

                        /// <summary>
                        /// Unreserves the scanner
                        /// </summary>
                        /// <returns>True finished</returns>
                        public override bool Unreserve() {
                                // The public form raises the status-changed and unreserved events.
                                return (Unreserve(false));
                        }

                        /// <summary>
                        /// Called from application exit, used to unreserve scanner without raising status changed event.
                        /// </summary>
                        public void UnreserveOnExit() {
                                // Same release path as Unreserve, but without the status-changed
                                // and unreserved events.
                                Unreserve(true);
                        }

                        /// <summary>
                        /// Unreserve specified scanner
                        /// </summary>
                        /// <param name="onExit">true if procedure was called at exit time</param>
                        /// <returns>status</returns>
                        public bool Unreserve(bool onExit) {
                                // Calling this on an unreserved source does nothing and returns
                                // true.
                                if (!m_Reserved) {
                                        return true;
                                }
                                // Cleared before the KPM calls, so if they throw, the source is
                                // already marked unreserved and a repeated call returns true
                                // without trying again.
                                m_Reserved = false;
                                m_LastPageScanned = null;

                                // In Condor mode the shared Condor and trap settings are dropped
                                // on every unreserve.
                                if (ToolkitManager.CondorMode)
                                {
                                    ToolkitManager.CondorSettings = null;
                                    ToolkitManager.TrapSettings = null;

                                }

                                // This skips only the non-Condor folder scan source, which never
                                // created a KPM process.
                                if ((Name != "FolderScan") ||
                                    ((Name == "FolderScan") && (ToolkitManager.CondorMode)))
                                {
                                        try {
                                            ToolkitManager.LogAppend(String.Format("ScannerSource::Unreserve() (pre)"));
                                            // Method 52 runs before Unload so the driver gets its
                                            // release call while the process handle still exists.
                                            KPM.CallMethod(m_SourceKPM, 52, Resources.KPMProcessUnreserveException);
                                            ToolkitManager.LogAppend(String.Format("ScannerSource::Unreserve() (post)"));


                                            ToolkitManager.LogAppend(String.Format("ScannerSource::Unload() (pre)"));
                                            Unload();
                                            ToolkitManager.LogAppend(String.Format("ScannerSource::Unload() (post)"));
                                        }
                                        catch (Exception e) {
                                                // A wrapped exception leaves before the events below
                                                // are raised.
                                                throw new ScannerSourceException(this, e, Resources.UnreserveFailedError);
                                        }
                                }

                                if (!onExit) {          // do not raise event if called from application exit
                                        RaiseStatusChangedEvent(StatusChangedEventArgs.StatusChanged.Unreserved);
                                        RaiseScannerUnreserved();
                                }
                                // Always true; failures come out as exceptions instead.
                                return true;
                        }

                        /// <summary>
                        /// Start scanning
                        /// </summary>
                        /// <exception cref="ToolkitException">No scanner reserved</exception>
                        public override void Start() {
                                // Reserve must have succeeded first, since every KPM call below
                                // uses the process handle it created.
                                if (!m_Reserved) {
                                        throw new ToolkitException(this, Resources.NoScannerReservedError);
                                }

                                // Software licenses are checked only for batch scans.
                                if (m_ScannerSettings.BatchMode && ToolkitManager.UsingSoftwareLicense) {
                                        ToolkitManager.CheckSoftwareLicense();
                                }

                                EclipseLicenseLevel eLevel;
                                // The level for this scan's pages: a licensed scanner uses its own
                                // level, an unlicensed one on a VRS server uses the current level,
                                // and anything else gets Demo.
                                m_LicensedAtStart = ToolkitManager.GetScannerLicense(Name, out eLevel);
                                m_EclipseLicenseLevel = m_LicensedAtStart
                                                                                ? eLevel
                                                : ToolkitManager.UsingVrsServer
                                                    ? ToolkitManager.GetLicenseLevel(true) /* get current license level if there is one */
                                                                                                : EclipseLicenseLevel.Demo;
                                // Each scan begins with the dongle counted as present; GetSheet's
                                // periodic check may change that.
                                m_DongleRemoved = false;
                                m_bBackdoorLicense = EclipseLicensing.HaveBackdoorLicense;

                                // Captured before the folder scan code below changes settings. It
                                // goes to KPM setting 12 at the end.
                                bool batch = m_ScannerSettings.BatchMode;

                                // SetupVRS runs before the counters are reset, and for hardware it
                                // pushes the command settings to the KPM process.
                                SetupVRS();
                                m_StopRequested = false;
                                m_SheetsScanned = 0;
                                m_LastPageScanned = null;
                                m_LastRawColor = m_ScannerSettings.RawColor;
                                // Emptied so no HVRS result from the previous scan reaches the
                                // first page of this one.
                                m_HVRS_ScanResult_Persistent.Length = 0;
                                m_PageCount = 0;
                                m_folderScanImageQueueCount = 0;
                                m_folderScanSheetsImported = 0;
                                RaiseScanStarted();

                                if (Name == "FolderScan")
                                {
                                        int status = 0;
                                        // Saved before any change so ImportSheet can restore the
                                        // client's choice when the import ends.
                                        m_SaveOutOfPaperAction = this.ScannerSettings.OutOfPaperAction;
                                        if (HaveFolderScanList)
                                        {
                                                // Set the scanner to "AutoResolve" since it is the only thing
                                                // that will work when there is more than one folderscan object.
                                                this.ScannerSettings.OutOfPaperAction = Galtarix.Eclipse.Toolkit.ScannerSetting.ErrorAction.ReturnError;
                                                foreach (FolderScan onefolderscan in ScannerSource.FolderScanList)
                                                {
                                                        // Each listed folder scan is started on its own. A
                                                        // failing one is marked stopped and reported, and
                                                        // the rest are still used.
                                                        status = onefolderscan.Start();
                                                        if (status == 0)
                                                        {
                                                                if (onefolderscan.WaitForFiles)
                                                                {
                                                                        this.ScannerSettings.OutOfPaperAction = Galtarix.Eclipse.Toolkit.ScannerSetting.ErrorAction.AutoResolve;
                                                                }
                                                        }
                                                        else
                                                        {
                                                                // Mark the broken folder as stopped so we don't
                                                                // try to use it and others still can be used.
                                                                onefolderscan.Stopped = true;
                                                                // The result of ReportScanError is ignored here; the
                                                                // scan goes on with the remaining folders.
                                                                ReportScanError(status, onefolderscan);
                                                        }
                                                }
                                        }
                                        else
                                        {
                                                // With a single folder scan the same rule holds: a
                                                // failed start marks it stopped and reports it.
                                                status = FolderScan.Start();
                                                if (status != 0)
                                                {
                                                        FolderScan.Stopped = true;
                                                        ReportScanError(status, FolderScan);
                                                }
                                        }

                                        // Throttle timing starts now with no active time;
                                        // m_PageCount was reset above.
                                        m_IntervalStartTime = DateTime.Now;
                                        m_ActiveScanningTime = new TimeSpan(0);
                                        m_FolderScanIndex = 0;

                                        // A slow feeder uses half the Desktop rate whatever the
                                        // license: 0.5 × 30 / 60 = 0.25 images per second, one
                                        // image every 4 seconds. Otherwise the current level's
                                        // rate applies, e.g. HV's 150 per minute gives 2.5 per
                                        // second.
                                        if (ScannerSettings.FeederSpeed == Galtarix.Eclipse.Toolkit.ScannerSetting.FeederSpeed.Slow) {
                                                m_ImagesPerSecond = 0.5 * FolderScanSpeedByLicenseLevel[EclipseLicenseLevel.Desktop] / 60.0;
                                        }
                                        else {
                                                m_ImagesPerSecond = FolderScanSpeedByLicenseLevel[ToolkitManager.GetLicenseLevel(false)] / 60.0;
                                        }

                                        UsingFolderScan = true;
                                        // Keep the settings for the toolkit client intact but
                                        // force to "AutoResolve" while running FolderScan.
                                        this.ScannerSettings.OutOfPaperAction = Galtarix.Eclipse.Toolkit.ScannerSetting.ErrorAction.AutoResolve;
                                        // The manager starts after the out-of-paper action has
                                        // been forced, so for folder scans it sees AutoResolve.
                                        m_AutoResolveManager.StartScan(m_ScannerSettings, m_ScannerCapabilities);
                                }
                                else
                                {
                                        UsingFolderScan = false;
                                        m_AutoResolveManager.StartScan(m_ScannerSettings, m_ScannerCapabilities);
                                        // Reads the static current scanner, which Reserve set to
                                        // this source.
                                        m_VrsCmdSettings.ScannerName = ScannerSource.CurrentScanner.Name;
                                }

                                // The final settings, including the forced out-of-paper action,
                                // reach the driver before the batch flag does.
                                m_ScannerSettings.SetScannerSettings();
                                KPM.SetSimpleSetting(m_SourceKPM, 12, batch ? 1 : 0, "SET_bSCANBATCH");

                                if (!ToolkitManager.CondorMode) {
                                        // VRS Drivers running inside Condor will handle their own batch control and shouldn't
                                        // be interfered with, they are configured with a desitinged flag for that purpose already.
                                        KPM.CallMethod(m_SourceKPM, 11, Resources.KPMBatchStartException);
                                }
                                this.VrsCmdSettings.GetAnnotationSettings(this);
                        }

                        /// <summary>
                        /// Stop scanning
                        /// </summary>
                        public override void Stop() {
                                // Only sets a flag. The scan loops act on it at their next test:
                                // ScanSheet stops the feeder through StopScanner, and ImportSheet
                                // closes any open auto resolve and leaves its loop.
                                m_StopRequested = true;
                        }

                        /// <summary>
                        /// Returns an eclipse sheet from the scanner
                        /// </summary>
                        /// <returns>Sheet object</returns>
                        public override Galtarix.Eclipse.Toolkit.Pages.Sheet GetSheet() {
                                Galtarix.Eclipse.Toolkit.Pages.Sheet sheet = null;
                                // Raised before acquisition, even when the call ends up returning
                                // null.
                                RaiseSheetRequestedEvent();
                                // In Condor mode folder imports also go through ScanSheet, which
                                // queues imported images in the KPM process and reads them back as
                                // scanned pages.
                                if (ToolkitManager.CondorMode)
                                {
                                    sheet = ScanSheet();
                                }
                                else
                                {
                                    sheet = (Name == "FolderScan") ? ImportSheet() : ScanSheet();
                                }
                                // A null sheet is how a scan ends. ScanStopped fires for each null
                                // result, so callers stop asking after it.
                                if (sheet == null) {
                                        RaiseScanStopped();
                                }
                                else {
                                        // Counted before the license check, so the check runs on
                                        // sheets 50, 100, 150 and so on.
                                        ++m_SheetsScanned;

                                        // every 50 sheets, check to see if we've licensed (if we were licensed at the
                                        //	start) and see if we still are licensed or if we we already unlicensed.
                                        // this event can only go in one direction. Once we get unlicensed, we can
                                        //  never get back to being licensed.

                                        // do not perform this check if we're hardware licensed or using software license
                                        if (!ToolkitManager.UsingSoftwareLicense && !m_bBackdoorLicense && m_SheetsScanned % 50 == 0) {
                                                // A source already flagged as unlicensed is checked
                                                // again with the current level. If the check passes,
                                                // the flag clears and the returned level is used
                                                // again; otherwise pages stay at Demo.
                                                if (m_DongleRemoved) {
                                                        EclipseLicenseLevel eLevel;
                                                        m_DongleRemoved = !EclipseLicensing.LicenseCheckDuringScanning(m_EclipseLicenseLevel, out eLevel);
                                                        m_EclipseLicenseLevel = m_DongleRemoved
                                                                                                        ? EclipseLicenseLevel.Demo
                                                                                                        : eLevel;
                                                }
                                                else if (m_LicensedAtStart) {
                                                        EclipseLicenseLevel eLevel;
                                                        // A source licensed at Start that fails a check
                                                        // drops to Demo, and the user sees a message box.
                                                        // Later checks go through the branch above, so the
                                                        // message shows once.
                                                        if (!EclipseLicensing.LicenseCheckDuringScanning(m_EclipseLicenseLevel, out eLevel)) {
                                                                m_DongleRemoved = true;
                                                                m_EclipseLicenseLevel = EclipseLicenseLevel.Demo;
                                                                ToolkitMessageBox.Show(Resources.LicenseLostInScanError, Resources.LicenseErrorCaption);
                                                        }
                                                }
                                        }
                                        // Raised only for non-null sheets. Pages of this sheet
                                        // were created before the check, so they keep the level
                                        // they had.
                                        RaiseSheetAvailableEvent(sheet);
                                }
                                return sheet;
                        }// end procedure GetSheet

                        /// <summary>
                        /// Clear the last page scanned (no image rescan allowed until next scan)
                        /// </summary>
                        public void ClearLastPageScanned() {
                                // Rescans are refused until the next single-sheet scan stores a
                                // page again.
                                m_LastPageScanned = null;
                        }

                        /// <summary>
                        /// Rescan last page scanned
                        /// </summary>
                        /// <param name="cmdSettings">Settings to use as reference when rescanning the page</param>
                        /// <returns>Page if successful, otherwise null</returns>
                        public Galtarix.Eclipse.Toolkit.Pages.Page RescanLastPageScanned(VrsCmdSettings cmdSettings) {
                        // With no stored page there is nothing to rescan, and no KPM state is
                        // touched.
                        if (LastPageScanned == null) {
                                        return null;
                                }

                        // The same lock ScanPage takes. C# locks are reentrant on one thread, so
                        // the nested ScanPage calls through RescanPage do not block.
                        lock (Galtarix.Eclipse.Toolkit.Storage.ImageStorage.Lock) { // Hold the lock for this entire block.

                                // A raw color change since Start returns null before any setting
                                // is touched.
                                if (m_ScannerSettings.RawColor != m_LastRawColor) {
                                        // Not supported yet.
                                        return null;
                                }

                                // save the feeder info, we need to restore it when the rescan is done
                                int nFrontSide = 1;
                                // The current side setting is read so the finally block can
                                // restore it.
                                KPM.GetSimpleSetting(m_SourceKPM, 2075, ref nFrontSide, "ScanFrontSide");

                                // Note: can't lose the scan dpi firectde in the rescan settings class
                                cmdSettings.ScanDPI = m_VrsCmdSettings.ScanDPI;
                                // The caller's settings object replaces the stored one and stays
                                // in place after the rescan, so later pages use it too; only
                                // ScanDPI is carried over into it first.
                                m_VrsCmdSettings = cmdSettings;

                                // set the KPM rescan flag and setup the feeder for the rescan
                                KPM.SetSimpleSetting(m_SourceKPM, 2061, 1, "KPM_SET_bRESCAN");

                                Galtarix.Eclipse.Toolkit.Pages.Page page = null;
                                try {
                                        // HVRS sources need the new settings pushed down and the
                                        // IO adjusted before the rescan cycle starts.
                                        if (IsHVRS == true) {         // PULLS THE PRESET SETTINGS, APPLYS TO SCANNER, THEN INITIATES SCAN CYCLE.
                                                PushDownHVRSSettings();
                                                DoIoSettings();
                                        }

                                        // scan the front
                                        KPM.SetSimpleSetting(m_SourceKPM, 2075, 1, "ScanFrontSide");
                                        // Only the front page is returned. In duplex mode the back
                                        // side is rescanned too, but its page is not kept.
                                        page = RescanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front);

                                        if (m_ScannerSettings.Sides == Galtarix.Eclipse.Toolkit.ScannerSetting.Sides.Duplex) {
                                                // set feeder to scan the back
                                                KPM.SetSimpleSetting(m_SourceKPM, 2075, 0, "ScanFrontSide");
                                                Galtarix.Eclipse.Toolkit.Pages.Page backPage = null; // Default one we don't use it.
                                                backPage = RescanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Back);
                                        }
                                }
                                catch (Exception) {
                                        // Any exception, including a ServiceException rethrown by
                                        // RescanPage, becomes a null result and leads to the abort
                                        // below.
                                        page = null;
                                }
                                finally {
                                        // turn off the rescan flag and restore the feeder info
                                        KPM.SetSimpleSetting(m_SourceKPM, 2061, 0, "KPM_SET_bRESCAN");
                                        KPM.SetSimpleSetting(m_SourceKPM, 2075, nFrontSide, "ScanFrontSide");

                                        // A failed rescan aborts the source through method 2.
                                        if (page == null) {
                                                // Cease the scan due to error.
                                                KPM.CallMethod(m_SourceKPM, 2, Resources.KPMAbortException);
                                        }
                                }

                                return page;

                        } // End of lock.
                }// end procedure RescanLastPageScanned

                /// <summary>
                /// Increment page count in a thread-safe manner
                /// </summary>
                /// <param name="increment">value to add</param>
                /// <returns>New page count</returns>
                public int IncrementPageCount(int increment) {
                                // perform operation atomically
                                lock (this.m_PageCountLock) {
                                        // Passing 0 reads the count under the lock, which is how
                                        // Throttle uses it.
                                        m_PageCount += increment;
                                        return m_PageCount;
                                }
                }

                /// <summary>
                /// Rescan one side of the last page scanned
                /// </summary>
                /// <param name="type">Front or back of sheet</param>
                /// <returns>Page if successful, otherwise null</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Page RescanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type type) {
                        Galtarix.Eclipse.Toolkit.Pages.Page page = null;
                        int s = 0;
                        try {
                        // ScanPage takes the image storage lock, and it may abort the source on a
                        // nonzero status.
                        s = ScanPage(type, out page);
                        }
                        catch (ServiceException se) {
                                // A ServiceException is swallowed only when its ErrorStatus is -7
                                // and, if it carries a KPMError, that error's Status is also -7.
                                // Any other service error is rethrown, and other exception types
                                // pass through untouched.
                                if ( ((se.SourceObject != null)
                                        && (((KPMError) se.SourceObject).Status != -7))
                                        || (se.ErrorStatus != -7)) {
                                        // Rethrowing this exception will give customer's log file usefull information.
                                        throw;
                                }// end if
                        }//end catch
                        // After a swallowed exception s is still 0 but page is null, so the result
                        // is null either way.
                        if (s != 0 || page == null) {
                                return null;
                        }

                        // convert the master image to TIFF and put the LastPageMaster.TIF in
                        // the image folder for the next rescan

                        Galtarix.Eclipse.Toolkit.Pages.Image masterImage = page.MasterImage;
                        // File names follow the page side, e.g. "FrontLastPageMaster.tif" and
                        // "BackLastPageOutput.tif" in ToolkitManager.ImageFolder, so each rescan
                        // overwrites the previous files for that side.
                        string frontOrBack = type.ToString();
                        masterImage.Filename = Path.Combine(ToolkitManager.ImageFolder, frontOrBack + "LastPageMaster.tif");
                        // Saved to disk and then the in-memory data is deleted, so later use of
                        // this master image goes through the file.
                        masterImage.Save();
                        masterImage.DeleteData();

                        // set the output image file name for the next rescan
                        page.OutputImage = new Galtarix.Eclipse.Toolkit.Pages.Image();
                        // Only the output file name is set; no output image data is produced here.
                        page.OutputImage.Filename = Path.Combine(ToolkitManager.ImageFolder, frontOrBack + "LastPageOutput.tif");

                        return page;

                }// end procedure RescanPage

                #region non virtual rescan of last page
                /// <summary>
                /// Scans the sheet
                /// </summary>
                /// <returns>Sheet object if successful, otherwise null</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Sheet ScanSheet() {
                        int s = 0;
                        Galtarix.Eclipse.Toolkit.Pages.Sheet sheet = null;
                        Galtarix.Eclipse.Toolkit.Pages.Page front = null, back = null;
                        // The loop ends when a back-side failure is recorded in m_ScanCancelled,
                        // or by break when a sheet is built or the scan ends.
                        while (m_ScanCancelled == 0) {
                                // Outside batch mode one sheet is produced per Start. The next
                                // call breaks here with no sheet, which aborts and ends the batch
                                // below.
                                if (!m_ScannerSettings.BatchMode && m_SheetsScanned > 0)
                                {
                                        break;
                                }
                                // A stop request halts the feeder once, since StopScanner clears
                                // the flag. In batch mode the loop keeps going to collect images
                                // already held by the driver, except for the driver and OS pair in
                                // CannotGetCachedImagesOnStop.
                                if (m_StopRequested) {
                                        StopScanner();
                                        if (CannotGetCachedImagesOnStop() || !ScannerSettings.BatchMode) {
                                                break;
                                        }
                                }

                                // Condor folder scans first top up a queue of imported images
                                // inside the KPM process, then read one back through ScanPage as
                                // if it had been scanned.
                                if (((Name == "FolderScan")) && (ToolkitManager.CondorMode)) {
                                    //Cache Images
                                    while ((m_folderScanImageQueueCount <= 8) &&
                                        ((ScannerSettings.BatchMode || ((!ScannerSettings.BatchMode)
                                        && (m_folderScanSheetsImported <= 0)))
                                        || (FolderScan.PageNumber != 1))) {
                                        // Refilling stops once more than 8 images are queued, so a
                                        // duplex sheet can leave 10. Outside batch mode it stops
                                        // after the first imported sheet unless the folder is
                                        // partway through a file (PageNumber not 1).
                                        FolderScan toImport = FolderScan;
                                        // An exhausted or stopped folder ends the refill unless a
                                        // front page is still held, which ImportSheet returns as a
                                        // one-sided sheet.
                                        if (((!toImport.WaitForFiles) && (!toImport.More))
                                                || toImport.Stopped) {
                                            if (toImport.FrontPage == null) {
                                                break;
                                            }
                                        }
                                        Galtarix.Eclipse.Toolkit.Pages.Sheet sheetToImport = ImportSheet();
                                        if ((sheetToImport == null) || (sheetToImport.Front == null)) {
                                            break;
                                        }
                                        // The image data must be loaded so that its storage handle
                                        // exists. It is released right after the handle goes to
                                        // KPM.
                                        if (sheetToImport.Front.MasterImage.Data == null) {
                                            sheetToImport.Front.MasterImage.Load();
                                        }
                                        Int32 hImageFront = sheetToImport.Front.MasterImage.Data.HID;
                                        // The front-side attribute lets the pages be told apart
                                        // inside KPM: 1 for the front image, 0 for the back.
                                        Galtarix.Eclipse.Toolkit.Storage.ImageStorage.SetImageAttribute(hImageFront, Galtarix.Eclipse.Toolkit.Storage.ImageStorage.ImageAttributesType.KIA_bFRONTSIDE, 1);
                                        // Setting 32779 hands the image handle to the KPM queue;
                                        // GetImage later fetches a handle through the same setting
                                        // id.
                                        KPM.SetSimpleSetting(SourceKPM, 32779, hImageFront, "SET_hImage for front");
                                        sheetToImport.Front.MasterImage.ReleaseData();
                                        m_folderScanImageQueueCount++;
                                        if (sheetToImport.Back != null) {
                                            if (sheetToImport.Back.MasterImage.Data == null) {
                                                sheetToImport.Back.MasterImage.Load();
                                            }
                                            Int32 hImageBack = sheetToImport.Back.MasterImage.Data.HID;
                                            Galtarix.Eclipse.Toolkit.Storage.ImageStorage.SetImageAttribute(hImageBack, Galtarix.Eclipse.Toolkit.Storage.ImageStorage.ImageAttributesType.KIA_bFRONTSIDE, 0);	// hack to mark other image as back image
                                            KPM.SetSimpleSetting(SourceKPM, 32779, hImageBack, "SET_hImage for front");
                                            sheetToImport.Back.MasterImage.ReleaseData();
                                            m_folderScanImageQueueCount++;
                                        }
                                        // Counted per sheet, so a duplex import adds two to the
                                        // queue count but one here.
                                        m_folderScanSheetsImported++;
                                    }

                                    //Return Sheet
                                    if (m_folderScanImageQueueCount > 0) {
                                        // One queued image is read back per pass of the loop.
                                        s = ScanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front, out front);
                                        m_folderScanImageQueueCount--;
                                    }
                                    else {
                                        // No Pages available and we have nothing to import.  This is the signal to
                                        // move on to Pre-process/processing/etc
                                        if ((FolderScan.WaitForFiles == false) || m_StopRequested) {
                                            // With the queue empty and no more files expected, a
                                            // stop request becomes -52 and ends the loop.
                                            // Otherwise one more ScanPage lets the driver report
                                            // its final status, with -44 mapped to -37.
                                            if (m_StopRequested) {
                                                s = -52;
                                            }
                                            else {
                                                s = ScanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front, out front);
                                                // Because of the retry code in ScanSheet, the kpm overlay
                                                // returns this error sometimes.  This is hack around that so the process
                                                // will end.
                                                if (s == -44) {
                                                    s = -37;
                                                }
                                            }
                                        }
                                    }
                                }
                                else {
                                    // Hardware scans read the front side directly.
                                    s = ScanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front, out front);
                                }

                                // Success without a front page becomes -7, which ends the scan,
                                // unless blank deletion is on and the page was a blank one to
                                // drop. In that case s stays 0 and the code below carries on with
                                // no front page.
                                if ((s == 0) && (front == null)) {
                                        if ((bBlankPageDeletionON == false) || !IsThePageBlankAndDeleted(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front)) {
                                                s = -7;
                                        }
                                }

                                // Both codes end the loop without a sheet, which ends the scan.
                                if ((s == -52) || (s == -7)) {
                                    break;
                                }

                                bool ignoreAutoResolve = false;
                                // In Condor mode this auto-resolve handling is never entered.
                                if (ToolkitManager.CondorMode) {
                                    ignoreAutoResolve = true;
                                }
                                // For HVRS sources matching IsHVRSAndCanIgnoreMF, -306 with no
                                // front image skips auto resolve and falls through to error
                                // reporting.
                                if ((s == -306) && IsHVRSAndCanIgnoreMF && (front == null)) {
                                    ignoreAutoResolve = true;
                                }
                                // For non-HVRS scanners whose name contains the tested maker
                                // string but not "9080", -306 also skips auto resolve, and an auto
                                // resolve already open is closed.
                                if ((s == -306) && Name.Contains("Canon") && !Name.Contains("9080") && !IsHVRS) {
                                    ignoreAutoResolve = true;
                                    if (m_AutoResolveManager.CurrentAutoResolveItem != null) {
                                        m_AutoResolveManager.CloseAutoResolve();
                                    }
                                }

                                // CheckAutoResolveError decides whether the status needs an
                                // operator to resolve it. One of three waiting strategies below is
                                // then chosen.
                                if (!ignoreAutoResolve && m_AutoResolveManager.CheckAutoResolveError(s, front))
                                {
                                    // For HVRS sources with the name match and -306, the sheet is
                                    // completed, with a back side in duplex, before waiting. If
                                    // the operator ignores the error the sheet is kept; otherwise
                                    // the loop scans again.
                                    if ((IsHVRSAndCanIgnoreMF == true) &&
                                            (s == -306)) {
                                        if (m_ScannerSettings.Sides == Galtarix.Eclipse.Toolkit.ScannerSetting.Sides.Duplex) {
                                            if ((Name == "FolderScan") && (ToolkitManager.CondorMode)) {
                                                // Condor folder scans take the back from the queue
                                                // only when an image is queued. With none, s becomes
                                                // -37 and back stays null, which ends the loop
                                                // below.
                                                if (m_folderScanImageQueueCount > 0) {
                                                    back = ScanBackSide();
                                                    m_folderScanImageQueueCount--;
                                                }
                                                else {
                                                    s = -37;
                                                }
                                            }
                                            else {
                                                back = ScanBackSide();
                                            }

                                            if (back == null) {
                                                break;
                                            }
                                        }

                                        // Blocks until the error clears or the auto resolve is
                                        // canceled.
                                        WaitForAutoResolve(front);
                                        if (!m_AutoResolveManager.AutoResolveIgnored) {
                                                continue;
                                        }
                                        sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(front, back);
                                        break;
                                    }
                                    else if (IsHVRS) {
                                        // Other HVRS errors wait for resolution and then retry;
                                        // only a cancel ends the loop, and it ends with no sheet.
                                        WaitForAutoResolve(front);
                                        if (!m_AutoResolveManager.AutoResolveCanceled) {
                                            continue;
                                        }
                                        break;
                                    }

                                    // Sleep() so the driver and scanner can catch up.
                                    if (s == -306) {
                                        // The pause depends on status and scanner: 4000 ms for
                                        // -306, 3000 ms for names starting with either
                                        // scanner-name constant (the second only with -37), 1500
                                        // ms for -122 and 500 ms otherwise. The scan is then
                                        // retried unless the auto resolve was canceled.
                                        System.Threading.Thread.Sleep(4000);
                                    }
                                    else if (((this.ScannerInfo.ScannerName.StartsWith(c_kodakI1420))
                                            || ((this.ScannerInfo.ScannerName.StartsWith(c_kodakI1440)) && (s == -37)))) {
                                        // Cannot put this sleep into the Kodak driver, it's licensed.
                                        // These two scanners return to handle scan page with an out of image data
                                        // and apam with the retry code but they actually take ~2 seconds to execute the request
                                        System.Threading.Thread.Sleep(3000);
                                    }
                                    else if (s == -122) {	// Terminate image with pinch
                                        System.Threading.Thread.Sleep(1500);
                                    }
                                    else {
                                        System.Threading.Thread.Sleep(500);
                                    }
                                    // A cancel sets m_StopRequested and ends the loop without a
                                    // sheet.
                                    if (CheckAutoResolveCanceled(s)) {
                                        break;
                                    }
                                    continue;
                                } // end if

                                // Skipped only in Condor mode when no front page arrived, files
                                // are still expected, no stop was requested and the status is 0;
                                // the loop then polls again.
                                if (!ToolkitManager.CondorMode || (front != null) || (FolderScan.WaitForFiles == false) || m_StopRequested || (s != 0)) {
                                        if (s == 0) {

                                                // get the back image
                                                if (m_ScannerSettings.Sides == Galtarix.Eclipse.Toolkit.ScannerSetting.Sides.Duplex) {
                                                    // For Condor folder scans the back side comes only
                                                    // from the queue. An empty queue leaves the sheet
                                                    // one-sided, while a failed read ends the loop
                                                    // without a sheet.
                                                    if ((Name == "FolderScan") && (ToolkitManager.CondorMode)) {
                                                        if (m_folderScanImageQueueCount > 0) {
                                                            back = ScanBackSide();
                                                            if (back != null) {
                                                                m_folderScanImageQueueCount--;
                                                            }
                                                            else {
                                                                break;
                                                            }
                                                        }
                                                        else {
                                                            back = null;
                                                        }
                                                    }
                                                    else {
                                                        back = ScanBackSide();
                                                    }
                                                }

                                                // The sheet may have a null back, and in the
                                                // blank-deletion case a null front.
                                                sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(front, back);
                                                break;
                                        } //end if
                                        else if(!ReportScanError(s)) {
                                                // ReportScanError returns true when a ScanError
                                                // handler leaves Cancel unset, and the loop then
                                                // retries. With no handler it shows a message and
                                                // returns false, which ends the loop.
                                                break;
                                        }
                                }
                        } // while

                        // No sheet means the scan is over. A stored back-side failure is reported
                        // once, blank detection is switched back off, and the source is aborted
                        // and the batch ended.
                        if (sheet == null) {
                                if (m_ScanCancelled != 0) {
                                        ReportScanError(m_ScanCancelled);
                                        m_ScanCancelled = 0;
                                }
                                if ( bBlankPageDeletionON == true ) {
                                        // Undoes the detect-only setting that ScanPage switched
                                        // on.
                                        KPM.KAS_SetSettingDword(KPM.UIBag, "VRS.Blank.Page.Detect.Only", "Attribute.Value", 0);
                                }
                        // Cleared even when it was already off, so the next scan decides again in
                        // ScanPage.
                        bBlankPageDeletionON = false;

                                // Abort (method 2) runs before batch end (method 12).
                                KPM.CallMethod(m_SourceKPM, 2, Resources.KPMAbortException);
                                KPM.CallMethod(m_SourceKPM, 12, Resources.KPMBatchEndException);
                        }
                        else if (!m_ScannerSettings.BatchMode) {
                        // Only single-sheet scans keep a page for rescan. HVRS sources keep the
                        // front page exactly as returned to the caller.
                        if (IsHVRS == true) {
                                        // sell it like it is!
                                        m_LastPageScanned = sheet.Front;
                                }
                                else if (sheet.Front != null || sheet.Back != null) {
                                        // choose front or back doesn't really matter doesn't it?
                                        Galtarix.Eclipse.Toolkit.Pages.Page lastPage = sheet.Front != null ? sheet.Front.Clone() : sheet.Back.Clone();
                                        // A clone is stored, not the page given to the caller. Its
                                        // master image is saved as "FrontLastPageMaster.tif" even
                                        // when the clone came from the back side.
                                        Galtarix.Eclipse.Toolkit.Pages.Image lastImage = lastPage.MasterImage;

                                        // convert the master image to TIFF and put the LastPageMaster.TIF in
                                        // the image folder for the next rescan
                                        string frontOrBack = Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front.ToString();
                                        lastImage.Filename = Path.Combine(ToolkitManager.ImageFolder, frontOrBack + "LastPageMaster.tif");
                                        // Saved first and then released, so the memory is freed
                                        // while the file remains for the rescan.
                                        lastImage.Save();
                                        // Free the memory
                                        lastImage.ReleaseData();

                                        // set the output image file name for the next rescan
                                        lastPage.OutputImage = new Galtarix.Eclipse.Toolkit.Pages.Image();
                                        lastPage.OutputImage.Filename = Path.Combine(ToolkitManager.ImageFolder, frontOrBack + "LastPageOutput.tif");

                                        m_LastPageScanned = lastPage;
                                }
                }
                        return sheet;
                } // end procedure ScanSheet

                /// <summary>
                /// Scan the back side of a duplex scanner
                /// </summary>
                /// <returns>Back side of sheet</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Page ScanBackSide() {
                        Galtarix.Eclipse.Toolkit.Pages.Page back = null;
                        Int32 s = 0;
                        // Retries the back side every 500 ms while auto resolve treats the status
                        // as resolvable. A cancel returns null at once, without reporting an
                        // error.
                        do {
                                s = ScanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type.Back, out back);
                                if (m_AutoResolveManager.CheckAutoResolveError(s, back)) {
                                        System.Threading.Thread.Sleep(500);
                                        if (CheckAutoResolveCanceled(s)) {
                                                return null;
                                        }
                                        continue;
                                }

                                break;
                        } while (true);
                        // ScanPage returns 0 for an aborted back side after storing the failure in
                        // m_ScanCancelled, so back can be null here with s at 0; ScanSheet reports
                        // that failure after its loop.
                        if (s == 0) {
                                return back;
                        }

                        // Any other failure is reported and null is returned; callers treat a null
                        // back as the end of the scan.
                        ReportScanError(s);
                        return null;
                } // end procedure ScanBackSide

                /// <summary>
                /// Wait for auto resolve to be called back
                /// </summary>
                /// <param name="page">Page scanned, or partial page</param>
                private void WaitForAutoResolve(Galtarix.Eclipse.Toolkit.Pages.Page page) {
                        int status = 0;
                        // Sleeps at least once, then polls setting 37 every 500 ms. The loop ends
                        // when the status no longer counts as an auto-resolve error or the
                        // operator canceled; there is no timeout.
                        do {
                                System.Threading.Thread.Sleep(500);
                                KPM.GetSimpleSetting(m_SourceKPM, 37, ref status, "KPM_SET_nSCANNERSTATUS");
                        }
                        while (m_AutoResolveManager.CheckAutoResolveError(status, page) && !CheckAutoResolveCanceled(status));
                } // end procedure WaitForAutoResolve

                /// <summary>
                /// Check for auto resolve cancelled
                /// </summary>
                /// <param name="status">Status received to check if it is out of paper</param>
                /// <returns>True if cancel, otherwise false</returns>
                private bool CheckAutoResolveCanceled(int status) {
                        // A cancel is turned into a stop request so the scan loops end. The extra
                        // process call runs for every status except -37.
                        if (m_AutoResolveManager.AutoResolveCanceled) {
                                m_StopRequested = true;
                        if (status != -37)   // error was already handled, but that scanner wants more calls
                                        KPM.KPM_CallProcessProc(m_SourceKPM, 4128, 59, 0, 0, 0);

                                // Returns true only when the manager reports a cancel; the status
                                // alone never makes it true.
                                return true;
                        }

                        return false;
                } // end procedure CheckAutoResolveCanceled

                /// <summary>
                /// Checks, if the current page is being blank and also checks
                /// if delete blank page option is ON. If both conditions are met
                /// then the blank flag in master bag will be cleared, to tell VRS
                /// that don't really discard this blank page rather return us
                /// some valid front image, to return to the application level as
                /// a valid page. The compensated blank page with this technique
                /// will be used for different purpose.
                /// </summary>
                /// <param name="frontOrBack"></param>
                /// <returns></returns>
                private bool IsThePageBlankAndDeleted( Galtarix.Eclipse.Toolkit.Pages.Page.Type frontOrBack ) {
                        int  status = 0;
                        IntPtr currentBag = IntPtr.Zero;

                        // Get to the current front or back page bag of the current tranche.
                        bool bIsCurrentFront = true;
                        bool bIsFront = false;
                        // The flag passed to KAS_UtilGetCurrentBag is true when the requested side
                        // equals the side the global bag reports as current: asking for the front
                        // while the front is current gives true, and so does asking for the back
                        // while the back is current. If this call fails, false is passed.
                        status = KPM.KAS_UtilIsCurrentFront((IntPtr)KPM.GlobalBag, ref bIsCurrentFront);
                        if (status == 0) {
                                bIsFront = (bIsCurrentFront == (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front));
                        }
                        //	Get the pageFront or pageBack that is current and might be the next page to return to this level.
                        status = KPM.KAS_UtilGetCurrentBag((IntPtr)KPM.GlobalBag, bIsFront , ref currentBag);
                        // Check if the "IsBlank FlAG" is on and "Delete Blank Page" Option is ON
                        int blank = 0;
                        int deleteBlank = 0;
                        // If the bag cannot be found, both flags stay 0 and the result is false.
                        if (status == 0) {
                                status = KPM.KAS_GetSettingDword(currentBag, "VRS.Blank.Page.Deletion.Enable", "Attribute.Value", ref deleteBlank);
                                status = KPM.KAS_GetSettingDword(currentBag, "VRS.Blank.Page.Is.Blank", "Attribute.Value", ref blank);
                        }

                        int pbp = 0;
                        // The console flag that Reserve stored in the UI bag.
                        KPM.KASGetSetting(KPM.UIBag, "VRSTestConsolePresent", "Attribute.Value", ref pbp);
                        // True only when deletion is enabled, the page is flagged blank, and
                        // either the console flag is 1 or this is an ad hoc scan. Callers then
                        // create no image, or keep status 0 without a page.
                        return (deleteBlank == 1 && blank == 1 && (pbp == 1 || IsAdhocScan));
                } // end function IsThePageBlankAndDeleted

                /// <summary>
                /// Scan a page front or back
                /// </summary>
                /// <param name="frontOrBack">Front or back of sheet</param>
                /// <param name="page">out new image</param>
                /// <returns>Status of scan</returns>
                private int ScanPage(Galtarix.Eclipse.Toolkit.Pages.Page.Type frontOrBack, out Galtarix.Eclipse.Toolkit.Pages.Page page) {
                        int status = 0;
                        page = null;
                    // The image storage lock is held for the whole acquisition, so other code
                    // holding the same lock cannot run between these KPM calls and the creation of
                    // the image.
                    lock (Galtarix.Eclipse.Toolkit.Storage.ImageStorage.Lock) { // Hold the lock for this entire block.
                        int nRes = 0;
                        IntPtr currentBag = IntPtr.Zero;
                        int deleteBlank = 0;
                        // Both settings come from the UI bag; the statuses of these calls are
                        // overwritten by the process call below.
                        status = KPM.KAS_GetSettingDword(KPM.UIBag, "VRS.Blank.Page.Deletion.Enable", "Attribute.Value", ref deleteBlank);
                        status = KPM.KAS_GetSettingDword(KPM.UIBag, "VRS.Blank.Page.Detect.Only", "Attribute.Value", ref nRes);
                        // When deletion is enabled, blank detection is switched to detect-only and
                        // the shared flag is set, so GetImage and ScanSheet consult
                        // IsThePageBlankAndDeleted.
                        if ( (deleteBlank == 1) && (nRes == 0) ) {
                                status = KPM.KAS_SetSettingDword(KPM.UIBag, "VRS.Blank.Page.Detect.Only", "Attribute.Value", 1);
                                bBlankPageDeletionON = true;
                        }

                        do {
                                // Retried with no limit and no delay for as long as the call
                                // returns -155.
                                status = KPM.KPM_CallProcessProc(m_SourceKPM, 4128, 1, 0, 0, 0);
                        }
                        while (status == -155);

                        // -297 counts as success when the flatbed feeder is selected.
                        if (status == -297 && m_ScannerSettings.Feeder == Galtarix.Eclipse.Toolkit.ScannerSetting.Feeder.Flatbed) {
                                status = 0;
                        }

                        bool scanAborted = false;
                        if (status != 0) {
                                // Any nonzero status aborts the source, except -306 on sources
                                // matching IsHVRSAndCanIgnoreMF, which goes on to GetImage with
                                // that status.
                                if ((status != -306) || !IsHVRSAndCanIgnoreMF) {
                                        KPM.CallMethod(m_SourceKPM, 2, Resources.KPMAbortException);
                                        // A back-side failure moves into m_ScanCancelled and 0 is
                                        // returned, so the front page already scanned is not lost.
                                        // ScanSheet's loop then stops and reports the stored code.
                                        if (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Back) {
                                                m_ScanCancelled = status;
                                                status = 0;
                                        }
                                        scanAborted = true;
                                }
                        }

                        if (!scanAborted) {
                                // GetImage receives the status so that a -306 can still fetch what
                                // the driver has.
                                Galtarix.Eclipse.Toolkit.Pages.Image image = GetImage(frontOrBack, status);

                                if (image != null) {
                                        // Hardware pages are built with the current
                                        // m_VrsCmdSettings.
                                        page = CreatePage(image, frontOrBack, m_VrsCmdSettings);

                                        // In Condor mode the returned status becomes the one from
                                        // CreateVrsResults, and the results are attached only when
                                        // that status is 0.
                                        if (ToolkitManager.CondorMode)
                                        {
                                            VrsResults vrsResults;
                                            status = CreateVrsResults(page, frontOrBack, out vrsResults);
                                            if (status == 0)
                                            {
                                                page.VrsResults = vrsResults;
                                            }
                                        }
                                }
                        }
                    } // End of lock.

                        return status;
                }// end procedure ScanPage

                /// <summary>
                /// Create the VRS Results Class
                /// </summary>
                /// <param name="page">The page the VRS results are stored in</param>
                /// <param name="frontOrBack">Front or back page</param>
                /// <param name="vrsResults">The vrs results we are creating</param>
                /// <returns></returns>
                private int CreateVrsResults(Galtarix.Eclipse.Toolkit.Pages.Page page, Galtarix.Eclipse.Toolkit.Pages.Page.Type frontOrBack, out VrsResults vrsResults)
                {
                        int status = 0;
                        vrsResults = new VrsResults();

                        // Image facts are filled only when a page with a master image exists; the
                        // defaults below apply either way.
                        if (page != null && page.MasterImage != null)
                        {
                                vrsResults.ImageBitsPerSample = page.MasterImage.ImageInfo.BitsPerSample;
                                vrsResults.ImageSamplesPerPixel = page.MasterImage.ImageInfo.SamplesPerPixel;
                                vrsResults.IsFrontSide = (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front);
                                // Size, format, dimensions and DPI come from MasterImage.Data, so
                                // the image data must be present here.
                                vrsResults.ImageDataSize = page.MasterImage.Data.ImageInfo.DataSize;
                                vrsResults.ImageCompressionFormat = page.MasterImage.Data.ImageInfo.CompressionFormat;
                                vrsResults.ImageWidth = page.MasterImage.Data.ImageInfo.Width;
                                vrsResults.ImageHeight = page.MasterImage.Data.ImageInfo.Height;
                                vrsResults.ImageHDPI = page.MasterImage.Data.ImageInfo.HorizontalDPI;
                                vrsResults.ImageVDPI = page.MasterImage.Data.ImageInfo.VerticalDPI;
                        }

                        vrsResults.PatchCode = PatchCodeType.None;
                        vrsResults.PatchCodeOrientation = Orientation.None;
                        vrsResults.BarcodeNumFound = 0;

                        Boolean isCurrentFront = true;
                        Boolean isFront = false;
                        IntPtr currentBag = IntPtr.Zero;
                        // Same side selection as in IsThePageBlankAndDeleted. A failed lookup
                        // skips every bag read and that status is returned.
                        status = KPM.KAS_UtilIsCurrentFront((IntPtr)KPM.GlobalBag, ref isCurrentFront);
                        if (status == 0) 
                        {
                                isFront = (isCurrentFront == (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front));
                                status = KPM.KAS_UtilGetCurrentBag((IntPtr)KPM.GlobalBag, isFront, ref currentBag);
                        }

                        if (status == 0)
                        {
                                // If no imprint available, put blank into field..
                                Int32 stringLength = 0;
                                StringBuilder imprinterStr = null;

                                if (m_ScannerSettings.ImprinterEnable)
                                {
                                        // The reported size becomes both the StringBuilder
                                        // capacity and the buffer length for the read below.
                                        status = KPM.KAS_GetSettingSize(currentBag, "EA.text", "Attribute.Value", ref stringLength);
                                        // Each failed read returns its status at once and leaves
                                        // vrsResults partly filled; ScanPage then does not attach
                                        // them.
                                        if (KPM.KAS_IsError(status))
                                        {
                                                return status;
                                        }

                                        imprinterStr = new StringBuilder(stringLength);
                                        status = KPM.KAS_GetSettingString(currentBag, "EA.text", "Attribute.Value", imprinterStr, stringLength);
                                        if (KPM.KAS_IsError(status))
                                        {
                                                return status;
                                        }
                                        vrsResults.ImprintedText = imprinterStr.ToString();
                                }
                                else
                                {
                                        // If no imprinter available, put blank into field..
                                        vrsResults.ImprintedText = string.Empty;
                                }

                                // Retrieve Patch Code Information
                                Int32 patchCodeEnabled = 0;
                                // Enable flags come from the UI bag, while found values come from
                                // the page's current bag.
                                status = KPM.KAS_GetSettingDword(KPM.UIBag, "Patch.enable", "Attribute.Value", ref patchCodeEnabled);
                                if (KPM.KAS_IsError(status))
                                {
                                        return status;
                                }

                                if (patchCodeEnabled != 0)
                                {
                                        Int32 patchCode = 0;
                                        status = KPM.KAS_GetSettingDword(currentBag, "Patch.code", "Attribute.Value", ref patchCode);
                                        if (KPM.KAS_IsError(status))
                                        {
                                                return status;
                                        }

                                        // A patch code of 0 leaves PatchCode at None and skips the
                                        // orientation read.
                                        if (patchCode != 0)
                                        {
                                                vrsResults.PatchCode = (PatchCodeType)patchCode;

                                                Int32 codeOrientation = 0;
                                                status = KPM.KAS_GetSettingDword(currentBag, "Patch.found_orientation", "Attribute.Value", ref codeOrientation);
                                                if (KPM.KAS_IsError(status))
                                                {
                                                        return status;
                                                }

                                                // The orientation values are single bits. A combined
                                                // value such as 3 (up and down), or any value not
                                                // listed, maps to None.
                                                switch (codeOrientation)
                                                {
                                                        case 1 /*KRS_ORIENTATION_UP*/:
                                                                vrsResults.PatchCodeOrientation = Orientation.Up;
                                                                break;
                                                        case 2 /*KRS_ORIENTATION_DOWN*/:
                                                                vrsResults.PatchCodeOrientation = Orientation.Down;
                                                                break;
                                                        case 4 /*KRS_ORIENTATION_LEFT*/:
                                                                vrsResults.PatchCodeOrientation = Orientation.Left;
                                                                break;
                                                        case 8 /*KRS_ORIENTATION_RIGHT*/:
                                                                vrsResults.PatchCodeOrientation = Orientation.Right;
                                                                break;
                                                        // 1 | 2 is 3; it shares the default branch.
                                                        case 1 /*KRS_ORIENTATION_UP*/ | 2 /*KRS_ORIENTATION_DOWN*/:
                                                        default:
                                                                vrsResults.PatchCodeOrientation = Orientation.None;
                                                                break;
                                                }
                                        }
                                } //	if (patchCodeEnabled != 0)

                                // Barcode Recognition Results
                                Int32 bcrEnabled = 0;
                                status = KPM.KAS_GetSettingDword(KPM.UIBag, "Barcode.sw.enable", "Attribute.Value", ref bcrEnabled);
                                if (KPM.KAS_IsError(status))
                                {
                                        return status;
                                }

                                if (bcrEnabled != 0)
                                {
                                        Int32 barCodesDetected = 0;
                                        status = KPM.KAS_GetSettingDword(currentBag, "Barcode.num.found", "Attribute.Value", ref barCodesDetected);
                                        if (KPM.KAS_IsError(status))
                                        {
                                                return status;
                                        }
                                        // A count of 0 leaves BarcodeNumFound at 0 and reads
                                        // nothing more.
                                        if (barCodesDetected > 0)
                                        {
                                                vrsResults.BarcodeNumFound = barCodesDetected;

                                                Int32 locationCodeEnabled = 0;
                                                status = KPM.KAS_GetSettingDword(currentBag, "Barcode.coordinates.found", "Attribute.Value", ref locationCodeEnabled);
                                                if (KPM.KAS_IsError(status))
                                                {
                                                        return status;
                                                }
                                                // This flag picks between a box built from four
                                                // extreme points and a fixed 8 by 8 box at a single
                                                // position.
                                                Boolean hasLocationCodeEnabled = (locationCodeEnabled != 0);

                                                // Results are written to
                                                // vrsResults.BarcodesDetected[i], so that array
                                                // needs at least barCodesDetected entries.
                                                for (Int32 i = 0; i < barCodesDetected; i++)
                                                {
                                                        Int32 barCodeType = 0;
                                                        // Setting names carry a two-digit index, e.g.
                                                        // "Barcode.type.00" for the first barcode.
                                                        status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.type.", i), "Attribute.Value", ref barCodeType);
                                                        if (KPM.KAS_IsError(status))
                                                        {
                                                                return status;
                                                        }
                                                        vrsResults.BarcodesDetected[i].BarcodeType = (BarcodeTypeFlags)barCodeType;

                                                        Int32 barCodeDirection = 0;
                                                        status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.angle.", i), "Attribute.Value", ref barCodeDirection);
                                                        if (KPM.KAS_IsError(status))
                                                        {
                                                                return status;
                                                        }
                                                        vrsResults.BarcodesDetected[i].Direction = (Orientation)barCodeDirection;


                                                        int textLength = 0;
                                                        // Need to know how many bytes (not chars) to allocate
                                                        status = KPM.KAS_GetSettingSize(currentBag, BuildBagSettingNameFromIndex("Barcode.text.", i), "Attribute.Value", ref textLength);
                                                        if (KPM.KAS_IsError(status))
                                                        {
                                                                return status;
                                                        }

                                                        // One spare byte beyond the reported size; the read
                                                        // updates textLength to the number of bytes actually
                                                        // returned.
                                                        byte[] barcodeTextBytes = new byte[textLength + 1];    // pad to get a NULL
                                                        status = KPM.KAS_GetSettingBuffer(currentBag, BuildBagSettingNameFromIndex("Barcode.text.", i), "Attribute.Value", barcodeTextBytes, ref textLength);
                                                        if (KPM.KAS_IsError(status))
                                                        {
                                                                return status;
                                                        }
                        
                                                        if (textLength > 0)
                                                        {
                                                                // Decoded as UTF-8 from exactly textLength bytes, so
                                                                // the spare byte never becomes part of the text.
                                                                vrsResults.BarcodesDetected[i].Value = System.Text.Encoding.UTF8.GetString(barcodeTextBytes, 0, textLength);
                                                        }
                                                        else
                                                        {
                                                                vrsResults.BarcodesDetected[i].Value = string.Empty;
                                                        }

                                                        if (hasLocationCodeEnabled)
                                                        {
                                                                Int32 boundaryXTopMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.x.topmost.", i), "Attribute.Value", ref boundaryXTopMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryYTopMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.y.topmost.", i), "Attribute.Value", ref boundaryYTopMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryXLeftMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.x.leftmost.", i), "Attribute.Value", ref boundaryXLeftMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryYLeftMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.y.leftmost.", i), "Attribute.Value", ref boundaryYLeftMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryXBottomMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.x.bottommost.", i), "Attribute.Value", ref boundaryXBottomMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryYBottomMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.y.bottommost.", i), "Attribute.Value", ref boundaryYBottomMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryXRightMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.x.rightmost.", i), "Attribute.Value", ref boundaryXRightMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                Int32 boundaryYRightMost = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.y.rightmost.", i), "Attribute.Value", ref boundaryYRightMost);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }

                                                                // X and Y come from the leftmost point's x and the
                                                                // topmost point's y, and width and height from the
                                                                // spans: leftmost x 100 and rightmost x 350 give
                                                                // width 250, and topmost y 40 and bottommost y 90
                                                                // give height 50.
                                                                vrsResults.BarcodesDetected[i].X = boundaryXLeftMost;
                                                                vrsResults.BarcodesDetected[i].Y = boundaryYTopMost;
                                                                vrsResults.BarcodesDetected[i].Width = boundaryXRightMost - boundaryXLeftMost;
                                                                vrsResults.BarcodesDetected[i].Height = boundaryYBottomMost - boundaryYTopMost;
                                                        }
                                                        else
                                                        {
                                                                Int32 barCodeXPos = 0;
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.x.pos.", i), "Attribute.Value", ref barCodeXPos);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }
                                                                vrsResults.BarcodesDetected[i].X = barCodeXPos;
                                                                barCodeXPos = 0;
                                                                // The same variable is reused to read the y
                                                                // position.
                                                                status = KPM.KAS_GetSettingDword(currentBag, BuildBagSettingNameFromIndex("Barcode.y.pos.", i), "Attribute.Value", ref barCodeXPos);
                                                                if (KPM.KAS_IsError(status))
                                                                {
                                                                        return status;
                                                                }
                                                                vrsResults.BarcodesDetected[i].Y = barCodeXPos;
                                                                // Without coordinates a fixed 8 by 8 box is reported
                                                                // at that single position.
                                                                vrsResults.BarcodesDetected[i].Width = 8;
                                                                vrsResults.BarcodesDetected[i].Height = 8;
                                                        }
                                                }
                                        }
                                }
                        }
                        // Returns 0 unless the last status counts as an error under KAS_IsError.
                        return (KPM.KAS_IsError(status))
                                ? status
                                : 0;
                } // End function CreateVrsResults

                /// <summary>
                /// create bag setting no from base nane and index
                /// </summary>
                /// <param name="strBagSettingNameXX">BagSetting Name base nane</param>
                /// <param name="nIndex">Index</param>
                /// <returns>BagSettings name and index</returns>
                private String BuildBagSettingNameFromIndex(String strBagSettingNameXX, Int32 nIndex)
                {
                        // The index is padded to at least two digits: base "Barcode.x.pos." with 7
                        // gives "Barcode.x.pos.07", with 12 gives "Barcode.x.pos.12", and with 100
                        // gives "Barcode.x.pos.100".
                        return string.Format("{0}{1:00}", strBagSettingNameXX, nIndex);
                } // End function BagSettingNameFromIndex

                /// <summary>
                /// Import a sheet of physical file from disk
                /// </summary>
                /// <returns>Sheet object if successful, otherwise null</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Sheet ImportSheet() {
                        int s = 0;
                        Galtarix.Eclipse.Toolkit.Pages.Sheet sheet = null;
                        FolderScan folderScan = null;

                        bool bWaitingForFiles = false;
                        // Loops until a sheet is found, the folders run dry, an error is fatal or
                        // a stop is requested. In Condor mode it can also return null while files
                        // are still expected.
                        while (true) {
                                // A stop with status 0 closes any open auto resolve before
                                // leaving; a held front page can still be returned below.
                                if (m_StopRequested) {
                                        // No more Shhets to scan but pages are still in queue.
                                        s = 0; // i.e. KVRS_NO_ERROR Set Status to no Error so calls free resource to free page already scanned
                                        m_AutoResolveManager.CheckAutoResolveError(s, null);	// close autoresolve if open
                                        break;
                                }

                                // With several folder scans in batch mode, each call goes round
                                // the list from m_FolderScanIndex and stops at the first folder
                                // that did not report -37. A full round of -37 ends with s = -37.
                                if (m_ScannerSettings.BatchMode && HaveFolderScanList) {
                                                bWaitingForFiles = false;
                                                int saved = m_FolderScanIndex;
                                                do {
                                                    folderScan = FolderScanList[m_FolderScanIndex];
                                                    // A folder that does not wait for files and has none
                                                    // left is stopped for the rest of the scan.
                                                    if (!folderScan.WaitForFiles && folderScan.FileCount == 0) {
                                                        folderScan.Stopped = true;
                                                    }

                                                    if ((!folderScan.Active) || (folderScan.Stopped)) {
                                                        s = -37;
                                                    }
                                                    else {
                                                        s = TryImport(folderScan, out sheet);
                                                    }
                                                    // Any active, waiting, unstopped folder makes the
                                                    // whole import wait instead of ending on -37.
                                                    if (folderScan.Active && folderScan.WaitForFiles && !folderScan.Stopped) {
                                                                bWaitingForFiles = true;
                                                    }

                                                    // Example with three folders at index 2: a -37 from
                                                    // that folder wraps the index to 0. A result with
                                                    // PageNumber 1 also moves the index on, while any
                                                    // other page number keeps reading from the same
                                                    // folder.
                                                    if ((s == -37) || (folderScan.PageNumber == 1)) {
                                                        // when out of paper or a new sheet is beginning, advance the list
                                                        // to get another sheet from a different folder scan.
                                                        ++m_FolderScanIndex;
                                                        if (m_FolderScanIndex >= FolderScanList.Count) {
                                                            m_FolderScanIndex = 0;
                                                        }
                                                    }

                                                    if (s != -37) {
                                                        // it's not out of paper
                                                                break;
                                                    }

                                                } while (m_FolderScanIndex != saved);
                                }
                                else {
                                                // Outside batch mode one sheet is produced per
                                                // Start: once a sheet has been returned, reaching
                                                // PageNumber 1 again ends the import.
                                                if (!m_ScannerSettings.BatchMode && m_SheetsScanned > 0 && FolderScan.PageNumber == 1) {
                                                        break;
                                                }
                                    folderScan = FolderScan;
                                                // An empty folder that does not wait for files, or a
                                                // stopped folder, reports -37 without trying to
                                                // import.
                                                if ((!folderScan.WaitForFiles && folderScan.FileCount == 0) || folderScan.Stopped) {
                                                    s = -37;
                                                }
                                                else {
                                                    s = TryImport(folderScan, out sheet);
                                                }
                                                if (folderScan.WaitForFiles && !folderScan.Stopped) {
                                                            bWaitingForFiles = true;
                                                }

                                }

                                // When files may still arrive and the status needs auto resolve,
                                // the import pauses for ToolkitManager.PollingInterval seconds,
                                // left out of throttle time. Outside Condor mode it then polls
                                // again; in Condor mode it leaves on a stop, or else returns null
                                // at once so ScanSheet's queueing loop can hand back what it
                                // holds.
                                if (bWaitingForFiles && m_AutoResolveManager.CheckAutoResolveError(s, null)) {
                                        Pause(ToolkitManager.PollingInterval * 1000);
                                        if (!ToolkitManager.CondorMode) {
                                                continue;
                                        }
                                        else {
                                                if (m_StopRequested) {
                                                        break;
                                                }
                                                return null;
                                        }
                                }

                                // For every nonzero status ReportScanError runs first, -37
                                // included, so running out of files is reported too. The loop ends
                                // on 0, on -37 or when the report says stop, and retries
                                // otherwise.
                                if ((s == 0) ||
                                        ((ReportScanError(s, folderScan) == false) ||
                                        (s == -37)) ) {
                                        break;
                                }          
                        } //while

                        // With no sheet from the loop, a front page held on the single FolderScan
                        // becomes a one-sided sheet. Only when none is held does the import end:
                        // every folder is stopped and the client's out-of-paper action comes back.
                        if (sheet == null) {
                                // Check for FrontPage Is a Valid Page ( used in batch mode)
                                if (FolderScan.FrontPage != null) {
                                        Galtarix.Eclipse.Toolkit.Pages.Page page = FolderScan.FrontPage;
                                        sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(page);
                                        // Cleared so the same page is not returned twice.
                                        FolderScan.FrontPage = null;
                                }
                        else
                        {
                            ImportStop();
                            this.ScannerSettings.OutOfPaperAction = m_SaveOutOfPaperAction;
                        }
                        }
                        return sheet;
                } // end procedure ImportSheet

                /// <summary>
                /// Import next folder scan, combine with other FolderScan if duplex is on
                /// </summary>
                /// <param name="folderScan">folderScan to work with</param>
                /// <param name="sheet">Sheet returned</param>
                /// <returns>Status of import</returns>
                private int TryImport(FolderScan folderScan, out Galtarix.Eclipse.Toolkit.Pages.Sheet sheet) {
                        int status = 0;
                        sheet = null;
                        // Tells the folder scan whether pages pair up into sheets.
                        folderScan.DuplexImages = (ScannerSettings.Sides == Galtarix.Eclipse.Toolkit.ScannerSetting.Sides.Duplex);
                        Galtarix.Eclipse.Toolkit.Pages.Page page = ImportPage(folderScan, out status);
                        // A failed import returns its status with no sheet.
                        if (status == 0) {
                                if (page.TypeOf == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front) {
                                        // A front page held from an earlier call is returned alone
                                        // first, and the new page becomes the held one. If the new
                                        // page has no master image (pass-through), it is returned
                                        // instead and the old front stays held.
                                        if (folderScan.FrontPage != null) {
                                                sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(folderScan.FrontPage);
                                                if (page.MasterImage == null) {
                                                        sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(page);
                                                }
                                                else {
                                                        folderScan.FrontPage = page;
                                                }
                                        }
                                        else if (ScannerSettings.Sides != Galtarix.Eclipse.Toolkit.ScannerSetting.Sides.Duplex || page.MasterImage == null) {
                                                // In simplex mode, and for a pass-through page, each
                                                // front page is its own sheet.
                                                sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(page);
                                        }
                                        else {
                                                // A stopped folder cannot supply a back page, so the
                                                // front page goes out alone.
                                                if(folderScan.Stopped) {
                                            sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(page);
                                                }
                                                else {
                                                        // Duplex reads one page ahead: a back completes the
                                                        // sheet; another front sends the first out alone and
                                                        // holds the second; a failure holds the first page
                                                        // and returns the failing status with no sheet.
                                                        Galtarix.Eclipse.Toolkit.Pages.Page page2 = ImportPage(folderScan, out status);
                                                        if (status != 0) {
                                                                folderScan.FrontPage = page;
                                                        }
                                                        else if (page2.TypeOf == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Back) {
                                                                sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(page, page2);
                                                        }
                                                        else {
                                                                sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(page);
                                                                folderScan.FrontPage = page2;
                                                        }
                                                }
                                        }
                                }
                                else {
                                        // A back page that arrives first pairs with the held front
                                        // page, which may be null, and then clears it.
                                        sheet = new Galtarix.Eclipse.Toolkit.Pages.Sheet(folderScan.FrontPage, page);
                                        folderScan.FrontPage = null;
                                }
                        }// end if

                        return status;
                } // end procedure TryImport

                /// <summary>
                /// Import page from FolderScan
                /// </summary>
                /// <param name="folderScan">the one and only</param>
                /// <param name="status">status returned</param>
                /// <returns>Page if successful, otherwise null</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Page ImportPage(FolderScan folderScan, out int status) {
                        Galtarix.Eclipse.Toolkit.Pages.Page page = null;
                        status = folderScan.GetCurrentImage();

                        // When the folder has no file left but is waiting under AutoResolve, it is
                        // refreshed once and the read retried. A failed refresh stops that folder
                        // and returns null with the refresh's status.
                        if ((status == -37) && folderScan.WaitForFiles
                                && (ScannerSettings.OutOfPaperAction == Galtarix.Eclipse.Toolkit.ScannerSetting.ErrorAction.AutoResolve))
                        {
                                status = folderScan.Refresh();
                                if (status != 0)
                                {
                                        folderScan.Stopped = true;
                                        return null;
                                }

                                status = folderScan.GetCurrentImage();
                        }

                        // -37 returns null with status -37; every other status yields a page.
                        if (status != -37)
                        {
                                // Missing image data gives a pass-through page of the folder's
                                // page type, and it is not counted for the throttle.
                                if (folderScan.Image == null)
                                {
                                        // no image available - create a PassThroughPage
                                        page = new Galtarix.Eclipse.Toolkit.Pages.Page();
                                        page.TypeOf = folderScan.PageType;
                                        page.IsPassThrough = true;
                                }
                                else
                                {
                                        // The folder scan's own settings are used when a folder
                                        // list exists; otherwise, or when they are null, the
                                        // settings of the last physical scan are used.
                                        VrsCmdSettingsClass vrsCmdSettings = null;
                                        if (HaveFolderScanList)
                                        {
                                                // use the VRS settings from the job profile if there are folder scan(s)
                                                vrsCmdSettings = folderScan.VrsCmdSettings;
                                        }
                                        if (vrsCmdSettings == null)
                                        {
                                                // use VRS settings of last physical scan
                                                vrsCmdSettings = m_VrsCmdSettings;
                                        }
                                        page = CreatePage(folderScan.Image, folderScan.PageType, vrsCmdSettings);
                                        // The folder's scanner name is used when set, otherwise
                                        // this source's Name.
                                        page.VrsCmdSettings.ScannerName = ((folderScan.ScannerName != null) ? folderScan.ScannerName : Name);
                                        // ScanDPI is the integer mean of the two image
                                        // resolutions: 300 and 200 give 250, and 301 and 200 also
                                        // give 250.
                                        page.VrsCmdSettings.ScanDPI = new int?((page.MasterImage.ImageInfo.HorizontalDPI + page.MasterImage.ImageInfo.VerticalDPI) / 2);
                                        // Counted before Throttle runs below, so the new page is
                                        // already included in its minimum time.
                                        IncrementPageCount(1); 
                                }

                                // The input details are read before Advance, so they describe this
                                // page rather than the next one.
                                page.InputFolderScan = folderScan;
                                page.InputFilePath = folderScan.ImportedFilePath;
                                page.InputFilePageNumber = folderScan.PageNumber;
                                page.InputFilePageCount = folderScan.PageCount;
                                page.Status = status;
                                page.StatusMessage = ToolkitManager.StatusToErrorText(status);
                                // move to next page
                                folderScan.Advance(); /* useless integer result */
                                // Computed after Advance: the page is the last one only in batch
                                // mode, when the folder does not wait for files and has none left.
                                page.InputFolderLastPage = m_ScannerSettings.BatchMode && !folderScan.WaitForFiles && !folderScan.More;
                                // StopOnError stops the folder on any nonzero status; -58 also
                                // reports the error and stops the whole scan.
                                if (status != 0 && folderScan.StopOnError) {
                                        folderScan.Stopped = true;
                                }
                                if (status == -58) {
                                        ReportScanError(status, folderScan);
                                        m_StopRequested = true;
                                        folderScan.Stopped = true;
                                }
                                // The page keeps the real status in page.Status, and the caller
                                // gets 0, so a page is delivered even when its file failed.
                                status = 0;
                                // Every delivered page, pass-through included, may sleep here to
                                // stay within the license rate.
                                Throttle();
                        }
                        return page;
                } // end procedure ImportPage

                /// <summary>
                /// Called when the import operation has finished
                /// </summary>
                private void ImportStop()
                {
                        // Stops every listed folder scan and then the single FolderScan, since
                        // both kinds can hold files open.
                        if (HaveFolderScanList)
                        {
                                foreach (FolderScan folderScan in ScannerSource.FolderScanList)
                                {
                                        // Cleanup the created objects contained in them.
                                        // This will also release all the image files that have
                                        // been opened for use and or are locked for import.
                                        folderScan.Stop();
                                }
                        }

                if (FolderScan != null) {
                                // Cleanup the created objects contained in it.
                                // This will also release all the image files that have
                                // been opened for use and or are locked for import.
                                FolderScan.Stop();
                                // The single folder scan is reset only when a batch ended without
                                // a stop request and without waiting for files.
                                if (!m_StopRequested && (FolderScan.WaitForFiles == false) && ScannerSettings.BatchMode) {
                                                FolderScan.Reset();
                                        }
                        }
                } // end procedure ImportStop

                /// <summary>
                /// delay return from ImportPage if the folder scan throttle value says we're
                /// working too fast. Throttle speed is based on license level
                /// </summary>
                private void Throttle()
                {
                        DateTime now = DateTime.Now;
                        // Adds the time since the last interval start to the active time, then
                        // starts a new interval.
                        m_ActiveScanningTime += now - m_IntervalStartTime;
                        m_IntervalStartTime = now;

                        // check throttling using ticks
                        TimeSpan allowedDelay = TimeSpan.FromSeconds(IncrementPageCount(0) / m_ImagesPerSecond);

                        // The minimum time for the pages so far is the page count divided by the
                        // rate, and any shortfall is slept. Example at 0.5 images per second:
                        // after 10 pages the minimum is 20 s, so with 12 s active it sleeps 8 s.
                        // The interval is not restarted after the sleep, so the next call counts
                        // the sleep as active time.
                        if (allowedDelay > m_ActiveScanningTime)
                        {
                                // faster than expected, slow down a little
                                System.Threading.Thread.Sleep((int)((allowedDelay - m_ActiveScanningTime).TotalMilliseconds));
                        }
                } // end procedure Throttle

                /// <summary>
                /// pause the scanning while keeping the throttle timer in sync
                /// </summary>
                /// <param name="interval">pause interval in milliseconds</param>
                private void Pause(int interval)
                {
                        // Elapsed time up to now counts as active, but the sleep does not, because
                        // the interval restarts after it. Example: 3 s since the interval start
                        // and a 5000 ms pause add 3 s, not 8 s.
                        m_ActiveScanningTime += DateTime.Now - m_IntervalStartTime;
                        System.Threading.Thread.Sleep(interval);
                        m_IntervalStartTime = DateTime.Now;
                } // end procedure Pause
                #endregion
                #endregion

                #region Supporting functions

                // Reports scan errors and determines if we should cease scanning.
        // returns true if error is not fatal. call this function to report an error-->scan retry.
                private bool ReportScanError(Int32 nStatus) {
                // Same as the two-argument form with no folder scan.
                return ReportScanError(nStatus, null);
                        }

                // Reports scan errors and determines if we should cease scanning.
                private bool ReportScanError(Int32 nStatus, FolderScan folderScan) {
                        // Keep track of out of paper
                        if (nStatus == -35) {
                                // Only -35 marks the scanner as not ready.
                                m_ScannerNotReady = true;
                        }

                        // format error message from error code
                        string statusMessage = string.Empty;
                        statusMessage = ToolkitManager.StatusToErrorText(nStatus);

                        // With handlers attached, the result is true (keep scanning) unless a
                        // handler set Cancel. With none, a message box shows the error text and
                        // the result is false, so callers stop.
                        if (ScanError != null) {
                                return !RaiseScanError(nStatus, statusMessage, folderScan);
                        }
                        ToolkitMessageBox.Show(statusMessage, Resources.ScanningErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;

                }		// end procedure ReportScanError

                /// <summary>
                /// Create a Page object based on an image
                /// </summary>
                /// <param name="image">Image scanned or imported</param>
                /// <param name="frontOrBack">page is front or back of sheet</param>
                /// <param name="vrsCmdSettings">command settings to use</param>
                /// <returns>Page object</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Page CreatePage(Galtarix.Eclipse.Toolkit.Pages.Image image, Galtarix.Eclipse.Toolkit.Pages.Page.Type frontOrBack, VrsCmdSettings vrsCmdSettings)
                {
                        Galtarix.Eclipse.Toolkit.Pages.Page page = new Galtarix.Eclipse.Toolkit.Pages.Page();
                        page.TypeOf = frontOrBack;
                        page.MasterImage = image;
                        // The page is marked Demo without a licence, else with the level found. The
                        // image gets the same level as its licence validator.
                        page.EclipseLicenseLevel = (m_EclipseLicenseLevel == EclipseLicenseLevel.Demo)
                                                                                        ? EclipseLicenseLevel.Demo
                                                                                        : m_EclipseLicenseLevel;

                        // install license level checker
                        image.SetLicenseValidator(page.EclipseLicenseLevel);

                        // Set the command settings for the page, but use the latest modified HvrsResults value.
                        page.VrsCmdSettings = vrsCmdSettings.Clone();
                        // The clone gets the latest persistent HVRS results, which GetImage
                        // refreshes before each page is created.
                        page.VrsCmdSettings.HvrsResults = this.m_HVRS_ScanResult_Persistent.ToString();
                        page.VrsCmdSettings.GetAnnotationText(this);

                        // limit output color mode to raw scanner color
                        ColorMode rawImageMode = page.MasterImage.ColorMode;
                        // The output color mode may not exceed the raw image mode. The comparison
                        // uses the ColorMode enum ordering, so a higher requested mode is lowered
                        // to the raw one.
                        ColorMode outputMode = VrsCmdSettingsClass.IntToColorMode((int)page.VrsCmdSettings.ColorMode);

                        if (outputMode > rawImageMode) {
                                outputMode = rawImageMode;
                        }

                        page.VrsCmdSettings.ColorMode = VrsCmdSettingsClass.ColorModeToInt(outputMode);
                        // RawColor records the image's actual mode after the clamp above.
                        page.VrsCmdSettings.RawColor = VrsCmdSettingsClass.ColorModeToInt(rawImageMode);

                        // Ad hoc scans record the raw file name from the global bag, front or back
                        // by side, read into a 500-character buffer.
                        if (bIsAdhocScan == true) {
                                Int32 status = 0;
                                Boolean isCurrentFront = true;
                                Boolean isFront = false;
                                status = KPM.KAS_UtilIsCurrentFront((IntPtr)KPM.GlobalBag, ref isCurrentFront);
                                if (status == 0) {
                                        isFront = (isCurrentFront == (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front));
                                }
                                StringBuilder filename = new StringBuilder(500);
                                if (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front) {
                                        KPM.KAS_GetSettingString((IntPtr)KPM.GlobalBag, "AdhocScan.RawFrontFileName", "Attribute.Value", filename, 500);
                                }
                                else {
                                        KPM.KAS_GetSettingString((IntPtr)KPM.GlobalBag, "AdhocScan.RawBackFileName", "Attribute.Value", filename, 500);
                                }
                                page.RawImageFileName = filename.ToString();
                        }

                        return page;
                }// end procedure CreatePage

                /// <summary>
                /// Gets an image from the scanner
                /// </summary>
                /// <param name="frontOrBack">Front of back image of sheet</param>
                /// <param name="previousStatus">previous status of scan operation</param>
                /// <returns>Image object if successful, otherwise null</returns>
                private Galtarix.Eclipse.Toolkit.Pages.Image GetImage(Galtarix.Eclipse.Toolkit.Pages.Page.Type frontOrBack, int previousStatus) {
                        Galtarix.Eclipse.Toolkit.Pages.Image image = null;
                        string baseFilename = "output";
                        int status = 0;
                        int imageHandle = 0;

                        try {

                                // retrieve image handle
                                status = KPM.KPM_CallProcessProc(m_SourceKPM, 4107, 32779, 0, ref imageHandle, 4);

                                // A failed handle request or a zero handle returns null unless the
                                // previous status was -306, in which case the code goes on and may
                                // still refresh the HVRS results.
                                if (status != 0 && previousStatus != -306) {
                                        return null;
                                }

                                if (imageHandle == 0 && previousStatus != -306) {
                                        return null;
                                }

                                // HVRS sources refresh the persistent result string, the front
                                // from setting 0xD1 and the back from 0xD2. Other sources empty
                                // it, so CreatePage copies an empty string.
                                if (IsHVRS == true) {
                                        // Yes, to grab persistent memory bags from scanner driver.

                                        if (frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front) {
                                                KPM.GetSettingStringFromKPM(m_SourceKPM, 0xD1, m_HVRS_ScanResult_Persistent, Resources.HVRSPersistentBagException);
                                        }
                                        else {
                                                KPM.GetSettingStringFromKPM(m_SourceKPM, 0xD2, m_HVRS_ScanResult_Persistent, Resources.HVRSPersistentBagException);
                                        }
                                }
                                else {
                                        m_HVRS_ScanResult_Persistent.Length = 0;
                                }

                                // A nonzero handle becomes an Image unless blank deletion is on
                                // and the page is a blank one to drop.
                                if (imageHandle != 0) {
                                        if (bBlankPageDeletionON == false
                                                || !IsThePageBlankAndDeleted(frontOrBack)) {
                                        image = new Galtarix.Eclipse.Toolkit.Pages.Image(new Galtarix.Eclipse.Toolkit.Pages.ImageData(imageHandle));
                                        }
                                }
                                }
                                finally {
                                        // The dump runs in the finally block, so it also runs
                                        // after the early returns above.
                                        if (m_DumpImage != false) {
                                                // Name example: with every call returning a handle,
                                                // the third dump of a back image is
                                                // "c:\output_back_2_master.tiff"; an existing file
                                                // of that name is deleted first.
                                                string frontOrBack_ = frontOrBack == Galtarix.Eclipse.Toolkit.Pages.Page.Type.Front ? "_front_" : "_back_";
                                                frontOrBack_ += m_dumpCount.ToString();
                                                ++m_dumpCount;

                                                if (imageHandle != 0) {

                                                        StringBuilder sb = new StringBuilder(@"c:\");
                                                        sb.Append(baseFilename);
                                                        sb.Append(frontOrBack_);
                                                        sb.Append("_master.tiff");
                                                        string filename;
                                                        filename = sb.ToString();
                                                        if (File.Exists(filename)) {
                                                                File.Delete(filename);
                                                        }

                                                        Galtarix.Eclipse.Toolkit.Storage.ImageStorage.WriteImage(filename, imageHandle);
                                                }
                                        }
                                }
                        return image;
                } // end procedure GetImage

                /// <summary>
                /// Modifies the scanner source IO settings before each scan in KTM mode.
                /// </summary>
                private void DoIoSettings() {
                        // Used only by RescanLastPageScanned for HVRS sources, after
                        // PushDownHVRSSettings.
                        KPM.CallMethod(m_SourceKPM, 53, // KPM_PROCESS_DO_IO_ADJUST
                                string.Format(Resources.KPMIOSetSettingsException, "ScannerSource"));
                                } // end procedure DoIoSettings

                /// <summary>
                /// Configure the VRS driver from the VRSCmdSettings class using the scanner
                /// capabilities from the VRS capabilities class
                /// </summary>
                /// <exception cref="ToolkitException"></exception>
                private void SetupVRS() {
                        // Condor mode gets fresh default settings on every Start and pushes
                        // nothing to the driver.
                        if (ToolkitManager.CondorMode) {
                                m_VrsCmdSettings = new VrsCmdSettings();
                                return;
                        }

                        // Outside Condor mode the object is created once per source and customized
                        // for its capabilities. Later Starts reuse it, including one that a rescan
                        // installed.
                        if (m_VrsCmdSettings == null) {
                                m_VrsCmdSettings = new VrsCmdSettings();
                                m_VrsCmdSettings.CustomizeSettingsForScanner(this.ScannerCapabilities);

                        }

                        // For the folder scan source the name comes from the static FolderScan's
                        // ScannerName.
                        m_VrsCmdSettings.ScannerName = (Name == "FolderScan") ? ScannerSource.FolderScan.ScannerName : ScannerSource.CurrentScanner.Name;
                        m_VrsCmdSettings.ScanDPI = new int?((m_ScannerSettings.ScanDPI));
                        m_VrsCmdSettings.ColorMode = new int?(VrsCmdSettingsClass.ColorModeToInt(m_ScannerSettings.OutputColorMode));
                        m_VrsCmdSettings.SetScanningMode(m_ScannerCapabilities);

                        // HVRS sources push through PushDownHVRSSettings, other hardware pushes
                        // directly, and the folder scan source pushes nothing.
                        if (IsHVRS == true) {
                                PushDownHVRSSettings();
                        }
                        else {
                                if (Name != "FolderScan") {
                                        m_VrsCmdSettings.PushDown2KPM((int) m_SourceKPM);
                                }
                                }
                        }

                private void PushDownHVRSSettings() {
                        // The guard repeats the IsHVRS test, so callers need not check it.
                        if (IsHVRS == true) {
                                bool restoreColorDetect = false;
                                // Check for color detection. If enabled, but user wants
                                // deskew on always then inform driver to not perform color
                                // detection, since no raw images will be saved anyway.
                                if (m_VrsCmdSettings.ColorDetect.Value == 1
                                        && m_ScannerSettings.SaveMasterImage == Galtarix.Eclipse.Toolkit.ScannerSetting.SaveMasterImage.Always) {
                                        // The flag is turned off only for the push, and the
                                        // original value is put back afterward, so the stored
                                        // settings keep the user's choice.
                                        restoreColorDetect = true;
                                        m_VrsCmdSettings.ColorDetect = new int?(0);
                                }

                                m_VrsCmdSettings.PushDown2KPM((int) m_SourceKPM);

                                // Restore ColorDetect flag after push down to KPM complete
                                if (restoreColorDetect) {
                                        m_VrsCmdSettings.ColorDetect = new int?(1);
                                }
                        }
                } // end procedure PushDownHVRSSettings

                /// <summary>
                /// Fix up the capabilities if needed to remove extra color options, etc.
                /// </summary>
                private void FixupScannersCaps() {
                        // Only TWAIN sources whose name contains the tested model string are
                        // changed: 150 and 100 are removed from the non-color DPI list.
                        if (this.ScannerInfo.DriverType == ScannerInfo.ScannerDriverType.TWAIN && (this.ScannerInfo.ScannerName.Contains("Kodak i600"))) {
                                (m_ScannerCapabilities.NonColorDPICaps).Remove(150);
                                (m_ScannerCapabilities.NonColorDPICaps).Remove(100);
                        }
                } // end procedure FixupScannersCaps

                /// <summary>
                /// Stops the scanner.
                /// </summary>
                private void StopScanner() {
                        // Does nothing without a reservation, and in that case m_StopRequested
                        // stays set.
                        if (!m_Reserved) {
                                return;
                        }
                        KPM.CallMethod(m_SourceKPM, 6);
                        // Cleared so ScanSheet stops the feeder only once while its loop keeps
                        // collecting cached images.
                        m_StopRequested = false;
                }            // end procedure StopScanner

                /// <summary>
                /// Hack for warn batch abort from Navis 4.0 driver and others
                /// </summary>
                /// <returns></returns>
                private bool CannotGetCachedImagesOnStop() {
                        // True only for one driver file name, compared case-insensitively, on OS
                        // version 5.0. ScanSheet then leaves its loop right after stopping the
                        // feeder.
                        bool b = (string.Compare(this.ScannerInfo.ScannerDriverName, "fi5120c.pxn", true) == 0) && m_Windows2000;
                        return b;
                }

                private static string GetPxnPath(string pxnName) {
                        // The parent of the system folder is taken as the Windows folder:
                        // C:\Windows\System32 becomes C:\Windows, giving C:\Windows\Pixtran\
                        // followed by the driver name. A path without a backslash makes Remove
                        // receive -1 and throw.
                        string systemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                        int pos = systemPath.LastIndexOf('\\');
                        string winDir = systemPath.Remove(pos);

                        return Path.Combine(winDir, @"Pixtran\" + pxnName);
                }

                private bool DriverNotFound() {
                        // Only ISIS sources are checked, by looking for the driver file under the
                        // Pixtran folder; every other type counts as found.
                        if (this.ScannerInfo.DriverType == ScannerInfo.ScannerDriverType.ISIS) {
                                // ISIS driver must be in system folder
                                string pxnPath = GetPxnPath(this.ScannerInfo.ScannerDriverName);
                                if (!File.Exists(pxnPath)) {
                                        return true;
                                }
                        }

                        return false;
                }


                #region ScanStation Configuration Stuff
                /// <summary>
                /// Native ScannerConfig.dll entry points, loaded from the assembly's directory, use
                /// the C calling convention and default string marshaling.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_SetVirtualReScanSourceName", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_SetVirtualReScanSourceName(string sourceName);




                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_SetScannerDefaultSource", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_SetScannerDefaultSource(string scannerName, string sourceName);

                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_RestoreDefaults", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_RestoreDefaults(string scannerName, string driverName);

                /// <summary>
                /// sourceType takes the type codes chosen in ConfigureScanner, and vrsCertified
                /// takes 1 or 0.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_CreateSource", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_CreateSource(string scannerName, string sourceName, string driverName, Int32 sourceType, int vrsCertified);

                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_GetScannerDefaultSource", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_GetScannerDefaultSource(string scannerName, StringBuilder sourceName, Int32 sz);

                /// <summary>
                /// Returns source names separated by ';' in sourceNameList, within the given buffer
                /// sizes; ConfigureScanner splits that list.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_GetScannerSources", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_GetScannerSources(string scannerName, StringBuilder sourceNameList, Int32 sz, StringBuilder sourceTypeList, Int32 sz2);
                #endregion

                #region ScannerSource Found Stuff
                [DllImport("ScannerConfig.dll", EntryPoint = "FindConnectedScannerSource", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 FindConnectedScannerSource();

                /// <summary>
                /// FindSources passes one filter value in Desktop mode and another otherwise, and
                /// reads the result as a count of sources found.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "FindConnectedScannerSource_Filtered", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 FindConnectedScannerSource_Filtered(UInt32 dwFindFilter);


                [DllImport("ScannerConfig.dll", EntryPoint = "FindConnectedScannerSource_ClearDriversLoaded", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 FindConnectedScannerSource_ClearDriversLoaded();

                /// <summary>
                /// Public; isFirst set to 1 restarts the iteration. Each call fills the three name
                /// buffers within the given sizes and sets the four integer flags.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "FindConnectedScannerSource_GetSourceInfoEx", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                public static extern Int32 FindConnectedScannerSource_GetSourceInfoEx(Int32 isFirst,
                                                                                                                                           StringBuilder sourceName, Int32 sourceNameBufSize,
                                                                                                                                           StringBuilder mfgName, Int32 mfgNameBufSize,
                                                                                                                                           StringBuilder scannerName, Int32 scannerNameBufSize,
                                                                                                                                           ref Int32 driverInstalled, ref Int32 isVRSCertified, ref Int32 isGaltarixExpressCertified, ref Int32 VRSSupportType);

                /// <summary>
                /// FindSources calls this right after each successful GetSourceInfoEx call.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "FindConnectedScannerSource_GetNameFromDeviceManager", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                public static extern Int32 FindConnectedScannerSource_GetNameFromDeviceManager(StringBuilder scannerNameByDeviceManager, Int32 scannerNameBufSize);
                #endregion




                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_GetCurrentScanner", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_GetCurrentScanner(StringBuilder sbScannerName, Int32 size);

                /// <summary>
                /// ConfigureScanner calls this with icDefault 0, warnDriverNotInstalled 0 and
                /// bSilent 1.
                /// </summary>
                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_ConfigScanner", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_ConfigScanner(string scannerName, string driverName, Int32 icDefault, Int32 warnDriverNotInstalled, Int32 bSilent);

                [DllImport("ScannerConfig.dll", EntryPoint = "ScannerConfig_CreateScannerSettingProfile", CallingConvention = CallingConvention.Cdecl)]
                [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
                private static extern Int32 ScannerConfig_CreateScannerSettingProfile(String scannerName, String profilePath);


                // Configure the scanner
                private void ConfigureScanner() {
                        // Capacity and maximum capacity are both c_bufSize100.
                        StringBuilder sbScannerName = new StringBuilder(c_bufSize100, c_bufSize100);
                        ScannerConfig_GetCurrentScanner(sbScannerName, c_bufSize100);
                        // The driver is configured, silently, only when the configured current
                        // scanner differs by case-insensitive name. Return codes of these native
                        // calls are not checked.
                        if (string.Compare(sbScannerName.ToString(), m_ScannerInfo.ScannerName, true) != 0) {
                                Int32 silent = 1;
                                ScannerConfig_ConfigScanner(m_ScannerInfo.ScannerName, m_ScannerInfo.ScannerDriverName, 0, 0, silent);
                        }
                        // Any one of the three flags counts as a certified driver for
                        // CreateSource.
                        Boolean vrsCertifiedDriver = ((m_ScannerInfo.Compatible == true)
                                                                                        || (m_ScannerInfo.CertifiedStar == true)
                                                                                        || (m_ScannerInfo.Certified == true));
                        StringBuilder sbSourceNameList = new StringBuilder(c_bufSize1000, c_bufSize1000);
                        StringBuilder sbTypeList = new StringBuilder(c_bufSize1000, c_bufSize1000);
                        ScannerConfig_GetScannerSources(m_ScannerInfo.ScannerName, sbSourceNameList, c_bufSize1000, sbTypeList, c_bufSize1000);
                        // Names come back separated by ';'.
                        string[] sources = sbSourceNameList.ToString().Split(';');

                        // find galtarix source already created
                        Boolean kofSourceAlreadyExists = false;
                        // The source name is the scanner name plus " Galtarix Source". It is
                        // created only if missing, and it is made the rescan source on every
                        // reserve.
                        string galtarixSourceName = m_ScannerInfo.ScannerName + " Galtarix Source";
                        // Exact, case-sensitive match on the composed source name.
                        for (int i = 0; i < sources.Length; i++) {
                                if (sources[i].Equals(galtarixSourceName)) {
                                        kofSourceAlreadyExists = true;
                                        break;
                                }
                        }

                        // The source is created once per scanner; later reservations find it in
                        // the list and skip creation.
                        if (!kofSourceAlreadyExists) {
                                Int32 ksSrcTypeTWAIN = 12;      // should be #defines but can't share them with scanner config 
                                if (m_ScannerInfo.DriverType == ScannerInfo.ScannerDriverType.HVRS) {
                                        ksSrcTypeTWAIN = 32;      // KS_SRC_TYPE_HVRS
                                }
                                else if (m_ScannerInfo.DriverType == ScannerInfo.ScannerDriverType.TWAIN) {
                                        ksSrcTypeTWAIN = 22;      // KS_SRC_TYPE_TWAIN_SCANSTATION
                                }
                                ScannerConfig_CreateSource(m_ScannerInfo.ScannerName, galtarixSourceName, m_ScannerInfo.ScannerDriverName, ksSrcTypeTWAIN, vrsCertifiedDriver ? 1 : 0);
                        }
                        ScannerConfig_SetVirtualReScanSourceName(galtarixSourceName);
                } // end procedure ConfigureScanner


                /// <summary>
                /// Unload the scanner driver
                /// </summary>
                private void Unload() {
                        // Does nothing when no process exists, so repeated calls have no further
                        // effect.
                        if (m_SourceKPM != 0) {
                                KPM.DestroyKPM(ref m_SourceKPM, Resources.ScannerSourceDestroyException);
                                m_SourceKPM = 0;
                                // The shared KPM handle and the disk-source flag are cleared along
                                // with the local copy, so no old handle remains for the next
                                // Reserve.
                                KPM.SourceKPM = 0;
                                KPM.IsDiskSource = false;
                        }
                }// end procedure Unload

                private int ValidateFolderScanImage(string imagePath)
                {
                        int status;
                        try {

                                // Check if image can loaded and if it has mulitple pages. Images with
                                // mulitple pages or that are over the max allowed size don't get imported
                                // and we report an error.

                                int imageCount;
                                // Steps run in order and stop at the first nonzero status: the
                                // page count, then the size check, where an oversized image gives
                                // -49.
                                status = Galtarix.Eclipse.Toolkit.Storage.ImageStorage.GetImageCountGivenImageFile(imagePath, out imageCount);
                                if (status == 0) {
                                        Boolean exceededSize;
                                        status = Galtarix.Eclipse.Toolkit.Storage.ImageStorage.CheckImageSizeGivenImage(imagePath, out exceededSize);
                                        if (status == 0) {
                                                if (!exceededSize) {
                                                        // Constructing an Image from the path is the final
                                                        // load check.
                                                        Galtarix.Eclipse.Toolkit.Pages.Image image = new Galtarix.Eclipse.Toolkit.Pages.Image(imagePath);
                                                }
                                                else {
                                                        status = -49;
                                                }
                                        }
                                }
                        }
                        catch (Galtarix.Eclipse.Toolkit.Storage.StorageException) {
                                // Any StorageException from these steps becomes -37.
                                status = -37;
                        }

                        if (status != 0) {
                                // Every failure shows a message that names the file.
                                ToolkitMessageBox.Show(String.Format(Resources.TIFF_InvalidFileError, imagePath), "FolderScan");
                        }

                        return status;
                }// end function 

                #endregion

                #region Events

                // raises the ScannersFound event
                protected static void RaiseSourcesFoundEvent(List<ScannerInfo> scannerList) {
                        // ToolkitManager.RaiseEvent invokes the handlers; this static event passes
                        // null as the sender.
                        ToolkitManager.RaiseEvent(ScannersFound, null, new ScannersFoundEventArgs(scannerList));
                }

                // raises the FindingScanners event
                protected static void RaiseFindingScanners() {
                        ToolkitManager.RaiseEvent(FindingScanners, null, null);
                }

                // raises the ReservingScanner event
                protected static void RaiseReservingScanner() {
                        // Sender and argument are the static CurrentScanner, which Reserve has
                        // already set to the source being reserved.
                        ToolkitManager.RaiseEvent(ReservingScanner, ScannerSource.CurrentScanner,
                                new ScannerSourceArgs(ScannerSource.CurrentScanner));
                }

                // raises the ReserveScannerFailed event
                protected static void RaiseReserveScannerFailed() {
                        ToolkitManager.RaiseEvent(ReserveScannerFailed, ScannerSource.CurrentScanner,
                                new ScannerSourceArgs(ScannerSource.CurrentScanner));
                }

                // raises the ScannerReserved event
                protected static void RaiseScannerReserved() {
                        // The argument also carries ScanStatus.Reserved.
                        ToolkitManager.RaiseEvent(ScannerReserved, ScannerSource.CurrentScanner,
                                new ScannerSourceArgs(ScannerSource.CurrentScanner, ScanStatus.Reserved));
                }

                // raises the ScannerUnreserved event
                protected static void RaiseScannerUnreserved() {
                        ToolkitManager.RaiseEvent(ScannerUnreserved, ScannerSource.CurrentScanner,
                                new ScannerSourceArgs(ScannerSource.CurrentScanner));
                }

                // raises the ScanStarted event
                protected void RaiseScanStarted() {
                        ToolkitManager.RaiseEvent(ScanStarted, this, new ScannerSourceArgs(this));
                }

                // raises the ScanError event
                protected bool RaiseScanError(int kerrCode, string message, FolderScan folderScan) {
                        // A handler sets Cancel on the args; ReportScanError inverts it into its
                        // keep-scanning result.
                        ScanErrorArgs args = new ScanErrorArgs(this, kerrCode, message, folderScan);
                        ToolkitManager.RaiseEvent(ScanError, this, args);
                        return args.Cancel;
                }

                // raises the ScanStopped event
                protected void RaiseScanStopped() {
                        ToolkitManager.RaiseEvent(ScanStopped, this, new ScannerSourceArgs(this));
                }
                #endregion
        }
}
