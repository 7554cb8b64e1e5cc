/*
 * Tests the documentation list, the readme and help browsers, the privacy links and the supplies
 * ordering page. Most tests use the installed product folder under the ProductsDirectory
 * preference; NewDevice(true) uses a temporary copy from StandInProduct instead. The UI culture is
 * set to en-US for the English documents and restored in Dispose. Dispose also deletes the copies
 * and disposes every open form, because help and ordering leave browser windows open. Private
 * WinForms fields and handlers are reached by reflection, so toolbar clicks run without a visible
 * form.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Device.StandIn;
using Microsoft.Win32;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkUI;
using Toolkit.TeldeDex;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// The documentation list and pages (user guide, readme) and supplies ordering, on the
	/// shipped product folder with the device stand-in.
	/// </summary>
	public class DocumentationAndOrderingTests : IDisposable
	{
		/// <summary>
		/// Captured when the field is initialized, before the constructor changes the culture.
		/// </summary>
		private readonly CultureInfo _oldCulture = Thread.CurrentThread.CurrentUICulture;
		private readonly string _product = Path.Combine((string)Preferences.GetValue("ProductsDirectory"), "VL2600");

		public DocumentationAndOrderingTests()
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
		}

		private readonly System.Collections.Generic.List<string> _copies = new System.Collections.Generic.List<string>();

		public void Dispose()
		{
			Thread.CurrentThread.CurrentUICulture = _oldCulture;
			foreach (string copy in _copies)
				Directory.Delete(copy, true);
			// ToArray copies the open forms first, because disposing a form changes
			// Application.OpenForms during the loop.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
		}

		/// <summary>
		/// A device of the shipped product folder; with standIn, of a copy of its top files whose
		/// device map is the stand-in's.
		/// </summary>
		private ClientDevice NewDevice(bool standIn = false)
		{
			string product = _product;
			if (standIn)
			{
				product = StandInProduct.CopyTo(Path.Combine(Path.GetTempPath(), "VL2600-" + Guid.NewGuid().ToString("N")));
				// Recorded so that Dispose deletes the copy.
				_copies.Add(product);
			}
			ClientDevice device = new ClientDevice(product, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Vellora VL2600 MFP", "USB001"));
			device.Add("ViewProcessor", new ViewProcessor(device, "Vellora VL2600 MFP (USB001)"));
			return device;
		}

		private static string Documentation(string name)
		{
			// Builds the expected path as a plain string, so it can be compared directly with
			// LocationURL and the file names from the list.
			return Path.Combine(Path.Combine((string)Preferences.GetValue("ProductsDirectory"), "VL2600"), "documentation") + Path.DirectorySeparatorChar + name;
		}

		[Fact]
		public void ReadmeShowsItsDocumentAndGoesBackAndForward()
		{
			ReadmeControl readme = new ReadmeControl(NewDevice());
			AxSHDocVw.AxWebBrowser browser = Field<AxSHDocVw.AxWebBrowser>(readme, "axWebBrowser");
			Assert.Equal(Documentation("readme.htm"), browser.LocationURL);
			Assert.Contains("Notes about this release", browser.DocumentText);

			object none = null;
			// Resolves relative to the current document, so userguide.htm is taken from
			// readme.htm's folder.
			browser.Navigate(new Uri(new Uri(browser.LocationURL), "userguide.htm").ToString(), ref none, ref none, ref none, ref none);
			Assert.Contains("VL2600 User Guide", browser.DocumentText);
			ToolBar toolbar = Field<ToolBar>(readme, "tlbrNavigate");
			// As the assertions show, button 0 goes back and button 1 goes forward.
			MethodClick(readme, toolbar, 0);
			Assert.Contains("Notes about this release", browser.DocumentText);
			MethodClick(readme, toolbar, 1);
			Assert.Contains("VL2600 User Guide", browser.DocumentText);
			// a further forward has no page: the click leaves the document as it is
			MethodClick(readme, toolbar, 1);
			Assert.Contains("VL2600 User Guide", browser.DocumentText);
		}

		private static T Field<T>(object page, string name)
		{
			// GetField returns null for a name that does not exist, so a wrong name fails the test
			// with a NullReferenceException.
			return (T)page.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
		}

		private static void MethodClick(ReadmeControl readme, ToolBar toolbar, int button)
		{
			// Calls the handler directly, with the toolbar as sender and the chosen button in the
			// event args.
			readme.GetType().GetMethod("tlbrNavigate_ButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(readme, new object[] { toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[button]) });
		}

		[Fact]
		public void DocumentationListChoosesByLanguageAndFormat()
		{
			ClientDevice device = NewDevice();
			DocumentationList docs = new DocumentationList(device);
			Assert.Equal(Documentation("userguide.htm"), docs.GetDocumentFileName());
			Assert.Equal(Documentation("userguide.PDF"), docs.GetPDFDocumentFileName());
			Assert.Equal(Documentation("readme.htm"), docs.GetReadmeFileName());
			Assert.True(File.Exists(docs.GetDocumentFileName()) && File.Exists(docs.GetPDFDocumentFileName()) && File.Exists(docs.GetReadmeFileName()));
			// A topic named in the list is returned as its own link; an unknown topic gives null.
			Assert.Equal("SetupAlerts", docs.GetTopicLink("SetupAlerts"));
			Assert.Null(docs.GetTopicLink("NoSuchPage"));

			// a language the list does not name finds no document; Chinese is chosen by its full name
			string list = Path.Combine(Path.GetTempPath(), "docList-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(list, "<DocList><UserGuide><UGNames format=\"chm\"><Name language=\"zh\">ug_zh</Name><Name language=\"zh-TW\">ug_tw</Name></UGNames></UserGuide>"
				+ "<Readme><ReadmeNames format=\"txt\"><Name language=\"en\">readme</Name></ReadmeNames></Readme></DocList>");
			try
			{
				device["DeviceDocListFile"] = list;
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-TW");
				docs = new DocumentationList(device);
				// Under zh-TW the entry ug_tw is chosen, not the zh entry, and the chm format sets
				// the extension.
				Assert.Equal(Documentation("ug_tw.chm"), docs.GetDocumentFileName());
				// The readme has only an English name, so none is found for zh-TW.
				Assert.Null(docs.GetReadmeFileName());

				// the manuals folder named in the registry replaces the product's documentation folder
				string name = @"Software\ToolkitTests\Manuals" + Guid.NewGuid().ToString("N");
				// A per-test HKCU key, made unique by a GUID, holds ManualsDir. The key is deleted
				// after the assertion.
				Registry.SetValue(@"HKEY_CURRENT_USER\" + name, "ManualsDir", "/manuals");
				device["manualsLocationOverrideREG"] = @"HKEY_CURRENT_USER\" + name;
				Assert.Equal("/manuals" + Path.DirectorySeparatorChar + "ug_tw.chm", new DocumentationList(device).GetDocumentFileName());
				Registry.CurrentUser.DeleteSubKeyTree(name, false);
			}
			finally
			{
				File.Delete(list);
			}
		}

		[Fact]
		public void HelpOnAPageOpensItsTopicInTheUserGuide()
		{
			new AlertsConfigControl(NewDevice()).DisplayHelp();
			// Last() takes the newest browser among all open forms, which is the one DisplayHelp
			// opened.
			AxSHDocVw.AxWebBrowser browser = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<AxSHDocVw.AxWebBrowser>()).Last();
			// The topic is appended as the fragment of the user guide's file URI.
			Assert.Equal(new Uri(Documentation("userguide.htm")).AbsoluteUri + "#SetupAlerts", browser.LocationURL);
			Assert.Contains("Turn alerts on or off", browser.DocumentText);
		}

		[Fact]
		public void PrivacyPageLinksFollowTheCountry()
		{
			ClientDevice device = NewDevice();
			PrivacyPageURLGenerator germany = new PrivacyPageURLGenerator("DE", device);
			Assert.Equal("emea", germany.getRegion());
			Assert.Equal("https://www.printvendor.example/post-embed/ordersupplies-emea", germany.getSureSupplyYesURL());
			Assert.Equal("http://welcome.printvendor.example/country/de/de/privacy.html", germany.getPrivacyPolicyURL());
			Assert.Equal("http://welcome.printvendor.example/country/de/de/termsofuse.html", germany.getTermsOfUseURL());

			// a grouped code shares its regional page; an unlisted code falls to the United States
			Assert.Equal("http://welcome.printvendor.example/country/lamerica_nsc_carib/en/privacy.html", new PrivacyPageURLGenerator("cb", device).getPrivacyPolicyURL());
			PrivacyPageURLGenerator other = new PrivacyPageURLGenerator("zz", device);
			Assert.Equal("na", other.getRegion());
			Assert.Equal("http://welcome.printvendor.example/country/us/en/termsofuse.html", other.getTermsOfUseURL());
		}

		[Fact]
		public void SuppliesOrderingWritesTheFilledPageAndOpensIt()
		{
			// Deleted first, so the test sees only what this constructor writes.
			string page = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MellaDor", "Toolbox", "HTML", "privacypage.htm");
			if (File.Exists(page))
				File.Delete(page);

			new SuppliesOrderingControl(NewDevice(true));

			string html = File.ReadAllText(page);
			Assert.DoesNotContain("~~", html);
			Assert.Contains("action=\"https://www.printvendor.example/post-embed/ordersupplies-", html);
			Assert.Contains("<PartNumber>VL26-K</PartNumber>", html);
			Assert.Contains("<PartNumber>VL26-D</PartNumber>", html);
			Assert.Contains(" - Vellora VL2600 MFP", html);
			Assert.False(html.StartsWith("<?xml"));
			// An image file must also be written next to the page.
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(page), "logo_hp_5.gif")));

			// the page opens in a browser window of its own
			AxSHDocVw.AxWebBrowser browser = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<AxSHDocVw.AxWebBrowser>()).Last();
			Assert.Equal(page, browser.LocationURL.Replace('\\', '/'));
			Assert.Contains("VL26-K", browser.DocumentText);
		}

		[Fact]
		public void SuppliesOrderingOfAnOfflineDeviceShowsItsError()
		{
			// The device is built before going offline, so only the constructor under test meets
			// the offline device.
			ClientDevice device = NewDevice(true);
			EmbeddedWebServer.Offline = true;
			try
			{
				// ErrorBoxes.Answering runs the constructor and returns the texts of the message
				// boxes it showed; exactly one box is expected.
				System.Collections.Generic.List<string> boxes = ErrorBoxes.Answering(delegate { new SuppliesOrderingControl(device); });
				Assert.Single(boxes);
			}
			finally
			{
				EmbeddedWebServer.Offline = false;
			}
		}
	}
}
