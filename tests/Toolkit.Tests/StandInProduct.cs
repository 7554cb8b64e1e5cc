using System.IO;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// A copy of the model's product folder whose device map is the stand-in's, so a device made
	/// on it talks to the device stand-in.
	/// </summary>
	internal static class StandInProduct
	{
		public static string CopyTo(string folder)
		{
			string source = Path.Combine((string)Preferences.GetValue("ProductsDirectory"), "VL2600");
			Directory.CreateDirectory(folder);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			File.Copy(Path.Combine(source, "VL2600_StandIn.xml"), Path.Combine(folder, "VL2600.xml"), true);
			return folder;
		}

		/// <summary>The model's device on port USB001 of the product folder, its pages' view loaded.</summary>
		public static ClientDevice NewDevice(string productDir)
		{
			ClientDevice device = new ClientDevice(productDir, new DeviceInfo("VL2600", "Vellora VL2600 Series PCL 6", "Vellora VL2600 MFP", "USB001"));
			ViewProcessor view = new ViewProcessor(device, "VL2600");
			Assert.True(view.InitializeView(device.ModelName));
			device.Add("ViewProcessor", view);
			return device;
		}
	}
}
