using System;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Toolkit.AppTools;

namespace Toolkit.FaxUtilities
{

    /// <summary>
    /// Persisted through ISerializable, with a versioned, name-keyed field set, as well as through
    /// IObjectPersistence.
    /// </summary>
    [Serializable]
    public class FaxReceiveSettings : IObjectPersistence, ISerializable
    {
        // Object data variables
        private bool m_displayMsgWhenFaxActivity;
        private bool m_displayMsgWhenFaxPrinted;
        private bool m_displayMsgWhenFaxReceived;
        private bool m_displayMsgWhenFaxUploaded;
        private bool m_faxForward;
        private string m_faxForwardNumber;
        private string m_masterHostID;
        private bool m_objectInitialized;
        private bool m_receiveToPC;
        private bool m_registeredWithDeviceNotificationHandler;
        private bool m_registeredWithMasterSwitch;
        /// <summary>
        /// Written under the key "Version". The deserialization constructor needs a case for any
        /// new major.minor value, or data saved with it cannot be loaded.
        /// </summary>
        protected Version m_version;

        /// <summary>
        /// Every option starts off, both numbers null and the version 1.0.0.0. The same defaults
        /// apply to the registration flags after deserialization.
        /// </summary>
        public FaxReceiveSettings()
        {
            m_version = new Version(1, 0, 0, 0);

            m_receiveToPC = false;
            m_faxForward = false;
            m_faxForwardNumber = null;
            m_masterHostID = null;
            m_displayMsgWhenFaxPrinted = false;
            m_displayMsgWhenFaxReceived = false;
            m_displayMsgWhenFaxActivity = false;
            m_displayMsgWhenFaxUploaded = false;
            m_objectInitialized = false;
            m_registeredWithMasterSwitch = false;
            m_registeredWithDeviceNotificationHandler = false;
        }

        #region  ISerializable constructors and methods

        /// <summary>
        /// Serialization Constructor from satisfying the ISerializable interface
        /// </summary>
	    protected FaxReceiveSettings(SerializationInfo info, StreamingContext context)
	    {
            m_version = new Version(1, 0, 0, 0);

            string version = ((Version)info.GetValue("Version", Version.GetType())).ToString(2);

            // IsInterned returns null for a string that is not in the intern pool, and null falls
            // to the default case.
            switch (string.IsInterned(version))
            {
                // The two registration flags are neither written nor read, so a deserialized
                // object always starts with both false.
                case "1.0":
                    m_objectInitialized = info.GetBoolean("Initialized");
                    m_receiveToPC = info.GetBoolean("ReceiveToPC");
                    m_faxForward = info.GetBoolean("FaxForward");
                    m_displayMsgWhenFaxPrinted = info.GetBoolean("DisplayMsgWhenFaxPrinted");
                    m_displayMsgWhenFaxReceived = info.GetBoolean("DisplayMsgWhenFaxReceived");
                    m_displayMsgWhenFaxActivity = info.GetBoolean("DisplayMsgWhenFaxActivity");
                    m_displayMsgWhenFaxUploaded = info.GetBoolean("DisplayMsgWhenFaxUploaded");
                    m_faxForwardNumber = info.GetString("FaxForwardNumber");
                    m_masterHostID = info.GetString("MasterHostID");
                    break;

                default:
                    throw new SerializationException(string.Format("PersistedBoolean: Version {0} is not supported.", version));
            }
	    }
        #endregion

        // Properties

        /// <summary>
        /// displayMsgWhenFaxActivity specifies whether or not to display a 
        ///	"Fax activity detected" message in the toolkit.
        /// </summary>
        public bool DisplayMsgWhenFaxActivity
        {
            get { return m_displayMsgWhenFaxActivity; }
            set { m_displayMsgWhenFaxActivity = value; }
        }
        
        /// <summary>
        /// displayMsgWhenFaxPrinted specifies whether or not to display a 
        /// "Fax printed" message in the toolkit.
        /// </summary>
        public bool DisplayMsgWhenFaxPrinted
        {
            get { return m_displayMsgWhenFaxPrinted; }
            set { m_displayMsgWhenFaxPrinted = value; }
        }

        /// <summary>
        /// displayMsgWhenFaxReceived specifies whether or not to display the 
        /// toolkit with incoming fax information.
        /// </summary>
        public bool DisplayMsgWhenFaxReceived
        {
            get { return m_displayMsgWhenFaxReceived; }
            set { m_displayMsgWhenFaxReceived = value; }
        }

        /// <summary>
        /// displayMsgWhenFaxUploaded specifies whether or not to display a 
        /// "Fax uploaded" message in the toolkit.
        /// </summary>
        public bool DisplayMsgWhenFaxUploaded
        {
            get { return m_displayMsgWhenFaxUploaded; }
            set { m_displayMsgWhenFaxUploaded = value; }
        }
        
        /// <summary>
        /// faxForward specifies if the number where 
        /// faxes are to be forwarded to. If false, received
        /// faxes are not forwarded.
        /// </summary>
        public bool FaxForward
        {
            // Turning forwarding off does not clear the stored number; only the next
            // FaxForwardNumber assignment does.
            get { return m_faxForward; }
            set { m_faxForward = value; }
        }
        
