using System.Xml.Serialization;
using Tools.Utilities;

namespace Toolkit.EWS.Xml
{
    /// <summary>
    /// This Class is the root of the event log xml
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class EventLogPage
    {
        /// <summary>
        /// The element name comes from the field name, so renaming this field changes the XML it
        /// reads.
        /// </summary>
        public EventLogPageEventLog EventLog;
    }

    /// <summary>
    /// This Class Contains the event log and its list of events
    /// </summary>
    public class EventLogPageEventLog
    {
        /// <summary>
        /// Field names map straight to element names; the count values must fit in a short or
        /// deserialization fails.
        /// </summary>
        public short NumberEntriesUse;
        public short MaximumNumberEntries;

        /// <summary>
        /// Each item is read from an "Event" child element inside EventList.
        /// </summary>
        [XmlArrayItem("Event", IsNullable = false)]
        public EventListDefinitionEvent[] EventList;
    }

    /// <summary>
    /// This Class Contains each of the events in the xml file
    /// </summary>
    public class EventListDefinitionEvent
    {
        /// <summary>
        /// Lower-case "id" must match the element name exactly, since XML element names are
        /// case-sensitive.
        /// </summary>
        public short id;
        public string Code;
        public int PageCount;
    }

   
}
