namespace Toolkit.EWS.Xml
{
	using System.Xml.Serialization;

	/// <summary>
	/// Fax log page: one FaxLogEntry element per sent or received fax.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class FaxLog
	{
		[XmlElement("FaxLogEntry")]
		public FaxLogEntryDefinitions[] FaxLogEntry;
	}

	/// <summary>
	/// One fax log entry. Type is a code of the static tree's FaxSessionTypeSupport and
	/// ResultCode one of its FaxResultCodeSupport; SWFaxLogEntryID names the fax stored on the PC.
	/// </summary>
	public class FaxLogEntryDefinitions
	{
		[XmlAttribute] public short EntryID;
		public sbyte Type;
		public string TimeDate;
		public int NumPages;
		public string FaxNumber;
		public short ResultCode;
		public string SWFaxLogEntryID;
	}

	/// <summary>
	/// Fax tasks page: receive to the PC, the host that receives, and forwarding.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class FaxTasks
	{
		public bool ReceiveToPC;
		public string FaxMasterHostID;
		public FaxForwardingDefinitions FaxForwarding;
	}

	public class FaxForwardingDefinitions
	{
		public bool FaxForwardEnabled;
		public string FaxForwardNumber;
	}
}
