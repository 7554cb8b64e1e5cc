/*
 * Gives one ScanManager per process: Open hands out a shared instance and Close clears it.
 * Reservation is delegated to a ScannerReservationUI, and most events are forwarded straight to it
 * or to ScannerSource. Settings, capabilities and VRS command settings come either from plain
 * fields or from a manager object, and the setters throw if both are used. When a scanner is
 * reserved, ScannerReservedHandler pushes settings to it and attaches the sheet events. StartScan
 * reserves, applies settings and builds a Workflow from a sheet source and a chain of image
 * components. The chain ends at ScanProcessor, and the Stopped state raises ScanCompleted and
 * allows the next scan.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.Eclipse.Toolkit.Workflows;

namespace Galtarix.Eclipse.Toolkit
{
    public class ScanManager
    {
        #region Instance Properties

        /// <summary>
        /// The last stage of the image chain built by StartScan. It is read when each scan starts,
        /// so set it before starting.
        /// </summary>
        public Component ScanProcessor
        {
            get { return m_scanProcessor; }
            set { m_scanProcessor = value; }
        }

        /// <summary>
        /// Static, so it applies to every ScanManager. When true, SetScannerSettings never asks the
        /// user to accept adjusted settings.
        /// </summary>
        public static bool QuietScannerSelection
        {
            get { return s_quietScannerSelection; }
            set { s_quietScannerSelection = value; }
        }

        /// <summary>
        /// Passed to FindReserve and SelectReserve. StartScan uses it to find and reserve a
        /// scanner.
        /// </summary>
        public string PreferredScannerName
        {
            get { return m_preferredScannerName; }
            set { m_preferredScannerName = value; }
        }

        /// <summary>
        /// Reads through the ScannerSettingsManager when one is attached, otherwise the local
        /// field. Setting it throws once a manager is attached.
        /// </summary>
        public ScannerSettings ScannerSettings
        {
            get
            {
                return (m_ScannerSettingsManager != null) ?
                    ScannerSettingsManager.ScannerSettings : m_scannerSettings;
            }
            set
            {
                if (m_ScannerSettingsManager != null)
                    throw new ToolkitException(this, Resources.ScannerSettingsException);
                m_scannerSettings = value;
            }
        }

        /// <summary>
        /// Same split as ScannerSettings. The private setter is used only when no manager is
        /// attached.
        /// </summary>
        public ScannerCapabilities ScannerCapabilities
        {
            get
            {
                return (m_ScannerSettingsManager != null) ?
                    ScannerSettingsManager.ScannerCapabilities : m_scannerCapabilities;
            }
            private set
            {
                if (m_ScannerSettingsManager != null)
                    throw new ToolkitException(this, Resources.ScannerCapabilitiesException);
                m_scannerCapabilities = value;
            }
        }

        /// <summary>
        /// Gives an empty string, not null, unless a scanner is current and reserved.
        /// </summary>
        public string DefaultDriverSettings
        {
            get
            {
                if (CurrentScanner == null || !CurrentScanner.IsReserved())
                    return "";

                return CurrentScanner.DefaultDriverSettings;
            }
        }

        /// <summary>
        /// Reads and writes static state on ScannerSource, shared by every ScanManager.
        /// </summary>
        public List<FolderScan> FolderScanList
        {
            get { return ScannerSource.FolderScanList; }
            set { ScannerSource.FolderScanList = value; }
        }

        public FolderScan FolderScan
        {
            get { return ScannerSource.FolderScan; }
            set { ScannerSource.FolderScan = value; }
        }

        /// <summary>
        /// Throws if local settings or capabilities were already stored, so a manager cannot hide
        /// values set earlier.
        /// </summary>
        public ScannerSettingsManager ScannerSettingsManager
        {
            get { return m_ScannerSettingsManager; }
            set
            {
                if (m_scannerSettings != null || m_scannerCapabilities != null)
                    throw new ToolkitException(this, Resources.ScannerSettingsManagerException);
                SetScannerSettingsManager(value);
            }
        }

        /// <summary>
        /// Builds a new VrsCmdSettings on every read, fitted to the current scanner's capabilities.
        /// Gives null when no scanner is current.
        /// </summary>
        public VrsCmdSettings ScannerVrsCmdSettings
        {
            get
            {
                if (CurrentScanner != null)
                {
                    VrsCmdSettings vrs = new VrsCmdSettings();
                    vrs.CustomizeSettingsForScanner(CurrentScanner.ScannerCapabilities);
                    return vrs;
                }
                return null;
            }
        }

        /// <summary>
        /// Mirrors the ScannerSettings split: the VrsImageManager's settings when one is attached,
        /// otherwise the local field. The setter throws once a manager is attached.
        /// </summary>
        public VrsCmdSettings VrsCmdSettings
        {
            get
            {
                return (m_VrsImageManager != null) ?
                    m_VrsImageManager.VrsCmdSettings : m_VrsCmdSettings;
            }
            set
            {
                if (m_VrsImageManager != null)
                    throw new ToolkitException(this, Resources.VRSCmdSettingsException);
                m_VrsCmdSettings = value;
            }
        }

        /// <summary>
        /// Throws if local VRS command settings were stored first. It then syncs the manager's
        /// UseHVRS flag with the scanner's current state.
        /// </summary>
        public VrsImageManager VrsImageManager
        {
            get { return m_VrsImageManager; }
            set
            {
                if (m_VrsCmdSettings != null)
                    throw new ToolkitException(this, Resources.VRSImageManagerException);
                m_VrsImageManager = value;
                SetUseHVRS();
            }
        }

        /// <summary>
        /// Lives on ScannerReserver, so replacing ScannerReserver also changes which scanner is
        /// current.
        /// </summary>
        public ScannerSource CurrentScanner
        {
            get { return ScannerReserver.CurrentScanner; }
            set { ScannerReserver.CurrentScanner = value; }
        }

        public ScannerReservationUI ScannerReserver
        {
            get { return m_scannerReserver; }
            set
            {
                m_scannerReserver = value;
            }
        }

        public List<ScannerInfo> ScannerList
        {
            get { return ScannerSource.ScannerList; }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Creates the instance lazily, so every Open before Close gets the same object. There is
        /// no locking.
        /// </summary>
        public static ScanManager Open()
        {
            if (TheOnlyScanManager == null)
                TheOnlyScanManager = new ScanManager();

            return TheOnlyScanManager;
        }

        #endregion

        #region Instance Events

        public event EventHandler FindingScanners
        {
            add { ScannerReserver.FindingScanners += value; }
            remove { ScannerReserver.FindingScanners -= value; }
        }
        public event EventHandler<ScannersFoundEventArgs> ScannersFound
        {
            add { ScannerReserver.ScannersFound += value; }
            remove { ScannerReserver.ScannersFound -= value; }
        }
        public event EventHandler SelectingScanner
        {
            add { ScannerReserver.SelectingScanner += value; }
            remove { ScannerReserver.SelectingScanner -= value; }
        }
        public event EventHandler ScannerSelectionCanceled
        {
            add { ScannerReserver.ScannerSelectionCanceled += value; }
            remove { ScannerReserver.ScannerSelectionCanceled -= value; }
        }
        public event EventHandler<ScannerSelectedArgs> ScannerSelected
        {
            add { ScannerReserver.ScannerSelected += value; }
            remove { ScannerReserver.ScannerSelected -= value; }
        }
        public event EventHandler<ScannerSourceArgs> ReservingScanner
        {
            add { ScannerReserver.ReservingScanner += value; }
            remove { ScannerReserver.ReservingScanner -= value; }
        }
        public event EventHandler<ScannerSourceArgs> ReserveScannerFailed
        {
            add { ScannerReserver.ReserveScannerFailed += value; }
            remove { ScannerReserver.ReserveScannerFailed -= value; }
        }
        /// <summary>
        /// Declared here, not forwarded, because ScannerReservedHandler must finish its setup
        /// before subscribers hear of the reservation. It then raises this event itself.
        /// </summary>
        public event EventHandler<ScannerSourceArgs> ScannerReserved;
        public event EventHandler<ScannerSourceArgs> ScannerUnreserved
        {
            add { ScannerReserver.ScannerUnreserved += value; }
            remove { ScannerReserver.ScannerUnreserved -= value; }
        }
        public event EventHandler<ScannerSourceArgs> ScannerResolved
        {
            add { ScannerReserver.ScannerResolved += value; }
            remove { ScannerReserver.ScannerResolved -= value; }
        }
        public event EventHandler<ScannerSourceArgs> ScanStarted
        {
            add { ScannerSource.ScanStarted += value; }
            remove { ScannerSource.ScanStarted -= value; }
        }
        public event EventHandler<ScanErrorArgs> ScanError
        {
            add { ScannerSource.ScanError += value; }
            remove { ScannerSource.ScanError -= value; }
        }
        /// <summary>
        /// Declared here and raised only through RaiseCapabilitiesChanged and RaiseSettingsChanged.
        /// </summary>
        public event EventHandler<CapabilitiesArgs> CapabilitiesChanged;
        public event EventHandler<SettingsArgs> SettingsChanged;
        public event EventHandler<SheetAvailableEventArgs> SheetAvailable;
        public event EventHandler<ScannerSourceArgs> ScanCompleted;

        public event EventHandler<AutoResolveArgs> AutoResolveStarted;
        public event EventHandler<AutoResolveArgs> AutoResolveFinished;

        #endregion

        #region Instance Methods

        /// <summary>
        /// Unreserves the scanner and detaches the constructor's handlers. It then clears the
        /// shared instance, so the next Open builds a new manager with a new ScannerReservationUI.
        /// </summary>
        public void Close()
        {
            ToolkitManager.LogAppend(string.Format("ScanManager::Close() (pre)"));
            if (CurrentScanner != null)
                CurrentScanner.Unreserve();
            
            ScannerReserver.ScannerReserved -= ScannerReservedHandler;
            ScannerReserver.ScannerUnreserved -= ScannerUnreservedHandler;
            TheOnlyScanManager = null;
            ToolkitManager.LogAppend(string.Format("ScanManager::Close() (post)"));
        }

        #endregion


        #region Static Methods

        /// <summary>
        /// Static: it works on ScannerSource's static current scanner, not on any ScanManager
        /// instance.
        /// </summary>
        public static void ClearLastPageScanned()
        {
            if (ScannerSource.CurrentScanner != null)
                ScannerSource.CurrentScanner.ClearLastPageScanned();
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// The four StartScan* wrappers choose batch or single sheet, and whether the user may be
        /// asked to accept adjusted settings.
        /// </summary>
        public ScanStatus StartScanSheet()
        {
            return StartScan(false, true);
        }

        public ScanStatus StartScanSheetSilent()
        {
            return StartScan(false, false);
        }

        public ScanStatus StartScanBatch()
        {
            return StartScan(true, true);
        }

        public ScanStatus StartScanBatchSilent()
        {
            return StartScan(true, false);
        }

        public ScanStatus StartScan(bool batchMode)
        {
            return StartScan(batchMode, true);
        }

        public ScanStatus StartScanSilent(bool batchMode)
        {
            return StartScan(batchMode, false);
        }

        /// <summary>
        /// Does nothing unless a scanner is current and reserved.
        /// </summary>
        public void StopScan()
        {
            if (CurrentScanner != null && CurrentScanner.IsReserved())
                CurrentScanner.Stop();
        }

        /// <summary>
        /// Calls a static method, so it needs no instance state.
        /// </summary>
        public void FindScanners()
        {
            ScannerReservationUI.FindScanners();
        }

        public ScanStatus FindScanner()
        {
            return ScannerReserver.FindReserve(m_preferredScannerName);
        }

        public ScanStatus SelectScanner()
        {
            return ScannerReserver.SelectReserve(m_preferredScannerName);
        }

        /// <summary>
        /// Needs a current scanner; it reserves that scanner's ScannerInfo again.
        /// </summary>
        public ScanStatus Reserve()
        {
            return ScannerReserver.Reserve(CurrentScanner.ScannerInfo);
        }

        public void Unreserve()
        {
            ScannerReserver.Unreserve();
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Protected, so instances come from Open. It subscribes to reserve and unreserve first, so
        /// every reservation goes through ScannerReservedHandler.
        /// </summary>
        protected ScanManager()
        {
            this.m_scannerReserver = new ScannerReservationUI();
            m_scannerReserver.ScannerReserved += ScannerReservedHandler;
            m_scannerReserver.ScannerUnreserved += ScannerUnreservedHandler;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns early with the FindReserve status unless it is Reserved, and with Canceled when
        /// settings are refused. Only after both checks does it guard against a second scan while
        /// one is running.
        /// </summary>
        private ScanStatus StartScan(bool batchMode, bool userIntervention)
        {
            ScanStatus scanStatus = ScannerReserver.FindReserve(m_preferredScannerName);
            if (scanStatus != ScanStatus.Reserved)
                return scanStatus;

            if (!SetScannerSettings(userIntervention))
                return ScanStatus.Canceled;

            if (m_Scanning)
                throw new ToolkitException(this, Resources.ScanManager_StartScanReentered);
            m_Scanning = true;

            // If anything in setup throws, the catch clears m_Scanning, so a failed start does not
            // block later scans.
            try
            {
            CurrentScanner.ScannerSettings.BatchMode = batchMode;

            ImageFileNamer namer = new ImageFileNamer();
            namer.Folder = ToolkitManager.TempImageFolder;
            // Each scan starts with an empty temp folder, so images left from the previous scan
            // are deleted.
            if (Directory.Exists(namer.Folder))
                Directory.Delete(namer.Folder, true);
            Directory.CreateDirectory(namer.Folder);
            namer.FileExtension = "tif";
            // With Index 1, Increment 1, prefix "Image" and extension "tif", file names count up
            // from 1. Duplex is passed on so the namer knows both sides of a sheet are saved.
            namer.Duplex = (ScannerSettings.Sides == Sides.Duplex);
            namer.Increment = 1;
            namer.Index = 1;
            namer.Prefix = "Image";

            ImageSaver saver = new ImageSaver(namer);
            ImageSaverComponent saveComponent = new ImageSaverComponent(saver);

            InputOutput moveComponent = null;
            VrsServerComponent vrsComponent = null;
            // In CondorMode the master image takes the place of the output image. Otherwise the
            // VRS server step runs, and the master is deleted unless SaveMasterImage is Always.
            if (ToolkitManager.CondorMode)
            {
                moveComponent = new MasterMover();
            }
            else
            {
                vrsComponent = new VrsServerComponent(VRS.Instance);
            }

            InputOutput deleteComponent = null;
            if (ScannerSettings.SaveMasterImage != SaveMasterImage.Always)
                deleteComponent = new MasterDeleter();

            // Sheets pass through the stages in array order: save, then the move or VRS/delete
            // steps, then Pipe(1), then ScanProcessor. Outside CondorMode, deleteComponent may be
            // null in this array.
            InputSequence imageComponent = new InputSequence(ToolkitManager.CondorMode ?
                new Component[] {
                    saveComponent,
                    moveComponent,
                    new Pipe(1),
                    m_scanProcessor
                } :
                new Component[] {
                    saveComponent,
                    vrsComponent,
                    deleteComponent,
                    new Pipe(1),
                    m_scanProcessor
                });

            ImageSourceComponent sourceComponent = new ImageSourceComponent(CurrentScanner);

            // The handler is attached before Start, so even a workflow that stops at once resets
            // m_Scanning and raises ScanCompleted.
            m_workflow = new Workflow(sourceComponent, imageComponent);
            m_workflow.StateChanged += WorkflowStateChanged;
            m_workflow.Start();
            return ScanStatus.ScanStarted;
            }
            catch
            {
                m_Scanning = false;
                throw;
            }
        }

        /// <summary>
        /// Does nothing when the same manager is set again. Otherwise it moves the three Changed
        /// subscriptions from the old manager to the new one, so the VRS image manager follows only
        /// the current manager's values.
        /// </summary>
        private void SetScannerSettingsManager(ScannerSettingsManager manager)
        {
            if (manager != m_ScannerSettingsManager)
            {
                if (m_ScannerSettingsManager != null)
                {
                    m_ScannerSettingsManager.PaperOrientation.Changed -= PaperOrientationChanged;
                    m_ScannerSettingsManager.RawColor.Changed -= RawColorChanged;
                    m_ScannerSettingsManager.OutputColorMode.Changed -= OutputColorChanged;
                }
                m_ScannerSettingsManager = manager;
                if (m_ScannerSettingsManager != null)
                {
                    m_ScannerSettingsManager.PaperOrientation.Changed += PaperOrientationChanged;
                    m_ScannerSettingsManager.RawColor.Changed += RawColorChanged;
                    m_ScannerSettingsManager.OutputColorMode.Changed += OutputColorChanged;
                }
            }
        }

        /// <summary>
        /// Returns false, and marks the scanner Canceled, when the user declines the settings
        /// fitted to the scanner.
        /// </summary>
        private bool SetScannerSettings(bool bAskForAccept)
        {
            if (QuietScannerSelection)
                bAskForAccept = false; 

            ScannerCapabilities scannerCapabilities = CurrentScanner.ScannerCapabilities;
            // A reference comparison. Capabilities are reloaded only when the scanner holds a
            // different object from the one already stored.
            if (scannerCapabilities != ScannerCapabilities)
            {
                if (this.ScannerSettingsManager != null)
                    ScannerSettingsManager.LoadCapabilities(scannerCapabilities);
                else
                    ScannerCapabilities = scannerCapabilities;
            }

            // With no settings yet, the scanner's own settings are adopted. Otherwise the stored
            // settings are pushed onto the scanner.
            if (ScannerSettings == null)
                ScannerSettings = CurrentScanner.ScannerSettings;
            else
                CurrentScanner.ScannerSettings = ScannerSettings;

            // For an ad hoc scan with a profile set, profile 3 gives BlackAndWhite and any other
            // positive profile gives Color. RaiseScanCompleted resets the profile to 0, so this
            // lasts one scan.
            if (CurrentScanner.IsAdhocScan && ToolkitManager.CurrentAdhocProfile > 0)
            {
                ScannerSettings.OutputColorMode = (ToolkitManager.CurrentAdhocProfile == 3) ? ColorMode.BlackAndWhite : ColorMode.Color;
            }

            if (ScannerSettings.CustomizeSettingsForScanner(CurrentScanner.ScannerCapabilities, bAskForAccept)) {
                if (this.ScannerSettingsManager != null)
                    ScannerSettingsManager.LoadSettings(ScannerSettings);

                if (this.VrsCmdSettings != null)
                    CurrentScanner.VrsCmdSettings = this.VrsCmdSettings;

                return true;
            }

            CurrentScanner.ScanStatus = ScanStatus.Canceled;

            return false;
        }

        /// <summary>
        /// Sets UseHVRS to true only while a reserved current scanner reports IsHVRS, and to false
        /// in every other case.
        /// </summary>
        private void SetUseHVRS()
        {
            if (this.VrsImageManager != null)
                this.VrsImageManager.UseHVRS.Value = CurrentScanner != null && CurrentScanner.IsReserved() && CurrentScanner.IsHVRS;
        }

        /// <summary>
        /// Order matters here. Settings, capabilities and VRS settings are filled and pushed to the
        /// scanner before ScannerReserved is raised, so subscribers see a configured scanner. The
        /// final SetScannerSettings can still refuse the reservation.
        /// </summary>
        private void ScannerReservedHandler(object sender, ScannerSourceArgs args)
        {
            if (ScannerSettings == null)
                ScannerSettings = CurrentScanner.ScannerSettings;

            if (this.ScannerSettingsManager != null)
                this.ScannerSettingsManager.LoadCapabilities(CurrentScanner.ScannerCapabilities);
            else
                ScannerCapabilities = CurrentScanner.ScannerCapabilities;

            // With no VRS settings yet, a fresh set built for this scanner is stored. Otherwise
            // the existing settings are fitted, through the VrsImageManager when one is attached.
            if (this.VrsCmdSettings == null)
                this.VrsCmdSettings = ScannerVrsCmdSettings;
            else
            {
                if(this.VrsImageManager != null)
                    this.VrsImageManager.CustomizeSettingsForScanner(CurrentScanner.ScannerCapabilities);
                else
                    this.VrsCmdSettings.CustomizeSettingsForScanner(CurrentScanner.ScannerCapabilities);
            }

            CurrentScanner.VrsCmdSettings = this.VrsCmdSettings;

            if (this.ScannerSettingsManager != null)
            {
                // The two console options are enabled and ScannerReserved is raised inside one
                // Transaction on the manager.
                this.ScannerSettingsManager.Transaction(delegate()
                {
                    this.ScannerSettingsManager.DisplayAdminConsole.Enabled = true;
                    this.ScannerSettingsManager.DisplayDriverDialog.Enabled = true;
                    RaiseScannerReserved(sender, args);
                    return;
                });
            }
            else
            {
                RaiseScannerReserved(sender, args);
            }

            SetUseHVRS();

            // Sheet and auto-resolve events are attached only after the settings are accepted.
            // ScannerUnreservedHandler removes these same handlers.
            if (SetScannerSettings(true))
            {
                args.ScannerSource.SheetAvailable += SheetAvailableHandler;

                args.ScannerSource.AutoResolveStarted += AutoResolveStartedHandler;
                args.ScannerSource.AutoResolveFinished += AutoResolveFinishedHandler;
                return;
            }

            // Declining the settings releases the scanner again and reports Canceled to the caller
            // through args.
            Unreserve();
            args.ScanStatus = ScanStatus.Canceled;
        }

        /// <summary>
        /// Undoes the reserved setup: UseHVRS is recalculated, the console options are disabled,
        /// and the handlers on that scanner source are removed.
        /// </summary>
        private void ScannerUnreservedHandler(object sender, ScannerSourceArgs args)
        {
            SetUseHVRS();
            if (this.ScannerSettingsManager != null)
            {
                this.ScannerSettingsManager.Transaction(delegate()
                {
                    this.ScannerSettingsManager.DisplayAdminConsole.Enabled = false;
                    this.ScannerSettingsManager.DisplayDriverDialog.Enabled = false;
                });
            }

            args.ScannerSource.SheetAvailable -= SheetAvailableHandler;

            args.ScannerSource.AutoResolveStarted -= AutoResolveStartedHandler;
            args.ScannerSource.AutoResolveFinished -= AutoResolveFinishedHandler;

        }

        /// <summary>
        /// Reacts only to the Stopped state. ScanCompleted is raised before m_Scanning is cleared,
        /// so StartScan called from a ScanCompleted handler still sees a scan in progress.
        /// </summary>
        private void WorkflowStateChanged()
        {
            if (m_workflow.State == ActivityState.Stopped)
            {
                RaiseScanCompleted();
                m_Scanning = false;
            }
        }

        private void SheetAvailableHandler(object sender, SheetAvailableEventArgs args)
        {
            RaiseSheetAvailable(sender, args);
        }

        private void AutoResolveStartedHandler(object sender, AutoResolveArgs args)
        {
            ToolkitManager.RaiseEvent<AutoResolveArgs>(AutoResolveStarted, sender, args);
        }

        private void AutoResolveFinishedHandler(object sender, AutoResolveArgs args)
        {
            ToolkitManager.RaiseEvent<AutoResolveArgs>(AutoResolveFinished, sender, args);
        }

        /// <summary>
        /// Each of these three handlers copies one value from the settings manager to the VRS image
        /// manager, and only when both are attached. Here only the paper part of the orientation is
        /// replaced; the existing ContentOrientation is kept.
        /// </summary>
        private void PaperOrientationChanged(object sender, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (this.ScannerSettingsManager != null && this.VrsImageManager != null)
                this.VrsImageManager.PageOrientation.Value = new PageOrientationInfo(this.ScannerSettingsManager.PaperOrientation.Value, this.VrsImageManager.PageOrientation.Value.ContentOrientation);
        }

        private void RawColorChanged(object sender, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (this.ScannerSettingsManager != null && this.VrsImageManager != null)
                this.VrsImageManager.RawColor.Value = this.ScannerSettingsManager.RawColor.Value;
        }

        private void OutputColorChanged(object sender, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (this.ScannerSettingsManager != null && this.VrsImageManager != null)
                this.VrsImageManager.OutputColor.Value = this.ScannerSettingsManager.OutputColorMode.Value;
        }

        protected void RaiseSheetAvailable(object sender, SheetAvailableEventArgs args)
        {
            // Raised with this manager as the sender; the sender that came in is not passed on.
            ToolkitManager.RaiseEvent<SheetAvailableEventArgs>(SheetAvailable, this, args);
        }

        protected void RaiseScanCompleted()
        {
            ToolkitManager.CurrentAdhocProfile = 0;
            ToolkitManager.RaiseEvent<ScannerSourceArgs>(ScanCompleted, this, new ScannerSourceArgs(CurrentScanner));
        }

        protected void RaiseCapabilitiesChanged()
        {
            ToolkitManager.RaiseEvent<CapabilitiesArgs>(CapabilitiesChanged, this, new CapabilitiesArgs(CurrentScanner));
        }

        protected void RaiseSettingsChanged()
        {
            ToolkitManager.RaiseEvent<SettingsArgs>(SettingsChanged, this, new SettingsArgs(CurrentScanner));
        }

        protected void RaiseScannerReserved(object sender, ScannerSourceArgs args)
        {
            ToolkitManager.RaiseEvent<ScannerSourceArgs>(ScannerReserved, this, args);
        }
        #endregion 

        #region Private Class
        /// <summary>
        /// Adapts an IImageSource to the workflow. The supplier draws sheets through GetSheet, and
        /// the source is started before the base component starts.
        /// </summary>
        private class ImageSourceComponent : SourceComponent
        {
            public ImageSourceComponent(IImageSource imageSource)
            {
                m_ImageSource = imageSource;
                Name = "ImageSourceComponent";
                Supplier.Name = "GetSheet";
                Supplier.Delegate = new SourceDelegate(m_ImageSource.GetSheet);
            }

            protected override void OnStart()
            {
                m_ImageSource.Start();
                base.OnStart();
            }

            private IImageSource m_ImageSource;
        }

        /// <summary>
        /// For each page with a master image, the master becomes the output image and takes the
        /// output's file name. The old path is read before the swap. The sheet is passed on even
        /// when it is null.
        /// </summary>
        private class MasterMover : InputOutput
        {
            public MasterMover()
            {
                Input.Delegate = new InputDelegate(MoveMasterImage);
            }

            private void MoveMasterImage(object obj)
            {                
                Sheet sheet = (Sheet)obj;
                if (sheet != null)
                {
                    foreach (Page page in sheet.Pages)
                    {
                        if (page.MasterImage != null)
                        {
                            string pathname = page.OutputImage.Pathname;
                            page.OutputImage = page.MasterImage;
                            page.MasterImage = null;
                            page.OutputImage.Rename(pathname);
                        }
                    }
                }
                Output.Put(sheet);
            }
        }

        /// <summary>
        /// Deletes the master image file of each page that has one and clears the reference, then
        /// passes the sheet on.
        /// </summary>
        private class MasterDeleter : InputOutput
        {
            public MasterDeleter()
            {
                Input.Delegate = new InputDelegate(DeleteMasterImage);
            }

            private void DeleteMasterImage(object obj)
            {
                Sheet sheet = (Sheet)obj;
                if (sheet != null)
                {
                    foreach (Page page in sheet.Pages)
                    {
                        if (page.MasterImage != null)
                        {
                            page.MasterImage.DeleteFile();
                            page.MasterImage = null;
                        }
                    }
                }
                Output.Put(sheet);
            }
        }

        #endregion

        #region Instance Fields

        private Workflow m_workflow;
        /// <summary>
        /// True from StartScan's reentry check until the workflow stops or setup throws.
        /// </summary>
        private bool m_Scanning = false;
        private Component m_scanProcessor;
        #endregion

        #region Static Fields

        /// <summary>
        /// The shared instance from Open. Close sets it back to null.
        /// </summary>
        static private ScanManager TheOnlyScanManager = null;
        static private bool s_quietScannerSelection;
        #endregion

        #region Instance Fields

        private string m_preferredScannerName = null;

        /// <summary>
        /// Used only while no ScannerSettingsManager is attached; the properties throw if both are
        /// in use.
        /// </summary>
        private ScannerSettings m_scannerSettings = null;
        private ScannerCapabilities m_scannerCapabilities = null;

        private ScannerSettingsManager m_ScannerSettingsManager = null;
        /// <summary>
        /// Used only while no VrsImageManager is attached.
        /// </summary>
        private VrsCmdSettings m_VrsCmdSettings = null;
        private VrsImageManager m_VrsImageManager = null;

        private ScannerReservationUI m_scannerReserver;

        #endregion
    }
}
