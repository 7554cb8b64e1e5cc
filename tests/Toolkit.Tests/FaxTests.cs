using System;
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.Reflection;
using EventInfo = Toolkit.DeviceEnumeration.EventInfo;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Xml;
using Device.StandIn;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;
using Toolkit.TeldeDex;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// Fax receive and fax logs on a stand-in device answering from a fresh copy of its pages: the
	/// notification handler, the upload of the received fax, the fax log kept on the PC, its pages
	/// and the scrubber. Each test has a port of its own, so its stored fax data is its own too.
	/// </summary>
	public class FaxTests : IDisposable
	{
		/// <summary>
		/// Shared by every test in the process, so each Touch gives a write time one minute later
		/// than the one before: the first call sets 2001-01-01 00:01, the second 00:02.
		/// </summary>
		private static int _stamp;
		private readonly string _pages;
		private readonly string _productDir;
		/// <summary>
		/// May be null; SetEnvironmentVariable with null then removes the variable again in
		/// Dispose.
		/// </summary>
		private readonly string _oldPages;
		/// <summary>
		/// Eight hex digits of a GUID, such as "FAX1a2b3c4d"; Dispose finds this test's files next
		/// to the fax log folder by this text in their names.
		/// </summary>
		private readonly string _port = "FAX" + Guid.NewGuid().ToString("N").Substring(0, 8);
		/// <summary>
		/// Set by the first call to Polled and cleaned up in Dispose; stays null in tests that
		/// build no device, such as the scrubber tests.
		/// </summary>
		private ClientDevice _device;

		public FaxTests()
		{
			_oldPages = Environment.GetEnvironmentVariable("DEVICE_PAGES");
			string source = EmbeddedWebServer.PagesDirectory;
			_pages = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"));
			foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
			{
				// The remainder after the source path keeps its leading separator, so plain
				// concatenation works: "…\pages\RCV_FAX\0004\2.png" becomes _pages +
				// "\RCV_FAX\0004\2.png".
				string target = _pages + file.Substring(source.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
				Touch(target);
			}
			// Set only after the copy is complete, so any device built later reads the copy and
			// never the shared source pages.
			Environment.SetEnvironmentVariable("DEVICE_PAGES", _pages);

			_productDir = StandInProduct.CopyTo(Path.Combine(Path.GetTempPath(), "VL2600-" + Guid.NewGuid().ToString("N")));
		}

		public void Dispose()
		{
			// Without a device there is no fax log folder or upload to undo, only the page and
			// product copies.
			if (_device != null)
			{
				FaxLogProcessor flp = (FaxLogProcessor)_device["FaxLogProcessor"];
				// Read first because the folder and its siblings are deleted after upload and
				// polling are stopped.
				string folder = flp.FaxLogFolder;
				((IncomingFaxFactory)_device["FaxReceive"]).TurnOffFaxUpload();
				flp.SetFaxLogPollingState(false);
				Directory.Delete(folder, true);
				// Catches both the stored log file, named with the port and ending in _FaxLog.bin,
				// and any directory carrying the port; files and directories need different delete
				// calls.
				foreach (string file in Directory.GetFileSystemEntries(Path.GetDirectoryName(folder), "*" + _port + "*"))
					if (File.Exists(file)) File.Delete(file); else Directory.Delete(file, true);
			}
			Environment.SetEnvironmentVariable("DEVICE_PAGES", _oldPages);
			Directory.Delete(_pages, true);
			Directory.Delete(_productDir, true);
		}

		private static void Touch(string file)
		{
			File.SetLastWriteTimeUtc(file, new DateTime(2001, 1, 1).AddMinutes(++_stamp));
		}

		private ClientDevice NewDevice()
		{
			// The port is the device address, so each test's device, stored log and events are
			// keyed apart from other tests.
			ClientDevice device = new ClientDevice(_productDir, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Vellora VL2600 MFP", _port));
			device.Add("ViewProcessor", new ViewProcessor(device, "Vellora VL2600 MFP (" + _port + ")"));
			return Polled(device);
		}

		/// <summary>
		/// The device's notification handler polls only when the test calls Poll, not on its timer.
		/// </summary>
		private ClientDevice Polled(ClientDevice device)
		{
			// Replaced on every device, including one taken from a DeviceEnumList, so no test
			// depends on the handler's own timer.
			device["DeviceNotificationsHandler"] = new DeviceNotificationsHandler(device, 3600);
			// Later devices of the same test, such as the one built to reread the stored log, are
			// not kept; Dispose cleans up through the first.
			if (_device == null)
				_device = device;
			return device;
		}

		/// <summary>Edits an element of a device page file (the first of that name).</summary>
		private void EditPage(string page, string element, string value)
		{
			string file = Path.Combine(_pages, page + ".xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// Changes only the first match anywhere in the document; a name that does not occur
			// makes SelectSingleNode return null and this line throw.
			doc.SelectSingleNode("//" + element).InnerText = value;
			doc.Save(file);
			// Saved and then touched, so the file's write time moves past every earlier edit.
			Touch(file);
		}

		/// <summary>Adds a received fax to the device's fax log.</summary>
		private void AddLogEntry(string id, string timeDate)
		{
			string file = Path.Combine(_pages, "FaxLog.xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// Appended last under the root; the time uses the log's yyyyMMddHHmmss form, such as
			// "20261213101500", which the tests later search the PC's log for.
			XmlElement entry = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("FaxLogEntry"));
			entry.SetAttribute("EntryID", id);
			foreach (string[] field in new string[][] { new[] { "Type", "2" }, new[] { "TimeDate", timeDate }, new[] { "NumPages", "1" }, new[] { "FaxNumber", "5550100" }, new[] { "ResultCode", "0" } })
				entry.AppendChild(doc.CreateElement(field[0])).InnerText = field[1];
			doc.Save(file);
			Touch(file);
		}

		/// <summary>
		/// Keeps every event it is handed, in order, so a test can count notifications and inspect
		/// the latest one.
		/// </summary>
		private class Listener : IDeviceNotificationEventListener
		{
			public ArrayList Events = new ArrayList();

			public void OnDeviceNotificationEvent(EventInfo notificationEvent)
			{
				Events.Add(notificationEvent);
			}
		}

		/// <summary>
		/// Records the address of each master switch callback; one test expects exactly one, for
		/// its own port, when fax log polling is turned off.
		/// </summary>
		private class MasterSwitchRecorder : IMasterSwitch
		{
			public ArrayList Devices = new ArrayList();

			public void MasterSwitchCallBack(object sender, DevicePollingEventArgs e)
			{
				Devices.Add(e.DeviceAddress);
			}
		}

		// The fax tasks page of a polled device, with the modules the program starts for it.
		private FaxTasksControl FaxTasksPage(DeviceEnumList devices, out FaxLogPollingSwitch pollingSwitch)
		{
			// Initialized before the device is added, which is the order the program uses for the
			// enumeration module.
			devices.InitializeModule(new Hashtable());
			devices.AddClientDevice(_productDir, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Fax test " + _port, _port));
			ClientDevice device = Polled(devices[_port]);
			Hashtable modules = new Hashtable();
			modules["Enumeration"] = devices;
			modules["MasterPollingSwitch"] = new DevicePollingMasterSwitchManager();
			pollingSwitch = new FaxLogPollingSwitch();
			// Each module goes into the table only after its own InitializeModule, so a module
			// initialized later finds every module added before it.
			pollingSwitch.InitializeModule(modules);
			modules["FaxLogPollingSwitch"] = pollingSwitch;
			FaxReceiveSettingsModule receiveSettings = new FaxReceiveSettingsModule();
			receiveSettings.InitializeModule(modules);
			modules["FaxReceiveSettings"] = receiveSettings;
			return new FaxTasksControl(device, modules);
		}

		// Chooses a receive mode on the fax tasks page and applies it.
		private static void Apply(FaxTasksControl page, string radioButton)
		{
			BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
			((RadioButton)typeof(FaxTasksControl).GetField(radioButton, any).GetValue(page)).Checked = true;
			// The handler gets a null sender, as Click does in the phone book tests.
			typeof(FaxTasksControl).GetMethod("applyButton_Click", any).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Depth-first over the control tree, returning the first DataGrid's source; the cast
		/// throws if that source is not a DataView, and null means no grid was found.
		/// </summary>
		private static DataView Rows(Control page)
		{
			foreach (Control child in page.Controls)
			{
				DataGrid grid = child as DataGrid;
				if (grid != null)
					return (DataView)grid.DataSource;
				DataView inner = Rows(child);
				if (inner != null)
					return inner;
			}
			return null;
		}

		[Fact]
		public void ReceivedFaxIsFetchedConvertedSavedAndTakenOffTheDevice()
		{
			string prefs = Path.Combine(_pages, "prefs.xml");
			// Points ScanAppName at scan.exe beside the test assembly; Preferences.Load makes it
			// global for the rest of the process.
			File.WriteAllText(prefs, "<Preferences><ValueList><Value name=\"ScanAppName\">" +
				Path.Combine(Path.GetDirectoryName(typeof(FaxTests).Assembly.Location), "scan.exe") + "</Value></ValueList></Preferences>");
			Preferences.Load(prefs);
			ClientDevice device = NewDevice();
			IncomingFaxFactory factory = (IncomingFaxFactory)device["FaxReceive"];
			FaxUploadedEventArgs uploaded = null;
			factory.FaxUploaded += delegate(object sender, FaxUploadedEventArgs e) { uploaded = e; };

			// The host ID takes the form computer name, underscore, port, the same value the fax
			// tasks test reads back as FaxMasterHostID.
			Assert.True(factory.InitializeFaxUpload(AppUtilities.ComputerName + "_" + _port));
			((DeviceNotificationsHandler)device["DeviceNotificationsHandler"]).Poll();

			// The received fax is filed under its device log entry ID, here 4.
			string folder = Path.Combine(Path.Combine(((FaxLogProcessor)device["FaxLogProcessor"]).FaxLogFolder, "received"), "4");
			// Page 2 is kept as the base64 of the device's PNG inside a Data element of faxPage2.
			Assert.Contains("<Data>" + Convert.ToBase64String(File.ReadAllBytes(Path.Combine(_pages, "RCV_FAX/0004/2.png"))) + "</Data>",
				File.ReadAllText(Path.Combine(folder, "faxPage2")));
			Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(folder, "faxPage.pdf")));
			Assert.Equal("4", uploaded.UploadedEntry.DeviceFaxLogID);
			Assert.Equal("faxPage.pdf", uploaded.UploadedEntry.FileName);
			Assert.Equal("20261212082712", uploaded.UploadedEntry.TimeDate);
			string error;
			// An empty NewFax list on the device shows the fax was taken off it after the upload.
			Assert.Empty(((FaxUploadList)AppUtilities.GetDynamicObject(device, "FaxUploadList", out error)).NewFax);
		}

		[Fact]
		public void NotificationIsRaisedOnlyWhenTheDeviceStateChanges()
		{
			ClientDevice device = NewDevice();
			DeviceNotificationsHandler handler = (DeviceNotificationsHandler)device["DeviceNotificationsHandler"];
			Listener listener = new Listener();
			handler.AddDeviceNotificationEventDelegate(listener, EventName.FaxMasterHostIDChangedNotification);

			// The first poll reports the starting host ID and the second finds no change, so
			// together they raise exactly one event.
			handler.Poll();
			handler.Poll();
			Assert.Single(listener.Events);

			EditPage("FaxTasks", "FaxMasterHostID", "OTHERPC_" + _port);
			handler.Poll();
			handler.Poll();
			Assert.Equal(2, listener.Events.Count);
			EventInfo changed = (EventInfo)listener.Events[1];
			Assert.Equal("OTHERPC_" + _port, changed.NewValue);
			Assert.Equal(_port, changed.DeviceAddress);

			handler.RemoveDeviceNotificationEventDelegate(listener, EventName.FaxMasterHostIDChangedNotification);
			EditPage("FaxTasks", "FaxMasterHostID", "THIRDPC_" + _port);
			// After the delegate is removed, a real change reaches the listener no more.
			handler.Poll();
			Assert.Equal(2, listener.Events.Count);
		}

		[Fact]
		public void FaxLogPollingSwitchTurnsTheLogNotificationOnAndOff()
		{
			DeviceEnumList devices = new DeviceEnumList();
			devices.AddClientDevice(_productDir, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Fax test " + _port, _port));
			ClientDevice device = Polled(devices[_port]);
			DevicePollingMasterSwitchManager master = new DevicePollingMasterSwitchManager();
			MasterSwitchRecorder recorder = new MasterSwitchRecorder();
			master.Register(_port, recorder);
			FaxLogPollingSwitch pollingSwitch = new FaxLogPollingSwitch();
			Hashtable modules = new Hashtable();
			modules["Enumeration"] = devices;
			modules["MasterPollingSwitch"] = master;
			pollingSwitch.InitializeModule(modules);
			FaxLogProcessor flp = (FaxLogProcessor)device["FaxLogProcessor"];
			DeviceNotificationsHandler handler = (DeviceNotificationsHandler)device["DeviceNotificationsHandler"];

			// Turning polling on lets the next Poll copy entry 5 into the PC's log; after it is
			// turned off, entry 6 stays out.
			pollingSwitch.SetPollingState(_port, true);
			Assert.True(flp.IsFaxLogPollingTurnedOn());
			AddLogEntry("5", "20261213101500");
			handler.Poll();
			Assert.True(flp.GetFaxLog(false).Contains("20261213101500"));

			pollingSwitch.SetPollingState(_port, false);
			Assert.False(flp.IsFaxLogPollingTurnedOn());
			// Exactly one master switch callback, for this port, came from turning polling off.
			Assert.Equal(new object[] { _port }, recorder.Devices.ToArray());
			AddLogEntry("6", "20261213111500");
			handler.Poll();
			Assert.False(flp.GetFaxLog(false).Contains("20261213111500"));
		}

		[Fact]
		public void FaxTasksPageTurnsReceiveToPCOnAndTheMasterSwitchTurnsItOff()
		{
			DeviceEnumList devices = new DeviceEnumList();
			FaxLogPollingSwitch pollingSwitch;
			FaxTasksControl page = FaxTasksPage(devices, out pollingSwitch);
			ClientDevice device = devices[_port];

			Apply(page, "rbReceiveFaxes");

			string error;
			EWS.Xml.FaxTasks tasks = (EWS.Xml.FaxTasks)AppUtilities.GetDynamicObject(device, "FaxTasks", out error);
			Assert.Null(page.RetrieveError());
			Assert.True(tasks.ReceiveToPC);
			Assert.Equal(AppUtilities.ComputerName + "_" + _port, tasks.FaxMasterHostID);
			Assert.True(((FaxLogProcessor)device["FaxLogProcessor"]).IsFaxLogPollingTurnedOn());

			// The master switch turning polling off also clears ReceiveToPC and empties the host
			// ID on the device.
			pollingSwitch.SetPollingState(_port, false);
			tasks = (EWS.Xml.FaxTasks)AppUtilities.GetDynamicObject(device, "FaxTasks", out error);
			Assert.False(tasks.ReceiveToPC);
			Assert.Equal("", tasks.FaxMasterHostID);
			devices.ShutDown();
		}

		[Fact]
		public void FaxTasksPageTurningReceiveToPCOffStopsTheFaxLogPolling()
		{
			DeviceEnumList devices = new DeviceEnumList();
			FaxLogPollingSwitch pollingSwitch;
			FaxTasksControl page = FaxTasksPage(devices, out pollingSwitch);
			ClientDevice device = devices[_port];
			FaxLogProcessor flp = (FaxLogProcessor)device["FaxLogProcessor"];

			Apply(page, "rbReceiveFaxes");
			Assert.True(flp.IsFaxLogPollingTurnedOn());

			Apply(page, "rbPrintFaxes");

			string error;
			Assert.Null(page.RetrieveError());
			Assert.False(((EWS.Xml.FaxTasks)AppUtilities.GetDynamicObject(device, "FaxTasks", out error)).ReceiveToPC);
			Assert.False(flp.IsFaxLogPollingTurnedOn());
			devices.ShutDown();
		}

		[Fact]
		public void StoredFaxLogMergesWithTheDeviceLogWithoutDuplicates()
		{
			ClientDevice device = NewDevice();
			FaxLogProcessor flp = (FaxLogProcessor)device["FaxLogProcessor"];
			// The stored log is keyed by TimeDate; the device log starts with four entries.
			Assert.Equal(4, flp.GetFaxLog(true).Count);
			flp.AddFaxLogEntry(new FaxLogEntry("4", "/faxes/4/", "faxPage.pdf", "Receive", null, 2, null, null, false, null, null, "PC_" + _port, null, _port));
			flp.SetFaxLogEntryAsRead("4");

			AddLogEntry("5", "20261213101500");
			// A second device on the same port reads the stored log back and merges it with the
			// device log, now five entries: the stored file reference and read flag survive, and
			// the fax number comes from the device.
			FaxLogProcessor again = (FaxLogProcessor)NewDevice()["FaxLogProcessor"];
			Hashtable log = again.GetFaxLog(true);

			Assert.Equal(5, log.Count);
			FaxLogEntry stored = (FaxLogEntry)log["20261212082712"];
			Assert.Equal("/faxes/4/", stored.FileReference);
			Assert.True(stored.FaxReadFlag);
			Assert.Equal("5550199", stored.FaxNumber);

			// a stored log that holds a type the log does not keep is not read
			string file = Directory.GetFiles(Path.GetDirectoryName(flp.FaxLogFolder), "*" + _port + "_FaxLog.bin")[0];
			Hashtable other = new Hashtable();
			other["20261212082712"] = stored;
			other["link"] = new Uri("http://localhost/");
			using (FileStream stream = File.Create(file))
				new SoapFormatter().Serialize(stream, other);
			log = ((FaxLogProcessor)NewDevice()["FaxLogProcessor"]).GetFaxLog(true);
			Assert.Equal(5, log.Count);
			Assert.False(((FaxLogEntry)log["20261212082712"]).FaxReadFlag);
		}

		[Fact]
		public void UploadedFaxIsNotLoggedWhileTheDeviceLogCannotBeRead()
		{
			// With FaxLog.xml gone the device log cannot be read, so the entry is refused, null is
			// returned and LastError is set.
			File.Delete(Path.Combine(_pages, "FaxLog.xml"));
			FaxLogProcessor flp = (FaxLogProcessor)NewDevice()["FaxLogProcessor"];

			Assert.Null(flp.AddFaxLogEntry(new FaxLogEntry("4", "/faxes/4/", "faxPage.pdf", "Receive", null, 2, null, null, false, null, null, null, null, _port)));
			Assert.NotNull(flp.LastError);
		}

		[Fact]
		public void ScrubberDropsTheDataOfEntriesOlderThanTheDayLimit()
		{
			string folder = Path.Combine(Path.GetTempPath(), "faxdata-" + Guid.NewGuid().ToString("N"));
			Hashtable log = new Hashtable();
			// Ten and two days old against a day limit of seven: only the first crosses it.
			string old = DateTime.Today.AddDays(-10).ToString("yyyyMMdd") + "080000";
			string recent = DateTime.Today.AddDays(-2).ToString("yyyyMMdd") + "080000";
			foreach (string timeDate in new string[] { old, recent })
			{
				string dir = Path.Combine(Path.Combine(folder, "received"), timeDate) + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(dir);
				File.WriteAllText(dir + "faxPage1", "page");
				log[timeDate] = new FaxLogEntry(timeDate, dir, "faxPage.pdf", "Receive", timeDate, 1, null, "0", false, null, null, null, null, _port);
			}

			new LogDataScrubber(7, 0, folder, "pdf").DeleteOldFaxLogData(log);

			Assert.Null(((FaxLogEntry)log[old]).FileReference);
			Assert.False(Directory.Exists(Path.Combine(Path.Combine(folder, "received"), old)));
			Assert.True(File.Exists(((FaxLogEntry)log[recent]).FileReference + "faxPage1"));
			Directory.Delete(folder, true);
		}

		[Fact]
		public void ScrubberDropsTheOldestDataUntilUnderTheSizeLimit()
		{
			string folder = Path.Combine(Path.GetTempPath(), "faxdata-" + Guid.NewGuid().ToString("N"));
			Hashtable log = new Hashtable();
			string[] times = { "20261201080000", "20261205080000", "20261210080000" };
			foreach (string timeDate in times)
			{
				string dir = Path.Combine(Path.Combine(folder, "received"), timeDate) + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(dir);
				// Three 400 KB files make 1200 KB; the test expects only the oldest to be dropped,
				// which leaves 800 KB.
				File.WriteAllBytes(dir + "faxPage.pdf", new byte[400 * 1024]);
				log[timeDate] = new FaxLogEntry(timeDate, dir, "faxPage.pdf", "Receive", timeDate, 1, null, "0", false, null, null, null, null, _port);
			}

			new LogDataScrubber(0, 1, folder, "pdf").DeleteOldFaxLogData(log);

			Assert.Null(((FaxLogEntry)log[times[0]]).FileReference);
			Assert.NotNull(((FaxLogEntry)log[times[1]]).FileReference);
			Assert.NotNull(((FaxLogEntry)log[times[2]]).FileReference);
			Directory.Delete(folder, true);
		}

		[Fact]
		public void LoweredDayLimitOnTheScrubberPageDropsTheOldReceivedFax()
		{
			ClientDevice device = NewDevice();
			FaxLogProcessor flp = (FaxLogProcessor)device["FaxLogProcessor"];
			flp.GetFaxLog(true);
			string folder = Path.Combine(Path.Combine(flp.FaxLogFolder, "received"), "2") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(folder);
			File.WriteAllText(folder + "faxPage1", "page");
			flp.AddFaxLogEntry(new FaxLogEntry("2", folder, "faxPage.pdf", "Receive", null, 2, null, null, false, null, null, null, null, _port));
			FaxScrubberControl page = new FaxScrubberControl(device);
			BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;

			((CheckBox)typeof(FaxScrubberControl).GetField("numDaysCheckBox", any).GetValue(page)).Checked = true;
			((TextBox)typeof(FaxScrubberControl).GetField("numDaysTextBox", any).GetValue(page)).Text = "1";
			typeof(FaxScrubberControl).GetMethod("applyButton_Click", any).Invoke(page, new object[] { null, EventArgs.Empty });

			// The page removes the data off the calling thread, so the test waits up to 50 × 100
			// ms = 5 s for the folder to go.
			for (int wait = 0; wait < 50 && Directory.Exists(folder); wait++)
				System.Threading.Thread.Sleep(100);
			Assert.False(Directory.Exists(folder));
			Assert.Equal(1, flp.ScrubberLimits.m_numDays);
			// Puts the limits back to 0 and 0 after the page changed them.
			flp.SetScrubberLimits(0, 0);
		}

		[Fact]
		public void SendLogShowsTheSentFaxesOfTheDevice()
		{
			FaxSendLogControl page = new FaxSendLogControl(NewDevice(), new Hashtable());

			Assert.Null(page.RetrieveError());
			DataView rows = Rows(page);
			Assert.Equal(2, rows.Count);
			// Rows come newest first, so row 0 is the most recent send.
			Assert.Equal("5550163", rows[0]["FaxNumber"]);   // newest first
			Assert.Equal("Busy", rows[0]["Result"]);
		}

		[Fact]
		public void SendLogPrintsItsRowsUnderTheirHeaders()
		{
			FaxSendLogControl page = new FaxSendLogControl(NewDevice(), new Hashtable());
			BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
			Func<string, object> field = name => typeof(FaxSendLogControl).GetField(name, any).GetValue(page);
			// what the print dialog's OK sets up before the document prints
			DataGridPrinter printer = new DataGridPrinter((DataGrid)field("dataFaxSendLog"), (PrintDocument)field("printDocument"),
				(DataGridTableStyle)field("dataGridTableStyleSendLog"), (DataTable)field("faxSendLogTable"), null);
			typeof(FaxSendLogControl).GetField("m_dataGridPrinter", any).SetValue(page, printer);

			int pages;
			string text = Printout.Text((PrintDocument)field("printDocument"), out pages);

			Assert.Equal(1, pages);
			Assert.Matches(@"\s3\s+5550163\s+1\s+Busy\s", text);
			Assert.Matches(@"\s1\s+5550117\s+3\s+OK\s", text);
		}

		[Fact]
		public void ReceiveLogShowsTheReceivedFaxesWithALinkToTheSavedFax()
		{
			ClientDevice device = NewDevice();
			FaxLogProcessor flp = (FaxLogProcessor)device["FaxLogProcessor"];
			string saved = Path.Combine(Path.GetTempPath(), "fax-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(saved);
			File.WriteAllText(saved + "faxPage.pdf", "%PDF-1.4");
			flp.GetFaxLog(true);
			flp.AddFaxLogEntry(new FaxLogEntry("4", saved, "faxPage.pdf", "Receive", null, 2, null, null, false, null, null, null, null, _port));

			FaxReceiveLogControl page = new FaxReceiveLogControl(device, new Hashtable());

			Assert.Null(page.RetrieveError());
			DataView rows = Rows(page);
			Assert.Equal(2, rows.Count);
			// Only the entry added with a saved folder gets a path; the device entry with none
			// shows an empty string.
			Assert.Equal(saved + "faxPage.pdf", rows[0]["FaxDataPath"]);
			Assert.Equal("", rows[1]["FaxDataPath"]);
			Directory.Delete(saved, true);
		}
	}
}
