using System;
using System.Collections;
using Tools.Utilities;
using Tools.Enumeration;
using Toolkit.AppTools;
using Toolkit.AppConstants;
using Toolkit.XML;
using Toolkit.DeviceEnumeration;
using Toolkit.FaxUtilities;
using Toolkit.EWS.Xml;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// Module that controls fax properties information for devices.
    /// This module is in charge of registering the devices for both
    /// Fax Events and Device Events.
    ///</summary>
    public class FaxReceiveSettingsModule : Hashtable, IStartupModule, IMasterSwitch, IDeviceNotificationEventListener, IFaxReceiveSettingsChangeEventHandler
    {
        /// <summary>
        /// Trace level passed to every DebugOutput.WriteLine call in this module, so all of its
        /// messages can be filtered together.
        /// </summary>
        private const byte FaxTrace = 3;

        /// <summary>
        /// Supplied by InitializeModule from the "Enumeration" module; every lookup by port name
        /// goes through it.
        /// </summary>
        private DeviceEnumList m_deviceList;
        private bool m_disposed;
        private DevicePollingMasterSwitchManager m_dpmsm;
        private FaxLogPollingSwitch m_flps;

        /// <summary>
        /// Raised once for each notification flag that a user change flips; it carries both the old
        /// and the new settings.
        /// </summary>
        public delegate void FaxReceiveSettingsChangeEventHandler(EventInfo faxReceiveSettingsEventInfo);

        private event FaxReceiveSettingsChangeEventHandler FaxReceiveSettingsChangeEvent;

        ///<summary>constructor of FaxReceiveSettingsModule</summary>
        public FaxReceiveSettingsModule() : base()
        {
            m_disposed = false;
        }

        ///<summary>checks if the module has been disposed of</summary>
        public virtual bool ModuleDisposed
        {
            get { return m_disposed; }
        }

        /// <summary>
        /// Registers a listener to be notified when any of the devices fax receive settings have changed.
        /// </summary>
        public virtual bool AddFaxReceiveSettingsChangeEventDelegate(IFaxReceiveSettingsChangeEventListener listener, EventName eventName)
        {
            // A delegate is added on every call, so registering the same listener twice makes it
            // be called twice. The eventName argument is ignored.
            FaxReceiveSettingsChangeEvent += new FaxReceiveSettingsChangeEventHandler(listener.OnFaxReceiveSettingsChangeEvent);
            return true;
        }

        ///<summary>protected method to add a new fax receive settings to the hashtable, using the IP as the key</summary>
        protected void AddSettings(string deviceAddress, FaxReceiveSettings faxRecSettings)
        {
            // Keyed by the device port name; an existing entry for the same port is replaced, not
            // duplicated.
            this[deviceAddress] = faxRecSettings;
        }

        /// <summary> 
        /// Sets the fax receive device properties that were passed from the outside (UI) along with the change.
        /// Then it will propagate the change to all the other clients through the SetDeviceSettings method.
        /// </summary>
        public void ChangeFaxSettings(ClientDevice device, FaxReceiveSettings changedFrs, out string error)
        {
            // Returns null when the port was never enumerated, and the steps below then fail on
            // localFrs; GetFaxSettings or ProcessDevice must have run for this device first.
            FaxReceiveSettings localFrs = GetSettings(device.PortName);
            FaxLogProcessor flp = (device.Contains("FaxLogProcessor") ? (FaxLogProcessor) device["FaxLogProcessor"] : null);

            if (flp != null && flp.IsFaxLogProcessingEnabled())
            {
                // Must run before SynchronizeFaxReceiveSettings: it compares the old values in
                // localFrs with changedFrs, and after syncing the two no longer differ.
                NotifyForFaxReceiveChanges(device.PortName, localFrs, changedFrs);
                SynchronizeFaxReceiveSettings(localFrs, changedFrs);

                // ReceiveToPC only counts once a MasterHostID exists. With ReceiveToPC on, a null
                // host and every message flag off, neither branch runs and only the device write
                // below happens.
                if ((localFrs.ReceiveToPC && localFrs.MasterHostID != null) || localFrs.DisplayMsgWhenFaxPrinted || localFrs.DisplayMsgWhenFaxUploaded || localFrs.DisplayMsgWhenFaxActivity)
                {
                    // Only the computer whose name and port match MasterHostID polls the fax log
                    // and listens for changes to the host ID.
                    if (IsMasterHost(device.PortName, localFrs))
                    {
                        if (m_flps != null) 
                        { 
                            m_flps.SetPollingState(device.PortName, true); 
                        }
                        RegisterForDeviceNotifications(device.PortName, localFrs);
                    }

                    SetFaxUploadPollingState(device, localFrs);
                    RegisterDeviceForMasterSwitchNotifications(device.PortName, localFrs);
                    // Settings are saved only while something is still monitored; the all-off
                    // branch saves its cleared copy through TurnOffDevicePolling.
                    PersistenceManager.SetObject(device.PortName, IFaxConstants.FaxReceiveSettings, localFrs);
                }
                else if(!localFrs.ReceiveToPC && !localFrs.DisplayMsgWhenFaxActivity && !localFrs.DisplayMsgWhenFaxPrinted && !localFrs.DisplayMsgWhenFaxUploaded)
                {
                    // Clears the cached settings, writes them to the device and saves them, so the
                    // SetDeviceSettings call below writes to the device a second time.
                    TurnOffDevicePolling(device.PortName);
                }
            }
            else
            {
                // When fax log processing is off or missing, nothing is registered or polled, but
                // the user's choices are still saved locally.
                SynchronizeFaxReceiveSettings(localFrs, changedFrs);
                PersistenceManager.SetObject(device.PortName, IFaxConstants.FaxReceiveSettings, localFrs);  //lets keep the settings
                                                                                                            //although we are not monitoring anything
            }

            error = null;

            // Always writes the user's values to the device, after any local polling changes
            // above.
            SetDeviceSettings(device, changedFrs, out error);
        }

        private void DeviceConnected(object sender, EventArgs e)
        {
            // The sender is the DynamicData object this handler was attached to in ProcessDevice.
            DynamicData dd = (DynamicData) sender;
            ClientDevice device = m_deviceList[dd.PortName];
            Hashtable allDevSettings = GetAllDeviceSettings();
            // May be null for a device that has no cached entry yet; ProcessDevice treats null as
            // a first visit and registers.
            FaxReceiveSettings settings = (FaxReceiveSettings) allDevSettings[device.PortName];

            ProcessDevice(device, settings);
            // Detaches itself so each connection is processed once; ProcessDevice attaches it
            // again if the device is still not connected.
            dd.DeviceConnected -= new InfoRetrieved(DeviceConnected);
        }

        /// <summary>
        /// This method loops through all the devices in the device list that support fax.  For each 
        /// one of such devices it queries the device for current fax information and performs the 
        /// necessary tasks associated with the device.
        /// </summary>
        protected void EnumerateSettings()
        {
            // Taken before Clear() so that registration flags from the previous pass survive the
            // rebuild through ProcessDevice's savedSettings.
            Hashtable allDevSettings = GetAllDeviceSettings();
            Hashtable devList = m_deviceList[false];
            FaxReceiveSettings frs;
            bool supportsFax;

            // Devices that no longer support fax, or that have gone away, drop out of the cache.
            Clear();    //clear the existing list first
            foreach (ClientDevice device in devList.Values)
            {
                // A device without a "supportsFax" entry is treated as not supporting fax.
                supportsFax = false;
                if (device.Contains("supportsFax"))
                {
                    supportsFax = (bool) device["supportsFax"];
                }

                if (supportsFax)
                {
                    frs = (FaxReceiveSettings) allDevSettings[device.PortName];
                    ProcessDevice(device, frs);
                }
            }
        }

        private void EnumerationHandler_EnumOccurred(object sender, DevEnumEventArgs e)
        {
            EnumerateSettings();
        }

        /// <summary>
        /// protected method to maintain a local collection of the fax receive settings across all the devices in the device collection
        /// </summary>
        /// <returns>a Hashtable containing FaxReceiveSettings objects</returns>
        protected Hashtable GetAllDeviceSettings()
        { 
            Hashtable settings = new Hashtable();

            foreach(string key in this.Keys)
            {
                // Copies the references into a new table, so the snapshot is not affected when
                // this table is cleared.
                settings[key] = GetSettings(key);
            }
            
            return settings;
        }

        /// <summary>
        /// Retrieves the fax task settings from the specified device and sets these values in the fax receive settings
        /// object. This overload should be used when there is a possibility that the device is not connected over ews.
        /// </summary>
        protected void GetDeviceSettings(ClientDevice theDevice, FaxReceiveSettings frs, out string error)
        {
            // error is non-null when the device cannot be reached; the stored copy is used
            // instead.
            FaxTasks ft = (FaxTasks)AppUtilities.GetDynamicObject(theDevice, "FaxTasks", out error);

            if (error == null)
            {
                frs.ReceiveToPC = ft.ReceiveToPC;
                frs.FaxForward = ft.FaxForwarding.FaxForwardEnabled;
                frs.FaxForwardNumber = ft.FaxForwarding.FaxForwardNumber;
                frs.MasterHostID = ft.FaxMasterHostID;
            }
            else
            {
                // When the device cannot be read, the saved copy of the device-side values takes
                // their place.
                GetLocalStoredSettings(theDevice, frs, true);
            }

        }

        /// <summary>
        /// Retrieves the fax task settings from the specified device and sets these values in the fax receive settings
        /// object
        /// </summary>
        public FaxReceiveSettings GetFaxSettings(ClientDevice theDevice, out string error)
        {
            FaxReceiveSettings frs = GetSettings(theDevice.PortName);

            // A device seen for the first time gets an entry and loads its saved client-side flags
            // before the device is read.
            if (frs == null)
            {
                frs = new FaxReceiveSettings();
                AddSettings(theDevice.PortName, frs);
                // false: the device-side values come from GetDeviceSettings just below, not from
                // storage.
                GetLocalStoredSettings(theDevice, frs, false);
            }

            GetDeviceSettings(theDevice, frs, out error);
            return frs;
        }

        /// <summary>
        /// Retrieves the locally stored fax task variables that apply on the client side. 
        /// Also retrieves fax task settings that are not able to be retrieved via ews from the device.
        /// This method also sets the local fax variables that may have not been set by GetDeviceSettings.
        /// </summary>
        protected void GetLocalStoredSettings(ClientDevice theDevice, FaxReceiveSettings frs, bool usePersistedDeviceSettings)
        {
            // Null when nothing has been saved for this port yet; every message flag then defaults
            // to off.
            FaxReceiveSettings localFrs = (FaxReceiveSettings)PersistenceManager.GetObject(theDevice.PortName, IFaxConstants.FaxReceiveSettings);
            if (localFrs != null)
            {
                frs.DisplayMsgWhenFaxPrinted = localFrs.DisplayMsgWhenFaxPrinted;
                frs.DisplayMsgWhenFaxUploaded = localFrs.DisplayMsgWhenFaxUploaded;
                frs.DisplayMsgWhenFaxActivity = localFrs.DisplayMsgWhenFaxActivity;
                frs.DisplayMsgWhenFaxReceived = localFrs.DisplayMsgWhenFaxReceived;
            
                if (usePersistedDeviceSettings)
                {
                    frs.FaxForward = localFrs.FaxForward;
                    frs.FaxForwardNumber = localFrs.FaxForwardNumber;
                    frs.ReceiveToPC = localFrs.ReceiveToPC;
                    frs.MasterHostID = localFrs.MasterHostID;
                    frs.Initialized = localFrs.Initialized;
                }
            }
            else
            {
                frs.DisplayMsgWhenFaxPrinted = false;
                frs.DisplayMsgWhenFaxUploaded = false;
                frs.DisplayMsgWhenFaxActivity = false;
                frs.DisplayMsgWhenFaxReceived = false;
            }

            // Registry values, when a key path is present, override the stored print and upload
            // message flags; the stored value is the default when a value is absent.
            string faxTasksREG = (theDevice.Contains("faxTaskSettingsREG") ? (string) theDevice["faxTaskSettingsREG"] : null);

            if (faxTasksREG != null)
            {
                frs.DisplayMsgWhenFaxPrinted = AppUtilities.RegistryGetValueBoolean(faxTasksREG, IFaxConstants.FaxRegDisplayMsgWhenFaxPrinted, frs.DisplayMsgWhenFaxPrinted);    
                frs.DisplayMsgWhenFaxUploaded = AppUtilities.RegistryGetValueBoolean(faxTasksREG, IFaxConstants.FaxRegDisplayMsgWhenFaxUploaded, frs.DisplayMsgWhenFaxUploaded);    
            }
            // Set even when nothing was found in storage or the registry, so Initialized marks
            // "loaded", not "configured".
            frs.Initialized = true;
        }

        /// <summary>
        /// gets a FaxReceiveSettings object using the hashtable, based on the device IP
        /// </summary>
        protected FaxReceiveSettings GetSettings(string deviceAddress)
        {
            // Returns null for a port with no entry.
            return (FaxReceiveSettings)this[deviceAddress];
        }

        /// <summary>
        /// Retrieves the modules this module depends on.
        /// It also prepares the module by registering for device changes and querying for current devices.
        /// </summary>
        public virtual void InitializeModule(Hashtable modules)
        {
            // The messages say "constructor", but this runs at module initialization.
            Tools.Utilities.DebugOutput.WriteLine("FaxReceiveSettingsAttribute: entering constructor...", FaxTrace);

            m_deviceList = (DeviceEnumList)modules["Enumeration"];
            m_dpmsm = (DevicePollingMasterSwitchManager)modules["MasterPollingSwitch"];
            m_flps = (FaxLogPollingSwitch) modules["FaxLogPollingSwitch"];

            // Registers for enumeration changes before the first enumeration, so devices that
            // appear during it trigger a fresh pass.
            RegisterForEnumerationChanges();
            EnumerateSettings();

            Tools.Utilities.DebugOutput.WriteLine("FaxReceiveSettingsAttribute: ...exiting constructor", FaxTrace);
        }

        /// <summary>
        /// Determines whether the passed value is a legal state:
        /// receive to PC and fax forwarding cannot both be on; with receive to PC off the state is legal;
        /// with receive to PC on a non-empty MasterHost ID is required.
        /// </summary>
        protected bool IsLegalFaxReceiveState(FaxReceiveSettings frs)
        {
            // Receive to PC and fax forwarding are mutually exclusive.
            if (frs.ReceiveToPC && frs.FaxForward)
            {
                // we cannot have fax forwarding on and receive to PC on at the same time
                return false;
            }
            else if (!frs.ReceiveToPC)
            {
                // faxes are not received to the PC
                return true;
            }
            else if (frs.MasterHostID == null)
            {
                // if the faxes are being sent to the PC and the masterHost
                // is not set to anything, we have an error
                return false;
            }
            else if (!frs.MasterHostID.Equals(""))
            {
                // the faxes are being sent to the PC and a
                // MasterHost ID is associated with the device
                return true;
            }

            // Reached only when ReceiveToPC is on and MasterHostID is an empty string.
            return false;
        } //end: IsLegalFaxReceiveState

        private bool IsMasterHost(string devAddress, FaxReceiveSettings frs)
        {
            if (!frs.ReceiveToPC)
            {
                return false;
            }
            else if (frs.MasterHostID == null)
            {
                return false;
            }

            string hostID = AppUtilities.ComputerName + "_" + devAddress;

            // The match ignores case.
            if (String.Compare(hostID, frs.MasterHostID, true) != 0)
            {
                return false;
            }

            return true;
        }

        public virtual void MasterSwitchCallBack(object sender, DevicePollingEventArgs e)
        {
            // The master switch asks for this device's polling to stop; that clears and saves all
            // of its fax receive settings.
            TurnOffDevicePolling(e.DeviceAddress);
        }

        protected void NotifyForFaxReceiveChanges(string devAddress, FaxReceiveSettings currentFrs, FaxReceiveSettings newFrs)
        {
            // Each changed flag raises its own event, so one user change can notify listeners up
            // to three times. All three report FaxPrintedNotification.
            if (!currentFrs.DisplayMsgWhenFaxActivity.Equals(newFrs.DisplayMsgWhenFaxActivity))
            {
                EventInfo ei = new EventInfo(devAddress, this, EventName.FaxPrintedNotification, SeverityType.NotificationSeverity, currentFrs, newFrs);
                if (FaxReceiveSettingsChangeEvent != null)
                {
                    FaxReceiveSettingsChangeEvent(ei);
                }
            }

            if (!currentFrs.DisplayMsgWhenFaxUploaded.Equals(newFrs.DisplayMsgWhenFaxUploaded))
            {
                EventInfo ei = new EventInfo(devAddress, this, EventName.FaxPrintedNotification, SeverityType.NotificationSeverity, currentFrs, newFrs);
                if (FaxReceiveSettingsChangeEvent != null)
                {
                    FaxReceiveSettingsChangeEvent(ei);
                }
            }

            if (!currentFrs.DisplayMsgWhenFaxPrinted.Equals(newFrs.DisplayMsgWhenFaxPrinted))
            {
                EventInfo ei = new EventInfo(devAddress, this, EventName.FaxPrintedNotification, SeverityType.NotificationSeverity, currentFrs, newFrs);
                if (FaxReceiveSettingsChangeEvent != null)
                {
                    FaxReceiveSettingsChangeEvent(ei);
                }
            }
        }

        public virtual void OnDeviceNotificationEvent(EventInfo notificationEvent)
        {
            // NewValue is expected to hold the new master host ID as a string.
            string newValue = (string) notificationEvent.NewValue;
            ProcessMasterHostIDChange(notificationEvent.DeviceAddress, newValue);
            DebugOutput.WriteLine("FaxReceiveSettingsModule: OnDeviceNotificationEvent() Called. NewValue hostID 0x03d " + newValue, FaxTrace);
        }

        protected void ProcessDevice(ClientDevice device, FaxReceiveSettings savedSettings)
        {
            // Not yet connected: processing is deferred to DeviceConnected, and no entry is added
            // now.
            if (!device.HasDeviceEstablishedConnection)
            {
                //process the device after the connection has been established
                DynamicData dd = (DynamicData) device["DynamicDeviceXML"];
                dd.DeviceConnected += new InfoRetrieved(this.DeviceConnected);
            }
            else
            {
                string error = null;
                // Adds and loads an entry when the device is new; the error value is not checked,
                // and stored values stand in when the device cannot be read.
                FaxReceiveSettings settings = GetFaxSettings(device, out error);
                FaxLogProcessor flp = (device.Contains("FaxLogProcessor") ? (FaxLogProcessor) device["FaxLogProcessor"] : null);

                if (flp != null && flp.IsFaxLogProcessingEnabled())
                {
                    if (settings.ReceiveToPC || settings.DisplayMsgWhenFaxPrinted || settings.DisplayMsgWhenFaxUploaded || settings.DisplayMsgWhenFaxActivity)
                    {
                        SetFaxUploadPollingState(device, settings);

                        // savedSettings is null on the first visit. On re-enumeration the earlier
                        // registration flags are carried over, so nothing is registered twice.
                        if (savedSettings == null)
                        {
                            //don't register if we are just updating the tables
                            RegisterDeviceForMasterSwitchNotifications(device.PortName, settings);
                            if (IsMasterHost(device.PortName, settings))
                            {
                                RegisterForDeviceNotifications(device.PortName, settings);
                            }
                        }
                        else
                        {
                            //just update with the values in the hash table
                            settings.RegisteredMasterSwitch = savedSettings.RegisteredMasterSwitch;
                            settings.RegisteredDeviceNotifications = savedSettings.RegisteredDeviceNotifications;
                        }
                    }
                }
                // Stores the possibly new object returned by GetFaxSettings, replacing the entry
                // that existed before this pass.
                AddSettings(device.PortName, settings);
            }
        }

        private void ProcessMasterHostIDChange(string deviceAddress, string newMasterHostID)
        {
            DebugOutput.WriteLine("FaxReceiveSettingsAttribute ProcessMasterHostIDChange() called: masterHostID 0x03d " + newMasterHostID, FaxTrace);
            FaxReceiveSettings fs = GetSettings(deviceAddress);
            
            // Any change of host, including to or from null, counts as failover and turns polling
            // off on this computer.
            bool failover = !String.Equals(fs.MasterHostID, newMasterHostID);
            
            fs.MasterHostID = newMasterHostID;
            // Runs before polling is turned off, so the new host ID decides upload start or stop
            // first.
            SetFaxUploadPollingState(m_deviceList[deviceAddress], fs);
            
            if (failover)
            { 
                //* we need to turn off polling on the device since master host has changed
                TurnOffDevicePolling(deviceAddress);
            }
        }

        private void RegisterDeviceForMasterSwitchNotifications(string devAddress, FaxReceiveSettings frs)
        {
            if (!frs.RegisteredMasterSwitch)
            {
                // The flag keeps this from registering twice; it is cleared in
                // UnRegisterDeviceForMasterSwitchNotifications.
                m_dpmsm.Register(devAddress, this);
                frs.RegisteredMasterSwitch = true;
            }
        }

        private void RegisterForDeviceNotifications(string devName, FaxReceiveSettings frs)
        {
            if (frs.RegisteredDeviceNotifications == true)
            {
                //already registered
                return;
            }

            ClientDevice device = m_deviceList[devName];
            IDeviceNotificationEventHandler dneh = (IDeviceNotificationEventHandler) device["DeviceNotificationsHandler"];

            // Without a notification handler the flag stays false, so a later call tries to
            // register again.
            if (dneh != null)
            {
                dneh.AddDeviceNotificationEventDelegate(this, EventName.FaxMasterHostIDChangedNotification);
                frs.RegisteredDeviceNotifications = true;
            }
        }

        private void RegisterForEnumerationChanges()
        {
            m_deviceList.EnumerationHandler.EnumOccurred += new EnumOccurredHandler(this.EnumerationHandler_EnumOccurred);
        }

        /// <summary>
        /// Used in conjunction with the AddFaxReceiveSettingsChangeEventDelegate to stop notifying the listener
        /// when any of the devices fax receive settings have changed.
        /// </summary>
        public virtual bool RemoveFaxReceiveSettingsChangeEventDelegate(IFaxReceiveSettingsChangeEventListener listener)
        {
            // Removes one registration of this listener; removing one that was never added has no
            // effect.
            FaxReceiveSettingsChangeEvent -= new FaxReceiveSettingsChangeEventHandler(listener.OnFaxReceiveSettingsChangeEvent);
            return true;
        }

        /// <summary>
        /// Used in conjunction with the AddFaxReceiveSettingsChangeEventDelegate to stop notifying the listener
        /// when any of the devices fax receive settings have changed.
        /// </summary>
        public virtual bool RemoveFaxReceiveSettingsChangeEventDelegate(IFaxReceiveSettingsChangeEventListener listener, EventName eventName)
        {
            FaxReceiveSettingsChangeEvent -= new FaxReceiveSettingsChangeEventHandler(listener.OnFaxReceiveSettingsChangeEvent);
            return true;
        }

        /// <summary>
        /// protected method to send the SET command to the device through DDA 
        /// </summary>
        protected void SetDeviceSettings(ClientDevice theDevice, FaxReceiveSettings frs, out string error)
        {
            string faxTasksREG = (theDevice.Contains("faxTaskSettingsREG") ? (string) theDevice["faxTaskSettingsREG"] : null);
            // Copied to the registry as well, for users who cannot read the device XML
            // configuration page.
            if(faxTasksREG != null)
            {
                //Registry for non-sysadmin (i.e users do not have sufficient previlage to read XML config page)
                //app behavior depends on the setting in registry
                Microsoft.Win32.Registry.SetValue(faxTasksREG, IFaxConstants.FaxRegDisplayMsgWhenFaxPrinted, frs.DisplayMsgWhenFaxPrinted);
                Microsoft.Win32.Registry.SetValue(faxTasksREG, IFaxConstants.FaxRegDisplayMsgWhenFaxUploaded, frs.DisplayMsgWhenFaxUploaded);
            }

            FaxTasks ft = new FaxTasks();
            ft.FaxForwarding = new FaxForwardingDefinitions();
            ft.FaxForwarding.FaxForwardEnabled = frs.FaxForward;
            ft.FaxForwarding.FaxForwardNumber = frs.FaxForwardNumber;
            ft.ReceiveToPC = frs.ReceiveToPC;
            ft.FaxMasterHostID = frs.MasterHostID;
            // Client-only message flags are not sent; only forwarding, receive-to-PC and the
            // master host ID reach the device.
            AppUtilities.SetDynamicXMLElements(theDevice, ft, true, out error);
        }

        /// <summary>
        /// If this device is a faxLog host, it is responsible for checking the 
        /// fax receive settings to determine whether it should poll for and process incoming faxes.
        /// </summary>
        private void SetFaxUploadPollingState(ClientDevice theDevice, FaxReceiveSettings frs)
        {
            // Devices without a "FaxReceive" factory are skipped.
            IncomingFaxFactory iff = (IncomingFaxFactory) theDevice["FaxReceive"];

            if (iff != null)
            {
                if (IsMasterHost(theDevice.PortName, frs))
                {
                    iff.InitializeFaxUpload(frs.MasterHostID);
                }
                else
                {
                    iff.TurnOffFaxUpload();
                }
            }
        }

        /// <summary>
        /// Used as a hook by the sub-module to properly shutting itself down.
        /// </summary>
        public virtual void ShutDown()
        {
        }

        /// <summary>
        /// Synchronizes the critical settings between the local (localFrs) and changed (changedFrs).
        /// </summary>
        protected void SynchronizeFaxReceiveSettings(FaxReceiveSettings localFrs, FaxReceiveSettings changedFrs)
        {
            localFrs.ReceiveToPC = changedFrs.ReceiveToPC;
            localFrs.FaxForward = changedFrs.FaxForward;
            localFrs.FaxForwardNumber = changedFrs.FaxForwardNumber;
            localFrs.MasterHostID = changedFrs.MasterHostID;
            localFrs.DisplayMsgWhenFaxActivity = changedFrs.DisplayMsgWhenFaxActivity;
            localFrs.DisplayMsgWhenFaxPrinted = changedFrs.DisplayMsgWhenFaxPrinted;
            localFrs.DisplayMsgWhenFaxUploaded = changedFrs.DisplayMsgWhenFaxUploaded;
            localFrs.DisplayMsgWhenFaxReceived = changedFrs.DisplayMsgWhenFaxReceived;
            // All device and client fields are copied; the registration flags are left as they
            // were, so they keep tracking what is actually registered.
            localFrs.Initialized = changedFrs.Initialized;
        } //end: SynchronizeFaxReceiveSettings

        public override String ToString()
        {
            return this.GetType().FullName;
        }

        /// <summary>
        /// This method turns off the faxlog polling for the given device.  Furthermore, it sends the
        /// settings to the device with all the variables that are related to faxLog polling zeroed out.
        /// </summary>
        protected void TurnOffDevicePolling(string deviceAddress)
        {
            DebugOutput.WriteLine("FaxReceiveSettingsAttribute TurnOffDevicePolling() called: ", FaxTrace);

            // Ports with no cached entry are left unchanged.
            if (!Contains(deviceAddress))
            {
                return;
            }
            string error;
            FaxReceiveSettings fs = GetSettings(deviceAddress);

            //zero out all the variables that are related to faxLog receive
            fs.ReceiveToPC = false;
            fs.FaxForward = false;
            fs.FaxForwardNumber = "";
            // An empty host ID rather than null. IsLegalFaxReceiveState accepts it only while
            // ReceiveToPC is off.
            fs.MasterHostID = "";
            fs.DisplayMsgWhenFaxActivity = false;
            fs.DisplayMsgWhenFaxPrinted = false;
            fs.DisplayMsgWhenFaxUploaded = false;
            fs.DisplayMsgWhenFaxReceived = false;
            fs.Initialized = false;

            // Unsubscribes before the upload is stopped and the cleared values are written, so the
            // host-ID change that follows does not come back here.
            UnRegisterForDeviceNotifications(deviceAddress, fs);
            SetFaxUploadPollingState(m_deviceList[deviceAddress], fs);
            SetDeviceSettings(m_deviceList[deviceAddress], fs, out error);
            UnRegisterDeviceForMasterSwitchNotifications(deviceAddress, fs);                
            // After the unregistering above, so the master switch it turns off does not call back here.
            if (m_flps != null)
            {
                m_flps.SetPollingState(deviceAddress, false);
            }
            // Saves the cleared state so a restart does not resume polling.
            PersistenceManager.SetObject(deviceAddress, IFaxConstants.FaxReceiveSettings, fs);
        }

        private void UnRegisterDeviceForMasterSwitchNotifications(string devAddress, FaxReceiveSettings frs)
        {
            if (frs.RegisteredMasterSwitch)
            {
                // Runs only when registered, which keeps UnRegister calls matched one for one with
                // Register calls.
                m_dpmsm.UnRegister(devAddress, this);
                frs.RegisteredMasterSwitch = false;
            }
        }

        private void UnRegisterForDeviceNotifications(string devName, FaxReceiveSettings frs)
        {
            if (!frs.RegisteredDeviceNotifications)
            {
                //already unregistered
                return;
            }

            ClientDevice device = m_deviceList[devName];
            IDeviceNotificationEventHandler dneh = (IDeviceNotificationEventHandler) device["DeviceNotificationsHandler"];

            if (dneh != null)
            {
                dneh.RemoveDeviceNotificationEventDelegate(this, EventName.FaxMasterHostIDChangedNotification);
                frs.RegisteredDeviceNotifications = false;
            }
        }

        private void UnregisterForEnumChanges()
        {
            m_deviceList.EnumerationHandler.EnumOccurred -= new EnumOccurredHandler(this.EnumerationHandler_EnumOccurred);
        }
    }
}
