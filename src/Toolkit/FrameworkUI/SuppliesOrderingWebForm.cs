using System;
using System.Collections;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;

using Tools.Utilities;

namespace Toolkit.FrameworkUI
{
	/// <summary>
	/// This class implements the work needed to create a Supplies Ordering WebForm.  It is a subclass
    /// of the PrivacyPageWebForm class.
	/// </summary>
	public class SuppliesOrderingWebForm : PrivacyPageWebForm
	{
        private ClientDevice _currentDevice;
        private String       _errorMsg;     // If non-null, an error code has been returned.

        private System.ComponentModel.IContainer components = null;

        #region Construction

        /// <summary>
        /// Constructor for the SuppliesOrderingWebForm.
        /// </summary>
        /// <param name="currentDevice">The current device being displayed/replaced by the Privacy Page UI.</param>
        public SuppliesOrderingWebForm(ClientDevice currentDevice)
		{
            // currentDevice must not be null. Model is dereferenced before anything else.
            DebugOutput.WriteLine("SuppliesOrderingWebForm currentDevice = " + currentDevice.Model.ToString(), DebugOutput.DebugLevelVerbose);

			InitializeComponent();

            // Save the device.
            _currentDevice  = currentDevice;
            _errorMsg       = null;

            // Create a table containing the strings to be substituted in the
            // HTML template.
            Hashtable stringsTable = new Hashtable();

            // Create a table containing the URLs to be substituted in the
            // HTML template.
            Hashtable urlTable = new Hashtable();

            // Populate the tables
            populateStringsTable(stringsTable);
            // populateStringsTable runs first and sets _language and _country, which the base
            // class reads later.
            populateURLTable(urlTable);

            // Fill in the XML snippet injected into the HTML file.
            String formData = getFormData();

            // Now set the created values.
            setStringsTable(stringsTable);
            setURLTable(urlTable);

            // If the incoming XML records are invalid, don't bother
            // with setting the formData.
            if (formData != null)
            {
                // A null formData leaves _formData null, so the base skips the XML substitution.
                setFormData(formData);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Populate all strings in a strings table.
        /// </summary>
        /// <param name="stringsTable">A string from the Toolkit string resource files.</param>
        private void populateStringsTable(Hashtable stringsTable)
        {
            // Get the string resource selected
            ViewProcessor vp = (ViewProcessor)_currentDevice["ViewProcessor"];
            StringFactory resourceMgr = vp.StringFactory;

            // Save this for later...
            this._language = resourceMgr.Language;
            this._country  = resourceMgr.Country;

            // Only the device name is HTML-encoded. The resource strings go in raw, so they must
            // already be valid HTML.
            string devName = _currentDevice.Model + " - " + _currentDevice.FriendlyName.ToString();
            stringsTable.Add("DevName",         System.Net.WebUtility.HtmlEncode(devName));
            stringsTable.Add("PageTitle",       resourceMgr.GetString("res_SupOrd_PageTitle"));
            stringsTable.Add("BannerTitle",     resourceMgr.GetString("res_SupOrd_BannerTitle"));
            stringsTable.Add("QuestionTitle",   resourceMgr.GetString("res_SupOrd_QuestionTitle"));
            stringsTable.Add("Question00",      resourceMgr.GetString("res_do_you_want_to_send_ss"));
            stringsTable.Add("Descr00",         resourceMgr.GetString("res_SupOrd_Descr00"));
            stringsTable.Add("LearnMore",       resourceMgr.GetString("res_SupOrd_LearnMore"));
            stringsTable.Add("YesAns",          resourceMgr.GetString("res_Priv_YesAns"));
            stringsTable.Add("ChoiceOr",        resourceMgr.GetString("res_Priv_ChoiceOr"));
            stringsTable.Add("NoAns",           resourceMgr.GetString("res_Priv_NoAns"));
            stringsTable.Add("PrivDescr00",     resourceMgr.GetString("res_Priv_PrivDescr00"));
            stringsTable.Add("SharedInfo",      resourceMgr.GetString("res_Priv_SharedInfo"));
            stringsTable.Add("PrivStmt",        resourceMgr.GetString("res_Priv_PrivStmt"));
            stringsTable.Add("UseTerms",        resourceMgr.GetString("res_Priv_UseTerms"));
            stringsTable.Add("Send_Btn",        resourceMgr.GetString("res_send_btn"));
            stringsTable.Add("Dont_Send_Btn",   resourceMgr.GetString("res_dont_send_btn"));
        }

        /// <summary>
        /// Populate all URLs in a strings table.
        /// </summary>
        /// <param name="urlTable">A string from the Toolkit string resource files.</param>
        private void populateURLTable(Hashtable urlTable)
        {
            // Get the string resource selected
            ViewProcessor vp = (ViewProcessor)_currentDevice["ViewProcessor"];
            StringFactory resourceMgr = vp.StringFactory;
            String country = resourceMgr.Country;

            // Build a URL generator.
            PrivacyPageURLGenerator urlGenerator = new PrivacyPageURLGenerator (country, _currentDevice);

            // These values are inserted as they are, so the generator must return text that is
            // valid inside the template's markup.
            urlTable.Add("YesAns_URL",          urlGenerator.getSureSupplyYesURL());
            urlTable.Add("NoAns_URL",           urlGenerator.getSureSupplyNoURL());
            urlTable.Add("LearnMore_URL",       urlGenerator.getSureSupplyLearnMoreURL());
            urlTable.Add("SharedInfo_URL",      urlGenerator.getSharedInfoURL());
            urlTable.Add("PrivStmt_URL",        urlGenerator.getPrivacyPolicyURL());
            urlTable.Add("UseTerms_URL",        urlGenerator.getTermsOfUseURL());
        }

        /// <summary>
        /// Create an XML data feed of information to be inserted into the HTML template
        /// inserting into _formData as the log.  This function eliminates the leading line
        /// "<?xml version=\"1.0\" encoding=\"UTF-16\"?>" from the incoming data stream.
        /// </summary>
        private String getFormData()
        {
            String finalString = null;
            String xmlString   = null;

            string topEntry = "OrderSupplies";

            // This sets _errorMsg through the out parameter. Show checks it before showing
            // anything.
            System.Xml.XmlDocument Xml = AppUtilities.GetDynamicXMLDocument(_currentDevice, topEntry, out _errorMsg);

            if (Xml != null)
            {
                xmlString = Xml.OuterXml;

                if (xmlString != null)
                {
                    // Everything up to the first '>' is dropped, which assumes OuterXml starts
                    // with a declaration. For example, "<?xml version=\"1.0\"?><R/>" becomes
                    // "<R/>". With no '>' the index is 0 and the whole string is kept.
                    int headerEndCharIndex = xmlString.IndexOf('>') + 1;

                    // Strip the headers for the XML snippet.
                    finalString = xmlString.Substring(headerEndCharIndex, (xmlString.Length - headerEndCharIndex));
                }
            }

            return finalString;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Using the data passed to the Privacy Page WebForm, invoke the HTML template using
        /// data substitution and supplies ordering data.  Then show the resultant HTML file.
        /// </summary>
        public new void Show()
        {
            // Check for an error condition first
            if (_errorMsg == null)
            {
                Tools.Utilities.ErrorLog.WriteEvent("FrameworkUI_ErrorVer", "Non-Error Event", "- User Event: Supplies Ordering privacy page opened.");

                ViewProcessor vp = (ViewProcessor)_currentDevice["ViewProcessor"];
                // The view is initialized lazily, so GetPage has a page list to search.
                if (vp.PageList == null)
                {	
                    vp.InitializeView(_currentDevice.ModelName);
                }

                PageType currentPage = vp.GetPage("SuppliesOrdering");

                // In the base class CheckPassword always passes, so the page is shown whenever
                // there is no error.
                if (CheckPassword(_currentDevice, currentPage))
                {
                    // Carry out the parent's show function.
                    base.Show();
                }
            }
            else
            {
                // Use the error manager to display the error
                ErrorManager.ShowAndLogError(Int32.Parse(_errorMsg), _currentDevice.Model);
            }
        }

        #endregion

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
