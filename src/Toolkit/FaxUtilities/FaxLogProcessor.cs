/*
 * Keeps a per-device fax log on the host by merging three sources into one table keyed by each
 * entry's time stamp string: the log read from the device, a fax log XML file whose folder comes
 * from the registry, and a copy persisted as a SOAP file. Initialization waits until the device
 * connection exists, loads the persisted copy or builds a fresh one, and then, when processing is
 * enabled, starts a timer-driven data scrubber and may subscribe to fax-log-changed notifications.
 * Each full refresh fetches the device log, merges the external file and then the device log into
 * the local table, and writes the result back to disk. Scrubber limits and the polling switch are
 * persisted per device port, and the limits are also mirrored to a registry key when one is
 * configured.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Threading;
using Microsoft.Win32;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.FrameworkUI;
using Toolkit.XML;
using Tools.Utilities;

namespace Toolkit.FaxUtilities
{
    public class FaxLogProcessor : IDeviceNotificationEventListener, IDeviceObject
    {
        /// <summary>
        /// Last table built from the device's own fax log, keyed by time stamp string; it stays
        /// null until a fetch succeeds, and a failed fetch leaves the previous table in place.
        /// </summary>
        protected Hashtable m_deviceFaxLog;
        /// <summary>
        /// Name element for the data folder handed to the scrubber; it is resolved into m_logFolder
        /// during initialization.
        /// </summary>
        protected string m_faxLogLocalFolder;
        /// <summary>
        /// Comma-separated list of image file extensions; the first non-empty item becomes the
        /// extension used for fax images.
        /// </summary>
        protected string m_filter;
        protected string m_lastError;
        /// <summary>
        /// Merged host-side log that is returned to callers and persisted; it can be replaced
        /// wholesale by a loaded or adopted table, so other code should not hold on to an older
        /// reference.
        /// </summary>
        protected Hashtable m_localFaxLog;
        protected LogDataScrubber m_logDataScrubber;
        protected string m_logFolder;
        /// <summary>
        /// Scrubber timer period in minutes, multiplied by 60000 to get milliseconds.
        /// </summary>
        protected int m_numMinutes;
        protected bool m_registeredForFaxLogNotifications;
        /// <summary>
        /// True only while a scrubber timer is running; it guards against starting twice and
        /// decides whether SetScrubberLimits recreates or creates the scrubber.
        /// </summary>
        protected bool m_scrubberStarted;

        protected bool m_enableFaxLogProcessing;
        /// <summary>
        /// Thread-pool timer that calls CheckLogData; it is created in StartLogDataScrubber and
        /// disposed in StopLogDataScrubber or CleanUp.
        /// </summary>
        protected System.Threading.Timer m_scrubberTimer;
        protected Toolkit.DeviceEnumeration.ClientDevice m_device;
        /// <summary>
        /// Fetched lazily by FaxLogToHash or HandlePendingEntries and then reused; its support
        /// tables map raw type and result codes to names.
        /// </summary>
        protected StaticTree m_staticTree;

        /// <summary>
        /// Stores the settings, then either initializes at once or defers initialization to the
        /// device's DeviceConnected event when no connection exists yet.
        /// </summary>
        public FaxLogProcessor(Toolkit.DeviceEnumeration.ClientDevice devRef, 
            int numMinutes, string faxLogLocalFolder, string filter)
        {   //Note: passing device reference in explicit constructor to avoid looping
            m_device = devRef;
            m_numMinutes = numMinutes;
            m_faxLogLocalFolder = faxLogLocalFolder;
            m_filter = filter;
            m_staticTree = null;
            m_enableFaxLogProcessing = false;
            // Without a connection the device data can't be read yet, so InitializeFaxLog runs
            // later from the DeviceConnected handler instead.
            if (!devRef.HasDeviceEstablishedConnection)
            {   //Connection might not be established yet - Wait for it
                DynamicData dd = (DynamicData)devRef["DynamicDeviceXML"];
                dd.DeviceConnected += new Toolkit.DeviceEnumeration.InfoRetrieved(DeviceConnected);
            }
            else
            {
                InitializeFaxLog();
            }
        }

        public string FaxLogFolder
        {
            get
            {
                return m_logFolder;
            }
        }

        public string LastError
        {
            get { return m_lastError; }
            set { m_lastError = value; }
        }

        /// <summary>
        /// Returns the persisted limits for this port with day and size values overlaid from the
        /// registry when a key is configured, or null when nothing has been persisted yet.
        /// </summary>
        public ScrubberLimits ScrubberLimits
        {
            get
            {
                ScrubberLimits limits = (ScrubberLimits)
                    (PersistenceManager.GetObject(m_device.PortName,"faxLogScrubber"));
                if(limits != null)
                {    //Load the values from the registry
                    string regKey = m_device.Contains("faxScrubberLimitsREG") ? 
                        (string)m_device["faxScrubberLimitsREG"] : null;

                    if(regKey != null)
                    {
                        try
                        {
                            // Registry.GetValue returns the supplied default when the value name
                            // is absent; a value of another type makes the int cast throw, which
                            // is logged and leaves the earlier values in place.
                            limits.m_numDays = (int)Registry.GetValue(regKey, 
                                "NumLimit",limits.m_numDays);
                            limits.m_numMBytes = (int)Registry.GetValue(regKey, 
                                "SizeLimit",limits.m_numMBytes);
                        }
                        catch(Exception e)
                        {
                            DebugOutput.WriteLine("FaxLog.ScrubberLimits: {0}",
                                (byte)DebugOutput.DebuggingLevels.Name,e.Message);
                        }
                    }
                }
                return limits;
            }
        }

        public string SupportedImgTypes
        {
            get
            {
                return m_filter;
            }
        }

        /// <summary>
        /// Accepts an entry only if the freshly fetched device log has one with the same device ID;
        /// device values then overwrite the caller's copies of the shared fields, while fields such
        /// as the read flag and image path keep the caller's values.
        /// </summary>
        public Hashtable AddFaxLogEntry(FaxLogEntry logEntry)
        {
            m_deviceFaxLog = GetDeviceFaxLog(true);
            // The lookup searches the table just fetched; if the fetch failed and no table was
            // ever cached, it finds nothing and the method returns null.
            FaxLogEntry fle = GetDeviceFaxLogEntryByID(logEntry.DeviceFaxLogID);
            if(fle == null)
                return null;
            else    //Copy over just the ones that this host knows about
                SynchronizeFaxLogEntryFields(fle,logEntry);

            // The key is the entry's TimeDate after the copy, so it matches the device's time
            // stamp; an existing entry under that key is overwritten.
            m_localFaxLog[logEntry.TimeDate] = logEntry;
            StoreFaxLogLocally(m_localFaxLog);
            return m_localFaxLog;            
        }

        /// <summary>
        /// Timer callback that runs on a thread-pool thread; the state object is the scrubber
        /// passed when the timer was created.
        /// </summary>
        protected void CheckLogData(object logDataScrubber)
        {
            LogDataScrubber lds = (LogDataScrubber)logDataScrubber;

            // GetFaxLog(false) reuses the cached device log but still merges the external file and
            // rewrites the persisted copy before the scrubber sees the log.
            lds.DeleteOldFaxLogData(GetFaxLog(false));
        }

        /// <summary>
        /// Unregisters first because that step still needs m_device; it also persists polling as
        /// off, so the next initialization for this port will not re-register on its own.
        /// </summary>
        public virtual void CleanUp()
        {
            SetFaxLogPollingState(false);

            if (m_deviceFaxLog != null)
            {
                m_deviceFaxLog.Clear();
                m_deviceFaxLog = null;
            }
            if (m_localFaxLog != null)
            {
                m_localFaxLog.Clear();
                m_localFaxLog = null;
            }
            m_faxLogLocalFolder = null;
            if (m_logDataScrubber != null)
            {
                m_logDataScrubber.CleanUp();
                m_logDataScrubber = null;
            }
            m_logFolder = null;
            m_filter = null;
            if (m_scrubberTimer != null)
            {
                m_scrubberTimer.Dispose();
                m_scrubberTimer = null;
            }
            m_lastError = null;
            // Cleared last because every earlier step that touches device settings depends on it.
            m_device = null;
        }


        /// <summary>
        /// A null scrubLimits means "load from persistence"; a scrubber is created only when at
        /// least one limit is non-zero, so limits of 0 days and 0 MB leave scrubbing off.
        /// </summary>
        protected void CreateFaxLogDataScrubber(int numMinutes, ScrubberLimits scrubLimits)
        {   //Create a data Scrubber...                                
            m_scrubberStarted = false;
            // Registry overrides apply only when the limits came from persistence; limits passed
            // in by SetScrubberLimits are used exactly as given.
            bool loadFromRegistry = (scrubLimits == null);
            if(scrubLimits == null)
                scrubLimits = (ScrubberLimits)(PersistenceManager.GetObject
                    (m_device.PortName,"faxLogScrubber"));
            string regKey = m_device.Contains("faxScrubberLimitsREG") ? 
                (string)m_device["faxScrubberLimitsREG"] : null;

            // First run for this port: defaults of zero are persisted and written to the registry,
            // and no scrubber is started.
            if(scrubLimits == null)
            {   //Persist for next time...
                scrubLimits = new ScrubberLimits(0,0);
                PersistenceManager.SetObject(m_device.PortName ,
                    "faxLogScrubber",(IObjectPersistence)scrubLimits);
                if(regKey != null)
                {
                    try
                    {
                        Registry.SetValue(regKey, "NumLimit",scrubLimits.m_numDays);
                        Registry.SetValue(regKey, "SizeLimit",scrubLimits.m_numMBytes);
                    }
                    catch(Exception e)
                    {
                        DebugOutput.WriteLine("FaxLog.CreateFaxLogDataScrubber: {0}",
                            (byte)DebugOutput.DebuggingLevels.Name,e.Message);
                    }
                }
            }
            else if(scrubLimits.m_numMBytes != 0 || scrubLimits.m_numDays != 0)
            {    //Load the values from the registry
                // Registry values are read only once the persisted limits are already non-zero, so
                // the registry alone can't turn on a scrubber whose persisted limits are both
                // zero.
                if(regKey != null && loadFromRegistry)
                {
                    try
                    {
                        scrubLimits.m_numDays = (int)Registry.GetValue(regKey, 
                            "NumLimit",scrubLimits.m_numDays);
                        scrubLimits.m_numMBytes = (int)Registry.GetValue(regKey, 
                            "SizeLimit",scrubLimits.m_numMBytes);
                    }
                    catch(Exception e)
                    {
                        DebugOutput.WriteLine("FaxLog.CreateFaxLogDataScrubber: {0}",
                            (byte)DebugOutput.DebuggingLevels.Name,e.Message);
                    }
                }
                //and start it up
                m_logDataScrubber = new LogDataScrubber
                    (scrubLimits.m_numDays, scrubLimits.m_numMBytes,
                    m_logFolder, m_filter);
                // StartLogDataScrubber reads m_numMinutes and m_logDataScrubber, so both must be
                // set before it is called.
                m_numMinutes = numMinutes;
                StartLogDataScrubber();
            }
        }

        /// <summary>
        /// Builds three nested folders under the common application data folder, creating each one
        /// that is missing, and returns the builder that holds the deepest path.
        /// </summary>
        private static StringBuilder CreatePersistenceDirectory()
        {
            StringBuilder sb = new StringBuilder(Environment.GetFolderPath
                                                     (Environment.SpecialFolder.CommonApplicationData));
            sb.Append("\\MellaDor");
            if(!Directory.Exists(sb.ToString()))
            {
                Directory.CreateDirectory(sb.ToString());
            }
            sb.Append("\\ToolboxMX");
            if(!Directory.Exists(sb.ToString()))
            {
                Directory.CreateDirectory(sb.ToString());
            }
            sb.Append("\\Settings");
            if(!Directory.Exists(sb.ToString()))
            {
                Directory.CreateDirectory(sb.ToString());
            }
            return sb;
        }

        /// <summary>
        /// Handler subscribed in the constructor when the device was not yet connected.
        /// </summary>
        private void DeviceConnected(object sender, EventArgs e)
        {   //Raised when the device connection is established
            InitializeFaxLog();
        }

        /// <summary>
        /// The first non-empty item of the filter wins: "TIF,PDF" gives "TIF" and ",PDF" gives
        /// "PDF"; an empty filter splits into a single empty item, so the result falls back to
        /// "TIF".
        /// </summary>
        protected string GetFaxImageExtension()
        {
            string[] split;
            string filter = SupportedImgTypes;

            //Parse the file extensions from the filter.
            split = filter.Split(',');
            
            //Just get the first one.
            foreach (string x in split)
            {
                if (x != null && x != string.Empty)
                {
                    return x;
                }
            }
            return "TIF";
        }
        
        /// <summary>
        /// Converts parsed fax log entries into FaxLogEntry objects keyed by time stamp string,
        /// adding to faxLogHash when one is given; a null faxStoragePath skips image lookup, so
        /// entries from the device carry no image path.
        /// </summary>
        protected Hashtable FaxLogToHash(FaxLog faxLog, 
                                Hashtable faxLogHash, string faxStoragePath)
        {
            // A new table gets a synchronized wrapper because the scrubber timer reads the log
            // from a thread-pool thread.
            if(faxLogHash == null)
                faxLogHash = Hashtable.Synchronized(new Hashtable());

            string lastError = null;
            // lastError is set only when the tree is fetched on this call; with a cached tree the
            // error check below is skipped.
            if(m_staticTree == null)
            {
                m_staticTree = m_device.StaticTree(out lastError);
            }
            if(lastError != null)
            {
                DebugOutput.WriteLine("FaxLogProcessor: StaticTree could not be obtained: {0}",
                    (byte)DebugOutput.DebuggingLevels.Name,lastError);
                m_lastError = lastError;
            }

            if(faxLog.FaxLogEntry != null && m_staticTree != null)
            {
                foreach(FaxLogEntryDefinitions fled in faxLog.FaxLogEntry)
                {
                    EnumEntryMapper eaCall = new EnumEntryMapper(m_device.ResourceMapper);

                    // map fled and add to hash...
                    string type = string.Empty;
                    // An empty result means the session type is not in the device's supported set,
                    // and that entry is dropped.
                    type = eaCall.GetSupportType(fled.Type, 
                        m_staticTree.FaxSessionTypeSupport, true);
                    if(type != string.Empty)
                    {
                        string imagePath = null;
                        // The image path is the storage folder joined directly to the parsed entry
                        // name plus the extension, so faxStoragePath must already end with a
                        // separator: a folder "...\Fax\" and ID "abc.tif" give "...\Fax\abc.TIF"
                        // when parsing leaves the name unchanged.
                        if( faxStoragePath != null && fled.SWFaxLogEntryID != null 
                            && fled.SWFaxLogEntryID != string.Empty)
                        {
                            string logFileName = Path.GetFileNameWithoutExtension
                                (fled.SWFaxLogEntryID);
                            StringBuilder storagePath = new StringBuilder(
                                faxStoragePath+
                                m_device.ParameterParsing(logFileName)
                                +"."+GetFaxImageExtension());
                            if(File.Exists(storagePath.ToString()))
                                imagePath = storagePath.ToString();
                            else
                                DebugOutput.WriteLine("FaxLogProcessor.FaxLogToHash(): Fax Image file not found",
                                    (byte)DebugOutput.DebuggingLevels.Basic);
                        }
                        // ResultCode is stored as the text of the numeric code;
                        // HandlePendingEntries parses it back with Int16.Parse.
                        FaxLogEntry fle = new FaxLogEntry(fled.EntryID.ToString(), imagePath,null,
                                                          type, fled.TimeDate, fled.NumPages,
                                                          fled.FaxNumber, fled.ResultCode.ToString(),
                                                          false, null, fled.SWFaxLogEntryID, 
                                                          null, null, m_device.PortName);
                        // Two entries with the same time stamp would collide, so the second one
                        // gets a derived millisecond key from NextTimeDate.
                        if (!faxLogHash.Contains(fle.TimeDate))
                            faxLogHash[fle.TimeDate] = fle;
                        else    //Modify the time date... 
                            faxLogHash[NextTimeDate(fle.TimeDate)] = fle;
                    }
                }
            }
            return faxLogHash;
        }

        /// <summary>
        /// With update false a cached table is returned as is; otherwise the device log is fetched
        /// again and any failure is reported through m_lastError rather than an exception.
        /// </summary>
        protected Hashtable GetDeviceFaxLog(bool update)
        {   //Instead of throwing exceptions, record last error as a property
            m_lastError = null;
               
            // m_lastError is cleared before this early return, so a cached result never reports an
            // earlier failure.
            if(!update && m_deviceFaxLog != null)
                return m_deviceFaxLog;

            //Note: Hashtable key = string faxEntryTimeDate (Unix/UTC format)
            string lastError = null;
            FaxLog faxLog =
                (FaxLog)AppUtilities.GetDynamicObject(m_device, "FaxLog", out lastError);
            if(lastError != null)
            {
                DebugOutput.WriteLine("FaxLogProcessor: GetDeviceFaxLog(), could not obtain device fax log: {0}",
                    (byte)DebugOutput.DebuggingLevels.Name,lastError);
                m_lastError = lastError;
            }
            else
            {
                // Only a successful fetch replaces the cached table.
                m_deviceFaxLog = FaxLogToHash(faxLog, null, null);
            }

            return m_deviceFaxLog;
        }

        /// <summary>
        /// Searches by the device's log ID rather than by time key, so it walks every entry; it
        /// returns null when no device log has been fetched.
        /// </summary>
        private FaxLogEntry GetDeviceFaxLogEntryByID(string logID)
        {
            if(m_deviceFaxLog == null)
                return null;
            foreach(FaxLogEntry fle in m_deviceFaxLog.Values)
            {
                if(fle.DeviceFaxLogID.Equals(logID))
                    return fle;
            }
            return null;
        }

        private string GetFaxDataPath(string pathElement)
        {
            string path=CreatePersistenceDirectory().ToString();
            DirectoryInfo di = Directory.CreateDirectory(path+Path.DirectorySeparatorChar+
                pathElement+"_"+m_device.DeviceIdentifier.Replace('.','_'));
            return di.FullName;
        }

        /// <summary>
        /// Every call merges and persists even when update is false; update only controls whether
        /// the device log is fetched again.
        /// </summary>
        public Hashtable GetFaxLog(bool update)
        {   //Two places copies of datalogs can be located:
            //Local --> contains all events seen locally
            //Remote --> log that is present at the device
            //Synchronize them before returning.
            SynchronizeLocalDeviceFaxLogs(update);
            return m_localFaxLog;
        }

        /// <summary>
        /// The ID is the device's fax log ID, not the time stamp key of the table.
        /// </summary>
        public FaxLogEntry GetFaxLogEntry(string faxLogID)
        {
            return GetLocalFaxLogEntryByID(faxLogID);
        }

        /// <summary>
        /// Reads a fax log XML file whose folder comes from a registry value and whose file name
        /// comes from device settings, and maps it with images resolved from a second registry
        /// folder; null is returned on any missing setting, missing file, parse failure or
        /// exception.
        /// </summary>
        protected Hashtable GetExternalFaxLog()
        {
            Hashtable extFaxLog = null;
            Stream fs = null;
            try
            {
                string regKey = m_device.Contains("faxLocalFaxLogPathREG") ? 
                    (string)m_device["faxLocalFaxLogPathREG"] : null;
                string regValue = m_device.Contains("faxLocalFaxLogPathVALUE") ? 
                    (string)m_device["faxLocalFaxLogPathVALUE"] : "StorageLocation";
                string logFile = m_device.Contains("faxReceiveLogXMLFile") ? 
                    (string)m_device["faxReceiveLogXMLFile"] : "FaxLog.xml";

                //Note: Hashtable key = string faxEntryTimeDate (Unix/UTC format)
                if(regKey == null || regValue == null)
                {
                    DebugOutput.WriteLine("FaxLogProcessor.AddExternalFaxLog(): Could not locate External FaxLog Path registry key/values",
                        (byte)DebugOutput.DebuggingLevels.Basic);
                }
                else
                {
                    // The folder string and the parsed file name are joined without a separator,
                    // so the registry value must end with one.
                    StringBuilder tmpBldr = new StringBuilder((string)Registry.GetValue
                                                                  (regKey, regValue,string.Empty));
                    tmpBldr.Append(m_device.ParameterParsing(logFile));
                    if (File.Exists(tmpBldr.ToString()))
                    {
                        string lastError = null;
                        fs = new FileStream(tmpBldr.ToString(),FileMode.Open,FileAccess.Read,FileShare.Read);
                        // The stream stays open until the finally block, and the log is accepted
                        // only when no error text came back.
                        FaxLog faxLog =
                            (FaxLog)AppUtilities.GetDynamicObject(m_device, fs, "FaxLog", out lastError);
                        if (faxLog != null && lastError == null)
                        {
                            // The image folder uses a separate registry key but the same value
                            // name as the log folder.
                            regKey = m_device.Contains("faxLocalStorageLocationREG") ? 
                                (string)m_device["faxLocalStorageLocationREG"] : null;
                            regValue = m_device.Contains("faxLocalFaxLogPathVALUE") ? 
                                (string)m_device["faxLocalFaxLogPathVALUE"] : "StorageLocation";

                            if(regKey == null)
                            {
                                DebugOutput.WriteLine("FaxLogProcessor.AddExternalFaxLog(): Fax Storage Path registry key not defined",
                                    (byte)DebugOutput.DebuggingLevels.Name);
                            }
                            else
                            {
                                StringBuilder faxScanImgPath = new StringBuilder((string)Registry.GetValue
                                                                                     (regKey, regValue, null));
                                extFaxLog = FaxLogToHash(faxLog, null, faxScanImgPath.ToString());
                            }
                        }
                        else
                        {
                            DebugOutput.WriteLine("FaxLogProcessor.AddExternalFaxLog(): Could not load FaxLog from file",
                                (byte)DebugOutput.DebuggingLevels.Name);
                        }
                    }
                    else
                    {
                        DebugOutput.WriteLine("FaxLogProcessor.AddExternalFaxLog(): External FaxLog file not found",
                            (byte)DebugOutput.DebuggingLevels.Name);
                    }
                }
            }
            catch(Exception ex)
            {
                DebugOutput.WriteLine("FaxLog file not found: "+ex.Message,
                    (byte)DebugOutput.DebuggingLevels.Name);
            }
            finally
            {
                if(fs != null)
                    fs.Close();
            }
            return extFaxLog;
        }

        /// <summary>
        /// Returns the current in-memory log when update is false; with update true and persistence
        /// supported it reads the SOAP file, falling back to the in-memory log, which is null
        /// during initialization, if reading fails.
        /// </summary>
        protected Hashtable GetLocallyStoredFaxLog(bool update)
        {   //Persisted data could be in a file:
            Hashtable locFaxLog = m_localFaxLog; //will return null, if local FaxLog not persisted
            if (!update)
                return locFaxLog;

            if (m_device.Contains("supportPersistenceFaxLog") && 
                (bool)m_device["supportPersistenceFaxLog"])
            {
                IFormatter formatter = new SoapFormatter();
                // The binder is set from the FaxLogEntry type before deserializing.
                formatter.Binder = new StoredTypesBinder(typeof(FaxLogEntry));
                Stream s = null;
                try
                {
                    string appName = (string)
                        (Preferences.GetValue("AppName"));
                    // GetFaxDataPath also creates the folder as a side effect even when only the
                    // file beside it is read.
                    StringBuilder path = new StringBuilder(GetFaxDataPath(appName));
                    // The file sits beside that folder rather than inside it: ".../App_10_0_0_5"
                    // becomes ".../App_10_0_0_5_FaxLog.bin", the same path StoreFaxLogLocally
                    // writes.
                    path.Append("_FaxLog.bin");
                    s = new FileStream(path.ToString(),FileMode.Open,FileAccess.Read,FileShare.Read);
                    locFaxLog = (Hashtable)formatter.Deserialize(s);
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("Persistence file not found: "+ex.Message,
                        (byte)DebugOutput.DebuggingLevels.Name);
                }
                finally
                {
                    if(s != null)
                        s.Close();
                }
            }
            
            return locFaxLog;
        }

        /// <summary>
        /// Same lookup as GetDeviceFaxLogEntryByID but over the merged local log, which must
        /// already be initialized.
        /// </summary>
        private FaxLogEntry GetLocalFaxLogEntryByID(string logID)
        {
            foreach(FaxLogEntry fle in m_localFaxLog.Values)
            {
                if(fle.DeviceFaxLogID.Equals(logID))
                    return fle;
            }
            return null;
        }

        /// <summary>
        /// Drops local entries still marked "Pending" whose time key the last device log no longer
        /// contains; nothing is removed when that device log is null.
        /// </summary>
        protected void HandlePendingEntries()
        {   //NOTE: obtain another StaticTree -> could have refresh problems. Just look at it for now.
            string lastError = null;
            if(m_staticTree == null)
            {
                m_staticTree = m_device.StaticTree(out lastError);
            }
            if(lastError != null)
            {
                DebugOutput.WriteLine("FaxLogProcessor: StaticTree could not be obtained: {0}",
                    (byte)DebugOutput.DebuggingLevels.Name,lastError);
                m_lastError = lastError;
            }
            else
            {
                // The loop walks a clone so entries can be removed from the live table during the
                // loop.
                Hashtable loglist = (Hashtable)m_localFaxLog.Clone();
                foreach(string key in loglist.Keys)
                {
                    FaxLogEntry fle = (FaxLogEntry)loglist[key];
                    // Converts the stored result code text back to a number so it can be mapped to
                    // a name through the device's result-code support.
                    short num = Int16.Parse(fle.ResultCode);
                    
                    EnumEntryMapper enm = new EnumEntryMapper(m_device.ResourceMapper);
                    string result = enm.GetSupportType(num,
                        m_staticTree.FaxResultCodeSupport, true);
                    if(result.Equals("Pending") && m_deviceFaxLog != null && !m_deviceFaxLog.ContainsKey(key))
                    {
                        m_localFaxLog.Remove(key); //Remove the entry, it's not in the 'log' any more.
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: the local log must exist before merging, m_logFolder must be set
        /// before the scrubber is created, and notifications are registered last.
        /// </summary>
        private void InitializeFaxLog()
        {
            bool hasFaxSupport = false;

            if (m_device.Contains("supportsFax"))
            {
                hasFaxSupport = (bool)m_device["supportsFax"];
            }

            if (hasFaxSupport)
            {
                if (m_device.Contains("enableFaxLogProcessing"))
                {
                    m_enableFaxLogProcessing = (bool)m_device["enableFaxLogProcessing"];
                }
                // Cleared so a failed load falls through to building a new table.
                m_localFaxLog = null;
                if (m_device.Contains("supportPersistenceFaxLog") && 
                    (bool)m_device["supportPersistenceFaxLog"])
                {
                    m_localFaxLog = GetLocallyStoredFaxLog(true);
                }
                // Nothing was persisted or loaded: start with an empty synchronized table and run
                // a full device refresh, which also persists the result.
                if (m_localFaxLog == null)
                {
                    m_localFaxLog = Hashtable.Synchronized(new Hashtable());
                    GetFaxLog(true);
                }
                else
                {
                    // A persisted log exists, so only the external file is merged here; the device
                    // log is read on the next refresh or notification.
                    SynchronizeWithLocalFaxLog(GetExternalFaxLog());
                }
                // The scrubber created below takes this folder, so this must stay before
                // CreateFaxLogDataScrubber.
                m_logFolder = GetFaxDataPath(m_faxLogLocalFolder);
                if (m_enableFaxLogProcessing)
                {
                    CreateFaxLogDataScrubber(m_numMinutes, null);
                    if (IsFaxLogPollingTurnedOn())
                    {
                        RegisterForFaxLogNotifications();
                    }
                }
            }
        }

        public bool IsFaxLogProcessingEnabled()
        {
            return m_enableFaxLogProcessing;
        }

        /// <summary>
        /// Reads the persisted per-port switch; the first query on a port stores false, so polling
        /// starts off until it is turned on explicitly.
        /// </summary>
        public bool IsFaxLogPollingTurnedOn()
        {
            if (!m_enableFaxLogProcessing)
            {
                return false;
            }
            PersistedBoolean onOff = (PersistedBoolean)
                (PersistenceManager.GetObject(m_device.PortName ,"faxLogPolling"));
            if (onOff == null)
            {   //Default to off and persist.
                onOff = new PersistedBoolean(false);
                PersistenceManager.SetObject(m_device.PortName ,
                    "faxLogPolling",(IObjectPersistence)onOff);
                return false;
            }
            else
            {
                if (onOff.BooleanValue == false)
                    return false;
                else
                    return true;
            }
        }

        protected bool IsLocalFaxLogEmpty()
        {
            if(m_localFaxLog != null && m_localFaxLog.Count != 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Accepts only when receive-to-PC is on and the master host ID equals "&lt;computer
        /// name&gt;_&lt;port name&gt;", ignoring case.
        /// </summary>
        private bool IsMasterHost(FaxTasks faxTasks)
        {   
            //Is ReceiveToPC = false ? disallow
            if(!faxTasks.ReceiveToPC)
                return false;

            //Is masterHost NULL ? disallow
            if(faxTasks.FaxMasterHostID == null)
                return false;            

            string hostPort = AppUtilities.ComputerName+"_"+
               m_device.PortName; //Note: just do machine_port pair check (no pathing).
            if(string.Compare(hostPort,faxTasks.FaxMasterHostID,true) != 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Builds a unique key for a colliding time stamp by moving to milliseconds and stepping
        /// until the device log lacks it: "100" becomes "100000", or "100001" when "100000" is
        /// taken; with no device log the value comes back unchanged.
        /// </summary>
        private string NextTimeDate(string timeDate)
        {
            long val = Int64.Parse(timeDate);
            if (m_deviceFaxLog != null)
            {
                val *= 1000; //convert to millisecond granularity and increment
                while(m_deviceFaxLog.Contains(val.ToString()))
                    val++;
            }
            return val.ToString();
        }

        /// <summary>
        /// Registered only for fax-log-changed notifications; each one triggers a full refresh with
        /// a new device fetch.
        /// </summary>
        public virtual void OnDeviceNotificationEvent(EventInfo notificationEvent)
        {
            GetFaxLog(true);
        }

        /// <summary>
        /// The persisted switch is set to on even when no notification handler is available.
        /// </summary>
        protected void RegisterForFaxLogNotifications()
        {
            IDeviceNotificationEventHandler notificationEventHandler =
                (IDeviceNotificationEventHandler)(m_device["DeviceNotificationsHandler"]);
            if (notificationEventHandler != null)
            {
                notificationEventHandler.AddDeviceNotificationEventDelegate
                    (this,(EventName)EventName.FaxLogChangedNotification);
            }

            // Store off
            PersistedBoolean pb = new PersistedBoolean(true);
            PersistenceManager.SetObject(m_device.PortName ,
                "faxLogPolling",(IObjectPersistence)pb);
        }
        
        /// <summary>
        /// Looks up by device log ID, sets the read flag, and persists the whole local log so the
        /// flag survives a restart.
        /// </summary>
        public FaxLogEntry SetFaxLogEntryAsRead(string faxLogID)
        {
            FaxLogEntry fle = GetFaxLogEntry(faxLogID);
            fle.FaxReadFlag = true;
            StoreFaxLogLocally(m_localFaxLog);
            return fle;
        }
        
        /// <summary>
        /// Each direction also persists the switch for this port.
        /// </summary>
        public void SetFaxLogPollingState(bool onOff)
        {
            if (onOff)
                RegisterForFaxLogNotifications();
            else
                UnregisterForFaxLogNotifications();
        }

        /// <summary>
        /// Applies new limits immediately when processing is enabled, then always persists them for
        /// this port and mirrors them to the registry, so they take effect at the next
        /// initialization either way.
        /// </summary>
        public void SetScrubberLimits(int numDays, int numMBytes)
        {
            ScrubberLimits limits = new ScrubberLimits(numDays,numMBytes);

            if (m_enableFaxLogProcessing)
            {
                // When no scrubber is running, limits of zero create nothing, and any non-zero
                // limit starts one.
                if(!m_scrubberStarted)
                    CreateFaxLogDataScrubber(m_numMinutes,limits);
                else
                {   //This is an existing scrubber
                    // Both limits at zero mean scrubbing is switched off.
                    if(limits.m_numMBytes == 0 && limits.m_numDays == 0)
                    {   //Turn off existing scrubber, if present
                        StopLogDataScrubber();
                    }
                    else
                    {   //Shut down and re-create the scrubber with the new values
                        StopLogDataScrubber();
                        CreateFaxLogDataScrubber(m_numMinutes,limits);
                    }
                }
            }
            //Always persist the current data before returning... 
            PersistenceManager.SetObject(m_device.PortName ,
                "faxLogScrubber",(IObjectPersistence)limits);
            // Stored as passed, so a later CreateFaxLogDataScrubber with null limits reads these
            // same values back from the registry.
            string regKey = m_device.Contains("faxScrubberLimitsREG") ? 
                (string)m_device["faxScrubberLimitsREG"] : null;
            if(regKey != null)
            {
                try
                {
                    Registry.SetValue(regKey, "NumLimit",numDays);
                    Registry.SetValue(regKey, "SizeLimit",numMBytes);
                }
                catch(Exception e)
                {
                    DebugOutput.WriteLine("FaxLog.SetScrubberLimits: {0}",
                        (byte)DebugOutput.DebuggingLevels.Name,e.Message);
                }
            }
        }

        /// <summary>
        /// Starts the timer only when the device supports fax log persistence; otherwise the
        /// scrubber object exists but m_scrubberStarted stays false.
        /// </summary>
        protected void StartLogDataScrubber()
        {
            if(m_scrubberStarted)
                return;

            //Make sure the device supports DataLog Persistence before starting the Scrubber.
            if (m_device.Contains("supportPersistenceFaxLog") && 
                (bool)m_device["supportPersistenceFaxLog"])
            {
                TimerCallback timerDelegate=new TimerCallback(CheckLogData);
                // create a Timer object that knows to call our TimerTask
                // method now and every m_numMinute minutes thereafter.
                m_scrubberTimer=new Timer(timerDelegate,m_logDataScrubber,0,m_numMinutes * 60000L);
                m_scrubberStarted = true;
            }
        }

        /// <summary>
        /// Mirrors the persistence check in StartLogDataScrubber, which is the only place the
        /// started flag becomes true.
        /// </summary>
        protected void StopLogDataScrubber()
        {
            if(!m_scrubberStarted)
                return;

            //Make sure the device supports EventLog Persistence before start functioning as such.
            if (m_device.Contains("supportPersistenceFaxLog") && 
                (bool)m_device["supportPersistenceFaxLog"])
            {
                // Disposing the timer stops further CheckLogData calls; the scrubber reference is
                // dropped so the next create builds a new one.
                m_scrubberTimer.Dispose(); //shut it down
                m_scrubberTimer = null;
                m_scrubberStarted = false;
                m_logDataScrubber = null;
            }
        }

        /// <summary>
        /// Writes the whole log to the SOAP file beside the data folder, replacing any earlier
        /// file; it does nothing when persistence is unsupported, and failures, including a null
        /// table, are only logged.
        /// </summary>
        protected void StoreFaxLogLocally(Hashtable localFaxLog)
        {
            IFormatter formatter = new SoapFormatter();
            Stream s = null;

            //Make sure the device supports EventLog Persistence before start functioning as such.
            if (m_device.Contains("supportPersistenceFaxLog") && 
                (bool)m_device["supportPersistenceFaxLog"])
            {
                try
                {
                    string appName = (string) (Preferences.GetValue("AppName"));
                    StringBuilder path = 
                        new StringBuilder(GetFaxDataPath(appName));
                    path.Append("_FaxLog.bin");
                    // FileMode.Create truncates an existing file, so every store is a full rewrite
                    // rather than an append.
                    s = new FileStream(path.ToString(),FileMode.Create,FileAccess.Write,FileShare.None);
                    // A plain copy: the synchronized wrapper itself cannot be serialized under Mono.
                    formatter.Serialize(s,new Hashtable(localFaxLog));
                }
                catch (SerializationException ex)
                {
                    DebugOutput.WriteLine("FaxLogProcessor: StoreFaxLogLocally() - SerializationException: {0}",
                        (byte)DebugOutput.DebuggingLevels.Name,ex.Message);
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("FaxLogProcessor: StoreFaxLogLocally(), {0}",
                        (byte)DebugOutput.DebuggingLevels.Name,ex.Message);
                }
                finally
                {
                    if(s != null)
                        s.Close();
                }
            }            
        }

        /// <summary>
        /// Copies the eight device-owned fields from newEntry into localEntry; host-side fields
        /// such as the read flag and image path are kept.
        /// </summary>
        private void SynchronizeFaxLogEntryFields(FaxLogEntry newEntry, FaxLogEntry localEntry)
        {
            localEntry.DeviceFaxLogID = newEntry.DeviceFaxLogID;       //It should never get out of sync... 
            localEntry.DeviceAddress = newEntry.DeviceAddress;         // but update it just in case.
            localEntry.SentFaxFlag = newEntry.SentFaxFlag;
            localEntry.TimeDate = newEntry.TimeDate;
            localEntry.NumberOfPages = newEntry.NumberOfPages;
            localEntry.FaxNumber = newEntry.FaxNumber;
            localEntry.ResultCode = newEntry.ResultCode;
            localEntry.SWFaxLogID = newEntry.SWFaxLogID;
        }

        /// <summary>
        /// Merges by time key: matching keys get their device fields refreshed, new keys are added,
        /// and local-only entries stay unless HandlePendingEntries drops them; a null table changes
        /// nothing.
        /// </summary>
        protected void SynchronizeWithLocalFaxLog(Hashtable newFaxLog)
        {
            if(newFaxLog == null)
                return;
            
            // An empty local log adopts the given table itself rather than a copy.
            if(IsLocalFaxLogEmpty())
                m_localFaxLog = newFaxLog;
            else
            {
                //First, deal with any change from pending to some other state
                HandlePendingEntries();
                //then update everything else
                foreach(string key in newFaxLog.Keys)
                {   //For now assume that the entries are the same if they have the same timedate
                    // Two entries are treated as the same fax only when their time stamp keys
                    // match.
                    if(m_localFaxLog.Contains(key))
                        SynchronizeFaxLogEntryFields((FaxLogEntry)(newFaxLog[key]),
                            (FaxLogEntry)(m_localFaxLog[key]));
                    else
                        m_localFaxLog[key] = newFaxLog[key];
                }
            }
        }

        protected void SynchronizeLocalDeviceFaxLogs(bool update)
        {
            //Note: read this one from the device
            Hashtable deviceLog = GetDeviceFaxLog(update);
            //Or... a file on the machine...
            
            Hashtable externalLog = GetExternalFaxLog();
            // The external file is merged before the device log so that, for keys in both, the
            // device's field values win.
            SynchronizeWithLocalFaxLog(externalLog);
            // The device log was fetched before either merge, so HandlePendingEntries compares
            // against the fresh copy.
            SynchronizeWithLocalFaxLog(deviceLog);
            // Persisted after both merges so the file matches the returned table.
            StoreFaxLogLocally(m_localFaxLog);
        }

        /// <summary>
        /// Mirrors RegisterForFaxLogNotifications and persists the switch as off even when no
        /// handler is available.
        /// </summary>
        protected void UnregisterForFaxLogNotifications()
        {
            IDeviceNotificationEventHandler notificationEventHandler =
                (IDeviceNotificationEventHandler)(m_device["DeviceNotificationsHandler"]);
            if (notificationEventHandler != null)
            {   //That they register under this event type...
                notificationEventHandler.RemoveDeviceNotificationEventDelegate
                    ((IDeviceNotificationEventListener)this,
                     (EventName)EventName.FaxLogChangedNotification);
            }

            // Store off remove
            PersistedBoolean pb = new PersistedBoolean(false);
            // Saving false here keeps IsFaxLogPollingTurnedOn from re-registering at the next
            // initialization.
            PersistenceManager.SetObject(m_device.PortName ,
                "faxLogPolling",(IObjectPersistence)pb);
        }        
    }
}
