using System;
using Toolkit.AppConstants;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// One fax log entry as this computer keeps it: the device's fields (log id, type, time and
    /// date as yyyyMMddHHmmss, pages, number, result code, the device's own image name) and the
    /// PC's (folder and file of the uploaded fax, whether it was read, the host that uploaded it).
    /// Entries are stored with the SoapFormatter, so the class is serializable.
    /// </summary>
    [Serializable]
    public class FaxLogEntry
    {
        private string m_deviceFaxLogID;
        private string m_fileReference;
        private string m_fileName;
        private string m_type;
        private string m_timeDate;
        private int m_numberOfPages;
        private string m_faxNumber;
        private string m_resultCode;
        private bool m_faxReadFlag;
        private string m_remoteName;
        private string m_swFaxLogID;
        private string m_hostID;
        private string m_printedByHostID;
        private string m_deviceAddress;
        private bool m_sentFaxFlag;

        public FaxLogEntry(string deviceFaxLogID, string fileReference, string fileName, string type,
            string timeDate, int numberOfPages, string faxNumber, string resultCode, bool faxReadFlag,
            string remoteName, string swFaxLogID, string hostID, string printedByHostID, string deviceAddress)
        {
            m_deviceFaxLogID = deviceFaxLogID;
            m_fileReference = fileReference;
            m_fileName = fileName;
            m_type = type;
            m_timeDate = timeDate;
            m_numberOfPages = numberOfPages;
            m_faxNumber = faxNumber;
            m_resultCode = resultCode;
            m_faxReadFlag = faxReadFlag;
            m_remoteName = remoteName;
            m_swFaxLogID = swFaxLogID;
            m_hostID = hostID;
            m_printedByHostID = printedByHostID;
            m_deviceAddress = deviceAddress;
            m_sentFaxFlag = IFaxConstants.FaxLogSendType.Equals(type);
        }

        public string DeviceFaxLogID { get { return m_deviceFaxLogID; } set { m_deviceFaxLogID = value; } }
        public string FileReference { get { return m_fileReference; } set { m_fileReference = value; } }
        public string FileName { get { return m_fileName; } set { m_fileName = value; } }
        public string Type { get { return m_type; } }
        public string TimeDate { get { return m_timeDate; } set { m_timeDate = value; } }
        public int NumberOfPages { get { return m_numberOfPages; } set { m_numberOfPages = value; } }
        public string FaxNumber { get { return m_faxNumber; } set { m_faxNumber = value; } }
        public string ResultCode { get { return m_resultCode; } set { m_resultCode = value; } }
        public bool FaxReadFlag { get { return m_faxReadFlag; } set { m_faxReadFlag = value; } }
        public string SWFaxLogID { get { return m_swFaxLogID; } set { m_swFaxLogID = value; } }
        public string HostID { get { return m_hostID; } }
        public string DeviceAddress { get { return m_deviceAddress; } set { m_deviceAddress = value; } }
        /// <summary>True for a sent fax, from the entry's type.</summary>
        public bool SentFaxFlag { get { return m_sentFaxFlag; } set { m_sentFaxFlag = value; } }
    }
}
