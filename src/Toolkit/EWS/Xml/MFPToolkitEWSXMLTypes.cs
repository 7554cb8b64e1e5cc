/*
 * Classes that XmlSerializer maps to an AlertTree document: device readiness flags, a list of
 * status codes, and a status record for each supply.
 */
using System.Xml;
using System.Xml.Serialization;
using Toolkit.Streams;
namespace Toolkit.EWS.Xml
{
	public class AlertSuppliesStatusStats
	{
		public sbyte Status;
		public string Brand;
		public string ConsumableState;
		public string PartNumber;
		public decimal PercentRemaining;
		public short PagesRemaining;
		public bool LowReached;

		/// <summary>
		/// XmlSerializer sets this when LowReached is read, and writes LowReached only while this
		/// is true.
		/// </summary>
		[XmlIgnore]
		public bool LowReachedSpecified;

		public bool CartridgeOutOverrideActive;

		[XmlIgnore]
		public bool CartridgeOutOverrideActiveSpecified;
	}

	public class AlertStatusListDefinitions
	{
		public sbyte id;
		public int Code;
	}

	[XmlRoot(Namespace="", IsNullable=false)]
	public class AlertTree
	{
		public sbyte DeviceReady;
		public sbyte Scanning;
		public sbyte ADFLoaded;
		/// <summary>
		/// Each array entry is written as a Status element inside DeviceStatus.
		/// </summary>
		[XmlArrayItem("Status", IsNullable=false)]
		public AlertStatusListDefinitions[] DeviceStatus;
		public AlertTreeSupplyStatus SupplyStatus;
	}

	public class AlertTreeSupplyStatus
	{

		public AlertSuppliesStatusStats BlackSupply;
		public AlertSuppliesStatusStats CyanSupply;
		public AlertSuppliesStatusStats MagentaSupply;
		public AlertSuppliesStatusStats YellowSupply;
		public AlertSuppliesStatusStats ImagingDrumSupply;
	}

}
