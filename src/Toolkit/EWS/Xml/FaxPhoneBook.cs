/*
 * XmlSerializer shapes for a fax phone book: a root holding SpeedDialEntry elements, each carrying
 * an EntryID attribute.
 */
namespace Toolkit.EWS.Xml {
	using System.Xml.Serialization;

	public class SpeedDialEntryDefinitions
	{
        public string Name;

		public bool Group;
		
		public string GroupEntries;

		public string FaxNumber;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public sbyte EntryID;

		/// <summary>
		/// XmlSerializer writes EntryID only when this flag is true, and the flag itself never
		/// appears in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EntryIDSpecified;
	}

	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class FaxPhoneBook 
	{
		[System.Xml.Serialization.XmlArrayItemAttribute("SpeedDialEntry", IsNullable=false)]
		public SpeedDialEntryDefinitions[] SpeedDials;
	}	
}
