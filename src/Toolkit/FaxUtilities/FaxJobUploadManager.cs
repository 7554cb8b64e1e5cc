using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using Tools.Utilities;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;

namespace Toolkit.FaxUtilities
{
	/// <summary>
	/// This class is responsible for managing the process of uploading fax job images to the
	/// client agent from a capture and receive device.  This process consists of:
	/// 1) Uploding the fax images
	/// 2) Confirming to the device all the fax images were received
	/// 3) storing the fax images to the client agent media location
	/// 4) creating an anonymous entry in the fax log to the newly uploaded fax images
	/// 
	/// Each instance of this class represents a single fax job.  And a device can only upload
	/// one fax job at a time.
	/// </summary>
	public class FaxJobUploadManager
	{
//  C  L  A  S  S     M  E  M  B  E  R  S
		// The fax job identifier provides all the required information to initiate the image upload
		// process.  This job identifier would not exist if there are no fax images received by the device
		private FaxJobIdentifier m_faxJobID;

		private FaxLogProcessor m_faxLogProcessor;

		private string m_masterHostID;

		private Int32 m_numPages;

		private ClientDevice m_device;


//  M  E  T  H  O  D  S  
		/// <summary>
		/// new fax job upload
		/// </summary>
		/// <param name="faxJobID"></param>
		/// <param name="faxLog"></param>
		/// <param name="masterHostID"></param>
		/// <param name="theDevice"></param>
		public FaxJobUploadManager(FaxJobIdentifier faxJobID, FaxLogProcessor faxLog, string masterHostID, ClientDevice theDevice)
		{
			this.m_faxLogProcessor = faxLog;
			this.m_masterHostID = masterHostID;
			this.m_device = theDevice;
			this.SetFaxJobIdentifier(faxJobID);
			
			// get the entire fax document from the device, upload the fax file to the device
			FaxDocument faxDoc = this.GetFaxDocument();
			// Pages already read are kept even when one failed, so the job is stored partially
			// rather than dropped.
			if (faxDoc.LastError != null)
			{
				// The format string uses only {0} and {1}, so the port name is never printed.
				DebugOutput.WriteLine(
					"-> FaxJobUploadManager: error occurred while retrieving fax document, {0}, storing it anyway: {1}",
					1, 
					faxDoc.LastError,
					this.m_device.PortName);
			}
			
			// The fax document will now be stored to the client agent
			String fileLocation = this.StoreFaxDocument(faxDoc);
			
			// check to see if the fax job has completed, if so start the conversion and log processes
			if (faxJobID.FaxComplete)
			{
				// The page count is taken as the last page number, which assumes pages start at 1.
				this.m_numPages = faxJobID.LastPageInMemory;
				
				this.ConvertFaxImage(fileLocation);
				
				// give the convert function some time to convert the file otherwise the fax logs
				// html will not have images that have been created yet
				Thread.Sleep(5000);  //Wait some time before fax file logging to enable the conversion to finish
				
				this.UpdateFaxLog(faxJobID.FaxLogID, fileLocation);
			}
		}


		/// <summary>
		/// This drops the references, so the manager must not be used again after this call.
		/// </summary>
		public void CleanUp()
		{
			this.m_faxJobID = null;
			this.m_faxLogProcessor = null;
			this.m_masterHostID = null;
			this.m_device = null;
		}


		/// <summary>
		/// Prepare a list of all available image formats to use when converting the fax images, and then
		/// call the fax image conversion utility.
		/// </summary>
		/// <param name="fileReference"></param>
		protected void ConvertFaxImage(string fileReference)
		{
			Hashtable imgFormats = new Hashtable();

			string str = this.m_faxLogProcessor.SupportedImgTypes;
			string[] imgTypes = str.Split(new Char[] {','});
			NameValueCollection imgTypesFile = this.LoadFormatsFile();

			foreach (string imgType in imgTypes)
			{
				// Image types with no entry in the conversion table are left out, and the log line
				// then prints an empty format.
				string imgFormat = imgTypesFile[imgType];
				// make sure there is a format associated with this image type
				if (imgFormat != null)
				{
					imgFormats[imgType] = imgFormat;
				}

				DebugOutput.WriteLine(
					"-> FaxJobUploadManager:ConverFaxImage, {0}, converting fax images to {1} formats",
					3,
					this.m_device.PortName,
					imgFormat);
			}

			// get the necessary registry information for Scanwin to be able to launch it
			String productRegKey = (String)this.m_device["productRegKey"];
			// These lookups go through the device indexer. A null key is passed through to the
			// path resolution unchanged.
			String installFolder = (String)this.m_device["scanAppInstallFolderKey"];

			// convert the fax images
			FaxImageConvertor imgConvertor = new FaxImageConvertor(fileReference);
			imgConvertor.ConvertFaxImage(this.m_numPages, imgFormats, true, productRegKey, installFolder);
		}


