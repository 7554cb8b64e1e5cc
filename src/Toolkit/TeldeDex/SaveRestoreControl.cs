/*
 * A WinForms control that saves a device's page settings to an XML file, restores them from one,
 * and prints itself. Saving asks the device for its pages and their XML, then writes each page as
 * a Tree element under a DeviceTrees root that records the device model. Restoring checks that
 * model, then hands each flagged tree back to the device. Both paths end in checkForError, which
 * shows a numbered error or a success box. The handlers rely on the device and string source set
 * by the device-taking constructor; the parameterless one only builds the controls.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing;
using System.Management;
using System.Runtime.Serialization.Formatters;
using Toolkit.AppTools;
using Toolkit.FrameworkTools;
using Toolkit.ErrorHandling;
using Toolkit.DeviceEnumeration;
using System.Xml;
using System.Globalization;
using System.Threading;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// Hosted as a device page: PrintPage prints the main panel, and RetrieveError returns the
    /// stored error string.
    /// </summary>
    public class SaveRestoreControl : System.Windows.Forms.UserControl, IPrintablePage, IDeviceError
    {
        #region Member Data

        private RTLPanel panel_Page_Title;

        /// <summary>
        /// Device whose pages are saved and restored; its Model is written into the file and must
        /// match on restore.
        /// </summary>
        private ClientDevice _theDevice;
        /// <summary>
        /// Localized string source for the labels, the file-dialog filter and the completion
        /// messages.
        /// </summary>
        private StringFactory _resourceMgr;
        private string _error = null;


        /// <summary>
        /// Its Document is printForm, and printForm's body is mainPanel, so printing renders the
        /// visible page.
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog;
        private TMGDevelopment.Windows.Forms.PrintForm printForm;
        private RTLPanel mainPanel;
        private RTLPanel panel_SaveRestore;
        private OOVButton button_Save;
        private System.Windows.Forms.Label label_SDS_Note_1;
        private System.Windows.Forms.Label label_SaveDeviceSettings;
        private OOVButton button_Restore;
        private System.Windows.Forms.Label label_RDS_Note_1;
        private System.Windows.Forms.Label label_RestoreDeviceSettings;
        /// <summary>
        /// Both file dialogs get their filter at click time, limited to *.tmx files.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label_RDS_Note_2;
        private System.Windows.Forms.Label label_SDS_Note_2;

        System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public SaveRestoreControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so every control exists before it is
        /// mirrored or given text.
        /// </summary>
        public SaveRestoreControl(ClientDevice device)
            : this()
        {
            this._theDevice = device;
            // The device must hold a ViewProcessor under this key; a value of another type makes
            // the cast throw.
            ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
            _theDevice = device;
            _resourceMgr = vp.StringFactory;
            this._resourceMgr = vp.StringFactory;

            CultureInfo currentCI = Thread.CurrentThread.CurrentUICulture;
            // Only Arabic and Hebrew UI cultures switch the layout; any other culture, such as
            // "fa", stays left-to-right.
            if (currentCI.TwoLetterISOLanguageName.Equals("ar") || currentCI.TwoLetterISOLanguageName.Equals("he"))
            {
                mainPanel.Mirrored = true;
                panel_Page_Title.Mirrored = true;
                panel_SaveRestore.Mirrored = true;
                label_RDS_Note_1.RightToLeft = RightToLeft.Yes;
                label_RDS_Note_2.RightToLeft = RightToLeft.Yes;
                label_RestoreDeviceSettings.RightToLeft = RightToLeft.Yes;
                label_SaveDeviceSettings.RightToLeft = RightToLeft.Yes;
                label_SDS_Note_1.RightToLeft = RightToLeft.Yes;
                label_SDS_Note_2.RightToLeft = RightToLeft.Yes;
                button_Restore.RightToLeft = RightToLeft.Yes;
                button_Save.RightToLeft = RightToLeft.Yes;
            }

            // Each label and button gets the same string as Text and AccessibleName, so screen
            // readers announce the visible text.
            label_SaveDeviceSettings.Text = this._resourceMgr.GetString("res_SaveDeviceSettings");
            label_SaveDeviceSettings.AccessibleName = this._resourceMgr.GetString("res_SaveDeviceSettings");
            label_RestoreDeviceSettings.Text = this._resourceMgr.GetString("res_RestoreDeviceSettings");
            label_RestoreDeviceSettings.AccessibleName = this._resourceMgr.GetString("res_RestoreDeviceSettings");
            button_Save.Text = this._resourceMgr.GetString("res_Save");
            button_Save.AccessibleName = this._resourceMgr.GetString("res_Save");
            button_Restore.Text = this._resourceMgr.GetString("res_Load");
            button_Restore.AccessibleName = this._resourceMgr.GetString("res_Load");
            label_SDS_Note_1.Text = this._resourceMgr.GetString("res_SaveDeviceSettings_note1");
            label_SDS_Note_1.AccessibleName = this._resourceMgr.GetString("res_SaveDeviceSettings_note1");
            label_SDS_Note_2.Text = this._resourceMgr.GetString("res_SaveDeviceSettings_note2");
            label_SDS_Note_2.AccessibleName = this._resourceMgr.GetString("res_SaveDeviceSettings_note2");
            label_RDS_Note_1.Text = this._resourceMgr.GetString("res_RestoreDeviceSettings_note1");
            label_RDS_Note_1.AccessibleName = this._resourceMgr.GetString("res_RestoreDeviceSettings_note1");
            label_RDS_Note_2.Text = this._resourceMgr.GetString("res_RestoreDeviceSettings_note2");
            label_RDS_Note_2.AccessibleName = this._resourceMgr.GetString("res_RestoreDeviceSettings_note2");
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// printForm was created inside components, so disposing components also disposes the print
        /// document.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose Methods

        #region Initialize Form

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveRestoreControl));
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.panel_SaveRestore = new Toolkit.FrameworkTools.RTLPanel();
            this.label_RDS_Note_2 = new System.Windows.Forms.Label();
            this.label_SDS_Note_2 = new System.Windows.Forms.Label();
            this.button_Restore = new Toolkit.FrameworkTools.OOVButton();
            this.label_RDS_Note_1 = new System.Windows.Forms.Label();
            this.label_RestoreDeviceSettings = new System.Windows.Forms.Label();
            this.button_Save = new Toolkit.FrameworkTools.OOVButton();
            this.label_SDS_Note_1 = new System.Windows.Forms.Label();
            this.label_SaveDeviceSettings = new System.Windows.Forms.Label();
            this.panel_Page_Title = new Toolkit.FrameworkTools.RTLPanel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainPanel.SuspendLayout();
            this.panel_SaveRestore.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            //
            // printForm
            //
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panel_SaveRestore);
            this.mainPanel.Controls.Add(this.panel_Page_Title);
            this.mainPanel.Name = "mainPanel";
            // 
            // panel_SaveRestore
            // 
            this.panel_SaveRestore.Controls.Add(this.label_RDS_Note_2);
            this.panel_SaveRestore.Controls.Add(this.label_SDS_Note_2);
            this.panel_SaveRestore.Controls.Add(this.button_Restore);
            this.panel_SaveRestore.Controls.Add(this.label_RDS_Note_1);
            this.panel_SaveRestore.Controls.Add(this.label_RestoreDeviceSettings);
            this.panel_SaveRestore.Controls.Add(this.button_Save);
            this.panel_SaveRestore.Controls.Add(this.label_SDS_Note_1);
            this.panel_SaveRestore.Controls.Add(this.label_SaveDeviceSettings);
            resources.ApplyResources(this.panel_SaveRestore, "panel_SaveRestore");
            this.panel_SaveRestore.Name = "panel_SaveRestore";
            // 
            // label_RDS_Note_2
            //
            this.label_RDS_Note_2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.label_RDS_Note_2, "label_RDS_Note_2");
            this.label_RDS_Note_2.Name = "label_RDS_Note_2";
            // 
            // label_SDS_Note_2
            //
            this.label_SDS_Note_2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.label_SDS_Note_2, "label_SDS_Note_2");
            this.label_SDS_Note_2.Name = "label_SDS_Note_2";
            // 
            // button_Restore
            // 
            this.button_Restore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Restore.BackColor = System.Drawing.Color.White;
            this.button_Restore.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button_Restore, "button_Restore");
            this.button_Restore.ForeColor = System.Drawing.Color.White;
            this.button_Restore.Name = "button_Restore";
            this.button_Restore.UseVisualStyleBackColor = false;
            this.button_Restore.Click += new System.EventHandler(this.button_Restore_Click);
            //
            // label_RDS_Note_1
            //
            this.label_RDS_Note_1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.label_RDS_Note_1, "label_RDS_Note_1");
            this.label_RDS_Note_1.Name = "label_RDS_Note_1";
            // 
            // label_RestoreDeviceSettings
            //
            this.label_RestoreDeviceSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.label_RestoreDeviceSettings, "label_RestoreDeviceSettings");
            this.label_RestoreDeviceSettings.Name = "label_RestoreDeviceSettings";
            // 
            // button_Save
            // 
            this.button_Save.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Save.BackColor = System.Drawing.Color.White;
            this.button_Save.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.ForeColor = System.Drawing.Color.White;
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = false;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // label_SDS_Note_1
            //
            this.label_SDS_Note_1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.label_SDS_Note_1, "label_SDS_Note_1");
            this.label_SDS_Note_1.Name = "label_SDS_Note_1";
            // 
            // label_SaveDeviceSettings
            //
            this.label_SaveDeviceSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.label_SaveDeviceSettings, "label_SaveDeviceSettings");
            this.label_SaveDeviceSettings.Name = "label_SaveDeviceSettings";
            // 
            // panel_Page_Title
            // 
            this.panel_Page_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.panel_Page_Title, "panel_Page_Title");
            this.panel_Page_Title.Name = "panel_Page_Title";
            // 
            // SaveRestoreControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "SaveRestoreControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.panel_SaveRestore.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Writes every page the device can supply into one file and reports the first failure, or
        /// success, when done.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            // Stays null unless a page reports an error or the loop throws; checkForError treats
            // null as success.
            string errorMessage = null;
            //	Configure SavedFileDialog.
            saveFileDialog.Filter = _resourceMgr.GetString("res_SaveRestoreDeviceExt") + "|*.tmx";

            //	Show the dialog.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                //	Create a new XML document writer
                XmlTextWriter myXmlTextWriter = null;
                // The writer is created before the try, so an exception while opening the chosen
                // file leaves this handler instead of becoming error 909.
                myXmlTextWriter = new XmlTextWriter(saveFileDialog.FileName, System.Text.Encoding.UTF8);

                //	Use indenting for readability.
                myXmlTextWriter.Formatting = Formatting.Indented;
                // Combined with Indented formatting, each nested element is indented four spaces.
                myXmlTextWriter.Indentation = 4;

                //	Write Start of XML 
                myXmlTextWriter.WriteStartDocument();
                myXmlTextWriter.WriteStartElement("DeviceTrees");
                // Restore compares this attribute with the device's Model before applying
                // anything.
                myXmlTextWriter.WriteAttributeString("model", null, _theDevice.Model);

                // Any exception inside the page loop ends it and reports error 909; the root is
                // still closed and the file written.
                try
                {
                    //	Write entry for every device page
                    Hashtable pages = _theDevice.GetPagesMap();
                    // Pages listed here are written with restoreSettings "true"; all others get
                    // "false", and restore skips them.
                    Hashtable saveRestorePageMap = _theDevice.GetSaveRestoreMap();
                    // Hashtable order is undefined, so the order of Tree elements in the file can
                    // differ between saves.
                    foreach (DictionaryEntry entry in pages)
                    {
                        string pageError;
                        XmlDocument doc = AppUtilities.GetDynamicXMLDocument(_theDevice, (string)entry.Key, out pageError);
                        // Only the first page error is kept; later ones do not overwrite it.
                        if (pageError != null && errorMessage == null)
                        {
                            errorMessage = pageError;
                        }
                        // A page that failed or returned no document is left out of the file, but
                        // the remaining pages are still saved.
                        if (pageError == null && doc != null)
                        {
                            //	Write Start of XML Tree
                            myXmlTextWriter.WriteStartElement("Tree");
                            // The page key is stored as the tree name; restore uses it to look up
                            // the page and its preference value.
                            myXmlTextWriter.WriteAttributeString("name", null, (string)entry.Key);
                            if (saveRestorePageMap.Contains((string)entry.Key))
                            {
                                myXmlTextWriter.WriteAttributeString("restoreSettings", null, "true");
                            }
                            else
                            {
                                myXmlTextWriter.WriteAttributeString("restoreSettings", null, "false");
                            }

                            //	Write the <DataTree> portion of the XmlDocument.
                            myXmlTextWriter.WriteRaw(doc.DocumentElement.OuterXml);

                            //	Write End of XML Tree
                            myXmlTextWriter.WriteEndElement();
                        }
                    }
                }
                catch
                {
                    // Replaces any page error already recorded, so an exception always reports
                    // 909.
                    errorMessage = "909";
                }

                //	Write End of XML
                myXmlTextWriter.WriteEndElement();

                //	Close the document.
                myXmlTextWriter.Close();
                // errorMessage holds the first page error reported when the loop finishes normally,
                // so an error for any page left out is shown.
                checkForError(errorMessage, _theDevice.Model, _resourceMgr.GetString("res_SaveDeviceSettingsComplete"));
            }
        }

        /// <summary>
        /// Reads a saved file and applies each flagged tree to the device, stopping at the first
        /// error.
        /// </summary>
        private void button_Restore_Click(object sender, EventArgs e)
        {
            string errorMessage = null;
            // Configure OpenFileDialog.
            openFileDialog.Filter = _resourceMgr.GetString("res_SaveRestoreDeviceExt") + "|*.tmx";

            //	Show the dialog.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    xmlDoc.XmlResolver = null;

                    //	Load the XML file.
                    xmlDoc.Load(openFileDialog.FileName);

                    // Read the <DeviceTrees> portion of the XmlDocument.
                    XmlNode readNode = xmlDoc.DocumentElement;
                    Hashtable pagesMap = _theDevice.GetPagesMap();
                    // A file whose root has no children is rejected with 908 rather than reported
                    // as a successful restore.
                    if (readNode != null && readNode.ChildNodes.Count > 0)
                    {
                        // A missing model attribute throws here, which the catch turns into 908.
                        string devModel = readNode.Attributes["model"].InnerText.ToString();
                        // Exact, case-sensitive match; a file saved from another model is refused
                        // whole with 908.
                        if (devModel.Equals(_theDevice.Model))
                        {
                            // Every child must carry name and restoreSettings attributes; a child
                            // without them throws and ends in 908.
                            for (int i = 0; i < readNode.ChildNodes.Count; i++)
                            {
                                // Read the <Tree> portion
                                XmlNode treeNode = readNode.ChildNodes.Item(i);

                                string treeName = treeNode.Attributes["name"].InnerText.ToString();
                                string restoreSettings = treeNode.Attributes["restoreSettings"].InnerText.ToString();
                                // Applies a tree only when it was saved as restorable and the
                                // device still has a page of that name.
                                if (restoreSettings.Equals("true") && pagesMap.Contains(treeName))
                                {
                                    // Read <DataTree> portion
                                    string xmlNode = treeNode.InnerXml.ToString();
                                    // InnerXml is the DataTree markup the save wrote raw; an empty
                                    // tree is skipped without error.
                                    if (xmlNode != String.Empty)
                                    {
                                        // The tree name also keys a preference whose string value
                                        // is passed with the XML to build the object.
                                        object obj = AppUtilities.SerializeDynamicObject(xmlNode, (string)Preferences.GetValue(treeName), out errorMessage);
                                        if (errorMessage == null)
                                        {
                                            // Matched by type name: a PrintModes object is applied
                                            // in two calls, the second for its
                                            // MediaTypeDefinitions only.
                                            if (obj.GetType().Name.Equals("PrintModes"))
                                            {
                                                AppUtilities.SetDynamicXMLElements(_theDevice, obj, false, out errorMessage);
                                                //	MediaTypeDefinitions in Printmodes need special treatment
                                                if (errorMessage == null)
                                                {
                                                    AppUtilities.SetDynamicXMLElementsByType(_theDevice, obj, "MediaTypeDefinitions", true, out errorMessage);
                                                }
                                            }
                                            else
                                            {
                                                AppUtilities.SetDynamicXMLElements(_theDevice, obj, true, out errorMessage);
                                            }
                                        }
                                        if (errorMessage != null)
                                        {
                                            // Stops at the first failing tree; trees applied
                                            // before it are not undone here.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Model mismatch.
                            errorMessage = "908";
                        }
                    }
                    else
                    {
                        // No root element, or a root with no trees.
                        errorMessage = "908";
                    }
                }
                catch
                {
                    // Any exception while loading or applying, including malformed XML, is
                    // reported as 908.
                    errorMessage = "908";
                }
                checkForError(errorMessage, _theDevice.Model, _resourceMgr.GetString("res_RestoreDeviceSettingsComplete"));
            }
        }

        /// <summary>
        /// Error strings must be numeric; for example "908" is parsed to 908 and passed with the
        /// model name to the error manager.
        /// </summary>
        private void checkForError(string error, string modelName, string successMessage)
        {
            if (error != null)
            {
                // A non-numeric error string makes Int32.Parse throw a FormatException here.
                Toolkit.ErrorHandling.ErrorManager.ShowAndLogError(Int32.Parse(error), modelName);
            }
            else
            {
                // Success is shown in a box titled with the model name.
                OOVMessageBox.Show(modelName, successMessage, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Information);

            }

        }
        #endregion

        /// <summary>
        /// Prints mainPanel to the printer the user picks, under a header built from the
        /// res_Service string.
        /// </summary>
        private void PrintSaveRestoreControl()
        {
            //	Always use the extended Print Dialog
            printDialog.UseEXDialog = true;

            // Cancelling the dialog prints nothing.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                //	Set the StandardPrintController.
                printForm.PrintController = new StandardPrintController();
                printForm.HeaderContainer = new PrintHeader(this._resourceMgr.GetString("res_Service"));
                // Copies the user's choices from the dialog into the print document.
                printForm.PrinterSettings = printDialog.PrinterSettings;
                
                try 
                { 
                    //Print document
                    printForm.Print(); 
                }
                catch (Exception ex) 
                {
                    // A printing failure is written to debug output only; no message is shown to
                    // the user.
                    Tools.Utilities.DebugOutput.WriteLine("SaveRestoreControl.PrintSaveRestoreControl(): {0}", (byte)Tools.Utilities.DebugType.Error, ex.Message);
                }
            }
        }
        #endregion Initialize Form

        #region IPrintablePage
        /// <summary>
        /// Prints page.
        /// </summary>
        public void PrintPage()
        {
            // Entry point through IPrintablePage; all printing work happens in
            // PrintSaveRestoreControl.
            PrintSaveRestoreControl();
        }

        #endregion

        #region IDeviceError
        /// <summary>
        /// Retrieves the stored error.
        /// </summary>
        /// <returns>The error, or null</returns>
        public String RetrieveError()
        {
            // Returns whatever _error holds, or null.
            return (_error);
        }

        #endregion IDeviceError
    }
}
