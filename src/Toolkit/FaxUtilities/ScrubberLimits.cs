/*
 * Holds a retention limit as a day count and a megabyte count, saved through custom .NET
 * serialization. GetObjectData writes a version tag with both values, and the protected
 * constructor reads them back only when that tag's major and minor parts are 1.0, otherwise
 * throwing SerializationException.
 */
using System;
using System.Runtime;
using System.Runtime.Serialization;

using Toolkit.AppTools;

namespace Toolkit.FaxUtilities
{
    [Serializable]
    public class ScrubberLimits : IObjectPersistence, ISerializable
    {
        public  int m_numMBytes;
        public  int m_numDays;
        protected Version m_version;

        // deserialization constructor required by the ISerializable interface
        protected ScrubberLimits(SerializationInfo info, StreamingContext context)
        {
            // Must be set before the next line, because Version.GetType() reads this field through
            // the property and would fail on null.
            m_version = new Version("1.0.0.0");
            string version = ((Version)info.GetValue("Version",Version.GetType())).ToString(2);

            version = string.IsInterned(version);

            if (version == "1.0")
            {
                m_numDays = info.GetInt32("days");
                m_numMBytes = info.GetInt32("mbytes");
            }
            else
                throw new SerializationException(string.Format
                    ("PersistedString: Version {0} is not supported.",
                    ((Version)info.GetValue("Version",Version.GetType())).ToString(2)));
        }

        public ScrubberLimits(int numDays, int numMBytes)
        {
            /// initialize the values of the identifier fields
            m_version = new Version("1.0.0.0");
            m_numDays = numDays;
            m_numMBytes = numMBytes;
        }

        public virtual Version Version
        {
            get
            {
                return m_version;
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // tell the serialization engine what data you would like sent along
            // with the object as it is serialized
            info.AddValue("Version", Version);
            // These keys must match the names the deserialization constructor reads.
            info.AddValue("days", m_numDays);
            info.AddValue("mbytes", m_numMBytes);
        }
    }
}
