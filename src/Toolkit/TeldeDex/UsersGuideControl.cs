/*
 * Shows a device's user guide in two forms: an interactive compiled help file and a printable PDF,
 * plus a link label that opens a web address. The device constructor takes the StringFactory from
 * the device's ViewProcessor, switches the layout to right-to-left for Arabic or Hebrew UI
 * cultures, and then fills in the localized text. Each button asks a DocumentationList built for
 * the stored device for a file name and shows an error box if that file can't be opened. PrintPage
 * goes through a print dialog whose document is a PrintForm that renders mainPanel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using TMGDevelopment.Windows.Forms;

using Toolkit;
using Toolkit.AppTools;
using Toolkit.FrameworkTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkUI;

using Tools;
using Tools.Utilities;

using Microsoft.Win32;
using System.Globalization;
using System.Threading;
using System.Text;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Summary description for UsersGuideControl.
	/// </summary>
    public class UsersGuideControl : UserControl, IPrintablePage
    {
        #region Private Member Vars

        /// <summary>
        /// Set only by the device constructor; the click handlers and printing read it, so a
        /// control built with the parameterless constructor can't use them.
        /// </summary>
        private StringFactory _resourceMgr;
        /// <summary>
        /// Passed to a new DocumentationList on every button click, so file names are looked up
        /// again each time.
        /// </summary>
        private ClientDevice _theDevice;
        private RTLPanel panelUsersGuide;
        private PrintDialog printDialog;
        /// <summary>
        /// The print dialog's document; its BodyContainer is mainPanel, so printing renders that
        /// panel and everything inside it.
        /// </summary>
        private PrintForm printForm;
        private System.ComponentModel.IContainer components;
        private Toolkit.FrameworkTools.RTLPanel mainPanel;
        private OOVButton btnInteractiveUG;
        private OOVButton btnPrintFriendlyUG;
        private LinkLabel lnklblPDFWebSite;
        private Label lblPDFVerNote2;
        private Label lblInteractiveVerNote2;
        private Label lblPDFVerNote1;
        private Label lblPDFVer;
        private Label lblInteractiveVerNote1;
        private Label lblInteractiveVer;

        #endregion


        #region Construction

        /// <summary>
        /// Builds only the designer controls, leaving the device, the string source and all label
        /// text unset.
        /// </summary>
        public UsersGuideControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the designer controls exist before they are mirrored or given text.
        /// </summary>
        public UsersGuideControl(ClientDevice device)
            : this()
        {
            _theDevice = device;
            
            // Get the string resource selected
            ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
            _resourceMgr = vp.StringFactory;

            // The layout direction comes from the thread's UI culture, not from the StringFactory;
            // only the two-letter codes ar and he switch it.
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;

            if (currentCulture.TwoLetterISOLanguageName.Equals("ar") ||
                currentCulture.TwoLetterISOLanguageName.Equals("he"))
            {
                //Enable mirrored property of the panels based on language selected.
                this.mainPanel.Mirrored = true;
                this.panelUsersGuide.Mirrored = true;

                //Reverse the text displayed in the labels and link label.
                this.lblInteractiveVer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.lblInteractiveVerNote1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.lblInteractiveVerNote2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.lblPDFVer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.lblPDFVerNote1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.lblPDFVerNote2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

                this.btnInteractiveUG.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.btnPrintFriendlyUG.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }

            // Write the required resource strings
            WriteStrings(_resourceMgr);
            // This must run after WriteStrings because the link spans the localized text; for
            // example, a 20-character string gives LinkArea(0, 20), which makes the whole text
            // clickable. Setting LinkArea also leaves a single link at Links[0].
            lnklblPDFWebSite.LinkArea = new LinkArea(0, lnklblPDFWebSite.Text.Length);
            // Read back as LinkData in lnklblPDFWebSite_LinkClicked.
            lnklblPDFWebSite.Links[0].LinkData = "http://www.adobe.com/products/acrobat/readstep.html";
        }

        #endregion


        #region Protected Functions

        /// <summary>
        /// Write the Localized strings.
        /// </summary>
        void WriteStrings(StringFactory resourceMgr)
        {
            // Each string is fetched twice, once for the visible text and once for the accessible
            // name, so screen readers hear the same localized wording.
            this.lblInteractiveVer.Text = resourceMgr.GetString("res_intActive_version");
            this.lblInteractiveVer.AccessibleName = resourceMgr.GetString("res_intActive_version");
            
            this.lblInteractiveVerNote1.Text = resourceMgr.GetString("res_user_guide_download");
            this.lblInteractiveVerNote1.AccessibleName = resourceMgr.GetString("res_user_guide_download");

            this.lblInteractiveVerNote2.Text = resourceMgr.GetString("res_intActive_version_note");
            this.lblInteractiveVerNote2.AccessibleName = resourceMgr.GetString("res_intActive_version_note");

            this.lblPDFVer.Text = resourceMgr.GetString("res_printFriendly_version");
            this.lblPDFVer.AccessibleName = resourceMgr.GetString("res_printFriendly_version");

            this.lblPDFVerNote1.Text = resourceMgr.GetString("res_ug_pdf_download");
            this.lblPDFVerNote1.AccessibleName = resourceMgr.GetString("res_ug_pdf_download");

            this.lblPDFVerNote2.Text = resourceMgr.GetString("res_adobe_note");
            this.lblPDFVerNote2.AccessibleName = resourceMgr.GetString("res_adobe_note");

            this.lnklblPDFWebSite.Text = resourceMgr.GetString("res_ug_s020");
            this.lnklblPDFWebSite.AccessibleName = resourceMgr.GetString("res_ug_s020");

            this.btnInteractiveUG.Text = resourceMgr.GetString("res_buttonInteractive");
            this.btnInteractiveUG.AccessibleName = resourceMgr.GetString("res_buttonInteractive");

            this.btnPrintFriendlyUG.Text = resourceMgr.GetString("res_buttonPrintFriendly");
            this.btnPrintFriendlyUG.AccessibleName = resourceMgr.GetString("res_buttonPrintFriendly");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // printForm was created with components as its container, so disposing components also
            // disposes the print form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsersGuideControl));
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.panelUsersGuide = new Toolkit.FrameworkTools.RTLPanel();
            this.btnPrintFriendlyUG = new Toolkit.FrameworkTools.OOVButton();
            this.btnInteractiveUG = new Toolkit.FrameworkTools.OOVButton();
            this.lnklblPDFWebSite = new System.Windows.Forms.LinkLabel();
            this.lblPDFVerNote2 = new System.Windows.Forms.Label();
            this.lblInteractiveVerNote2 = new System.Windows.Forms.Label();
            this.lblPDFVerNote1 = new System.Windows.Forms.Label();
            this.lblPDFVer = new System.Windows.Forms.Label();
            this.lblInteractiveVerNote1 = new System.Windows.Forms.Label();
            this.lblInteractiveVer = new System.Windows.Forms.Label();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel.SuspendLayout();
            this.panelUsersGuide.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panelUsersGuide);
            this.mainPanel.Name = "mainPanel";
            // 
            // panelUsersGuide
            // 
            resources.ApplyResources(this.panelUsersGuide, "panelUsersGuide");
            this.panelUsersGuide.BackColor = System.Drawing.Color.White;
            this.panelUsersGuide.Controls.Add(this.btnPrintFriendlyUG);
            this.panelUsersGuide.Controls.Add(this.btnInteractiveUG);
            this.panelUsersGuide.Controls.Add(this.lnklblPDFWebSite);
            this.panelUsersGuide.Controls.Add(this.lblPDFVerNote2);
            this.panelUsersGuide.Controls.Add(this.lblInteractiveVerNote2);
            this.panelUsersGuide.Controls.Add(this.lblPDFVerNote1);
            this.panelUsersGuide.Controls.Add(this.lblPDFVer);
            this.panelUsersGuide.Controls.Add(this.lblInteractiveVerNote1);
            this.panelUsersGuide.Controls.Add(this.lblInteractiveVer);
            this.panelUsersGuide.Name = "panelUsersGuide";
            // 
            // btnPrintFriendlyUG
            // 
            this.btnPrintFriendlyUG.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrintFriendlyUG.BackColor = System.Drawing.Color.White;
            this.btnPrintFriendlyUG.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnPrintFriendlyUG, "btnPrintFriendlyUG");
            this.btnPrintFriendlyUG.ForeColor = System.Drawing.Color.White;
            this.btnPrintFriendlyUG.Name = "btnPrintFriendlyUG";
            this.btnPrintFriendlyUG.UseVisualStyleBackColor = false;
            this.btnPrintFriendlyUG.Click += new System.EventHandler(this.btnPrintFriendlyUG_Click);
            // 
            // btnInteractiveUG
            // 
            this.btnInteractiveUG.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInteractiveUG.BackColor = System.Drawing.Color.White;
            this.btnInteractiveUG.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnInteractiveUG, "btnInteractiveUG");
            this.btnInteractiveUG.ForeColor = System.Drawing.Color.White;
            this.btnInteractiveUG.Name = "btnInteractiveUG";
            this.btnInteractiveUG.UseVisualStyleBackColor = false;
            this.btnInteractiveUG.Click += new System.EventHandler(this.btnInteractiveUG_Click);
            // 
            // lnklblPDFWebSite
            // 
            this.lnklblPDFWebSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Link;
            resources.ApplyResources(this.lnklblPDFWebSite, "lnklblPDFWebSite");
            this.lnklblPDFWebSite.Name = "lnklblPDFWebSite";
            this.lnklblPDFWebSite.TabStop = true;
            this.lnklblPDFWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblPDFWebSite_LinkClicked);
            // 
            // lblPDFVerNote2
            // 
            this.lblPDFVerNote2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPDFVerNote2, "lblPDFVerNote2");
            this.lblPDFVerNote2.Name = "lblPDFVerNote2";
            // 
            // lblInteractiveVerNote2
            // 
            this.lblInteractiveVerNote2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblInteractiveVerNote2, "lblInteractiveVerNote2");
            this.lblInteractiveVerNote2.Name = "lblInteractiveVerNote2";
            // 
            // lblPDFVerNote1
            // 
            this.lblPDFVerNote1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPDFVerNote1, "lblPDFVerNote1");
            this.lblPDFVerNote1.Name = "lblPDFVerNote1";
            // 
            // lblPDFVer
            // 
            this.lblPDFVer.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPDFVer, "lblPDFVer");
            this.lblPDFVer.Name = "lblPDFVer";
            // 
            // lblInteractiveVerNote1
            // 
            this.lblInteractiveVerNote1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblInteractiveVerNote1, "lblInteractiveVerNote1");
            this.lblInteractiveVerNote1.Name = "lblInteractiveVerNote1";
            // 
            // lblInteractiveVer
            // 
            this.lblInteractiveVer.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblInteractiveVer, "lblInteractiveVer");
            this.lblInteractiveVer.Name = "lblInteractiveVer";
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // UsersGuideControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "UsersGuideControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.panelUsersGuide.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Print the User's Guide control
        /// </summary>
        private void PrintUsersGuideControl()
        {
            // Asks for the extended style of the system print dialog; nothing is printed unless
            // the user confirms with OK.
            printDialog.UseEXDialog = true;

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                //Set the PrintController
                printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
                
                // The header is rebuilt with the localized title on every print, so each printout
                // carries the current text.
                printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_User_Guide"));

                //Set the PrinterSettings
                printForm.PrinterSettings = printDialog.PrinterSettings;

                //Print the page
                try
                {
                    // A print failure is only written to debug output at level 3; the user sees no
                    // message.
                    printForm.Print();
                }
                catch (Exception e)
                {
                    Tools.Utilities.DebugOutput.WriteLine("UserGuideControl.PrintUsersGuideControl(): {0}", 3, e.Message);
                }
            }
        }


        #endregion

        #region Public Functions

        /// <summary>
        /// This method can be implemented to print a page on a clientdevice.
        /// </summary>
        public void PrintPage()
        {
            // The IPrintablePage entry point; it only forwards to the private print routine.
            PrintUsersGuideControl();
        }

        #endregion

        #region Event Handlers

        private void btnInteractiveUG_Click(object sender, System.EventArgs e)
        {
            DocumentationList docList = new DocumentationList(_theDevice);
            string compiledHelpBIN = docList.GetDocumentFileName();

            // Both a null name and a missing file lead to the error box.
            if ((compiledHelpBIN != null) && (File.Exists(compiledHelpBIN)))
            {
                Help.ShowHelp(this, compiledHelpBIN);
            }
            else
            {
                // The path is appended after " - ". When the name is null, the message ends in " -
                // " with nothing after it.
                string msg = _resourceMgr.GetString("res_exe_file_missing") + " - " + compiledHelpBIN;
                OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), msg, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
            }
        }

        private void lnklblPDFWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The as cast gives null if LinkData isn't a string. The constructor always stores a
            // string here.
            string targetURL = e.Link.LinkData as string;

            Toolkit.AppTools.AppUtilities.ExecuteURL(targetURL);
        }

        private void btnPrintFriendlyUG_Click(object sender, EventArgs e)
        {
            DocumentationList docList = new DocumentationList(_theDevice);
            string pdfDocument = docList.GetPDFDocumentFileName();

            DebugOutput.WriteLine("Opening Print Friendly UG document: " + pdfDocument, 3);

            // A false return means the PDF could not be opened. The message then holds the reader
            // text, the PDF path, a blank line and a second note.
            if (!AppUtilities.ExecuteEXE(pdfDocument))
            {
                string msgTitle = _resourceMgr.GetString("res_HP_ToolboxMX");
                StringBuilder msgText = new StringBuilder();
                msgText.Append(_resourceMgr.GetString("res_no_pdf_reader"));
                msgText.Append(pdfDocument);
                msgText.Append("\r\n\r\n");
                msgText.Append(_resourceMgr.GetString("res_adobe_note2"));
                OOVMessageBox.Show(msgTitle, msgText.ToString(), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
            }
        }

        #endregion
    }
}