		/// <returns></returns>
		protected FaxDocument GetFaxDocument()
		{
			FaxDocument faxDoc = new FaxDocument(m_faxJobID, this.m_device);
			// download the fax images from the device...this process cannot complete until all the
			// fax images have been received from the device
			faxDoc.RetrieveFaxPagesFromDevice();
			return faxDoc;
		}


		/// <returns></returns>
		public FaxLogEntry GetFaxLogEntry()
		{
			return this.m_faxLogProcessor.GetFaxLogEntry(this.m_faxJobID.FaxLogID.ToString());
		}


		/// <returns></returns>
		protected NameValueCollection LoadFormatsFile()
		{
			// load the image type parameter file, this can contain many image format conversion parameters
			string baseDir = (string)Preferences.GetValue("DefaultsDirectory");
			return AppUtilities.ReadKeyValueFile(baseDir+Path.DirectorySeparatorChar+"fileConversionTable.txt");
		}


		/// <param name="faxJobID"></param>
		private void SetFaxJobIdentifier(FaxJobIdentifier faxJobID)
		{
			this.m_faxJobID = faxJobID; 
		}


		/// <param name="faxDoc"></param>
		/// <returns></returns>
		protected string StoreFaxDocument(FaxDocument faxDoc)
		{
			StringBuilder fileLocationBuf = new StringBuilder();
			// The path is built as FaxLogFolder\received\<FaxLogID>\, and it must keep the
			// trailing separator because page names are appended to it directly.
			fileLocationBuf.Append(this.m_faxLogProcessor.FaxLogFolder).Append(Path.DirectorySeparatorChar).Append("received").Append(Path.DirectorySeparatorChar).Append(this.m_faxJobID.FaxLogID).Append(Path.DirectorySeparatorChar);

			foreach (FaxPage page in faxDoc.FaxPages)
			{
				// File.Exists is false for a directory, so this check is always true.
				// CreateDirectory is harmless when the directory already exists.
				if (!File.Exists(fileLocationBuf.ToString()))
				{
					Directory.CreateDirectory(fileLocationBuf.ToString());
				}
				string faxPageFilename = new StringBuilder().Append(fileLocationBuf.ToString()).Append("faxPage").Append(page.PageNumber.ToString()).ToString();

				// A page file that already exists is never overwritten, so a re-upload of the same
				// job keeps the earlier data.
				if (!File.Exists(faxPageFilename))
				{
					DebugOutput.WriteLine(
						"FaxJobUploadManager: StoreFaxDocument, {0}, storing page {1} to {2}", 
						3, 
						this.m_device.PortName, 
						page.PageNumber, 
						faxPageFilename);

					using (FileStream writeFaxPage = new FileStream(faxPageFilename, FileMode.Create))
					{
						// FaxImageData throws when no data was read. Only pages that were read
						// without error reach this point.
						writeFaxPage.Write(page.FaxImageData, 0, page.FaxImageData.Length);
					}
				}
			}
			return fileLocationBuf.ToString();
		}


		/// <param name="faxJobID"></param>
		/// <param name="fileReference"></param>
		protected void UpdateFaxLog(Int32 faxJobID, string fileReference)
		{
			FaxLogEntry faxLogEntry = new FaxLogEntry(
				faxJobID.ToString(),
				fileReference,
				"faxPage.pdf",
				"Receive",
				null,
				this.m_numPages,
				null,
				null,
				false,
				null,
				null,
				this.m_masterHostID,
				null,
				this.m_device.PortName);

			DebugOutput.WriteLine(
				"FaxJobUploadManager:UpdateFaxLog, {0}, updating the fax log with newly upload job", 
				3, 
				this.m_device.PortName);

			this.m_faxLogProcessor.AddFaxLogEntry(faxLogEntry);
		}
	}
}
