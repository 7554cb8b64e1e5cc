/*
 * Maps the XML page rooted at an unnamespaced DeviceStatusPage element for XmlSerializer. It holds
 * a DeviceStatus element with a StatusList of Priority/Code entries, and a SuppliesStatus element
 * with one stats record per supply. The XmlIgnore'd *Specified flags follow XmlSerializer's
 * convention for optional elements.
 */
namespace Toolkit.EWS.Xml
{
	using System.Xml.Serialization;
	
	public class SuppliesStatusStats {
		
		public sbyte Status;
		
		public string Brand;
		
		public string ConsumableState;
		
		public decimal PercentRemaining;
		
		public short PagesRemaining;
		
		public bool LowReached;

		/// <summary>
		/// XmlSerializer sets this when LowReached is read, and writes LowReached only while this
		/// is true, so false means the element was absent.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LowReachedSpecified;
		
		public bool CartridgeOutOverrideActive;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CartridgeOutOverrideActiveSpecified;
	}
	
	public class StatusListDefinitions {
	
		public sbyte Priority;
		
		public int Code;
	}
	
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class DeviceStatusPage {
		
		public DeviceStatusPageDeviceStatus DeviceStatus;
		
		public DeviceStatusPageSuppliesStatus SuppliesStatus;
	}
	
	public class DeviceStatusPageDeviceStatus {

		/// <summary>
		/// Each entry is read and written as a Status child of the StatusList element.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("Status", IsNullable=false)]
		public StatusListDefinitions[] StatusList;
	}

	public class DeviceStatusPageSuppliesStatus {
		
		public SuppliesStatusStats BlackSupply;
		
		public SuppliesStatusStats CyanSupply;
		
		public SuppliesStatusStats MagentaSupply;
		
		public SuppliesStatusStats YellowSupply;
		
		public SuppliesStatusStats ImagingDrumSupply;
	}
}