        /// <summary>
        /// faxForwardNumber is the fax number to which all
        /// incoming faxes are forwarded. When it is null
        /// received faxes are forwarded to the
        /// the MasterHostID.
        /// </summary>
        public string FaxForwardNumber
        {
            get { return m_faxForwardNumber; }
            set 
            { 
                    // Set FaxForward before this property. While forwarding is off, any value
                    // clears the number. While it is on, a null or empty value turns forwarding
                    // off and keeps the previous number.
                    if ( ! FaxForward)
                        m_faxForwardNumber = null;
                    else if (!(value == null || string.Compare(value, string.Empty) == 0))
                        m_faxForwardNumber = value;
                    else
                        FaxForward = false;
            }
        
        }

        /// <summary>
        /// objectInitialized returns if the object was initialized using an external
        /// object called as an IObjectPersistence.
        /// The named interface used from the client to serialize and
        /// deserialize using an external serializer or deserializer...
        /// </summary>
        public bool Initialized
        {
            get { return m_objectInitialized; }
            set { m_objectInitialized = value; }
        }
        
        /// <summary>
        /// masterHostID is the fax number where all incoming 
        /// faxes are forwarded. When it is null
        /// faxes are forwarded to the PC.
        /// </summary>
        public string MasterHostID
        {
            get { return m_masterHostID; }
            set { m_masterHostID = value; }
        }

        /// <summary>
        /// receiveToPC specifies whether or not to received incoming faxes to the
        /// user's PC.
        /// </summary>
        public bool ReceiveToPC
        {
            get { return m_receiveToPC; }
            set { m_receiveToPC = value; }
        }

        /// <summary>
        /// registeredWithDeviceNotificationHandler specifies that the 
        /// MFP PC Fax software has registered itself to be notified for device 
        /// events by specifying its window handle to an  
        /// internal class that obtains information from the network.
        /// </summary>
        public bool RegisteredDeviceNotifications
        {
            get { return m_registeredWithDeviceNotificationHandler; }
            set { m_registeredWithDeviceNotificationHandler = value; }
        }

        ///<summary>
        /// registeredWithMasterSwitch specifies that the fax
        /// software is registered with the 
        /// switch to receive any fax avtivity that might 
        /// take place.
        /// </summary>
        public bool RegisteredMasterSwitch
        {
            get { return m_registeredWithMasterSwitch; }
            set { m_registeredWithMasterSwitch = value; }
        }

        /// <summary>
        /// Allows for a property to set and get the version of the File saved.
        /// This is needed for us to read the file...
        /// </summary>
        public virtual Version Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        #region  ISerializable Methods interface implementation
        
        /// <summary>
        /// GetObjectData - Implementation of the ISerializable interface...
        /// Implementes the serialization by delegating to the member fields...
        /// Also serializes the version of the serialized stream.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys must match the names read in the serialization constructor. Values are looked
            // up by name, so their order does not matter.
            info.AddValue("Version", Version);
            info.AddValue("Initialized", m_objectInitialized);
            info.AddValue("ReceiveToPC", m_receiveToPC);
            info.AddValue("FaxForward", m_faxForward);
            info.AddValue("DisplayMsgWhenFaxPrinted", m_displayMsgWhenFaxPrinted);
            info.AddValue("DisplayMsgWhenFaxReceived", m_displayMsgWhenFaxReceived);
            info.AddValue("DisplayMsgWhenFaxActivity", m_displayMsgWhenFaxActivity);
            info.AddValue("DisplayMsgWhenFaxUploaded", m_displayMsgWhenFaxUploaded);
            info.AddValue("FaxForwardNumber", m_faxForwardNumber);
            info.AddValue("MasterHostID", m_masterHostID);
        }
        #endregion


        /// <summary>
        /// ToString returns a string that represents
        /// all information relevant to the class instance
        /// </summary>
        /// <returns>string representation of the class</returns>
        public override string ToString()
        {
            // Null numbers are appended as nothing, so they show up as empty values.
            StringBuilder retVal = new StringBuilder();

            retVal.Append("FaxReceiveSettings 0x03d> ");

            retVal.Append("receiveToPC 0x03d ");
            retVal.Append(m_receiveToPC.ToString());

            retVal.Append("; faxForward 0x03d ");
            retVal.Append(m_faxForward.ToString());

            retVal.Append("; faxForwardNumber 0x03d ");
            retVal.Append(m_faxForwardNumber);

            retVal.Append("; masterHostID 0x03d ");
            retVal.Append(m_masterHostID);

            retVal.Append("; displayMsgWhenFaxPrinted 0x03d ");
            retVal.Append(m_displayMsgWhenFaxPrinted.ToString());

            retVal.Append("; displayMsgWhenFaxReceived 0x03d ");
            retVal.Append(m_displayMsgWhenFaxReceived.ToString());

            retVal.Append("; displayMsgWhenFaxActivity 0x03d ");
            retVal.Append(m_displayMsgWhenFaxActivity.ToString());

            retVal.Append("; displayMsgWhenFaxUploaded 0x03d ");
            retVal.Append(m_displayMsgWhenFaxUploaded.ToString());

            return retVal.ToString();
        }
    }
}
