/*
 * Runs the toolkit in host mode against a CondorAllClass settings store kept in a per-test
 * temporary folder. The tests cover error traps with the auto-resolve dialog, trap settings read
 * by ErrorTrapList.Refresh, and the profile list's save, load, delete and name handling. The
 * constructor writes a host configuration file, points the KFXCONFIGIO_FILE environment variable
 * at it, and switches ToolkitManager into host mode with this store. Dispose undoes each step,
 * because all of them are process-wide and would otherwise carry into other tests. The dialog
 * tests act as the operator through a WinForms timer that ticks while AutoResolve shows the
 * dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galtarix.CondorCentral;
using Galtarix.Eclipse.Toolkit;
using Galtarix.TrapSettings;
using Xunit;
using TrapID = Galtarix.TrapSettings.eCondor_SettingID;
using HostID = Galtarix.CondorCentral.eCondor_SettingID;

namespace Galtarix.Tests
{
    /// <summary>
    /// Host mode: the error traps, the host auto-resolve dialog and the VRS profiles, with the
    /// host's stand-in settings objects.
    /// </summary>
    public class VrsHostTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-host-" + Guid.NewGuid().ToString("N"));
        private readonly CondorAllClass m_Host;

        public VrsHostTests()
        {
            // The store is rooted in the test folder, where the profile tests also place their
            // files.
            m_Host = new CondorAllClass(m_Folder);
            // The host's configuration names its maker.
            string config = Path.Combine(m_Folder, "host.cfg");
            // Each line pairs a registry-style path with a NAME=value entry.
            File.WriteAllText(config, @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor|OEMCODE=Galtarix
KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor|OEMSUBCODE=Stand-in
");
            // Environment variables are process-wide, so Dispose clears this one.
            Environment.SetEnvironmentVariable("KFXCONFIGIO_FILE", config);
            ToolkitManager.CondorMode = true;
            ToolkitManager.CondorSettings = m_Host;
        }

        public void Dispose()
        {
            // CondorMode and CondorSettings are static, so they are reset before the folder is
            // removed.
            ToolkitManager.CondorMode = false;
            ToolkitManager.CondorSettings = null;
            Environment.SetEnvironmentVariable("KFXCONFIGIO_FILE", null);
            Directory.Delete(m_Folder, true);
        }

        [Fact]
        public void ErrorTrapOpensAutoResolveDialogAndReturnsTheChosenAction()
        {
            VrsAutoResolveDialogManager manager = new VrsAutoResolveDialogManager(m_Host);
            ErrorTrap trap = new ErrorTrapList().GetItem(TrapID.CONDOR_SID_Error_JamDuringFeed);
            using (Form owner = new Form())
            using (Timer operatorClick = new Timer { Interval = 100 })
            {
                string shownName = null;
                // The tick stops the timer first so that it clicks only once. It then reads the
                // shown name, checks that the dialog is open with Retry enabled, and pushes Retry.
                operatorClick.Tick += delegate
                {
                    operatorClick.Stop();
                    shownName = manager.ErrorNameLabel.Value;
                    Assert.True(manager.Form.Visible);
                    Assert.True(manager.RetryButton.Enabled);
                    manager.RetryButton.Push();
                };
                // The owner is shown so that the dialog has a visible parent.
                owner.Show();
                operatorClick.Start();
                // AutoResolve returns only after the dialog closes, which is why shownName is
                // already set on the next line.
                manager.AutoResolve(trap, owner);
                Assert.Equal("Jam During Feed", shownName);
                Assert.False(manager.Form.Visible);
                // Terminate runs before the form is disposed.
                manager.Terminate();
                manager.Form.Dispose();
            }
            // The dialog's result is read back from the host setting it writes on closing, stored
            // as an integer.
            Assert.Equal(eCondor_DialogReturn.Condor_DialogReturn_Retry,
                (eCondor_DialogReturn)m_Host.GetSetting(HostID.eCondor_SettingID_Condor_AutoResolveDialogClosed, 0, 0));
        }

        [Fact]
        public void TurningAutoResolveOffDuringAnIgnoreOnceTrapLetsTheOperatorRetry()
        {
            // The scanner can be polled and still reports the jam, so the dialog stays open.
            object rescan = 1, state = (int)TrapID.CONDOR_SID_Error_JamDuringFeed;
            // SetSetting takes its value by ref as an object, hence the boxed locals.
            m_Host.SetSetting(HostID.eCondor_SettingID_ClientProp_OEMRescan, ref rescan, 0, 0);
            m_Host.SetSetting(HostID.eCondor_SettingID_Condor_ScannerState, ref state, 0, 0);
            VrsAutoResolveDialogManager manager = new VrsAutoResolveDialogManager(m_Host);
            ErrorTrap trap = new ErrorTrapList().GetItem(TrapID.CONDOR_SID_Error_JamDuringFeed);
            trap.Action = eCondor_TrapAction.eCondor_TrapAction_IgnoreOnce;
            // The trap is set to IgnoreOnce, with Manual added to the actions it allows.
            trap.ActionCapabilities |= (int)eCondor_TrapAction.CONDOR_TA_Manual;
            bool retryEnabled = false;
            using (Form owner = new Form())
            using (Timer operatorClick = new Timer { Interval = 100 })
            {
                operatorClick.Tick += delegate
                {
                    operatorClick.Stop();
                    // Turning auto-resolve off should enable Retry. The tick pushes Cancel if it
                    // does not, so a failure shows in the assertions instead of leaving the dialog
                    // open.
                    manager.AutoResolveToggle.Value = false;
                    retryEnabled = manager.RetryButton.Enabled;
                    (retryEnabled ? manager.RetryButton : manager.CancelButton).Push();
                };
                owner.Show();
                operatorClick.Start();
                manager.AutoResolve(trap, owner);
                manager.Terminate();
                manager.Form.Dispose();
            }
            Assert.True(retryEnabled);
            Assert.Equal(eCondor_DialogReturn.Condor_DialogReturn_Retry,
                (eCondor_DialogReturn)m_Host.GetSetting(HostID.eCondor_SettingID_Condor_AutoResolveDialogClosed, 0, 0));
        }

        [Fact]
        public void RefreshReadsTrapSettingsAndNarrowsTheActionToOneAllowed()
        {
            ErrorTrapList traps = new ErrorTrapList();
            TrapID feed = TrapID.CONDOR_SID_Error_Feed;
            // Manual is set as the action, but only Retry and Abort are allowed, with a valid
            // threshold of 7.
            traps.SetSetting(feed, 0, eCondor_SettingField.CONDOR_SFD_Action, (int)eCondor_TrapAction.CONDOR_TA_Manual);
            traps.SetSetting(feed, 0, eCondor_SettingField.CONDOR_SFD_ActionCapabilities, (int)(eCondor_TrapAction.CONDOR_TA_Retry | eCondor_TrapAction.CONDOR_TA_Abort));
            traps.SetSetting(feed, 0, eCondor_SettingField.CONDOR_SFD_Threshold_Valid, 1);
            traps.SetSetting(feed, 0, eCondor_SettingField.CONDOR_SFD_Threshold_Value, 7);
            // This item is fetched before Refresh; its units are checked afterwards.
            ErrorTrap binarization = traps.GetItem(TrapID.CONDOR_SID_Error_BinarizationNotFunctional);
            traps.Refresh();

            ErrorTrap trap = traps.GetItem(feed);
            // Manual is not among the allowed actions, so Refresh narrows the action to Retry.
            Assert.Equal(eCondor_TrapAction.CONDOR_TA_Retry, trap.Action);
            Assert.True(trap.HasThreshold);
            Assert.Equal(7, trap.Threshold);
            Assert.Equal("", trap.Units);
            Assert.Equal("%", binarization.Units);
            // A condition the list does not hold is reported as the XML processing warning.
            Assert.Equal(TrapID.CONDOR_SID_Error_Warning_XMLProcessingError, traps.GetItem(TrapID.eCondor_SettingID_Trap_TwainError).ErrorID);

            // Settings loaded by another list (the host's store) are read on its refresh.
            ErrorTrapList other = new ErrorTrapList();
            other.Refresh();
            // The second list sees the first list's values, so SetSetting writes to storage shared
            // between lists, not only to one list's items.
            Assert.Equal(eCondor_TrapAction.CONDOR_TA_Retry, other.GetItem(feed).Action);
        }

        [Fact]
        public void ProfilesAreListedSavedAsLoadedAndDeleted()
        {
            // A numeric ID with no named member serves here as a setting whose value the profiles
            // can capture and restore.
            HostID brightness = (HostID)65555;
            VrsProfileList profiles = new VrsProfileList(m_Host);
            profiles.Refresh();
            // A fresh store has no saved profiles, and the default at index 0 is active.
            Assert.True(profiles.Empty);
            Assert.Equal(0, profiles.ActiveIndex);

            object value = 1;
            m_Host.SetSetting(brightness, ref value, 0, 0);
            // SaveAs records the current value (1), appends the new profile after the default and
            // makes it active.
            Assert.True(profiles.SaveAs("Invoices"));
            Assert.Equal(new[] { "Default settings", "Invoices" }, profiles.Profiles);
            Assert.Equal(1, profiles.ActiveIndex);

            value = 0;
            m_Host.SetSetting(brightness, ref value, 0, 0);
            Assert.True(profiles.LoadProfile(0));
            // After the default is loaded, Save writes the current value (0) into the active
            // profile, which is the default.
            profiles.Save();
            // FindProfile matches "invoices" against "Invoices", so names are compared without
            // regard to case.
            Assert.True(profiles.LoadProfile(profiles.FindProfile("invoices")));
            Assert.Equal(1, m_Host.GetSetting(brightness, 0, 0));
            Assert.True(profiles.LoadProfile(0));
            Assert.Equal(0, m_Host.GetSetting(brightness, 0, 0));

            // The default profile stays; deleting the active one makes the default active.
            Assert.False(profiles.Delete(0));
            Assert.True(profiles.LoadProfile(1));
            // Index 1 is loaded first so that the active profile is the one deleted.
            Assert.True(profiles.Delete(1));
            Assert.Equal(new[] { "Default settings" }, profiles.Profiles);
            Assert.Equal(0, profiles.ActiveIndex);
            // Once the list holds only the default, index 1 no longer loads.
            Assert.False(profiles.LoadProfile(1));
        }

        [Fact]
        public void ProfileNamesAreStrippedOfKeyAndSharedMarks()
        {
            // Strip removes a leading key such as "F3 - " and a trailing <S>; a name made only of
            // the mark is returned unchanged.
            Assert.Equal("Invoices", VrsProfileList.Strip("F3 - Invoices<S>"));
            Assert.Equal("<S>", VrsProfileList.Strip("<S>"));
            Assert.Equal("Fax", VrsProfileList.Strip("Fax"));

            object value = "Forms";
            // After this setting and the Forms.shared file, Refresh lists Forms at index 1 with
            // the <S> mark.
            m_Host.SetSetting(HostID.VRS_PROFILE_OPERATION, ref value, 3, 0);
            File.WriteAllText(Path.Combine(m_Folder, "Forms.shared"), "");
            VrsProfileList profiles = new VrsProfileList(m_Host);
            profiles.Refresh();
            Assert.Equal("Forms<S>", profiles.Profiles[1]);
            // FindProfile strips the key from the query before comparing, so "F2 - forms" finds
            // Forms. FindProfileByKey finds nothing, because the listed name carries no key.
            Assert.Equal(1, profiles.FindProfile("F2 - forms"));
            Assert.Equal(-1, profiles.FindProfile("Letters"));
            Assert.Equal(-1, profiles.FindProfileByKey("F2"));
            // Only index 0 counts as default; -1 is not treated as the default.
            Assert.True(profiles.ProfileIsDefault(0));
            Assert.False(profiles.ProfileIsDefault(-1));
            Assert.False(profiles.Empty);
        }
    }
}
