using System;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// Identifies one received fax waiting on the device (an entry of its FaxUploadList): the file
    /// handle its pages are fetched by, its fax log id, the first and last page held in memory and
    /// whether the device has received it completely.
    /// </summary>
    public class FaxJobIdentifier
    {
        private string m_fileHandleID;
        private int m_faxLogID;
        private int m_firstPageInMemory;
        private int m_lastPageInMemory;
        private bool m_faxComplete;

        public FaxJobIdentifier(string fileHandleID, int faxLogID, int firstPageInMemory, int lastPageInMemory, bool faxComplete)
        {
            m_fileHandleID = fileHandleID;
            m_faxLogID = faxLogID;
            m_firstPageInMemory = firstPageInMemory;
            m_lastPageInMemory = lastPageInMemory;
            m_faxComplete = faxComplete;
        }

        public string FileHandleID { get { return m_fileHandleID; } }
        public int FaxLogID { get { return m_faxLogID; } }
        public int FirstPageInMemory { get { return m_firstPageInMemory; } }
        public int LastPageInMemory { get { return m_lastPageInMemory; } }
        public bool FaxComplete { get { return m_faxComplete; } }
    }
}
