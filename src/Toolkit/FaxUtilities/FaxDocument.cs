using System.Collections;
using System.Collections.Specialized;
using Tools.Utilities;
using System.IO;
using System.Text;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;

namespace Toolkit.FaxUtilities {
    /// <summary>
    /// Summary description for FaxDocument.
    /// </summary>
    public class FaxDocument {
        //  C  L  A  S  S    M  E  M  B  E  R  S
        protected ArrayList m_faxDocumentPages;
        protected int m_faxJobID;
        protected FaxJobIdentifier m_faxJobIDentifier;
        protected string m_lastError;
        protected ClientDevice m_device;

        /// <summary>
        /// This constructor leaves m_faxJobIDentifier null, so RetrieveFaxPagesFromDevice and
        /// GetFaxPage would throw on an instance built this way.
        /// </summary>
        public FaxDocument(int faxJobID, ClientDevice theDevice) {
            this.m_faxJobID = faxJobID;
            this.m_device = theDevice;
            this.m_faxDocumentPages = new ArrayList();
        }
        public FaxDocument(FaxJobIdentifier faxJobIdentifier, ClientDevice theDevice) {
            this.m_device = theDevice;
            this.m_faxJobIDentifier = faxJobIdentifier;
            this.m_faxDocumentPages = new ArrayList();
        }


        public ArrayList FaxPages {
            get {
                return this.m_faxDocumentPages;
            }
        }

        /// <summary>
        /// return the last error associated with this fax document.
        /// </summary>
        public string LastError {
            get {
                return this.m_lastError;
            }

            set {
                this.m_lastError = value;
            }
        }


        /// <param name="pageNumber"></param>
        /// <returns></returns>
        private FaxPage GetFaxPage(int pageNumber) {
            // A page that fails to load is still returned, with its LastError set, so the caller
            // decides whether to keep it.
            FaxPage page = new FaxPage(m_device, m_faxJobIDentifier.FileHandleID, pageNumber, this.m_device);
            if (!page.RetrieveFaxImageDataFromDevice()) {
                this.LastError = page.LastError;
            }
            return page;
        }



        /// <param name="url"></param>
        /// <param name="postBody"></param>
        /// <returns></returns>
        private bool PostConfirmation(string url, NameValueCollection postBody) {
            string readError;
            bool didPost = AppUtilities.SetDynamicElements(this.m_device, postBody, url, out readError);
            // Failure is detected by a non-null readError, not by the return value, so LastError
            // can be set even when didPost is true.
            if (readError != null) {
                DebugOutput.WriteLine(new StringBuilder().Append("-> FaxDocument: (").Append(m_device.PortName).Append(") ").Append("in PostConfirmation(), error occurred: ").Append(readError).ToString(), 2);
                this.LastError = readError;
            }
            return didPost;
        }


        /// <summary>
        /// Use the given stream to read the page data and add it to the document list of pages.
        /// This method is usually called by the device agent asynchronously to retrieve the data
        /// uploaded from the device.
        /// </summary>
        /// <param name="input">The stream used to read the page</param>
        /// <param name="inputLength">Length of input stream</param>
        /// <param name="pageNum">The page number corresponding to the given data.</param>
        /// <returns>The content of the page as a byte array.</returns>
        public byte[] RetrieveFaxPage(Stream input, int inputLength, int pageNum) {
            // Only pages read without error are kept. On failure the error moves to the document
            // and null is returned.
            FaxPage faxPage = new FaxPage(this.m_device, input, inputLength, pageNum);
            if (faxPage.LastError == null) {
                m_faxDocumentPages.Add(faxPage);
                return faxPage.FaxImageData;
            }
            m_lastError = faxPage.LastError;
            return null;
        }


        
        public void RetrieveFaxPagesFromDevice() {
            FaxPage faxPage;
            string retrieveError;
            // The first and last page numbers are both inclusive. If first is greater than last,
            // nothing is fetched and nothing is confirmed.
            int currentPage = m_faxJobIDentifier.FirstPageInMemory;
            int lastPage = m_faxJobIDentifier.LastPageInMemory;

            while (currentPage <= lastPage) {
                faxPage = GetFaxPage(currentPage);
                if ((retrieveError = faxPage.LastError) != null) {
                    DebugOutput.WriteLine(new StringBuilder().Append("-> FaxDocument: (").Append(m_device.PortName).Append(") ").Append("in RetrieveFaxPagesFromDevice(), page ").Append(currentPage).Append(" of ").Append(lastPage).Append(" for job #").Append(m_faxJobIDentifier.FaxLogID).Append(" could not be retrieved: ").Append(retrieveError).ToString(), 2);
                    m_lastError = retrieveError;
                } else {
                    m_faxDocumentPages.Add(faxPage);
                }

                // Every page is confirmed to the device, including a page that failed, so the
                // device is not left waiting on it. Each confirmation carries the file handle and
                // page number.
                NameValueCollection confirmation = new NameValueCollection();
                confirmation["FaxUploaded"] = m_faxJobIDentifier.FileHandleID.ToString();
                confirmation["PageUploaded"] = currentPage.ToString();
                PostConfirmation("/ssi/set_config.html", confirmation);

                currentPage++;
            }
        }
    }
}
