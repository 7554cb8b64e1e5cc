using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// The device stand-in's page XML read into the page classes the way the pages read them.
	/// </summary>
	public class SchemaPagesTests
	{
		/// <summary>
		/// If no ancestor holds the pages folder, GetDirectoryName of the root gives null and
		/// Path.Combine throws.
		/// </summary>
		private static string Root()
		{
			string dir = Directory.GetCurrentDirectory();
			while (!Directory.Exists(Path.Combine(dir, "stubs", "Device", "pages")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}

		private static object Read(Type type, string page)
		{
			using (StreamReader reader = new StreamReader(Path.Combine(Root(), "stubs", "Device", "pages", page + ".xml")))
				return new XmlSerializer(type).Deserialize(reader);
		}

		private static T Read<T>(string page)
		{
			return (T)Read(typeof(T), page);
		}

		[Fact]
		public void EachPagePreferenceNamesAClassThatReadsTheStandInPage()
		{
			XmlDocument prefs = new XmlDocument();
			prefs.Load(Path.Combine(Root(), "src", "Toolkit", "defaults", "preferences.xml"));
			foreach (string file in Directory.GetFiles(Path.Combine(Root(), "stubs", "Device", "pages"), "*.xml"))
			{
				string page = Path.GetFileNameWithoutExtension(file);
				// The XPath is built from the file name, so it finds the preference whose name
				// matches the page.
				XmlNode entry = prefs.SelectSingleNode("//Value[@name='" + page + "']");
				// Pages without an entry, or with a class outside these namespaces, are skipped.
				if (entry == null || !entry.InnerText.StartsWith("Toolkit.EWS.Xml"))
					continue;
				// Text before the first comma is the type name, looked up in the assembly that
				// defines StaticTree.
				Type type = typeof(StaticTree).Assembly.GetType(entry.InnerText.Split(',')[0].Trim());
				Assert.True(type != null, page + ": " + entry.InnerText);
				// The object must be exactly that type.
				Assert.IsType(type, Read(type, page));
			}
		}

		[Fact]
		public void StandInPagesReadIntoTheirClasses()
		{
			StaticTree tree = Read<StaticTree>("StaticTree");
			// Optional values report presence through their Specified flags.
			Assert.True(tree.DefaultPaperSizeSupport.A4PaperSpecified);
			Assert.False(tree.Tray2SizeSupport.ExecutivePaperSpecified);
			// An element absent from the page deserializes to null.
			Assert.Null(tree.Tray3SizeSupport);
			DataDefinitions sleep = tree.SystemSettings.SystemSetup.SleepTimeout;
			Assert.True(sleep.dataRangeBeginSpecified && sleep.dataRangeEndSpecified);
			Assert.Equal(240m, sleep.dataRangeEnd);
			Assert.Equal(50, tree.FaxSettings.FaxPhoneBook.SpeedDials.SpeedDialEntry.Name.dataLength);
			Assert.True(tree.FaxFunctionalitySpecified && tree.FaxFunctionality);

			Assert.False(Read<ProductInformation>("ProductInformation").IsDerivative);

			ConfigurationPage config = Read<ConfigurationPage>("ConfigurationPage");
			Assert.True(config.PageCounts.TotalPagesPrintedSpecified);
			Assert.False(config.PageCounts.ScannerEnginePagesJammedSpecified);
			Assert.Equal(10.00m, config.PrintSettings.PCL5e.FontPitch);
			Assert.Null(config.PhotoCardSettings);

			Assert.Equal(8m, Read<DeviceStatusPage>("DeviceStatusPage").SuppliesStatus.MagentaSupply.PercentRemaining);
			SuppliesStatusPage supplies = Read<SuppliesStatusPage>("SuppliesStatusPage");
			Assert.True(supplies.MagentaSupply.LowReached && supplies.MagentaSupply.LowReachedSpecified);
			Assert.Equal("VL26-Y", supplies.YellowSupply.PartNumber);

			PaperHandling paper = Read<PaperHandling>("PaperHandling");
			Assert.Equal((sbyte)AccessoryControl.DuplexMode.ON, paper.Duplex);
			Assert.False(paper.Tray3SizeSpecified);
			// Page values are compared with the static tree's support values, so both files agree.
			Assert.Equal(tree.PaperTypeModeSupport.TransparencyMode, Read<PaperTypes>("PaperTypes").TransparencyPaperType);
			SystemSetup setup = Read<SystemSetup>("SystemSetup");
			// The sleep timeout lies within the range's end from the static tree.
			Assert.True(setup.SleepTimeoutSpecified && setup.SleepTimeout <= sleep.dataRangeEnd);
			Assert.Equal(tree.CalibrateTimerSupport.CalibrateTimer_24Hours, Read<PrintQuality>("PrintQuality").Calibration.CalibrateTimer);

			PrintModes modes = Read<PrintModes>("PrintModes");
			Assert.True(modes.PlainMediaType.FusingSpecified && modes.PlainMediaTypeList.FusingList.NormalSpecified);
			Assert.Null(modes.IntermediateMediaType);
			Assert.False(modes.TransferBeltCleaningSpecified);

			FaxLog log = Read<FaxLog>("FaxLog");
			Assert.Equal(4, log.FaxLogEntry.Length);
			Assert.Equal("RX0002.tif", log.FaxLogEntry[1].SWFaxLogEntryID);
			Assert.Equal(tree.FaxSessionTypeSupport.Receive, log.FaxLogEntry[1].Type);
			Assert.Equal("5550142", Read<FaxTasks>("FaxTasks").FaxForwarding.FaxForwardNumber);
			Assert.True(Read<FaxPhoneBook>("FaxPhoneBook").SpeedDials[3].Group);
		}
	}
}
