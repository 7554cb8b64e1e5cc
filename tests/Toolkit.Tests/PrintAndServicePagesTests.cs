using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Device.StandIn;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.FrameworkTools;
using Toolkit.TeldeDex;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// The print quality, print modes, save/restore, service and troubleshooting pages on a
	/// device whose port the device stand-in answers. Dialogs the pages open are answered by a
	/// timer: message boxes are closed (their texts kept), file dialogs get a file name.
	/// </summary>
	public class PrintAndServicePagesTests : IDisposable
	{
		/// <summary>
		/// Copy of the product folder inside _work; every device a test makes is built on it.
		/// </summary>
		private readonly string _productDir;
		/// <summary>
		/// Per-test temporary folder, unique through a GUID ("N" gives 32 hex digits, no hyphens),
		/// deleted with its contents in Dispose.
		/// </summary>
		private readonly string _work;

		public PrintAndServicePagesTests()
		{
			_work = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"));
			_productDir = StandInProduct.CopyTo(Path.Combine(_work, "VL2600"));
		}

		public void Dispose()
		{
			// The variable is cleared first, so the factory restore below is not aimed at a test's
			// edited copy of the pages.
			Environment.SetEnvironmentVariable("DEVICE_PAGES", null);
			string error;
			// Device values persist between tests, and later tests expect defaults such as density
			// 3, so every test ends by restoring factory settings; the error is ignored here.
			AppUtilities.SetDynamicElements(NewDevice(), new NameValueCollection { { "RestoreFactorySettings", "1" } }, out error);
			Directory.Delete(_work, true);
		}

		private ClientDevice NewDevice()
		{
			return StandInProduct.NewDevice(_productDir);
		}

		private static T Read<T>(ClientDevice device, string page)
		{
			string error;
			// The cast throws if the page's object is not a T; the error check comes after the
			// cast.
			T value = (T)AppUtilities.GetDynamicObject(device, page, out error);
			Assert.Null(error);
			return value;
		}

		private static void Post(ClientDevice device, string name, string value)
		{
			string error;
			AppUtilities.SetDynamicElements(device, new NameValueCollection { { name, value } }, out error);
			// A failed post fails the test here rather than at a later assertion.
			Assert.Null(error);
		}

		private static int FirstStatus(ClientDevice device)
		{
			// Code of the first status entry; throws if the list is empty.
			return Read<DeviceStatusPage>(device, "DeviceStatusPage").DeviceStatus.StatusList[0].Code;
		}

		private static string Text(string key)
		{
			// Expected texts come from the same global string table the pages use, so assertions
			// follow whatever strings are loaded.
			return ((StringFactory)Preferences.GetValue("GlobalStrings")).GetString(key);
		}

		private static T Field<T>(object o, string name)
		{
			// Only private fields declared on the object's own type are found; a wrong name makes
			// GetField return null and the call throws NullReferenceException.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		private static void Click(object page, string handler)
		{
			// Handlers get a null sender and EventArgs.Empty; an exception from the handler
			// arrives wrapped in TargetInvocationException.
			page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		private static IEnumerable<T> All<T>(Control c) where T : Control
		{
			// Depth-first: each matching control is yielded before its own descendants, so First
			// finds the outermost match in control order.
			foreach (Control child in c.Controls)
			{
				if (child is T)
					yield return (T)child;
				foreach (T inner in All<T>(child))
					yield return inner;
			}
		}

		/// <summary>
		/// Runs the action while its dialogs are answered; returns the texts of the message boxes.
		/// </summary>
		private static List<string> Answering(string fileName, Action action)
		{
			// Message texts in the order the boxes were seen.
			List<string> messages = new List<string>();
			// A Windows Forms timer ticks through the message loop, so it keeps firing while a
			// modal dialog's loop runs inside the action; every 100 ms the open forms are scanned.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// Snapshot of the open forms, because closing a dialog changes
				// Application.OpenForms during the loop.
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					OOVMessageBox box = form as OOVMessageBox;
					if (box != null)
					{
						messages.Add(box.lblMessage.Text);
						// Setting DialogResult closes the modal box and lets the handler continue.
						box.DialogResult = DialogResult.OK;
					}
					else if (form.GetType().FullName.Contains("DialogForm") && fileName != null)
					{
						// The file dialog is recognized by its form type's name; its first
						// editable combo box takes the file name. With a null fileName, file
						// dialogs are left open.
						All<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
						All<Button>(form).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
					}
				}
			};
			// Started before the action, since the action blocks inside the modal dialog.
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// Stopped even when the action throws, so no later dialog is answered by a stale
				// timer.
				timer.Stop();
				timer.Dispose();
			}
			return messages;
		}

		private static void Choose(ComboBox box, string item)
		{
			box.SelectedItem = item;
			// Fails when the item is not one of the box's entries, instead of leaving the
			// selection as it was.
			Assert.Equal(item, box.SelectedItem);
		}

		/// <summary>
		/// Makes the stand-in answer from a copy of the device's pages, the named page changed by
		/// the edit; returns the copy's folder.
		/// </summary>
		private string CopyPages(string page, Action<XmlElement> edit)
		{
			// Fixed folder name, so one test can call this only once: File.Copy without overwrite
			// throws on a second copy.
			string pages = Path.Combine(_work, "pages");
			Directory.CreateDirectory(pages);
			foreach (string file in Directory.GetFiles(EmbeddedWebServer.PagesDirectory, "*.xml"))
				File.Copy(file, Path.Combine(pages, Path.GetFileName(file)));
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(pages, page + ".xml"));
			// The edit works on the root element of the named page.
			edit(doc.DocumentElement);
			doc.Save(Path.Combine(pages, page + ".xml"));
			// Process-wide; Dispose clears it.
			Environment.SetEnvironmentVariable("DEVICE_PAGES", pages);
			return pages;
		}

		[Fact]
		public void PrintQualityAppliesAChangedValueAndCalibrateNowReachesTheDevice()
		{
			ClientDevice device = NewDevice();
			PrintQualityControl page = new PrintQualityControl(device);
			ComboBox density = Field<ComboBox>(page, "comboBox_PrintDensity");
			// Default density shown before any change.
			Assert.Equal("3", density.SelectedItem);

			Choose(density, "5");
			// Apply is enabled only after a value changes.
			Assert.True(Field<OOVButton>(page, "btnApply").Enabled);
			Click(page, "btnApply_Click");

			Assert.Equal(5, Read<PrintQuality>(device, "PrintQuality").BlackPrintDensity);
			// Apply turns off again once the change is sent.
			Assert.False(Field<OOVButton>(page, "btnApply").Enabled);

			// A null file name, since calibration opens only a message box.
			List<string> messages = Answering(null, () => Click(page, "oovButton_CalibrateNow_Click"));
			Assert.Equal(new[] { Text("res_Request_sent") }, messages);
			Assert.Equal(10004, FirstStatus(device)); // Calibrating
		}

		[Fact]
		public void PrintQualityAppliesOnADeviceWithoutCalibration()
		{
			CopyPages("PrintQuality", quality =>
			{
				// The served page has no Calibration element; Economode is set to 1 in the page
				// itself.
				quality.RemoveChild(quality["Calibration"]);
				quality["Economode"].InnerText = "1";
			});
			ClientDevice device = NewDevice();
			PrintQualityControl page = new PrintQualityControl(device);

			Field<ComboBox>(page, "comboBox_ExtraCleaning").SelectedIndex = 0;
			// No message box at all, so applying on a page without calibration raises no error.
			Assert.Empty(Answering(null, () => Click(page, "btnApply_Click")));

			Assert.Equal(0, Read<PrintModes>(device, "PrintModes").ExtraCleaning);
			// Economode keeps the served 1, so applying the cleaning mode left it untouched.
			Assert.Equal(1, Read<PrintQuality>(device, "PrintQuality").Economode);
		}

		[Fact]
		public void PrintModesFormAppliesAChangedModeAndRestoreModesBringsBackTheDevicesModes()
		{
			ClientDevice device = NewDevice();
			PrintModesHiddenForm form = new PrintModesHiddenForm(device);
			// The hidden form hosts the modes control as its first child.
			PrintModesControl page = (PrintModesControl)form.Controls[0];
			ComboBox fusing = Field<ComboBox>(page, "comboBox_Fusing_Plain");
			Assert.Equal(Text("res_mode_normal"), fusing.SelectedItem);

			Choose(fusing, Text("res_mode_higher"));
			Click(page, "btnApply_Click");
			// Higher fusing is stored as 2 on the device.
			Assert.Equal(2, Read<PrintModes>(device, "PrintModes").PlainMediaType.Fusing);
			Assert.Equal(Text("res_mode_higher"), fusing.SelectedItem);

			Field<CheckBox>(page, "checkBox_Restore_Modes").Checked = true;
			Click(page, "btnApply_Click");
			// Restoring modes brings plain fusing back to 1, the normal mode, and the check box
			// unchecks itself.
			Assert.Equal(1, Read<PrintModes>(device, "PrintModes").PlainMediaType.Fusing);
			Assert.Equal(Text("res_mode_normal"), fusing.SelectedItem);
			Assert.False(Field<CheckBox>(page, "checkBox_Restore_Modes").Checked);
		}

		[Fact]
		public void PrintModesKeepsOnlyTheRowsAndModesTheDeviceReports()
		{
			// The light media type has no duplex transfer mode; heavy envelopes have modes but no
			// list of them.
			CopyPages("PrintModes", modes =>
			{
				// Only the light row loses its duplex transfer mode.
				modes["LightMediaType"].RemoveChild(modes["LightMediaType"]["DuplexTransfer"]);
				// The new element copies the envelope modes, with no matching list element.
				modes.AppendChild(modes.OwnerDocument.CreateElement("HeavyEnvelopeMediaType")).InnerXml = modes["EnvelopeMediaType"].InnerXml;
			});

			PrintModesControl page = new PrintModesControl(NewDevice());
			Control content = Field<Control>(page, "panel_MediaType_Content");
			Control light = Field<Control>(page, "panel_MediaType_Light");

			Assert.Contains(Field<Control>(page, "panel_MediaType_Plain"), content.Controls.Cast<Control>());
			Assert.Contains(light, content.Controls.Cast<Control>());
			// A panel whose media type the device does not report is removed from the content.
			Assert.DoesNotContain(Field<Control>(page, "panel_MediaType_HPglossy220"), content.Controls.Cast<Control>());
			// Heavy envelopes have modes but no list, so their row is dropped as well.
			Assert.DoesNotContain(Field<Control>(page, "panel_MediaType_HeavyEnvelope"), content.Controls.Cast<Control>());
			Assert.Equal(10, content.Controls.Count);
			// The light row drops its duplex transfer box but keeps the others.
			Assert.DoesNotContain(Field<ComboBox>(page, "comboBox_DuplexTransfer_Light"), light.Controls.Cast<Control>());
			Assert.Contains(Field<ComboBox>(page, "comboBox_Toner_Light"), light.Controls.Cast<Control>());
			// Other rows still use the column, so its header stays.
			Assert.Contains(Field<Label>(page, "label_DuplexTransfer"), Field<Control>(page, "panel_Header").Controls.Cast<Control>());
		}

		[Fact]
		public void PrintModesMarksOnlyTheEditedMediaTypeAsChanged()
		{
			ClientDevice device = NewDevice();
			PrintModesControl page = new PrintModesControl(device);
			// One changed flag per media type; all start false after loading.
			string[] flags = { "_PlainChanged", "_LightChanged", "_HeavyChanged", "_BondChanged", "_TransparencyChanged" };
			Assert.All(flags, f => Assert.False(Field<bool>(page, f)));
			Assert.False(Field<OOVButton>(page, "btnApply").Enabled);

			Choose(Field<ComboBox>(page, "comboBox_Toner_Plain"), Text("res_mode_lower"));
			Assert.True(Field<bool>(page, "_PlainChanged"));
			// Editing a plain mode sets only the plain flag.
			Assert.All(flags.Skip(1), f => Assert.False(Field<bool>(page, f)));
			Assert.True(Field<OOVButton>(page, "btnApply").Enabled);

			Choose(Field<ComboBox>(page, "comboBox_Transfer_Transparency"), Text("res_mode_higher"));
			Assert.True(Field<bool>(page, "_TransparencyChanged"));
			Assert.False(Field<bool>(page, "_LightChanged"));

			Assert.Empty(Answering(null, () => Click(page, "btnApply_Click")));
			// Applying clears every flag and turns Apply off.
			Assert.All(flags, f => Assert.False(Field<bool>(page, f)));
			Assert.False(Field<OOVButton>(page, "btnApply").Enabled);
			// Each changed media type's modes reach its own element on the device.
			PrintModes modes = Read<PrintModes>(device, "PrintModes");
			// Lower toner is stored as 0, higher transfer as 2; transfers left alone stay at 1.
			Assert.Equal(0, modes.PlainMediaType.Toner);
			Assert.Equal(2, modes.TransparencyMediaType.Transfer);
			Assert.Equal(1, modes.LightMediaType.Transfer);
			Assert.Equal(1, modes.PlainMediaType.Transfer);
		}

		[Fact]
		public void SavedSettingsFileRestoresTheSavedValues()
		{
			ClientDevice device = NewDevice();
			SaveRestoreControl page = new SaveRestoreControl(device);
			string file = Path.Combine(_work, "settings.tmx");
			// Values posted before saving, so the saved file can be told apart from defaults.
			Post(device, "BlackPrintDensity", "4");
			Post(device, "LightMediaType.Toner", "2");

			List<string> messages = Answering(file, () => Click(page, "button_Save_Click"));
			Assert.Equal(new[] { Text("res_SaveDeviceSettingsComplete") }, messages);
			XmlDocument saved = new XmlDocument();
			saved.Load(file);
			Assert.Equal(device.Model, saved.DocumentElement.GetAttribute("model"));
			XmlElement quality = (XmlElement)saved.SelectSingleNode("/DeviceTrees/Tree[@name='PrintQuality']");
			// The saved PrintQuality tree is marked for restoring; ProductInformation below is
			// not.
			Assert.Equal("true", quality.GetAttribute("restoreSettings"));
			Assert.Equal("4", quality.SelectSingleNode("PrintQuality/BlackPrintDensity").InnerText);
			Assert.Equal("false", ((XmlElement)saved.SelectSingleNode("/DeviceTrees/Tree[@name='ProductInformation']")).GetAttribute("restoreSettings"));

			// Changed after the save, so the restore must bring back 4 and 2.
			Post(device, "BlackPrintDensity", "2");
			Post(device, "LightMediaType.Toner", "0");
			messages = Answering(file, () => Click(page, "button_Restore_Click"));
			Assert.Equal(new[] { Text("res_RestoreDeviceSettingsComplete") }, messages);
			Assert.Equal(4, Read<PrintQuality>(device, "PrintQuality").BlackPrintDensity);
			PrintModes modes = Read<PrintModes>(device, "PrintModes");
			Assert.Equal(2, modes.LightMediaType.Toner);
			// Plain toner was never changed and stays 1.
			Assert.Equal(1, modes.PlainMediaType.Toner);
		}

		[Fact]
		public void SavingReportsAPageTheDeviceDoesNotGive()
		{
			// Copies the pages unchanged, then deletes the fax log, so the device gives no such
			// page.
			File.Delete(Path.Combine(CopyPages("FaxLog", log => { }), "FaxLog.xml"));

			List<string> messages = Answering(Path.Combine(_work, "settings.tmx"), () => Click(new SaveRestoreControl(NewDevice()), "button_Save_Click"));

			Assert.Single(messages);
			// Saving still ends with one message, but not the success text.
			Assert.NotEqual(Text("res_SaveDeviceSettingsComplete"), messages[0]);
		}

		[Fact]
		public void SettingsFileOfAnotherModelIsRefused()
		{
			ClientDevice device = NewDevice();
			string file = Path.Combine(_work, "other.tmx");
			// The file's model differs from the device's.
			File.WriteAllText(file, "<DeviceTrees model=\"CM9999\"><Tree name=\"PrintQuality\" restoreSettings=\"true\"><PrintQuality><BlackPrintDensity>1</BlackPrintDensity></PrintQuality></Tree></DeviceTrees>");

			List<string> messages = Answering(file, () => Click(new SaveRestoreControl(device), "button_Restore_Click"));

			// The error text is followed by a single space.
			Assert.Equal(new[] { Text("res_err_908") + " " }, messages);
			// Density stays at its default 3, so nothing from the file was applied.
			Assert.Equal(3, Read<PrintQuality>(device, "PrintQuality").BlackPrintDensity);
		}

		[Fact]
		public void RestoreFactorySettingsBringsBackTheDevicesDefaults()
		{
			ClientDevice device = NewDevice();
			Post(device, "BlackPrintDensity", "1");
			Post(device, "Economode", "1");

			List<string> messages = Answering(null, () => Click(new ServiceControl(device), "button_Restore_Click"));

			// One message; both posted values return to their defaults.
			Assert.Equal(new[] { Text("res_restoring_now") }, messages);
			PrintQuality quality = Read<PrintQuality>(device, "PrintQuality");
			Assert.Equal(3, quality.BlackPrintDensity);
			Assert.Equal(0, quality.Economode);
		}

		[Fact]
		public void TroubleshootingCommandsReachTheDevice()
		{
			ClientDevice device = NewDevice();
			Troubleshooting page = new Troubleshooting(device);

			List<string> messages = Answering(null, () => Click(page, "btnCleaningPagePrintPage_Click"));
			Assert.Equal(new[] { Text("res_cleaning_printing") }, messages);
			Assert.Equal(10002, FirstStatus(device)); // Printing

			messages = Answering(null, () => Click(page, "btnCalibrateNow_Click"));
			Assert.Equal(new[] { Text("res_Request_sent") }, messages);
			Assert.Equal(10004, FirstStatus(device)); // Calibrating

			// The quality page is asked of the device, then the sensor test goes to the system
			// printer as a raw job.
			string spool = Path.Combine(Path.GetDirectoryName(typeof(RawPrinterHelper).Assembly.Location), "spool", device.FriendlyName);
			int jobs = Directory.Exists(spool) ? Directory.GetFiles(spool).Length : 0;
			messages = Answering(null, () => Click(page, "btnPqPrintPage_Click"));
			Assert.Equal(new[] { Text("res_pq_tshoot") }, messages);
			Assert.Equal(10002, FirstStatus(device));
			// Newest job by write time.
			string job = Directory.GetFiles(spool).OrderBy(File.GetLastWriteTimeUtc).Last();
			// Exactly one new job for this click.
			Assert.Equal(jobs + 1, Directory.GetFiles(spool).Length);
			Assert.EndsWith("-ZlmsPJLPass.prn", job);
			// The job file holds this command text and nothing else.
			Assert.Equal("\x1b%-12345X@PJL SET CALIBRATION=ISP\r\n", File.ReadAllText(job));
		}

		[Fact]
		public void TroubleshootingReportsAMissingCustomColorsFile()
		{
			// The product copy has no resources folder, so the document is missing.
			List<string> messages = Answering(null, () => Click(new Troubleshooting(NewDevice()), "btnCustomColors_Click"));

			Assert.Single(messages);
			// The missing-file text, then " - ", then further text.
			Assert.StartsWith(Text("res_print_file_missing") + " - ", messages[0]);
		}

		[Fact]
		public void RawPrinterHelperFailsForAFileItCannotReadOrAPrinterItCannotOpen()
		{
			// An unreadable file fails before anything is printed.
			Assert.False(RawPrinterHelper.SendFileToPrinter("Vellora VL2600 MFP", Path.Combine(_work, "missing.prn")));
			Assert.False(RawPrinterHelper.SendStringToPrinter("No Such Printer", "text"));
			// An unknown printer leaves no spool folder behind.
			Assert.False(Directory.Exists(Path.Combine(Path.GetDirectoryName(typeof(RawPrinterHelper).Assembly.Location), "spool", "No Such Printer")));
		}
	}
}
