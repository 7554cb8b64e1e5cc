/*
 * A settings page that edits two fax log cleanup limits, a size in megabytes and an age in days,
 * held by the device's FaxLogProcessor. The device constructor loads localized texts and the
 * current limits, where a zero limit means off (box unchecked, text disabled). Apply checks that
 * each checked box holds a whole number of at least 1, then sends both limits, with unchecked ones
 * as 0. Every checkbox or text edit enables Apply, and SwitchToNextPage treats an enabled Apply as
 * unsaved changes. RetrieveError reports "903" when the device has no FaxLogProcessor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Toolkit;
using Toolkit.AppTools;
using Toolkit.ErrorHandling;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using TMGDevelopment.Windows.Forms;
using Tools.Utilities;
using Toolkit.DeviceEnumeration;
using System.Threading;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// User Control for configuring Scrubber 
	/// </summary>
	public class FaxScrubberControl : System.Windows.Forms.UserControl, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
	{
        /// <summary>
        /// Stays null unless the device constructor found no fax log processor. RetrieveError
        /// returns it.
        /// </summary>
        string m_error = null;
		/// <summary>
		/// Null when the device has no FaxLogProcessor entry.
		/// </summary>
		private FaxLogProcessor m_faxLog = null;
        private StringFactory m_resourceMgr;
        private ClientDevice m_device;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.Label lblEntryRemain;
		private System.Windows.Forms.Label lblMB;
		private System.Windows.Forms.Label lblApplyToSentReceived;
		private System.Windows.Forms.Label lblManageSettings;
		private System.Windows.Forms.Label lblDays;
		private System.Windows.Forms.TextBox numMBytesTextBox;
		private System.Windows.Forms.CheckBox numMBytesCheckBox;
		private System.Windows.Forms.TextBox numDaysTextBox;
		private System.Windows.Forms.CheckBox numDaysCheckBox;
		private FrameworkTools.OOVButton applyButton;
		private FrameworkTools.RTLPanel mainPanel;
		private FrameworkTools.RTLPanel pnlBottom;
		private FrameworkTools.RTLPanel pnlApplyButton;
		private System.Windows.Forms.GroupBox groupBoxLimits;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public FaxScrubberControl()
		{
			
			InitializeComponent();
            m_error = null;

            // Arabic and Hebrew UI cultures get mirrored panels and right-to-left controls.
            System.Globalization.CultureInfo UICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            if (UICulture.TwoLetterISOLanguageName.Equals("ar") || UICulture.TwoLetterISOLanguageName.Equals("he"))
            {
                this.mainPanel.Mirrored = true;
                this.pnlApplyButton.Mirrored = true;
                this.pnlBottom.Mirrored = true;
                this.lblApplyToSentReceived.RightToLeft = RightToLeft.Yes;
                this.lblDays.RightToLeft = RightToLeft.Yes;
                this.lblEntryRemain.RightToLeft = RightToLeft.Yes;
                this.lblManageSettings.RightToLeft = RightToLeft.Yes;
                this.lblMB.RightToLeft = RightToLeft.Yes;
                this.groupBoxLimits.RightToLeft = RightToLeft.Yes;
                this.numMBytesCheckBox.RightToLeft = RightToLeft.Yes;
                this.numDaysCheckBox.RightToLeft = RightToLeft.Yes;
                this.numMBytesTextBox.RightToLeft = RightToLeft.Yes;
                this.numDaysTextBox.RightToLeft = RightToLeft.Yes;
                this.applyButton.RightToLeft = RightToLeft.Yes;

            }

		}

         /// <summary>
        /// Constructor for the control
        /// </summary>
	    public FaxScrubberControl(ClientDevice device) : this()            
        {
            // this() has already built the controls, so texts and values can be written into them
            // here.
            m_device = device;
            // This string factory supplies every label and message box text the page uses later.
            ViewProcessor vProc = (ViewProcessor)device["ViewProcessor"];
            m_resourceMgr = vProc.StringFactory;
            WriteStrings(m_resourceMgr);
            m_faxLog = device.Contains("FaxLogProcessor") ? (FaxLogProcessor)device["FaxLogProcessor"] : null;
            if (m_faxLog != null)
            {
                
                    ScrubberLimits scrubberLimits;
                    scrubberLimits = m_faxLog.ScrubberLimits;
                    if (scrubberLimits == null)
                    {
                        this.numMBytesTextBox.Enabled = false;
                        this.numDaysTextBox.Enabled = false;
                    }
                    else
                    {
                        // Setting Text and Checked fires the TextChanged and CheckedChanged
                        // handlers, which enable the text box and Apply. For example, a limit of
                        // 50 shows "50" with its box checked.
                        if (scrubberLimits.m_numMBytes != 0)
                        {
                            this.numMBytesTextBox.Text = scrubberLimits.m_numMBytes.ToString();
                            this.numMBytesCheckBox.Checked = true;
                        } 
                        else
                        {
                            this.numMBytesTextBox.Enabled = false;
                        }

                        if (scrubberLimits.m_numDays != 0)
                        {
                            this.numDaysTextBox.Text = scrubberLimits.m_numDays.ToString();
                            this.numDaysCheckBox.Checked = true;
                        }
                        else
                        {
                            this.numDaysTextBox.Enabled = false;
                        }
                    }
			    
            }
            else
            {
                // Kept as the error code string returned by RetrieveError. The limit fields keep
                // their designer defaults.
                m_error =  "903";
            }
            // Undoes the Apply enabling caused by the handlers firing while values were loaded, so
            // the page starts with no unsaved changes.
            this.applyButton.Enabled = false;
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxScrubberControl));
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.pnlBottom = new Toolkit.FrameworkTools.RTLPanel();
            this.pnlApplyButton = new Toolkit.FrameworkTools.RTLPanel();
            this.applyButton = new Toolkit.FrameworkTools.OOVButton();
            this.groupBoxLimits = new System.Windows.Forms.GroupBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.numDaysTextBox = new System.Windows.Forms.TextBox();
            this.lblMB = new System.Windows.Forms.Label();
            this.numMBytesCheckBox = new System.Windows.Forms.CheckBox();
            this.numDaysCheckBox = new System.Windows.Forms.CheckBox();
            this.numMBytesTextBox = new System.Windows.Forms.TextBox();
            this.lblEntryRemain = new System.Windows.Forms.Label();
            this.lblApplyToSentReceived = new System.Windows.Forms.Label();
            this.lblManageSettings = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlApplyButton.SuspendLayout();
            this.groupBoxLimits.SuspendLayout();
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
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.groupBoxLimits);
            this.mainPanel.Controls.Add(this.lblEntryRemain);
            this.mainPanel.Controls.Add(this.lblApplyToSentReceived);
            this.mainPanel.Controls.Add(this.lblManageSettings);
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlApplyButton);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlApplyButton
            // 
            this.pnlApplyButton.Controls.Add(this.applyButton);
            resources.ApplyResources(this.pnlApplyButton, "pnlApplyButton");
            this.pnlApplyButton.Name = "pnlApplyButton";
            // 
            // applyButton
            // 
            this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.applyButton.BackColor = System.Drawing.Color.White;
            this.applyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.ForeColor = System.Drawing.Color.White;
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // groupBoxLimits
            // 
            this.groupBoxLimits.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBoxLimits.Controls.Add(this.lblDays);
            this.groupBoxLimits.Controls.Add(this.numDaysTextBox);
            this.groupBoxLimits.Controls.Add(this.lblMB);
            this.groupBoxLimits.Controls.Add(this.numMBytesCheckBox);
            this.groupBoxLimits.Controls.Add(this.numDaysCheckBox);
            this.groupBoxLimits.Controls.Add(this.numMBytesTextBox);
            resources.ApplyResources(this.groupBoxLimits, "groupBoxLimits");
            this.groupBoxLimits.Name = "groupBoxLimits";
            this.groupBoxLimits.TabStop = false;
            // 
            // lblDays
            // 
            this.lblDays.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblDays, "lblDays");
            this.lblDays.Name = "lblDays";
            // 
            // numDaysTextBox
            // 
            this.numDaysTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.numDaysTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.numDaysTextBox, "numDaysTextBox");
            this.numDaysTextBox.Name = "numDaysTextBox";
            this.numDaysTextBox.TextChanged += new System.EventHandler(this.numDaysTextBox_TextChanged);
            // 
            // lblMB
            // 
            this.lblMB.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblMB, "lblMB");
            this.lblMB.Name = "lblMB";
            // 
            // numMBytesCheckBox
            // 
            this.numMBytesCheckBox.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            resources.ApplyResources(this.numMBytesCheckBox, "numMBytesCheckBox");
            this.numMBytesCheckBox.Name = "numMBytesCheckBox";
            this.numMBytesCheckBox.CheckedChanged += new System.EventHandler(this.numMBytesCheckBox_CheckedChanged);
            // 
            // numDaysCheckBox
            // 
            this.numDaysCheckBox.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            resources.ApplyResources(this.numDaysCheckBox, "numDaysCheckBox");
            this.numDaysCheckBox.Name = "numDaysCheckBox";
            this.numDaysCheckBox.CheckedChanged += new System.EventHandler(this.numDaysCheckBox_CheckedChanged);
            // 
            // numMBytesTextBox
            // 
            this.numMBytesTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.numMBytesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.numMBytesTextBox, "numMBytesTextBox");
            this.numMBytesTextBox.Name = "numMBytesTextBox";
            this.numMBytesTextBox.TextChanged += new System.EventHandler(this.numMBytesTextBox_TextChanged);
            // 
            // lblEntryRemain
            // 
            this.lblEntryRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblEntryRemain, "lblEntryRemain");
            this.lblEntryRemain.Name = "lblEntryRemain";
            // 
            // lblApplyToSentReceived
            // 
            this.lblApplyToSentReceived.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblApplyToSentReceived, "lblApplyToSentReceived");
            this.lblApplyToSentReceived.Name = "lblApplyToSentReceived";
            // 
            // lblManageSettings
            // 
            this.lblManageSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblManageSettings, "lblManageSettings");
            this.lblManageSettings.Name = "lblManageSettings";
            // 
            // FaxScrubberControl
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "FaxScrubberControl";
            this.mainPanel.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlApplyButton.ResumeLayout(false);
            this.groupBoxLimits.ResumeLayout(false);
            this.groupBoxLimits.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
       
		private void applyButton_Click(object sender, System.EventArgs e)
		{		
			// A limit whose box is unchecked stays 0, which the loading code reads as no limit.
			int iNumDays =0 , iNumMB = 0;

			if (this.numMBytesCheckBox.Checked)
			{
				if (!numMBytesTextBox.Text.Equals(string.Empty))
				{
				try
				{
					// Non-numeric or overflowing text throws here, and 0 or a negative value
					// throws on the next line. All of these reach the catch, which logs the
					// reason, shows the generic invalid-value message and selects the text for
					// retyping.
					iNumMB = int.Parse(numMBytesTextBox.Text);
					if (iNumMB < 1)
						throw new Exception("Number less than 0");
				}
				catch(Exception ex)
				{
					DebugOutput.WriteLine("FaxScubberControl.applyButton_Click: {0}", 1, ex.Message);
                    OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_invalid_errors"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					numMBytesTextBox.Focus();
					numMBytesTextBox.SelectAll();
					return;
				}
				}
				else
				{
                // A checked box with empty text gets the same message without attempting a parse.
                OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_invalid_errors"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
				numMBytesTextBox.Focus();
				numMBytesTextBox.SelectAll();
				return;
				}
			}
			if (this.numDaysCheckBox.Checked)
			{
				if (!numDaysTextBox.Text.Equals(string.Empty))
				{
				try
				{
					iNumDays = int.Parse(numDaysTextBox.Text);
					if (iNumDays < 1)
						throw new Exception("Number less than 1");
				}
				catch(Exception ex)
				{
					DebugOutput.WriteLine("FaxScubberControl.applyButton_Click: {0}", 1, ex.Message);
                    OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_invalid_errors"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					numDaysTextBox.Focus();
					numDaysTextBox.SelectAll();
					return;
				}
				}
				else
				{
                    OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_invalid_errors"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					numDaysTextBox.Focus();
					numDaysTextBox.SelectAll();
					return;
				}
			}
			
			// Runs only after every checked limit has passed validation, and both limits are sent
			// in one call.
			m_faxLog.SetScrubberLimits(iNumDays, iNumMB);
			if (m_faxLog.LastError == null)
			{
				this.applyButton.Enabled = false;
			}
			else
			{
                // LastError is a numeric string passed on to ErrorManager. Apply stays enabled so
                // the user can retry.
                ErrorManager.ShowAndLogError(Int32.Parse(m_faxLog.LastError), this.m_device.Model);
				return;
			}

		}

		/// <summary>
		/// Displays the fax scrubber help
		/// </summary>
		public virtual void DisplayHelp()
		{
            DocumentationList docs = new DocumentationList(this.m_device);
            string helpFile = docs.GetDocumentFileName();
            string helpTopic = docs.GetTopicLink("FaxScrubber");
            // Help opens when at least one of file or topic was found.
            if (helpFile != null || helpTopic != null)
            {
                System.Windows.Forms.Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, helpTopic);
            }
		}
		/// <summary>
		/// On the first checkbox-numMBytesCheckBox_CheckedChanged 
		/// toggles wether scrubberLimits.m_numMBytes has a value or not
		/// Enables the tetsbox so the user can input a number
		/// </summary>
		private void numMBytesCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking disables the box but keeps its text. Apply reads only checked boxes.
			if (numMBytesCheckBox.Checked)
			{
				numMBytesTextBox.Enabled = true;
				numMBytesTextBox.Focus();
			}
			else
			{
				numMBytesTextBox.Enabled = false;
			}
			// Any toggle counts as an unsaved change.
			applyButton.Enabled = true;
		}

		private void numMBytesTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Also fires when the code itself fills the text, which is why loading ends by
			// disabling Apply.
			applyButton.Enabled = true;
		}

		/// <summary>
		/// On the second checkbox-numDaysCheckBox_CheckedChanged 
		/// toggles wether scrubberLimits.numDays has a value or not
		/// Enables the tetsbox so the user can input a number
		/// </summary>
		private void numDaysCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (numDaysCheckBox.Checked)
			{
				numDaysTextBox.Enabled = true;
				numDaysTextBox.Focus();
			}
			else
			{
				numDaysTextBox.Enabled = false;
			}
			applyButton.Enabled = true;
		}

		private void numDaysTextBox_TextChanged(object sender, System.EventArgs e)
		{
			
			applyButton.Enabled = true;
		}

		private void PrintFaxScrubberControl()
		{ 
			// UseEXDialog selects the extended print dialog. StandardPrintController below prints
			// without showing a progress dialog.
			printDialog.UseEXDialog = true;
			DialogResult result = printDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
                printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
				// Add Header
				printForm.HeaderContainer = new PrintHeader(m_resourceMgr.GetString("res_pos_fax_data_prop_title"));
				printForm.PrinterSettings = printDialog.PrinterSettings;
				// PrintForm prints mainPanel, the body container set by the designer, under a
				// localized title header.
				printForm.Print();
			}
		}

		/// <summary>
		/// Prints FaxScrubberControl 
		/// </summary>
		public virtual void PrintPage()
		{
			PrintFaxScrubberControl();
		}

		/// <summary>
		/// This function refreshes the display on FaxScrubberControl
		/// </summary>
		public virtual void RefreshSettings()
		{			
			// Re-reads the processor on every refresh instead of keeping the one found at
			// construction.
			m_faxLog = (FaxLogProcessor)m_device["FaxLogProcessor"];
			ScrubberLimits scrubberLimits = m_faxLog.ScrubberLimits;
			if (scrubberLimits == null)
			{
				numMBytesTextBox.Enabled = false;
				numDaysTextBox.Enabled = false;
				// Unchecking fires CheckedChanged, which also disables the text box.
				numMBytesCheckBox.Checked = false;
				numDaysCheckBox.Checked = false;
			}
			else
			{
				if (scrubberLimits.m_numMBytes != 0)
				{
					numMBytesTextBox.Text = scrubberLimits.m_numMBytes.ToString();
					numMBytesCheckBox.Checked = true;
				}
				else
				{
					numMBytesTextBox.Enabled = false;
					numMBytesCheckBox.Checked = false;
				}

				if (scrubberLimits.m_numDays != 0)
				{
					numDaysTextBox.Text = scrubberLimits.m_numDays.ToString();
					numDaysCheckBox.Checked = true;
				}
				else
				{
					numDaysTextBox.Enabled = false;
					numDaysCheckBox.Checked = false;
				}
			}
			// Clears the Apply enabling caused by the handlers while values were reloaded.
			this.applyButton.Enabled = false;
		}

        /// <summary>
        /// Access method for getting the error that may occur during construction of the page
        /// </summary>
        /// <returns>Null of the error code if an error ocurred</returns>
        public virtual string RetrieveError()
        {
            return m_error;
        }


        /// <summary>
        /// Navigates to the next page
        /// </summary>
        /// <returns> True if the page switch was successful, false if it is not</returns>
        public virtual bool SwitchToNextPage()
        {
            // A disabled Apply means nothing is pending, so the page may switch without asking.
            if (this.applyButton.Enabled == false)
            {
                return true;
            }
            else if ((OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning)) != DialogResult.No)
            {
                return true;
            }
            else
            {
                return false;
            }
			
        }

		private void WriteStrings(StringFactory resourceMgr)
		{
			// Each visible text is also set as the AccessibleName for accessibility tools. The
			// group box gets only an AccessibleName, as its caption comes from the designer
			// resources.
			lblManageSettings.Text = resourceMgr.GetString("res_fax_data_prop_v01");
			lblManageSettings.AccessibleName = resourceMgr.GetString("res_fax_data_prop_v01");

			lblApplyToSentReceived.Text = resourceMgr.GetString("res_fax_data_prop_v02_revised");
			lblApplyToSentReceived.AccessibleName = resourceMgr.GetString("res_fax_data_prop_v02_revised");

			lblEntryRemain.Text = resourceMgr.GetString("res_fax_data_prop_v03");
			lblEntryRemain.AccessibleName = resourceMgr.GetString("res_fax_data_prop_v03");

			numDaysCheckBox.Text = resourceMgr.GetString("res_del_fax_older");
			numDaysCheckBox.AccessibleName = resourceMgr.GetString("res_del_fax_older");

			numMBytesCheckBox.Text = resourceMgr.GetString("res_limit_fax_size");
			numMBytesCheckBox.AccessibleName = resourceMgr.GetString("res_limit_fax_size");

			lblDays.Text = resourceMgr.GetString("res_Days");
			lblDays.AccessibleName = resourceMgr.GetString("res_Days");

			lblMB.Text = resourceMgr.GetString("res_MB");
			lblMB.AccessibleName = resourceMgr.GetString("res_MB");

			applyButton.Text = resourceMgr.GetString("res_Button_Apply");
			applyButton.AccessibleName = resourceMgr.GetString("res_Button_Apply");

			groupBoxLimits.AccessibleName = resourceMgr.GetString("res_group_box");
		}
}
}
