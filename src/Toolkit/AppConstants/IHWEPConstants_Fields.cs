/*
 * File names for string tables, manifests, error and driver lists and device maps, plus one device
 * page path.
 */
namespace Toolkit.AppConstants
{
	public struct IHWEPConstants_Fields
	{
		/// <summary>
		/// The two properties names carry no extension, unlike the XML file names below.
		/// </summary>
		public const string GlobalStringsPropertiesFile = "GlobalStrings";
		public const string CustomStringsPropertiesFile = "CustomStrings";
		public const string ManifestFile = "manifest.xml";
		public const string ErrorListFile = "errorlist.xml";
		public const string DriverListFile = "DriverList.xml";
		public const string DeviceStringMapFile = "DeviceStringMap.xml";
		public const string DevicePageMapFile = "DevicePageMap.xml";
		public const string ConfigUIStringFile = "_ui_config.xml";
		public const string DocListStringFile = "_docList.xml";
    public const string DefautlSetConfigValuesURL = "/ssi/xml_config.html";
	}
}
