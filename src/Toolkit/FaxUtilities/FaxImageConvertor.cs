using System;
using System.Text;
using System.Collections;

using Toolkit.AppTools;

namespace Toolkit.FaxUtilities
{
	/// <summary>
	/// This class is used to execute the conversion software for fax images.
	/// </summary>
	public class FaxImageConvertor
	{
//  C  L  A  S  S  M  E  M  B  E  R  S
		protected string m_fileReference;
		protected string m_format;

//  M  E  T  H  O  D  S
		/// <param name="fileReference"></param>
		public FaxImageConvertor(string fileReference)
		{
			this.m_fileReference = fileReference;
		}

		/// <summary>
		/// Construct the command line for the conversion application.
		/// </summary>
		///
		protected string ConstructFileConvertCmdLine(string fileLocation, string filePrefix, Hashtable imgFormats, Int32 numPages, bool useMfpDtf)
		{
			// The first key enumerated becomes the output file extension, but Hashtable key order
			// is not the insertion order, so which format is picked can vary.
			string lastResortFormat = string.Empty;
			StringBuilder outType = new StringBuilder();
			// first, create the out type formats...the last format type will be the one saved to the file
			int i = 1;
			// Options are numbered from the second one on: /OutType, then /OutType2, /OutType3; a
			// jpg entry also gets a matching /OutX, /OutX2 and so on, set to 200.
			foreach (string format in imgFormats.Keys)
			{
				outType.Append('/');
				if (i != 1)
				{
					outType.Append("OutType");
					outType.Append(i);
				}
				else
				{
					outType.Append("OutType");
					lastResortFormat = format;
				}
				outType.Append(' ');
				outType.Append(imgFormats[format]);
				outType.Append(' ');

				if (string.Compare(format, "jpg", true)==0)
				{
					outType.Append('/').Append("OutX");
					if (i > 1)
					{
						outType.Append(i);
					}
					outType.Append(' ').Append("200").Append(' ');
				}

				i++;
			}
			// now construct the rest of the command line, the file prefix is fixed, that we must save the CAR images in
			StringBuilder cmdLine;
			// This is only a capacity hint for the StringBuilder. A wrong estimate costs a
			// reallocation, not the content.
			int sbLength = fileLocation.Length  * 2
										+ filePrefix.Length   * 2
										+ (numPages.ToString()).Length
										+ outType.Length
										+ lastResortFormat.Length;
			if (useMfpDtf)
			{
				cmdLine = new StringBuilder(77 + sbLength);
			}
			else
			{
				cmdLine = new StringBuilder(66 + sbLength);
			}
			cmdLine.Append("/Task 8")
						.Append(" /InFile ")
						.Append('\"').Append(filePrefix).Append('\"')
						.Append(" /Dir ")
						.Append('\"').Append(fileLocation).Append('\"')
						.Append(" /NumInFiles ").Append(numPages)
						.Append(" /OutFile ")
						.Append('\"').Append(filePrefix).Append('.').Append(lastResortFormat).Append('\"')
						.Append(" /MfpDtf 1")
						.Append(' ').Append(outType);

			// An empty format table leaves lastResortFormat empty, which gives an out file of
			// "faxPage." and no /Type option.
			if (lastResortFormat.ToLower().Equals("pdf"))
			{
				cmdLine.Append(' ').Append('/').Append("Type").Append(' ').Append("146").Append(' ');
			}

			Tools.Utilities.DebugOutput.WriteLine("FaxImageConverter: convert command line 0x03d "+cmdLine.ToString(), 4);
			return cmdLine.ToString();
		}

		/// <param name="numPages"></param>
		/// <param name="formats"></param>
		/// <param name="useMfpDtf"></param>
		public void ConvertFaxImage(Int32 numPages, Hashtable formats, bool useMfpDtf, string productRegKey, string installFolder)
		{
			// Zero or negative page counts skip the launch completely, so nothing is converted.
			if (numPages <= 0) {return;}

			// calculate the full path to the conversion applicaiton.
			string scanAppPath = AppUtilities.GetScanAppPath(productRegKey, installFolder);
			string scanAppName = scanAppPath + (string)Preferences.GetValue("ScanAppName");

			Tools.Utilities.DebugOutput.WriteLine("-> FaxImageConvertor: ConvertFaxImage, scanAppName 0x03d {0}", 3, scanAppName);

			// create the command line for the convert application
			string cmdLine = this.ConstructFileConvertCmdLine(m_fileReference, "faxPage", formats, numPages, useMfpDtf);

			Tools.Utilities.DebugOutput.WriteLine("-> FaxImageConvertor: ConvertFaxImage, cmdLine 0x03d {0}", 3, cmdLine);

			// A launch failure is only logged, so callers cannot tell whether conversion ran.
			try
			{
				// launch the conversion application
				AppUtilities.ExecuteEXE(scanAppName, cmdLine);
			}
			catch (Exception ex)
			{
				// need to log the problem
				Tools.Utilities.DebugOutput.WriteLine("-> FaxImageConvertor: ConvertFaxImage, problem launching {0}, {1}", 3, ex.Message);
			}
		}
	}
}
