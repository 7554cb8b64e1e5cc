/*
 * Describes one scanner: its name, its driver name and type, certification flags and whether the
 * driver is installed. ToString builds the text shown for it, and Serialize and Deserialize move
 * every field by a named key.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Its fields are strings, an enum and bools, so the memberwise Clone leaves the fields
    /// declared here independent of the source.
    /// </summary>
    public class ScannerInfo : ISerialize
    {

        #region Structures and Enumerations

        /// <summary>
        /// unknown is -1 and is the default for a new instance.
        /// </summary>
        public enum ScannerDriverType { unknown = -1, ISIS = 1, TWAIN = 2, HVRS = 3, FileScan = 4 }

        #endregion

        #region Static Imports

        [DllImport("KERNEL32.DLL")]
        private static extern int GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           System.Text.StringBuilder lpReturnString,
           int nSize,
           string lpFilename);

        #endregion

        #region Instance Methods

        public ScannerInfo()
        {
        }

        /// <summary>
        /// isCompatible is stored as CertifiedStar, and isVRSCertified as Compatible.
        /// </summary>
        public ScannerInfo(
            string aScannerName,
            string aDriverName,
            ScannerDriverType aDriverType,
            string aScannerNameFromWindowsDeviceManager,
            bool isCertified,
            bool isCompatible,
            bool isVRSCertified,
            bool driverInstalled)
        {
            m_ScannerName = aScannerName;
            m_ScannerDriverName = aDriverName;
            m_ScannerNameByWindowDeviceManager = aScannerNameFromWindowsDeviceManager;
            m_DriverType = aDriverType;
            m_Certified = isCertified;
            m_CertifiedStar = isCompatible;
            m_Compatible = isVRSCertified;
            m_DriverInstalled = driverInstalled;
        }

        public ScannerInfo Clone()
        {
            return (ScannerInfo)this.MemberwiseClone();
        }

        #endregion

        #region Instance Properties

        public string ScannerName
        {
            get { return m_ScannerName; }
            set { m_ScannerName = value; }
        }

        public ScannerDriverType DriverType
        {
            get { return m_DriverType; }
            set { m_DriverType = value; }
        }

        public string ScannerDriverName
        {
            get { return m_ScannerDriverName; }
            set { m_ScannerDriverName = value; }
        }

        public string ScannerNameByWindowDeviceManager
        {
            get { return m_ScannerNameByWindowDeviceManager; }
            set { m_ScannerNameByWindowDeviceManager = value; }
        }

        public bool Certified
        {
            get { return m_Certified; }
            set { m_Certified = value; }
        }

        public bool CertifiedStar
        {
            get { return m_CertifiedStar; }
            set { m_CertifiedStar = value; }
        }

        public bool Compatible
        {
            get { return m_Compatible; }
            set { m_Compatible = value; }
        }

        public bool DriverInstalled
        {
            get { return m_DriverInstalled; }
            set { m_DriverInstalled = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Certified takes precedence: CertifiedStar adds its phrase only when Certified is false.
        /// Names starting with "FolderScan" show only the driver name. Otherwise a format resource
        /// gets the name, certification, driver type, driver name and a not-installed phrase, which
        /// is empty when the driver is installed.
        /// </summary>
        public override string ToString()
        {
            string certification = string.Empty;
            if (m_Certified == true)
            {
                certification = Resources.Certified;
            }
            else if (m_CertifiedStar == true)
            {
                certification = Resources.NotCertifiedPhrase;
            }
            if (ScannerName.StartsWith("FolderScan"))
            {
                return ScannerDriverName;
            }
            else
            {
                return string.Format(Resources.ScannerInfoToString, 
                    ScannerName, 
                    certification, 
                    DriverType.ToString(),
                    ScannerDriverName,
                    (DriverInstalled == true) ? "" : Resources.DriverNotInstalledPhrase);
            }
        }

        #endregion

        #region ISerialize Implementation

        public int ClassVersion
        {
            get { throw new System.Exception(Resources.ScannerInfo_MethodNotImplementedException); }
        }

        /// <summary>
        /// The key strings must match those in Deserialize exactly, "Cerified" included, or stored
        /// data will not round-trip.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("ScannerName", m_ScannerName);
            serializer.Write("ScannerDriverName", m_ScannerDriverName);
            serializer.Write("ScannerNameByWindowsDeviceManager", m_ScannerNameByWindowDeviceManager);
            serializer.Write("DriverType", m_DriverType);
            serializer.Write("Cerified", m_Certified);
            serializer.Write("CertifiedStar", m_CertifiedStar);
            serializer.Write("Compatible", m_Compatible);
            serializer.Write("DriverInstalled", m_DriverInstalled);
        }

        /// <summary>
        /// classVersion is ignored; every key is read the same way.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_ScannerName = deserializer.Read<string>("ScannerName");
            m_ScannerDriverName = deserializer.Read<string>("ScannerDriverName");
            m_ScannerNameByWindowDeviceManager = deserializer.Read<string>("ScannerNameByWindowsDeviceManager");
            m_DriverType = deserializer.Read<ScannerDriverType>("DriverType");
            m_Certified = deserializer.Read<bool>("Cerified");
            m_CertifiedStar = deserializer.Read<bool>("CertifiedStar");
            m_Compatible = deserializer.Read<bool>("Compatible");
            m_DriverInstalled = deserializer.Read<bool>("DriverInstalled");
        }

        #endregion

        #region Instance Fields

        /// <summary>
        /// Strings start empty rather than null. ToString calls StartsWith on ScannerName, so null
        /// would throw there.
        /// </summary>
        protected string m_ScannerName = string.Empty;
        protected ScannerDriverType m_DriverType = ScannerDriverType.unknown;
        protected string m_ScannerDriverName = string.Empty;
        protected string m_ScannerNameByWindowDeviceManager = string.Empty;
        protected bool m_Certified;
        protected bool m_CertifiedStar;
        protected bool m_Compatible;
        protected bool m_DriverInstalled;
        #endregion
    }
}
