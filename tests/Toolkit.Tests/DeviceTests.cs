/*
 * Builds ClientDevice objects on a temporary copy of the product folder made by StandInProduct,
 * and checks what they read over the connection chosen by the device map. The constructor makes
 * the copy and deletes VL2600_StandIn.xml from it. Dispose deletes the copy and clears the static
 * EmbeddedWebServer.Offline, which some tests set. Tests that change device settings start from
 * FactoryDevice, which posts RestoreFactorySettings first, so results do not depend on what
 * earlier tests posted. The page tests find WinForms controls by name and compare their text and
 * layout.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Device.StandIn;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml.Static;
using Toolkit.Streams;
using Toolkit.TeldeDex;
using Toolkit.XML;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// Devices found from the printer list and read over their connection, with the device
	/// stand-in answering on the port.
	/// </summary>
	public class DeviceTests : IDisposable
	{
		private const string Driver = "Vellora VL2600 Series PCL 6";
		private readonly string _productDir;

		public DeviceTests()
		{
			// A copy of the product folder whose device map can be changed by a test; by default
			// it is the stand-in's map.
			_productDir = StandInProduct.CopyTo(Path.Combine(Path.GetTempPath(), "VL2600-" + Guid.NewGuid().ToString("N")));
			File.Delete(Path.Combine(_productDir, "VL2600_StandIn.xml"));
		}

		public void Dispose()
		{
			// Offline is static, so it is cleared even when a test fails while the device is
			// offline. Otherwise the flag would carry into later tests.
			EmbeddedWebServer.Offline = false;
			Directory.Delete(_productDir, true);
		}

		private ClientDevice NewDevice()
		{
			return new ClientDevice(_productDir, new DeviceInfo("VL2600", Driver, "Vellora VL2600 MFP", "USB001"));
		}

		/// <summary>
		/// A device whose stand-in has dropped what other tests posted to it: its pages are as
		/// their files hold them.
		/// </summary>
		private ClientDevice FactoryDevice()
		{
			ClientDevice device = NewDevice();
			NameValueCollection restore = new NameValueCollection();
			restore["RestoreFactorySettings"] = "1";
			string error;
			// Fails the test if the restore post is not accepted. The error text is not used.
			Assert.True(AppUtilities.SetDynamicElements(device, restore, out error));
			return device;
		}

		private string ProductPage()
		{
			return File.ReadAllText(Path.Combine(EmbeddedWebServer.PagesDirectory, "ProductInformation.xml"));
		}

		[Fact]
		public void DeviceReadsItsProductInformationFromTheDevice()
		{
			ClientDevice device = NewDevice();

			// Under the unchanged map, the connection the device built is a USB bulk connection.
			Assert.IsType<USBBulkDeviceConnection>(device["DeviceConnection"]);
			// The page in the pages folder must carry the model the device reported. This ties
			// device.Model to what was actually read.
			Assert.Contains("<ProductName>" + device.Model + "</ProductName>", ProductPage());
			Assert.True(device.HasDeviceEstablishedConnection);
		}

		[Fact]
		public void OnlyPrintersWithAListedDriverBecomeDevices()
		{
			DeviceEnumList list = new DeviceEnumList();

			// list[false].Count is 1 because only the printer on USB001 has the listed driver. The
			// printer on LPT1: gets no entry.
			Assert.Equal(1, list[false].Count);
			Assert.Equal(Driver, list["USB001"].DriverName);
			Assert.Null(list["LPT1:"]);
		}

		[Fact]
		public void APrinterUninstalledFromAPortLeavesTheOtherPrinterOnThatPort()
		{
			// Win32_Printer.txt sits beside the assembly of ManagementObjectSearcher, and the test
			// edits it to change the printer list. The original rows are written back in finally.
			string table = Path.Combine(Path.GetDirectoryName(typeof(System.Management.ManagementObjectSearcher).Assembly.Location), "Win32_Printer.txt");
			string rows = File.ReadAllText(table);
			string first = "Vellora VL2600 MFP|" + Driver + "|USB001", second = "Vellora VL2600 MFP (Copy 1)|" + Driver + "|USB001";
			try
			{
				// The list is built while two printers share USB001. The first printer is then
				// removed, so the refresh finds only the copy.
				File.WriteAllText(table, rows.Replace(first, first + "\n" + second));
				DeviceEnumList list = new DeviceEnumList();
				File.WriteAllText(table, rows.Replace(first, second));

				Assert.True(list.RefreshDeviceList());
				Assert.Equal("Vellora VL2600 MFP (Copy 1)", list["USB001"].deviceInfo.PrinterName);
			}
			finally
			{
				File.WriteAllText(table, rows);
			}
		}

		[Fact]
		public void ConnectionTypeChoosesTheConnection()
		{
			string map = Path.Combine(_productDir, "VL2600.xml");
			// Switching the connection type in the map from usb to file makes the device read
			// dev/ProductInformation.xml in the product folder. Model therefore comes from that
			// file.
			File.WriteAllText(map, File.ReadAllText(map).Replace(">usb<", ">file<"));
			Directory.CreateDirectory(Path.Combine(_productDir, "dev"));
			File.WriteAllText(Path.Combine(_productDir, "dev", "ProductInformation.xml"),
				"<ProductInformation><ProductName>From File</ProductName></ProductInformation>");

			ClientDevice device = NewDevice();

			Assert.IsType<FileDeviceConnection>(device["DeviceConnection"]);
			Assert.Equal("From File", device.Model);
		}

		[Fact]
		public void DeviceDataMadeBeforeItsConnectionCannotRead()
		{
			// The connection list moved behind the object list: DynamicDeviceXML is made while
			// there is no DeviceConnection yet.
			string map = Path.Combine(_productDir, "VL2600.xml");
			string text = File.ReadAllText(map);
			int start = text.IndexOf("<ConnectionList>");
			int end = text.IndexOf("</ConnectionList>") + "</ConnectionList>".Length;
			string connections = text.Substring(start, end - start);
			// Moves the whole ConnectionList block to just before </DeviceMap>, after the object
			// list.
			text = text.Remove(start, end - start).Replace("</DeviceMap>", connections + "</DeviceMap>");
			File.WriteAllText(map, text);

			ClientDevice device = NewDevice();

			// Nothing could be read, so Model stays the name given as the first DeviceInfo
			// argument.
			Assert.Equal("VL2600", device.Model);
			Assert.False(device.HasDeviceEstablishedConnection);
		}

		[Fact]
		public void OfflineDeviceIsPolledUntilItAnswersAgain()
		{
			ClientDevice device = NewDevice();
			DynamicData data = (DynamicData)device["DynamicDeviceXML"];
			ManualResetEvent back = new ManualResetEvent(false);
			// The event is awaited rather than checked at once, because DeviceConnected is raised
			// only when the device answers again after going offline.
			data.DeviceConnected += delegate { back.Set(); };
			string error;

			EmbeddedWebServer.Offline = true;
			Assert.Null(AppUtilities.GetDynamicObject(device, "ProductInformation", out error));
			Assert.Equal("904", error);
			Assert.False(data.DidDeviceConnect);

			EmbeddedWebServer.Offline = false;
			// Waits up to 15 seconds for the device to be seen again after Offline is cleared.
			Assert.True(back.WaitOne(15000));
			Assert.True(data.DidDeviceConnect);
			Assert.IsType<ProductInformation>(AppUtilities.GetDynamicObject(device, "ProductInformation", out error));
		}

		private static Control Find(Control page, string name)
		{
			Control[] found = page.Controls.Find(name, true);
			// Searches nested controls too. It returns null when no control has the name, so a
			// missing label fails at its first use.
			return found.Length > 0 ? found[0] : null;
		}

		[Fact]
		public void DefaultPageShowsTheDeviceStatusAndItsGauges()
		{
			ClientDevice device = FactoryDevice();
			ViewProcessor view = new ViewProcessor(device, "Vellora VL2600 MFP (USB001)");
			device.Add("ViewProcessor", view);
			Assert.True(view.InitializeView(device.ModelName));

			DeviceStatusControl page = Assert.IsType<DeviceStatusControl>(view.GetPageObject("DefaultPage"));

			Assert.Null(page.RetrieveError());
			// Two status codes (ready, toner low) fill the first and third line; the middle one is hidden.
			Assert.Equal("Ready", Find(page, "lblStatusMsg1").Text);
			Assert.Equal("Toner low", Find(page, "lblStatusMsg3").Text);
			Assert.False(Find(page, "lblStatusMsg2").Visible);
			// The magenta bar's height is 8% of its border panel, truncated to an int; for
			// example, a border of 150 gives a label height of 12.
			Assert.Equal((int)(Find(page, "pnlMagentaBorder").Height * 8 / 100m), Find(page, "lblMagenta").Height);
			Assert.Equal("VL26-M", Find(page, "lblDynMagentaPartNo").Text);

			// The supplies table: below its header row, one row a cartridge in the code's order,
			// each value in its cartridge's row and under its header.
			int below = Find(page, "lblColorHeader").Bottom;
			// The array order is the row order the table must have. below moves down by each row,
			// so rows may not overlap or swap places.
			foreach (string colour in new[] { "Black", "Magenta", "Yellow", "Cyan" })
			{
				Control name = Find(page, "lbl" + colour + "Text");
				Assert.True(name.Top >= below, colour);
				Assert.Equal(Find(page, "lblColorHeader").Left, name.Left);
				below = name.Bottom;
				string[,] cells = { { "lblDyn" + colour + "Toner", "lblPercentRemaining" },
					{ "lblDynApprox" + colour + "PagesRemain", "lblApproxPagesRemain" }, { "lblDyn" + colour + "PartNo", "lblPartNo" } };
				for (int i = 0; i < 3; i++)
				{
					// Each value must share its colour row's top edge and its column header's left
					// edge.
					Assert.Equal(name.Top, Find(page, cells[i, 0]).Top);
					Assert.Equal(Find(page, cells[i, 1]).Left, Find(page, cells[i, 0]).Left);
				}
			}
		}

		[Fact]
		public void RefreshShowsALevelChangedOnTheDevice()
		{
			ClientDevice device = FactoryDevice();
			device.Add("ViewProcessor", new ViewProcessor(device, "Vellora VL2600 MFP (USB001)"));
			DeviceStatusControl page = new DeviceStatusControl(device);
			NameValueCollection level = new NameValueCollection();
			level["BlackSupply.PercentRemaining"] = "30";
			// Status.Code 0 removes the ready status, so toner low moves to the first line.
			level["Status.Code"] = "0"; // the first status (ready) goes, toner low is left
			string error;
			try
			{
				Assert.True(AppUtilities.SetDynamicElements(device, level, "DeviceStatusPage", out error));

				page.RefreshSettings();

				Assert.Equal("30%", Find(page, "lblDynBlackToner").Text);
				Assert.Equal((int)(Find(page, "pnlBlackBorder").Height * 30 / 100m), Find(page, "blackCartridgeLabel").Height);
				Assert.Equal("Toner low", Find(page, "lblStatusMsg1").Text);

				// with two statuses again, the second shows on the third line once more
				FactoryDevice();
				page.RefreshSettings();
				Assert.Equal("Toner low", Find(page, "lblStatusMsg3").Text);
				Assert.True(Find(page, "lblStatusMsg3").Visible);
			}
			finally
			{
				// Restores settings even when an assertion fails, so later tests see factory
				// values.
				FactoryDevice();
			}
		}
	}
}
