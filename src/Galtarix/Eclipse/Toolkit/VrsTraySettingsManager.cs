/*
 * Exposes a tray window's scan-resolution options as controller settings. The constructor
 * registers each setting with a change handler. LoadSettings then reads the current values from
 * the settings object and finds the tray window by class and title. Afterwards, user changes go
 * back either as settings writes or as WM_COMMAND messages posted or sent to that window. The
 * handlers check m_Loaded, so they forward nothing until a load has finished. The static
 * VivDisplayed flag, shared by every instance, selects PostMessage instead of SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Galtarix.CondorCentral;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    public class VrsTraySettingsManager : ControllerGroupManager
    {
        /// <summary>
        /// Static, so it applies to all instances. When true, commands are queued with PostMessage
        /// and not delivered synchronously with SendMessage.
        /// </summary>
        protected static bool m_VivDisplayed;
        /// <summary>
        /// LoadSettings casts the stored integer queuing mode straight to this enum, so member
        /// order must match the stored numbers. For example, a stored 1 becomes Errors and a stored
        /// 4 becomes QCLater.
        /// </summary>
        public enum QCStopsMode
        {
            EveryPage,
            Errors,
            FirstPage,
            Never,
            QCLater
        }

        private Galtarix.CondorCentral.ICondorAll m_CondorSettings;
        private VrsProfileList m_ProfileList;
        private bool m_Loaded;
        /// <summary>
        /// Stays Zero until LoadSettings runs, and also stays Zero if FindWindow finds no matching
        /// window.
        /// </summary>
        private IntPtr m_CondorWindow = IntPtr.Zero;

        // To correspond with the Value member of the WndProc
        private const uint WM_COMMAND = 0x0111;
        /// <summary>
        /// These IDs travel as the wParam of WM_COMMAND with an lParam of 0. They name menu
        /// commands of the tray window, and each one is sent on its own.
        /// </summary>
        private const uint ID_TRAY_EVAL_ENABLE = 40001;
        private const uint ID_TRAY_PREVIEW = 40002;
        private const uint ID_TRAY_MODE_STOPEVERYPAGE = 40004;
        private const uint ID_TRAY_MODE_STOPONERROR = 40005;
        private const uint ID_TRAY_MODE_STOPFIRSTPAGE = 40006;
        private const uint ID_TRAY_MODE_STOPNEVER = 40007;
        private const uint ID_TRAY_MODE_QC_LATER = 40009;
        private const uint ID_TRAY_MODE_HWERRORS = 40013; // This is the check/uncheck HW interpretation errors stop loop

        [DllImport("User32.dll"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr FindWindow(String ClassName, String WindowName);

        [DllImport("User32.dll"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int PostMessage(IntPtr wnd, uint msg, uint wParam, uint lParam);
        [DllImport("User32.dll"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int SendMessage(IntPtr wnd, uint msg, uint wParam, uint lParam);

        protected ToggleSetting m_AutoProfiling = new ToggleSetting(false);
        protected ButtonController m_DisplayPreview = new ButtonController();
        protected DiscreteSetting<QCStopsMode> m_QCStopMode = new DiscreteSetting<QCStopsMode>(QCStopsMode.Never);
        protected ToggleSetting m_VrsAutoResolve = new ToggleSetting(false);
        protected Setting<List<string>> m_VrsProfiles = new Setting<List<string>>();
        /// <summary>
        /// -1 means no profile is selected until LoadSettings copies the profile list's active
        /// index.
        /// </summary>
        protected Setting<int> m_ActiveProfile = new Setting<int>(-1);

        public VrsTraySettingsManager()
            : base()
        {
            // Each controller is registered with its display name and the handler that receives
            // its ChangedEventArgs. Descriptions are then filled in from the resources.
            this.DoInAction(() =>
            {
                this.AddController(this.ActiveProfile, Resources.ActiveProfile, this.ActiveProfileAction);
                this.AddController(this.AutoProfiling, Resources.AutoProfiling, this.AutoProfilingAction);
                this.AddController(this.DisplayPreview, Resources.DisplayPreview, this.DisplayPreviewAction);
                this.AddController(this.QCStopMode, Resources.QCStopMode, this.QCStopModeAction);
                this.AddController(this.VrsAutoResolve, Resources.VrsAutoResolve, this.VrsAutoResolveAction);
                this.AddController(this.VrsProfiles, Resources.VrsProfiles, this.VrsProfilesAction);

                this.ActiveProfile.Description = Resources.ActiveProfileTooltip;
                this.AutoProfiling.Description = Resources.AutoProfilingTooltip;
                this.DisplayPreview.Description = Resources.DisplayPreviewTooltip;
                this.QCStopMode.Description = Resources.QCStopModeTooltip;
                this.VrsAutoResolve.Description = Resources.VrsAutoResolveTooltip;
                this.VrsProfiles.Description = Resources.VrsProfilesTooltip;

                this.Name = "Galtarix VRS";
                this.Description = Resources.TrayTooltip;
                this.DisabledMessage = Resources.TrayDisabledMessage;
            });
        }

        public static bool VivDisplayed
        {
            get { return m_VivDisplayed; }
            set { m_VivDisplayed = value; }
        }
        /// <summary>
        /// Can be called more than once. The settings object, profile list and window handle are
        /// fetched only on the first call, and every call rereads the values. m_Loaded is false for
        /// the whole read, so assignments made here do not echo back as commands.
        /// </summary>
        public void LoadSettings()
        {

            m_Loaded = false;
            // The window handle found here is cached and is not looked up again on later loads.
            if (m_CondorSettings == null)
            {
                m_CondorSettings = ToolkitManager.CondorSettings;
                m_ProfileList = new VrsProfileList(m_CondorSettings);
                m_CondorWindow = VrsTraySettingsManager.FindWindow("CondorTrayWindowClass", "VirtualReScan Tray Window");
            }

            // Under the VIV plug in environment, we cannot call SendMessage over multiple threads.  Eval enable is the 
            // first command sent out when the form displays so we need to use the correct API call here.
            if(!m_VivDisplayed)
                SendMessage(m_CondorWindow, WM_COMMAND, ID_TRAY_EVAL_ENABLE, 0);
            else
                PostMessage(m_CondorWindow, WM_COMMAND, ID_TRAY_EVAL_ENABLE, 0);

            // All values are read and assigned inside one Transaction. Enabled is set last, after
            // every individual setting is in place.
            Transaction(() =>
            {
                // Autoprofiling is not permitted when Elite functionality is disabled.
                var iPFeature = (IP_FEATUREMask)(int)m_CondorSettings.GetSetting(eCondor_SettingID.cond_vrsvivscanresolution_appliedFeatures, 0, 0);
                // Bit test on the applied-features mask. If the auto-profile bit is clear,
                // AutoProfiling is marked incapable and its stored value is not read.
                if ((iPFeature & IP_FEATUREMask.eIPFeatureAutoProfileMask) == 0)
                {
                    AutoProfiling.Capable = false;
                    AutoProfiling.IncapableMessage = Resources.FeatureRequiresElite;
                }
                else
                    AutoProfiling.Value = (int)ToolkitManager.CondorSettings.GetSetting(eCondor_SettingID.cond_vrsvivscanresolution_autoprofileenabled, 0, 0) != 0;

                QCStopMode.Value = (QCStopsMode)(int)m_CondorSettings.GetSetting(eCondor_SettingID.cond_vrsvivscanresolution_queuingmode, 0, 0);

                bool qcLater = (int)m_CondorSettings.GetSetting(eCondor_SettingID.cond_vrsviv_queuebypagequeuingcapable, 0, 0) != 0;
                // Starts from every enum value on each load, then drops QCLater when the
                // queue-by-page capability reads as 0. This means a reload can bring QCLater back.
                QCStopMode.CapableValues = Utils.AllValues<QCStopsMode>();
                if (!qcLater)
                    QCStopMode.CapableValues.Remove(QCStopsMode.QCLater);
                QCStopMode.EnabledValues = QCStopMode.CapableValues;

                VrsAutoResolve.Value = (int)m_CondorSettings.GetSetting(eCondor_SettingID.cond_vrsvivscanresolution_autoconfigurestopstatus, 0, 0) != 0;

                // Refresh must come before Profiles and ActiveIndex are read, or both would
                // reflect the previous load.
                m_ProfileList.Refresh();
                VrsProfiles.Value = m_ProfileList.Profiles;
                ActiveProfile.Value = m_ProfileList.ActiveIndex;

                Enabled = (int)m_CondorSettings.GetSetting(eCondor_SettingID.cond_vrsvivscanresolution_appliedenabledstatus, 0, 0) != 0;
            });
            // Set only after the transaction has completed, so handlers fired by the assignments
            // above see false and do nothing.
            m_Loaded = true;
        }
        public Setting<int> ActiveProfile
        {
            get { return m_ActiveProfile; }
        }
        public ToggleSetting AutoProfiling
        {
            get { return m_AutoProfiling; }
        }
        public ButtonController DisplayPreview
        {
            get { return m_DisplayPreview; }
        }

        public DiscreteSetting<QCStopsMode> QCStopMode
        {
            get { return m_QCStopMode; }
        }
        public ToggleSetting VrsAutoResolve
        {
            get { return m_VrsAutoResolve; }
        }

        public Setting<List<string>> VrsProfiles
        {
            get { return m_VrsProfiles; }
        }

        /// <summary>
        /// Passes the new index straight to the profile list, which applies that profile.
        /// </summary>
        public void ActiveProfileAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && m_Loaded)
                m_ProfileList.LoadProfile(ActiveProfile.Value);
        }
        public void AutoProfilingAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && m_Loaded)
            {
                // Boxed as an object because SetSetting takes the value by ref object. True is
                // stored as 1 and false as 0.
                object value = AutoProfiling.Value ? 1 : 0;
                m_CondorSettings.SetSetting(eCondor_SettingID.cond_vrsvivscanresolution_autoprofileenabled, ref value, 0, 0);
            }
        }
        protected void DisplayPreviewAction(object sender, ChangedEventArgs e)
        {
            // Reacts to a push rather than a value change and does not check m_Loaded. It posts
            // even if no load has set the window handle yet.
            if (e.Changes.Pushed)
            {
                PostMessage(m_CondorWindow, WM_COMMAND, ID_TRAY_PREVIEW, 0);
            }
        }
        protected void QCStopModeAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && m_Loaded)
            {
                // Stays 0 if the value matches none of the cases. In that case WM_COMMAND is still
                // sent, with wParam 0.
                uint pMessage = 0;
                switch (QCStopMode.Value)
                {
                    case QCStopsMode.Errors:
                        pMessage = ID_TRAY_MODE_STOPONERROR;
                        break;
                    case QCStopsMode.EveryPage:
                        pMessage = ID_TRAY_MODE_STOPEVERYPAGE;
                        break;
                    case QCStopsMode.FirstPage:
                        pMessage = ID_TRAY_MODE_STOPFIRSTPAGE;
                        break;
                    case QCStopsMode.QCLater:
                        pMessage = ID_TRAY_MODE_QC_LATER;
                        break;
                    case QCStopsMode.Never:
                        pMessage = ID_TRAY_MODE_STOPNEVER;
                        break;
                }

                // Uses the same send-or-post choice as LoadSettings. SendMessage waits for the
                // tray window to handle the command, while PostMessage returns at once.
                if (!m_VivDisplayed)
                    SendMessage(m_CondorWindow, WM_COMMAND, pMessage, 0);
                else
                    PostMessage(m_CondorWindow, WM_COMMAND, pMessage, 0);
            }
        }
        protected void VrsAutoResolveAction(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && m_Loaded)
            {
                // The command carries no on/off value. It relies on the tray's own checked state
                // moving in step with VrsAutoResolve.Value, which LoadSettings reads from the
                // settings.
                if (!m_VivDisplayed)
                    SendMessage(m_CondorWindow, WM_COMMAND, ID_TRAY_MODE_HWERRORS, 0);
                else
                    PostMessage(m_CondorWindow, WM_COMMAND, ID_TRAY_MODE_HWERRORS, 0);
            }
        }
        /// <summary>
        /// Registered in the constructor but has an empty body, so changes to the profile list are
        /// not forwarded anywhere.
        /// </summary>
        protected void VrsProfilesAction(object sender, ChangedEventArgs e)
        {

        }
    }
}
