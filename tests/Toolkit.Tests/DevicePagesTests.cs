/*
 * Builds the device status and settings pages for a device whose page XML is read from a per-test
 * temp copy named by the DEVICE_PAGES environment variable. Tests edit a copied file with
 * EditPage, which also gives it a new write time, then construct or refresh a page. They read its
 * private controls by reflection or collect all its visible text with Texts. Apply handlers are
 * invoked by reflection, and stored values are read back through AppUtilities.GetDynamicObject.
 * Message boxes are answered by Windows Forms timers, and two tests swap in a scripted connection
 * to inspect the raw POST requests.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Device.StandIn;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.FrameworkTools;
using Toolkit.TeldeDex;
using Toolkit.XML;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// The supplies, configuration, system setup, paper handling and paper types pages, built on a
	/// device whose stand-in answers from a fresh copy of its page XML for each test.
	/// </summary>
	public class DevicePagesTests : IDisposable
	{
		/// <summary>
		/// Static, so each Touch in the process gets a later write time than every one before it.
		/// </summary>
		private static int _stamp;
		private readonly string _pages;
		private readonly string _productDir;
		private readonly string _oldPages;

		public DevicePagesTests()
		{
			// The earlier DEVICE_PAGES value is kept so that Dispose can put it back.
			_oldPages = Environment.GetEnvironmentVariable("DEVICE_PAGES");
			string source = EmbeddedWebServer.PagesDirectory;
			_pages = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_pages);
			// Only .xml files are copied, and each copy is touched so that its time differs from
			// every earlier one.
			foreach (string file in Directory.GetFiles(source, "*.xml"))
				Touch(Copy(file, _pages));
			Environment.SetEnvironmentVariable("DEVICE_PAGES", _pages);

			// The product folder is copied into a GUID-named temp folder; CopyTo returns the path
			// that NewDevice uses.
			_productDir = StandInProduct.CopyTo(Path.Combine(Path.GetTempPath(), "VL2600-" + Guid.NewGuid().ToString("N")));
		}

		public void Dispose()
		{
			// Offline is static, so it is reset here for later tests.
			EmbeddedWebServer.Offline = false;
			Environment.SetEnvironmentVariable("DEVICE_PAGES", _oldPages);
			Directory.Delete(_pages, true);
			Directory.Delete(_productDir, true);
		}

		private static string Copy(string file, string dir)
		{
			string target = Path.Combine(dir, Path.GetFileName(file));
			File.Copy(file, target);
			return target;
		}

		/// <summary>
		/// A stamp no other copy has, so the stand-in reads the file again.
		/// </summary>
		private static void Touch(string file)
		{
			// Each call steps the counter, so write times rise by one minute per touch: the first
			// gets +1 minute and the second +2. A file edited twice within the same second still
			// shows as changed.
			File.SetLastWriteTimeUtc(file, new DateTime(2001, 1, 1).AddMinutes(++_stamp));
		}

		/// <summary>
		/// Changes the device's page file: the first element of that name gets the value, or is
		/// taken out when the value is null.
		/// </summary>
		private void EditPage(string page, string element, string value)
		{
			string file = Path.Combine(_pages, page + ".xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// "//" finds the first match anywhere in the document, so
			// "BlackSupply/PercentRemaining" picks that child under BlackSupply. The element must
			// exist, because SelectSingleNode returns null otherwise.
			XmlNode node = doc.SelectSingleNode("//" + element);
			if (value == null)
				node.ParentNode.RemoveChild(node);
			else
				node.InnerText = value;
			doc.Save(file);
			// Touching after Save stamps the edited file with a new time.
			Touch(file);
		}

		private ClientDevice NewDevice()
		{
			ClientDevice device = new ClientDevice(_productDir, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Vellora VL2600 MFP", "USB001"));
			device.Add("ViewProcessor", new ViewProcessor(device, "Vellora VL2600 MFP (USB001)"));
			return device;
		}

		private static T Field<T>(object page, string name)
		{
			// Searches both public and non-public instance fields, so controls are found whichever
			// access they have.
			return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(page);
		}

		private static void Click(object page, string handler)
		{
			page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		private static object Read(ClientDevice device, string page)
		{
			string error;
			// Any error text fails the test, so callers get only the object back.
			object result = AppUtilities.GetDynamicObject(device, page, out error);
			Assert.Null(error);
			return result;
		}

		/// <summary>
		/// Every text the page shows: control texts and list view rows.
		/// </summary>
		private static string Texts(Control control)
		{
			// Each text is followed by '\n' and children come after their parent, so neighbouring
			// controls give strings such as "Plain:\nNormal" that tests can match.
			StringBuilder all = new StringBuilder(control.Text).Append('\n');
			ListView list = control as ListView;
			// Every subitem of every list view row is added, so values shown in columns can be
			// searched as well.
			if (list != null)
				foreach (ListViewItem item in list.Items)
					foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
						all.Append(sub.Text).Append('\n');
			foreach (Control child in control.Controls)
				all.Append(Texts(child));
			return all.ToString();
		}

		[Fact]
		public void SuppliesPageShowsEachSupplyOfTheDeviceAndRefreshShowsAChange()
		{
			SuppliesStatusControl page = new SuppliesStatusControl(NewDevice());

			Assert.Null(page.RetrieveError());
			string texts = Texts(page);
			foreach (string part in new[] { "VL26-K", "VL26-C", "VL26-M", "VL26-Y", "VL26-D" })
				Assert.Contains("Order part " + part, texts);
			Assert.Equal("72%", Field<Label>(page, "blackCartridgePercentLabel").Text);

			// EditPage changes both the file and its stamp, so RefreshSettings then shows 71%
			// instead of 72%.
			EditPage("SuppliesStatusPage", "BlackSupply/PercentRemaining", "71");
			page.RefreshSettings();

			Assert.Equal("71%", Field<Label>(page, "blackCartridgePercentLabel").Text);
		}

		[Fact]
		public void SuppliesPageDropsAMissingSupplyAndShowsAnUnknownState()
		{
			// Removing ImageDrumSupply drops the drum panel. A cyan SuppliesStatus of 42 shows
			// Unknown with no percent label, while black keeps 72%.
			EditPage("SuppliesStatusPage", "ImageDrumSupply", null);
			EditPage("SuppliesStatusPage", "CyanSupply/SuppliesStatus", "42");

			SuppliesStatusControl page = new SuppliesStatusControl(NewDevice());

			Control main = Field<Control>(page, "mainPanel");
			Assert.False(main.Controls.Contains(Field<Control>(page, "imagingDrumPanel")));
			Assert.Equal("Unknown", Field<Label>(page, "cyanCartridgeLabel").Text);
			Assert.False(Field<Control>(page, "cyanCartridgeInfoPanel").Controls.Contains(Field<Label>(page, "cyanCartridgePercentLabel")));
			Assert.Equal("72%", Field<Label>(page, "blackCartridgePercentLabel").Text);
		}

		[Fact]
		public void SuppliesPageShowsAnOtherBrandDrumWithoutPartNumberAndKeepsItsWarrantyNote()
		{
			// A drum with no part number and status 6 still loads without error, and the warranty
			// panel stays in mainPanel.
			EditPage("SuppliesStatusPage", "ImageDrumSupply/PartNumber", null);
			EditPage("SuppliesStatusPage", "ImageDrumSupply/SuppliesStatus", "6");
			EditPage("SuppliesStatusPage", "CyanSupply/SuppliesStatus", "42");

			SuppliesStatusControl page = new SuppliesStatusControl(NewDevice());

			Assert.Null(page.RetrieveError());
			Assert.Contains(page.warrantyPanel, Field<Control>(page, "mainPanel").Controls.Cast<Control>());
		}

		[Fact]
		public void ConfigurationPageShowsTheDeviceAndRefreshShowsAChange()
		{
			DeviceConfigControl page = new DeviceConfigControl(NewDevice());

			Assert.Null(page.RetrieveError());
			string texts = Texts(page);
			Assert.Contains("7310", texts);
			Assert.Contains("Second floor copy room", texts);
			Assert.Contains("Fine", texts);
			Assert.Contains("Plain:\nNormal", texts);

			EditPage("ConfigurationPage", "TotalPagesPrinted", "7311");
			page.RefreshSettings();

			Assert.Contains("7311", Texts(page));
		}

		[Fact]
		public void ConfigurationReportPrintsItsValues()
		{
			DeviceConfigControl page = new DeviceConfigControl(NewDevice());

			int pages;
			// Printout.Text renders the page's private PrintDocument and reports the page count,
			// which must be more than one.
			string text = Printout.Text(Field<PrintDocument>(page, "printForm"), out pages);

			Assert.True(pages > 1);
			foreach (string value in new[] { "7310", "4920", "2390", "Front desk", "IT-04417" })
				Assert.Contains(value, text);
		}

		[Fact]
		public void ConfigurationPageLeavesOutCountsTheDeviceDoesNotGive()
		{
			// Without TotalMonoPagesPrinted the mono row is left out, while the total row stays.
			EditPage("ConfigurationPage", "TotalMonoPagesPrinted", null);

			DeviceConfigControl page = new DeviceConfigControl(NewDevice());

			string texts = Texts(page);
			Assert.Contains("Total pages printed", texts);
			Assert.DoesNotContain("Mono pages printed:\n", texts);
		}

		[Fact]
		public void ConfigurationPageLeavesOutPaperAndPrintSettingsTheDeviceDoesNotGive()
		{
			// Empty strings clear these sections, and their header panels are then not added to
			// mainPanel.
			EditPage("ConfigurationPage", "PaperSettings", "");
			EditPage("ConfigurationPage", "PrintSettings", "");
			EditPage("StaticTree", "InstalledPersonalitiesSupport", "");

			DeviceConfigControl page = new DeviceConfigControl(NewDevice());

			Assert.Null(page.RetrieveError());
			Control.ControlCollection sections = Field<Control>(page, "mainPanel").Controls;
			Assert.DoesNotContain(Field<Control>(page, "paperSettingsHeaderPanel"), sections.Cast<Control>());
			Assert.DoesNotContain(Field<Control>(page, "printSettingsHeaderPanel"), sections.Cast<Control>());
			Assert.Contains("7310", Texts(page));
		}

		[Fact]
		public void ConfigurationPageShowsThePhotoCardCopiesAndImageSizeEachUnderItsName()
		{
			// PhotoCardFunctionality turns the photo section on. The appended PhotoCardSettings
			// holds only PhotoNumCopies, so the image-size row is absent.
			EditPage("StaticTree", "PhotoCardFunctionality", "true");
			string file = Path.Combine(_pages, "ConfigurationPage.xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement photo = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("PhotoCardSettings"));
			photo.InnerXml = "<PhotoNumCopies>2</PhotoNumCopies>";
			doc.Save(file);
			Touch(file);

			string texts = Texts(new DeviceConfigControl(NewDevice()));

			Assert.Contains("Photo number of copies:\n2\n", texts);
			Assert.DoesNotContain("Photo default image size", texts);
		}

		[Fact]
		public void PagesReportTheErrorOfADeviceThatDoesNotAnswer()
		{
			ClientDevice device = NewDevice();
			// With the server offline, each of the five pages reports "904" from RetrieveError.
			EmbeddedWebServer.Offline = true;

			Assert.Equal("904", new SuppliesStatusControl(device).RetrieveError());
			Assert.Equal("904", new DeviceConfigControl(device).RetrieveError());
			Assert.Equal("904", new SystemSetupControl(device).RetrieveError());
			Assert.Equal("904", new PaperHandlingControl(device).RetrieveError());
			Assert.Equal("904", new PaperTypeControl(device).RetrieveError());
		}

		[Fact]
		public void SystemSetupAppliesChangesThatTheDeviceKeeps()
		{
			ClientDevice device = NewDevice();
			SystemSetupControl page = new SystemSetupControl(device);
			Assert.Equal("15", Field<TextBox>(page, "tboSleepTimeout").Text);
			Assert.Equal("Americas", Field<ComboBox>(page, "cboLocation").Text);

			Field<TextBox>(page, "tboSleepTimeout").Text = "30";
			Field<ComboBox>(page, "cboLocation").SelectedItem = "Asia";
			Field<ComboBox>(page, "cboAutoContinue").SelectedIndex = 0;
			Assert.True(Field<Button>(page, "btnApply").Enabled);
			// Apply is invoked through its private handler.
			Click(page, "button_Apply_Click");

			Assert.Null(page.RetrieveError());
			// Once the values are saved, btnApply is disabled again, and leaving the page asks
			// nothing.
			Assert.False(Field<Button>(page, "btnApply").Enabled);
			Assert.True(page.SwitchToNextPage());
			SystemSetup setup = (SystemSetup)Read(device, "SystemSetup");
			Assert.Equal(30, setup.SleepTimeout);
			// Worked: "Asia" is stored as Location 3, and the first AutoContinue item as 0.
			Assert.Equal(3, setup.Location);
			Assert.Equal(0, setup.AutoContinue);
			// A new page shows the values the device now holds.
			SystemSetupControl reopened = new SystemSetupControl(device);
			Assert.Equal("30", Field<TextBox>(reopened, "tboSleepTimeout").Text);
			Assert.Equal("Asia", Field<ComboBox>(reopened, "cboLocation").Text);
		}

		[Fact]
		public void PaperHandlingAppliesChangesThatRefreshShows()
		{
			ClientDevice device = NewDevice();
			PaperHandlingControl page = new PaperHandlingControl(device);
			Assert.Equal("Letter", Field<ComboBox>(page, "comboBox_Tray1Size").Text);
			Assert.Equal("Long edge", Field<ComboBox>(page, "comboBox_Bind").Text);

			Field<ComboBox>(page, "comboBox_Tray1Size").SelectedItem = "Legal";
			Field<ComboBox>(page, "comboBox_Bind").SelectedItem = "Short edge";
			Field<ComboBox>(page, "comboBox_ManualFeed").SelectedItem = "On";
			Click(page, "btnApply_Click");

			Assert.Null(page.RetrieveError());
			PaperHandling handling = (PaperHandling)Read(device, "PaperHandling");
			// Legal is stored as Tray1Size 2, Short edge as Bind 2 and On as ManualFeed 1. Duplex
			// is not changed on the page and is expected to stay ON.
			Assert.Equal(2, handling.Tray1Size);
			Assert.Equal(2, handling.Bind);
			Assert.Equal(1, handling.ManualFeed);
			Assert.Equal((sbyte)AccessoryControl.DuplexMode.ON, handling.Duplex);
			page.RefreshSettings();
			Assert.Equal("Legal", Field<ComboBox>(page, "comboBox_Tray1Size").Text);
			Assert.Equal("Short edge", Field<ComboBox>(page, "comboBox_Bind").Text);
		}

		/// <summary>
		/// Runs the action while a timer closes the message boxes it shows; returns how many it closed.
		/// </summary>
		private static int BoxesClosed(Action action)
		{
			int closed = 0;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					// OpenForms is copied to a list first, because closing a form changes the
					// collection during the loop.
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
						if (form is OOVMessageBox) { closed++; form.DialogResult = DialogResult.OK; }
				};
				timer.Start();
				action();
			}
			return closed;
		}

		[Fact]
		public void PaperHandlingAppliesOnADeviceWithoutPaperOutHandlingOrTray1List()
		{
			EditPage("PaperHandling", "PaperOutTime", null);
			EditPage("PaperHandling", "PaperOutAction", null);
			EditPage("StaticTree", "Tray1SizeSupport", null);
			ClientDevice device = NewDevice();
			PaperHandlingControl page = new PaperHandlingControl(device);
			Control settings = Field<Control>(page, "pnlPaperHandlingSettings");
			// The height is taken after construction, once the missing rows have already been
			// removed.
			int height = settings.Height;

			Field<ComboBox>(page, "comboBox_Bind").SelectedItem = "Short edge";
			// Applying on this device must raise no message box at all.
			Assert.Equal(0, BoxesClosed(() => Click(page, "btnApply_Click")));

			Assert.Null(page.RetrieveError());
			Assert.Equal(2, ((PaperHandling)Read(device, "PaperHandling")).Bind);
			// Refresh after Apply takes no height off again for the rows already gone.
			Assert.Equal(height, settings.Height);
		}

		[Fact]
		public void PaperTypesApplyAModeAndRestoreTheDefaults()
		{
			ClientDevice device = NewDevice();
			PaperTypeControl page = new PaperTypeControl(device);
			Assert.Equal("Normal", Field<ComboBox>(page, "comboBox_Plain").Text);

			Field<ComboBox>(page, "comboBox_Plain").SelectedItem = "Heavy";
			Click(page, "oovButton_Apply_Click");

			Assert.Null(page.RetrieveError());
			// Heavy is stored as PlainPaperType 3, and a new page shows it.
			Assert.Equal(3, ((PaperTypes)Read(device, "PaperTypes")).PlainPaperType);
			Assert.Equal("Heavy", Field<ComboBox>(new PaperTypeControl(device), "comboBox_Plain").Text);

			// With Restore checked, Apply puts PlainPaperType back to 2, shows Normal and unchecks
			// Restore.
			Field<CheckBox>(page, "checkBox_Restore").Checked = true;
			Click(page, "oovButton_Apply_Click");

			Assert.Null(page.RetrieveError());
			Assert.Equal(2, ((PaperTypes)Read(device, "PaperTypes")).PlainPaperType);
			Assert.Equal("Normal", Field<ComboBox>(page, "comboBox_Plain").Text);
			Assert.False(Field<CheckBox>(page, "checkBox_Restore").Checked);
		}

		/// <summary>
		/// Asks the page to be left while a timer answers the message box it shows.
		/// </summary>
		private static bool LeaveAnswering(IPageSwitch page, DialogResult answer)
		{
			bool asked = false;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
						if (form is OOVMessageBox) { asked = true; form.DialogResult = answer; }
				};
				timer.Start();
				bool left = page.SwitchToNextPage();
				// Fails when no box appeared, so the page must have seen a change.
				Assert.True(asked);
				return left;
			}
		}

		[Fact]
		public void LeavingAChangedPageAsksFirst()
		{
			ClientDevice device = NewDevice();
			SystemSetupControl setup = new SystemSetupControl(device);
			PaperHandlingControl handling = new PaperHandlingControl(device);
			PaperTypeControl types = new PaperTypeControl(device);
			// An unchanged page is left without asking.
			Assert.True(setup.SwitchToNextPage());

			Field<TextBox>(setup, "tboSleepTimeout").Text = "31";
			Field<ComboBox>(handling, "comboBox_Tray1Size").SelectedItem = "A4";
			Field<ComboBox>(types, "comboBox_Light").SelectedItem = "Heavy";

			Assert.False(LeaveAnswering(setup, DialogResult.No));
			Assert.True(LeaveAnswering(setup, DialogResult.Yes));
			Assert.False(LeaveAnswering(handling, DialogResult.No));
			Assert.True(LeaveAnswering(types, DialogResult.Yes));
			// SleepTimeout is still 15 after leaving with Yes, so leaving does not apply the edit
			// to 31.
			Assert.Equal(15, ((SystemSetup)Read(device, "SystemSetup")).SleepTimeout);
		}

		/// <summary>
		/// A device whose connection records what is posted to it.
		/// </summary>
		private ClientDevice RecordingDevice(out List<string> requests)
		{
			ClientDevice device = NewDevice();
			// The connection gives the scripted empty 200 response and keeps the raw text of each
			// request in Requests.
			DeviceHttpTests.ScriptedConnection connection = new DeviceHttpTests.ScriptedConnection("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n");
			device["DeviceConnection"] = connection;
			device["DynamicDeviceXML"] = new DynamicData(device);
			requests = connection.Requests;
			return device;
		}

		public class DuplexSetting
		{
			/// <summary>
			/// An enum field, posted by its name as Duplex=ON.
			/// </summary>
			public AccessoryControl.DuplexMode Duplex = AccessoryControl.DuplexMode.ON;
		}

		[Fact]
		public void PostedPairsFollowThePageObject()
		{
			List<string> requests;
			ClientDevice device = RecordingDevice(out requests);
			// RetSpecified false leaves Ret out of the post even though it has a value, while
			// ResolutionSpecified true sends Resolution.
			PrintQuality quality = new PrintQuality { Resolution = 2, ResolutionSpecified = true, Ret = 1, RetSpecified = false,
				Calibration = new Calibration { CalibrateTimer = 24 } };
			string error;

			// With true, the nested Calibration's CalibrateTimer is posted; with false it is not,
			// while top-level values still are.
			Assert.True(AppUtilities.SetDynamicXMLElements(device, quality, true, out error));
			Assert.True(AppUtilities.SetDynamicXMLElements(device, quality, false, out error));
			Assert.True(AppUtilities.SetDynamicXMLElements(device, new DuplexSetting(), true, out error));

			// Joining all request text and splitting on "POST " gives one piece per request, each
			// starting with its path.
			string[] posts = string.Join("", requests).Split(new[] { "POST " }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(3, posts.Length);
			Assert.StartsWith("/ssi/xml_config.html", posts[0]);
			Assert.Contains("Resolution=2&", posts[0]);
			Assert.DoesNotContain("Ret=", posts[0]);
			Assert.Contains("CalibrateTimer=24&", posts[0]);
			Assert.Contains("Resolution=2&", posts[1]);
			Assert.DoesNotContain("CalibrateTimer", posts[1]);
			Assert.Contains("Duplex=ON&", posts[2]);
		}

		[Fact]
		public void LongPostsAreSplitByTheConnectionBufferSize()
		{
			List<string> requests;
			ClientDevice device = RecordingDevice(out requests);
			NameValueCollection values = new NameValueCollection();
			foreach (string name in new[] { "First", "Second", "Third" })
				values[name] = new string(name[0], 1500);
			string error;

			Assert.True(AppUtilities.SetDynamicElements(device, values, out error));

			string[] posts = string.Join("", requests).Split(new[] { "POST " }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(2, posts.Length);
			Assert.Contains("First=F", posts[0]);
			Assert.Contains("Second=S", posts[0]);
			Assert.Contains("Third=T", posts[1]);
			Assert.DoesNotContain("Third", posts[0]);
		}
	}

}
