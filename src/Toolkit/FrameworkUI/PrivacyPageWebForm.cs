using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Xml.XPath;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkTools;
using Microsoft.Win32;
using Tools.Utilities;

namespace Toolkit.FrameworkUI
{
	/// <summary>
	/// This class contains logic to generate an HTML file embedded with supplies ordering vars.
	/// A user can submit the HTML file and navigate to the necessary supplies ordering Web page.
    /// 
    /// This WebForm is derived from ExternalWebForm.  Using the ExternalWebForm class, this form
    /// acts like a "launcher" for an external HTML page that will in turn display the correct
    /// content.  Data is passed to the external HTML page using an XML document.  The XML data
    /// is defined in an HTML template file for the Privacy Page (records.xml file) and is 
    /// substituted programmatically by this process.  It also subtitutes strings needed for the
    /// Web browser to display correctly.  The external HTML file is then stored in the specified
    /// Toolbox HTML directory for later display to the user.  User interaction from that Web form
    /// is then returned to this class/popup for further action.
	/// </summary>
	public class PrivacyPageWebForm : ExternalWebForm
	{
        // Member Data:
        private Hashtable _stringsTable;
        /// <summary>
        /// Name/value pairs substituted as ~~name~~ tokens, exactly like _stringsTable.
        /// </summary>
        private Hashtable _urlTable;
        /// <summary>
        /// XML snippet put in place of the XML token. When null, the token stays in the page.
        /// </summary>
        private string    _formData;
        
        // From client program (ServiceProviders UI, GenWebForm)
        public string     _language;
        /// <summary>
        /// Read by substituteStandardStrings, so it has to be set before Show to get right-to-left
        /// output.
        /// </summary>
        public string     _country;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer constructor. The tables stay null, and Show reads _stringsTable["PageTitle"],
        /// so setStringsTable must be called before Show.
        /// </summary>
        public PrivacyPageWebForm()
		{
            // Required for Windows Form Designer support
			InitializeComponent();
		}

        /// <summary>
        /// Constructor for this class.  Assumes the caller will populate the required string tables.
        /// </summary>
        /// <param name="stringsTable">Hashtable of string used by HTML form.</param>
        /// <param name="urlTable">Hashtable of URLs used by HTML form.</param>
        /// <param name="formData">XML data submitted in string form.</param>
        public PrivacyPageWebForm(Hashtable stringsTable, Hashtable urlTable, string formData)
		{
			InitializeComponent();
            // The tables are stored by reference, so later changes by the caller still show up in
            // the generated page.
            _stringsTable = stringsTable;
            _urlTable     = urlTable;
            _formData     = formData;
        }

        /// <summary>
        /// Set the strings table.
        /// </summary>
        /// <param name="table">Hashtable of string name/value pairs.</param>
        public void setStringsTable(Hashtable table)
        {
            _stringsTable = table;
        }

        /// <summary>
        /// Set the URL table.
        /// </summary>
        /// <param name="table">Hashtable of URL name/value pairs.</param>
        public void setURLTable(Hashtable table)
        {
            _urlTable = table;
        }
        
        /// <summary>
        /// Set the string data that will be substituted in the HTML template
        /// to be ultimately submited to the printer.
        /// </summary>
        /// <param name="formData">XML records formatted as a string.</param>
        public void setFormData(string formData)
        {
            _formData = formData;
        }

        /// <summary>
        /// Using the data passed to the Privacy Page WebForm, invoke the HTML template using
        /// data substitution and supplies ordering data.  Then show the resultant HTML file.
        /// </summary>
        public void Show()
        {
            // Set the Title.
            this.Text = (string)_stringsTable["PageTitle"];
            // Falls back to a fixed title when the table has no PageTitle or it is empty.
            if (String.IsNullOrEmpty(this.Text))
            {
                this.Text = "IXVEVO Toolbox - Supplies Ordering";
            }

            // Embedding IE altered the resulting behavior of the client as the user's
            // previously chosen IE version was not honored by IEHost.  A nice way to impersonate
            // the user.  By using the user's standard browser, we eliminate Embedded IE and the 
            // issue above.
            base._useStandardBrowser = true;

            // Generate HTML file and put it in the Web server root folder:

            // Fill in this Web server's target URL.
            _targetURL = generateHTMLFile();

            // Show the new template HTML resource file.
            base.Show();
        }

