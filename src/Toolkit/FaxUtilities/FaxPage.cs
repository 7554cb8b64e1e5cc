using System;
using System.IO;
using System.Text;

using Toolkit.DeviceEnumeration;
using Tools.Utilities;
using Toolkit.AppTools;

namespace Toolkit.FaxUtilities
{
	/// <summary>
	/// The FaxPage class represents one page of fax info/image received from a device.  The
	/// the image data is retrieved from the device via an underlying device stream.
	/// </summary>
	public class FaxPage
	{
//  C  L  A  S  S     M  E  M  B  E  R  S
		private byte[] m_faxImageData;
		private string m_lastError;
		private string m_fileHandle;
		private Int32  m_pageNumber;

		ClientDevice m_device;


//  M  E  T  H  O  D  S
		/// <summary>
		/// Creates a new fax page ready to be used when the device itself POsts the upload data.
		/// </summary>
		/// <param name="device">The hold the product info to use when making an error entry to the log if this operation should fail.</param>
		/// <param name="pageInput">Input stream used to read the fax data.</param>
		/// <param name="pageLength"></param>
		/// <param name="pageNumber">The number corresponding to this fax page.</param>
		public FaxPage(ClientDevice device, Stream pageInput, int pageLength, int pageNumber)
		{
			this.m_device = device;
			this.m_pageNumber = pageNumber;
			this.m_faxImageData = this.ReadPage(pageInput, pageLength);
		}


		/// <summary>
		/// Used by the Agent when the Agent initiates the getting of the fax data.
		/// </summary>
		public FaxPage(ClientDevice device, string fileHandle, int pageNumber, ClientDevice theDevice)
		{
			// m_device is assigned twice here; the later theDevice wins.
			this.m_device = device;
			this.m_fileHandle = fileHandle;
			this.m_pageNumber = pageNumber;
			this.m_device = theDevice;
		}


		public byte[] FaxImageData
		{
			get
			{
				if (this.m_faxImageData != null)
				{
					return this.m_faxImageData;
				}
				// Accessing the data before a successful read throws rather than returning null.
				throw new NullReferenceException(string.Format("No fax image data retrieved for page {0} from device {1}", m_pageNumber, m_device.PortName));
			}
		}


		public string LastError
		{
			get
			{
				return this.m_lastError;
			}

			set
			{
				this.m_lastError = value;
			}
		}


		public Int32 PageNumber
		{
			get
			{
				return this.m_pageNumber;
			}
		}


		/// <param name="request"></param>
		/// <returns></returns>
		private string GetPageFilename(string request)
		{
			string filename = string.Empty;
			// The match is case-sensitive and uses the first ".tif" found. Input without it gives
			// an empty name, not ".tif".
			Int32 index = request.IndexOf(".tif");
			if (index <= -1)
			{
				return filename; 
			}
			filename = request.Substring(0, index);
			Int32 lastSlash = filename.LastIndexOf(Path.DirectorySeparatorChar);
			if (lastSlash > -1)
			{
				filename = filename.Substring(lastSlash+1);
			}
				
			return (filename+".tif");
		}
	

		/// <summary>
		/// This method will retrieve the data and return it via a byte array.  This method will
		/// also read all the data if the inputLength does not match the full data length.
		/// </summary>
		/// <param name="readPage"></param>
		/// <param name="inputLength"></param>
		protected byte[] ReadPage(Stream readPage, int inputLength)
		{
			int lenRead = 0;
			int lenStillToRead = inputLength;
			// The buffer is sized from the declared length. If the stream ends early, the
			// remaining bytes stay zero and the full buffer is still returned.
			byte[] pageInput = new byte[lenStillToRead];
			while (lenRead < lenStillToRead)
			{
				int chunkRead = readPage.Read(pageInput, lenRead, (lenStillToRead-lenRead));
				if (chunkRead <= 0)
				{
					break;
				}
				lenRead += chunkRead;
			}
			return pageInput;
		}


		/// <returns></returns>
		public bool RetrieveFaxImageDataFromDevice()
		{
			string readError;
			String requestFaxPage = new StringBuilder().Append("/RFA/RCV_FAX/").Append(this.m_fileHandle).Append('/').Append(this.m_pageNumber).ToString();

			this.m_faxImageData = AppUtilities.GetRawData(this.m_device, requestFaxPage, out readError);
			
			// A good read leaves readError null.
			if (readError == null)
			{
				return true;
			}

			this.m_lastError = readError;

			Object[] logInfo = new Object[] { this.m_fileHandle, this.m_pageNumber, m_device.PortName, readError };
			// The event source name is used exactly as written.
			ErrorLog.WriteEvent(
				"VeltaTec_ErrorVer", 
				"Read Fax Upload Data Error", 
				string.Format("Could not retrieve the fax data: file handle {0}, page {1}, device {2}, error {3}", logInfo));

			return false;
		}
	}
}
