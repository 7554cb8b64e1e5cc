/*
 * Drives message boxes, the alert settings page and the tray icon of a device toolkit, reading
 * private controls and handlers through reflection. ErrorBoxes.Answering runs an action on the UI
 * thread while a Windows Forms timer records and answers each visible OOVMessageBox, so a test can
 * check the box text and still get past the modal call. Alert tests build a device with a registry
 * key for its settings, load the page with RefreshSettings, change controls and call the private
 * apply handler. They then reload the page to see what was kept. The tray test records the event
 * types raised as the icon's properties change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;
using Toolkit.SystemTrayIcon;
using Toolkit.TeldeDex;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// Answers the message boxes shown while an action runs.
	/// </summary>
	internal static class ErrorBoxes
	{
		/// <summary>
		/// Runs the action, answering each box with the given result; returns each box as
		/// "title|message|buttons|image|has picture".
		/// </summary>
		public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK)
		{
			List<string> boxes = new List<string>();
			// A Windows Forms timer ticks on the UI thread when messages are pumped, as a modal
			// box does, so the action must run on the test's own thread.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// Only boxes that are visible and still have DialogResult None are taken, so a box
				// answered on an earlier tick is not recorded or answered again.
				foreach (OOVMessageBox box in Application.OpenForms.OfType<OOVMessageBox>().Where(b => b.Visible && b.DialogResult == DialogResult.None).ToArray())
				{
					// picStatusSymbol is a private field, so it is read by reflection. Whether its
					// Image is set gives the last field of the record.
					PictureBox picture = (PictureBox)typeof(OOVMessageBox).GetField("picStatusSymbol", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					// Worked: an error box is recorded as "title|message|Ok|Error|True".
					boxes.Add(box.Text + "|" + box.lblMessage.Text + "|" + box._msgButtons + "|" + box._selectedImg + "|" + (picture.Image != null));
					box.DialogResult = answer;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// Stopped and disposed in finally, so an action that throws leaves no timer
				// ticking into the next test.
				timer.Stop();
				timer.Dispose();
			}
			return boxes;
		}
	}

	/// <summary>
	/// The alert settings page, the error boxes and the tray icon's notifications.
	/// </summary>
	public class AlertsAndErrorsTests
	{
		private static string GlobalString(string key)
		{
			// Looks up a resource string in the StringFactory kept under "GlobalStrings" in
			// Preferences.
			return ((StringFactory)Preferences.GetValue("GlobalStrings")).GetString(key);
		}

		[Fact]
		public void EveryListedErrorShowsItsTextWithOkAndTheErrorImage()
		{
			// TestAllErrors shows one box per entry in the error list, which the count check
			// matches.
			List<string> boxes = ErrorBoxes.Answering(ErrorManager.TestAllErrors);
			Assert.Equal(Preferences.GetErrorList().Count, boxes.Count);
			// A listed error's message is followed by a space before the buttons field; the
			// unknown-code box below has no such space.
			Assert.Contains("Test Error Code - 904|" + GlobalString("res_err_904") + " |Ok|Error|True", boxes);
			Assert.All(boxes, b => Assert.EndsWith("|Ok|Error|True", b));
			// No message may be a raw res_err_ key.
			Assert.DoesNotContain(boxes, b => b.Contains("|res_err_"));

			// a code the list does not hold shows the unknown error text
			Assert.Equal(new[] { "VL2600|" + GlobalString("res_err_unknown") + "|Ok|Error|True" },
				ErrorBoxes.Answering(delegate { ErrorManager.ShowAndLogError(123, "VL2600"); }));
		}

		private static ClientDevice AlertsDevice(string key, bool supportsEvents)
		{
			// The device is built from the VL2600 folder under ProductsDirectory. key is the
			// registry path where alert settings are saved, and supportsEvents decides whether the
			// event group can be used.
			string product = Path.Combine((string)Preferences.GetValue("ProductsDirectory"), "VL2600");
			ClientDevice device = new ClientDevice(product, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Vellora VL2600 MFP", "USB001"));
			device.Add("ViewProcessor", new ViewProcessor(device, "Vellora VL2600 MFP (USB001)"));
			device["suppliesWarningAlertREG"] = key;
			device["supportsSuppliesWarningAlerts"] = supportsEvents;
			device["supportsAlertsShow"] = true;
			return device;
		}

		private static T Field<T>(object page, string name)
		{
			return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
		}

		private static AlertsConfigControl Loaded(ClientDevice device)
		{
			// A new page with RefreshSettings already called, so it shows the last saved values.
			AlertsConfigControl page = new AlertsConfigControl(device, null);
			page.RefreshSettings();
			return page;
		}

		private static void Apply(AlertsConfigControl page)
		{
			// The private apply handler is invoked with a null sender and EventArgs.Empty.
			typeof(AlertsConfigControl).GetMethod("btnApply_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void AlertSettingsAreKeptInTheRegistryPerPrinter()
		{
			// A GUID-named subkey under the current user keeps each run apart. The finally deletes
			// it with throwOnMissingSubKey false, so a run that never created it does not fail.
			string name = @"Software\ToolkitTests\Alerts" + Guid.NewGuid().ToString("N");
			try
			{
				AlertSettingsRoundTrip(@"HKEY_CURRENT_USER\" + name);
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(name, false);
			}
		}

		private void AlertSettingsRoundTrip(string key)
		{
			ClientDevice device = AlertsDevice(key, true);
			AlertsConfigControl page = Loaded(device);
			// A new key starts with alerts off.
			Assert.True(Field<RadioButton>(page, "radioAlertsOff").Checked);

			Field<RadioButton>(page, "radioAlertsOn").Checked = true;
			Field<CheckBox>(page, "checkPrintingError").Checked = false;
			Field<CheckBox>(page, "checkSupplyWarning").Checked = true;
			Field<CheckBox>(page, "checkAlertPopup").Checked = false;
			// A valid apply shows no box and writes Cartridge_Alerts as 1 under a subkey named by
			// the device's FriendlyName.
			Assert.Empty(ErrorBoxes.Answering(delegate { Apply(page); }));
			Assert.Equal(1, Registry.GetValue(key + "\\" + device.FriendlyName, "Cartridge_Alerts", null));

			page = Loaded(device);
			Assert.True(Field<RadioButton>(page, "radioAlertsOn").Checked);
			Assert.True(Field<CheckBox>(page, "checkSupplyWarning").Checked);
			Assert.False(Field<CheckBox>(page, "checkPrintingError").Checked);
			Assert.False(Field<CheckBox>(page, "checkAlertPopup").Checked);
			// The tray display box was never touched and is still checked after the reload.
			Assert.True(Field<CheckBox>(page, "checkAlertSysTray").Checked);
			Assert.True(page.SwitchToNextPage());

			// alerts on with no event chosen: refused, and the saved events stay
			Field<CheckBox>(page, "checkSupplyWarning").Checked = false;
			List<string> boxes = ErrorBoxes.Answering(delegate { Apply(page); });
			Assert.Single(boxes);
			Assert.Contains(GlobalString("res_No_Alerts_Selected"), boxes[0]);
			// A fresh load still shows the supply warning checked, so the refused apply wrote
			// nothing.
			Assert.True(Field<CheckBox>(Loaded(device), "checkSupplyWarning").Checked);

			// turning alerts off asks first; No keeps them on
			page = Loaded(device);
			Field<RadioButton>(page, "radioAlertsOff").Checked = true;
			// The same page object is applied twice: No leaves alerts on, then Yes stores them
			// off.
			Assert.Single(ErrorBoxes.Answering(delegate { Apply(page); }, DialogResult.No));
			Assert.True(Field<RadioButton>(Loaded(device), "radioAlertsOn").Checked);
			Assert.Single(ErrorBoxes.Answering(delegate { Apply(page); }, DialogResult.Yes));
			Assert.True(Field<RadioButton>(Loaded(device), "radioAlertsOff").Checked);
		}

		[Fact]
		public void AlertsPageFollowsTheDevicesSupport()
		{
			ClientDevice device = AlertsDevice(@"HKEY_CURRENT_USER\Software\ToolkitTests\Unused", false);
			AlertsConfigControl page = Loaded(device);
			// With supportsEvents false, the show-alerts group is disabled and the supply warning
			// unchecked, while the display group stays enabled.
			Assert.False(Field<GroupBox>(page, "groupShowAlerts").Enabled);
			Assert.False(Field<CheckBox>(page, "checkSupplyWarning").Checked);
			Assert.True(Field<GroupBox>(page, "groupAlertDisplay").Enabled);

			// without a registry key nothing can be saved: error 912
			device.Remove("suppliesWarningAlertREG");
			page = Loaded(device);
			List<string> boxes = ErrorBoxes.Answering(delegate { Apply(page); });
			Assert.Equal(new[] { "VL2600|" + GlobalString("res_err_912") + " |Ok|Error|True" }, boxes);
		}

		[Fact]
		public void TrayIconReportsOnlyRealChanges()
		{
			SystemTrayNotifyIcon tray = new SystemTrayNotifyIcon(false, "VL2600", System.Drawing.SystemIcons.Information, null);
			List<SystemTrayNotificationEventType> seen = new List<SystemTrayNotificationEventType>();
			tray.OnStatusChanged += delegate(object sender, SystemTrayNotificationEventArgs e) { seen.Add(e.State); };
			// The second Visibility = true raises nothing, so the six steps give five events,
			// ending with Disposing from Dispose.
			tray.Visibility = true;
			tray.Visibility = true;
			tray.KeepAnimationAlive = true;
			tray.KeepAnimationAlive = false;
			tray.Visibility = false;
			tray.Dispose();
			Assert.Equal(new[] { SystemTrayNotificationEventType.Showing, SystemTrayNotificationEventType.StartingAnimation,
				SystemTrayNotificationEventType.StopingAnimation, SystemTrayNotificationEventType.Hiding, SystemTrayNotificationEventType.Disposing }, seen.ToArray());
		}
	}
}