        /// <summary>
        /// Method to generate the HTML file with data substituted that will be submitted to
        /// Web server is the root directory.  
        /// </summary>
        /// <returns>
        /// Returns the path to the discovered URL for submission (file name).
        /// </returns>
        private string generateHTMLFile()
        {
            // Returns null when the template cannot be read. In that case _targetURL ends up null.
            DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile()...", DebugOutput.DebugLevelVerbose);

            // Use a string to get the HTML template from the "defaults" folder
            // of the install directory.
            string htmlFileName = null;
            StringBuilder pathToTemplate = null;

            // Build the path to the template.
            StringBuilder resourcesPathSB = new StringBuilder((string)Preferences.GetValue("DefaultsDirectory"));

            // Replace "defaults" with "resources\html"
            resourcesPathSB.Replace("defaults", "resources\\html");
            // Example: "C:\App\defaults" becomes "C:\App\resources\html\". The replace is
            // case-sensitive and changes every occurrence of "defaults" in the path.
            resourcesPathSB.Append("\\");
            DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  templateFilePath = " + resourcesPathSB.ToString(), DebugOutput.DebugLevelVerbose);

            // Build the name of the template.
            pathToTemplate = new StringBuilder(resourcesPathSB.ToString());
            pathToTemplate.Append("privacypage_template.htm");
            DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  templateFileName = " + pathToTemplate.ToString(), DebugOutput.DebugLevelVerbose);

            // Parse the template
            FileStream fs = null;
            StreamReader inputFileStream = null;
            string infileBuf = null;
            try
            {
                fs = new FileStream(pathToTemplate.ToString(), FileMode.Open, FileAccess.Read);
                inputFileStream = new StreamReader(pathToTemplate.ToString());
                infileBuf = inputFileStream.ReadToEnd();
            }
            catch(Exception e)
            {
                // A read failure is only logged. infileBuf stays null, so no page is written.
                ErrorLog.WriteLine("FrameworkUI_ErrorVer", "HTML Template Missing", e.Message);
            }
            finally
            {
                if (inputFileStream != null)
                {
                    // Close the file.
                    inputFileStream.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }

            DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  Done reading fileBuf.", DebugOutput.DebugLevelVerbose);

            // Do some formatting on it...
		    if (infileBuf != null)
			{
				// Substitution order is standard strings, then strings, then URLs, then form data.
				// Replace is literal, so a value inserted earlier that contains a later ~~token~~
				// gets replaced too.
				StringBuilder strbldr = new StringBuilder(infileBuf.ToString());

                // Substitute string values that are standard:
                substituteStandardStrings(strbldr);

                // Substitute string values from table.
                if (_stringsTable != null)
                {
                    // If the size of the substitution is zero, bail out.
                    if (_stringsTable.Count > 0)
                    {
			            // An empty table is skipped rather than enumerated.
			            substituteStringsInTable(strbldr, _stringsTable);
                    }
                }

                // Substitute URLs from table.
                if (_urlTable != null)
                {
                    // If the size of the substitution is zero, bail out.
                    if (_urlTable.Count > 0)
                    {
			            substituteStringsInTable(strbldr, _urlTable);
                    }
                }

                // Substitute the data from the form as well:
                if (_formData != null)
                {
			        substituteFormData(strbldr, _formData);
                }

                // Save resulting output, update htmlFileName
                htmlFileName = writeStringBuilderToFile(strbldr, resourcesPathSB.ToString());
            }
            else
            {
                DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  fileBuf is null.", DebugOutput.DebugLevelVerbose);
            }

            return htmlFileName;
        }
        
        /// <summary>
        /// If the Common Application Data folder does not contain copy of the privacypage.htm HTML file's
        /// resources (.js, .css, etc.), then copy the resource to the MellaDor\Toolbox\HTML folder
        /// for later use.
        /// </summary>
        /// <param name="fromPath">Path to the defaults folder of the client program.</param>
        /// <param name="toPath">Path to the destination folder (the Common App Data folder).</param>
        private void copyHTMLResources(string fromPath, string toPath)
        {
            // Specific resource being copied - this will be extended to others.
            string resource2Copy = "logo_hp_5.gif";

            // A copy is made only when the file is missing; an existing copy is never refreshed.
            // Setting Normal attributes clears any read-only flag carried over from the install
            // folder.
            if (!File.Exists(toPath + resource2Copy))
            {
                File.Copy(fromPath + resource2Copy, toPath + resource2Copy, true);
                File.SetAttributes(toPath + resource2Copy, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Given a hashtable of substitutable strings, replace incidences of "~~param~~" with
        /// the substitution string.
        /// </summary>
        /// <param name="strBldrToModify">StringBuilder containing the template HTML resource file.</param>
        /// <param name="table">List of substitutable properties and text.</param>
        private void substituteStringsInTable(StringBuilder strBldrToModify, Hashtable table)
        {
            IDictionaryEnumerator idEnumerator = table.GetEnumerator();
		    while (idEnumerator.MoveNext())
			{
				// Every key and value must be a string, or the cast throws InvalidCastException. A
				// null value removes the token from the page.
				string oldKey = (string)idEnumerator.Key;
				string value  = (string)idEnumerator.Value;

                string tokenString = "~~" + oldKey + "~~";
                // Hashtable order is not defined, so no table entry should depend on another being
                // replaced first.
                strBldrToModify.Replace(tokenString, value);
            }
        }

        /// <summary>
        /// Given the XML snippet being submitted to the HTML file, replace incidences of 
        /// "~~<!-----------------put XML here------------>~~" with the XML snippet.
        /// </summary>
        /// <param name="strBldrToModify">StringBuilder containing the template HTML resource file.</param>
        /// <param name="subValue">String containing the XML records in string form.</param>
        private void substituteFormData(StringBuilder strBldrToModify, String subValue)
        {
            // The template's placeholder must match this exactly, including the number of dashes,
            // or the XML is not inserted.
            string tokenString = "~~<!-----------------put XML here------------>~~";
            strBldrToModify.Replace(tokenString, subValue);
        }

        /// <summary>
        /// Check the common Input tags to see what standard tokens are present and if so
        /// replace them with the string.  This is separate from the string substitution
        /// table so optimizations can be made around the size of the table.  Note that
        /// this set is extensible.
        /// </summary>
        /// <param name="strBldrToModify">StringBuilder containing the template HTML resource file.</param>
        private void substituteStandardStrings(StringBuilder strBldrToModify)
        {
            //Yea, it is a hack.  However, it IS extensible to other languages if needed.
            if (_language != null)
            {
                // "iw" and "he" are both accepted for Hebrew. Only the exact text dir="ltr" with
                // double quotes is flipped.
                if (_language.ToLower().Equals("ar") || _language.ToLower().Equals("iw")|| _language.ToLower().Equals("he"))
                {
                    strBldrToModify.Replace("dir=\"ltr\"", "dir=\"rtl\"");
                }
            }
        }

        /// <summary>
        /// Write the contents of the FileStream "Xml" to the "HTML" folder of the PMP's
        /// global app data ("Common" folder).  If that fails, write it to the "Defaults" 
        /// folder.  Return the relative path of the file name written as a string.
        /// User security is a concern.  This operation assumes the user can write to 
        /// the "Common" folder while the "Defaults" is always guaranteed the ability
        /// to write to the folder.  If not, the AV program will bar the user's access
        /// or the File I/O operations will throw an exception, which needs to be handled.
        /// </summary>
        /// <returns>The relative path of the created file.</returns>
        private string writeStringBuilderToFile(StringBuilder fileData, String resourcePath)
        {
            // Get the Common Application Data folder for this user.
            StringBuilder filePath = new StringBuilder(Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData));

            // Each folder level is created only when it is missing, building the common data path
            // step by step.
            filePath.Append("\\MellaDor");
            if(!Directory.Exists(filePath.ToString()))
            {
                DirectoryInfo dirInfo = Directory.CreateDirectory(filePath.ToString());
            }
            filePath.Append("\\Toolbox");
            if(!Directory.Exists(filePath.ToString()))
            {
                DirectoryInfo dirInfo = Directory.CreateDirectory(filePath.ToString());
            }
            filePath.Append("\\HTML");
            if(!Directory.Exists(filePath.ToString()))
            {
                DirectoryInfo dirInfo = Directory.CreateDirectory(filePath.ToString());
            }
            StringBuilder filePathOnly = new StringBuilder(filePath.ToString());
            filePathOnly.Append("\\");

            StringBuilder filePathWithName = new StringBuilder(filePathOnly.ToString());
            // The file name is fixed, so each call overwrites the previous page through
            // FileMode.Create.
            filePathWithName.Append("privacypage.htm");

            // Output the resulting string to the file.
            byte[] fileDataInBytes = System.Text.Encoding.UTF8.GetBytes(fileData.ToString());
            // The byte count can exceed the character count. For example, "é" is 1 character but 2
            // UTF-8 bytes. GetBytes writes no byte-order mark.
            int len = fileDataInBytes.Length;

            // Log this for diagnostic purposes
            DebugOutput.WriteLine ("Writing Privacy Page HTML file: " + filePathWithName.ToString(), 3);
            DebugOutput.WriteLine ("Data length: " + fileData.Length + " characters.", 3);
            DebugOutput.WriteLine ("Byte array size: " + len + " bytes.", 3);
            DebugOutput.WriteLine (fileData.ToString(), DebugOutput.DebugLevelVeryVerbose);

            // Create the privacypage.htm file.
            FileStream fs = new FileStream(filePathWithName.ToString(), FileMode.Create, FileAccess.ReadWrite);

            // Write the Xml data to the file.
            fs.Write(System.Text.Encoding.UTF8.GetBytes(fileData.ToString()), 0, len);

            DebugOutput.WriteLine("Done writing outputFileStream...", DebugOutput.DebugLevelVerbose);

            // Copy the required resources if needed for local caching
            copyHTMLResources(resourcePath, filePathOnly.ToString());

            // Cleanup the resources used to create the file
            fs.Close();

            // Return the file's name (including path):
            return filePathWithName.ToString();
        }

        /// <summary>
		/// CheckPassword - if either of the two passwords are set check against the one the user entered
		/// </summary>
		/// <returns>true if either the password check passed or there was no one to pass.</returns>
		protected bool CheckPassword(ClientDevice currentDevice, PageType page)
		{
            DebugOutput.WriteLine("PrivacyPageWebForm.CheckPassword() called...", DebugOutput.DebugLevelVerbose);

            // Always returns true, so the password check never blocks Show.
            bool result = true;

            return result;
		}

		/// <summary>
		/// GetUIObject
		/// </summary>
		private object GetUIObject(string assemblyName, string objName, ClientDevice currentDevice)
		{
            DebugOutput.WriteLine("PrivacyPageWebForm.GetUIObject() called...", DebugOutput.DebugLevelVerbose);

			object result = null;

			// Assembly.Load runs outside the try block, so a missing assembly throws to the
			// caller.
			Assembly assem = Assembly.Load(assemblyName);
			Type objType = assem.GetType(objName);
			if (objType == null)
			{
                ErrorLog.WriteEvent("FrameworkUI_ErrorVer", "View Processor Class Type Error", "GetUIObject error: Could not obtain class type");
			}

			try 
			{
				// The type must have a constructor that takes a ClientDevice. Any failure is
				// logged and null is returned.
				result = (Object) Activator.CreateInstance(objType, new object[] {currentDevice});
			}
			catch(Exception e)
			{
				ErrorLog.WriteEvent("FrameworkUI_ErrorVer", "View Processor No Instance Error", "GetUIObject error: " + e.Message);
			}

            DebugOutput.WriteLine("PrivacyPageWebForm.GetUIObject() exiting...", DebugOutput.DebugLevelVerbose);
			
            return result;
		}

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
