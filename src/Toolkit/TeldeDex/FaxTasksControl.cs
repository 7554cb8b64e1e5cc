/*
 * A settings page that shows and changes how a device handles incoming faxes: print them, receive
 * them to this PC, or forward them to a number. The device constructor loads localized strings and
 * a number-length limit, then InitializeControls reads the current settings through the
 * receive-settings module and sets radio buttons, check boxes and enabled states. The Apply
 * button's Enabled state doubles as the unsaved-changes flag: edits enable it, and a successful
 * load or apply disables it. SwitchToNextPage reads that flag before leaving the page.
 * applyButton_Click builds a new settings object from the checked radio button and writes it
 * through the module, keeping any error code in m_error.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using TMGDevelopment.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.EWS.Xml.Static;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using Toolkit.DeviceEnumeration;
using Toolkit.FaxUtilities;
using Tools.Utilities;

namespace Toolkit.TeldeDex
{
	public class FaxTasksControl : UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
	{
		#region Fields
		/// <summary>
		/// Set when the print-notification box toggles and cleared after a load or a successful
		/// apply. Together with the receive flag, it detects the case where both notification boxes
		/// end up checked.
		/// </summary>
		private bool m_chkPrintMessage_changed;
		private bool m_chkReceiveFaxMessage_changed;
		/// <summary>
		/// Error code from the last device call, or null on success. It is parsed as an int before
		/// display and is returned by RetrieveError.
		/// </summary>
		private string m_error;
		private FaxReceiveSettingsModule m_receiveSettings;
		private StringFactory m_resourceMgr;
		private ClientDevice m_device;
		private Toolkit.FrameworkTools.OOVButton applyButton;
		private System.Windows.Forms.CheckBox chkPrintMessage;
		private System.Windows.Forms.CheckBox chkReceiveFaxMessage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxOptions;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label label_Header_FRM;
		private System.Windows.Forms.Label lblFaxForwardNum;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblSelectOptions;
		private Toolkit.FrameworkTools.RTLPanel mainPanel;
		private Toolkit.FrameworkTools.RTLPanel panel_Header_POH;
		private Toolkit.FrameworkTools.RTLPanel panel_FaxReciveMode;
		private Toolkit.FrameworkTools.RTLPanel pnlApplyButton;
		private Toolkit.FrameworkTools.RTLPanel pnlBottom;
		private System.Windows.Forms.PrintDialog printDialog;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private System.Windows.Forms.RadioButton rbFaxForward;
		private System.Windows.Forms.RadioButton rbPrintFaxes;
		private System.Windows.Forms.RadioButton rbReceiveFaxes;
		private System.Windows.Forms.TextBox txtFaxForwardNumber;
		#endregion

		#region Constructors
		/// <summary>
		/// Builds the layout and mirrors it for right-to-left cultures. The device, strings and
		/// settings stay null until the two-argument constructor sets them.
		/// </summary>
		public FaxTasksControl()
		{			 
			InitializeComponent();
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			if (culture.TwoLetterISOLanguageName.Equals("ar") ||
				culture.TwoLetterISOLanguageName.Equals("he"))
			{
				mainPanel.Mirrored = true;
				panel_FaxReciveMode.Mirrored = true;
				panel_Header_POH.Mirrored = true;
				pnlApplyButton.Mirrored = true;
				pnlBottom.Mirrored = true;
				label_Header_FRM.RightToLeft = RightToLeft.Yes;
				lblFaxForwardNum.RightToLeft = RightToLeft.Yes;
				lblNote.RightToLeft = RightToLeft.Yes;
				lblSelectOptions.RightToLeft = RightToLeft.Yes;
				rbFaxForward.RightToLeft = RightToLeft.Yes;
				rbPrintFaxes.RightToLeft= RightToLeft.Yes;
				rbReceiveFaxes.RightToLeft = RightToLeft.Yes;
				chkPrintMessage.RightToLeft = RightToLeft.Yes;
				chkReceiveFaxMessage.RightToLeft = RightToLeft.Yes;				
				txtFaxForwardNumber.RightToLeft = RightToLeft.Yes;
				applyButton.RightToLeft = RightToLeft.Yes;
			}
		
		}

		/// <summary>
		/// Order matters: this() creates the controls, m_resourceMgr must exist before
		/// WriteStrings, and m_receiveSettings must exist before InitializeControls reads it.
		/// </summary>
		public FaxTasksControl(ClientDevice device, Hashtable startupModules)
		:this()
		{
			m_device = device;
			ViewProcessor vp = (ViewProcessor)device[ "ViewProcessor" ];  
			m_resourceMgr = vp.StringFactory ;

			string error ;
			// When reading the static tree reports an error, MaxLength keeps the value applied
			// from resources.
			StaticTree staticTree = m_device.StaticTree(out error) ;

			if (error==null)
			{
				txtFaxForwardNumber.MaxLength = (int)staticTree.FaxSettings.FaxTasks.FaxForwarding.FaxForwardNumber.dataLength;
			}

			WriteStrings(m_resourceMgr);

			// The table must hold a FaxReceiveSettingsModule under this key; otherwise the cast
			// fails, or InitializeControls gets a null module.
			m_receiveSettings = (FaxReceiveSettingsModule)startupModules["FaxReceiveSettings"];
			InitializeControls();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Rebuilds control states from the device's current settings; RefreshSettings also calls
		/// it. When reading fails, the controls keep their states and m_error holds the code.
		/// </summary>
		private void InitializeControls()
		{
			m_error = null;
            FaxReceiveSettings frs = m_receiveSettings.GetFaxSettings(m_device, out m_error);

			if (m_error == null)
			{
				// A missing flag counts as false, so on a network connection receive-to-PC is
				// disabled unless the device sets it.
				bool enableLegacyAll = m_device.Contains("enableNetworkReceiveToPC") ? (bool)m_device["enableNetworkReceiveToPC"] : false;
				string connectionType = (string)m_device["Connection"];

				if ((!enableLegacyAll) && connectionType.Equals("Network"))
				{
					rbReceiveFaxes.Enabled = false;
					chkReceiveFaxMessage.Enabled = false;
                    chkReceiveFaxMessage.Checked = false;
				}

                // Three cases follow: receive to PC, print (neither receive nor forward), and
                // forward.
                if (frs.ReceiveToPC)
                {
                    // Detect this computer
                    string thisComputer = AppUtilities.ComputerName + "_" + m_device.PortName;
                    // The owning host is stored as computer name, underscore, port name. When
                    // another host owns receive-to-PC, every option here is disabled and only
                    // shown.
                    if (!thisComputer.Equals(frs.MasterHostID))
                    {
                        rbReceiveFaxes.Enabled = false;
                        rbReceiveFaxes.Checked = true;
                  
                        // Must come after the Checked change above, because that change runs the
                        // receive handler, which re-enables this box.
                        chkReceiveFaxMessage.Enabled = false;

                        rbPrintFaxes.Enabled = false;
                        chkPrintMessage.Enabled = false;

                        rbFaxForward.Enabled = false;
                        lblFaxForwardNum.Enabled = false;
                        txtFaxForwardNumber.Enabled = false;
                    }
                    else
                    {
                        rbPrintFaxes.Enabled = true;
                        chkPrintMessage.Enabled = false;

                        rbFaxForward.Enabled = true;
                        lblFaxForwardNum.Enabled = false;
                        txtFaxForwardNumber.Enabled = false;

                        // Setting Checked runs the radio handler, which adjusts the check boxes
                        // and enables Apply; the lines below and the reset at the end correct for
                        // that.
                        rbReceiveFaxes.Checked = true;
                        chkReceiveFaxMessage.Enabled = true;
                        chkReceiveFaxMessage.Checked = frs.DisplayMsgWhenFaxUploaded;
                    }
                }
                else if (!frs.FaxForward)
                {
                    rbReceiveFaxes.Enabled = enableLegacyAll || !connectionType.Equals("Network");
                    chkReceiveFaxMessage.Enabled = false;

                    rbFaxForward.Enabled = true;
                    lblFaxForwardNum.Enabled = false;
                    txtFaxForwardNumber.Enabled = false;

                    rbPrintFaxes.Enabled = true;
                    rbPrintFaxes.Checked = true;
                    chkPrintMessage.Enabled = true;
                    chkPrintMessage.Checked = frs.DisplayMsgWhenFaxPrinted;
                }
                else
                {
                    rbPrintFaxes.Enabled = true;
                    chkPrintMessage.Enabled = false;

                    rbReceiveFaxes.Enabled = enableLegacyAll || !connectionType.Equals("Network");
                    chkReceiveFaxMessage.Enabled = false;

                    // Checking this radio runs its handler, which also moves focus to the number
                    // box. Setting the text below fires TextChanged, which enables Apply.
                    rbFaxForward.Checked = true;
                    lblFaxForwardNum.Enabled = true;
                    txtFaxForwardNumber.Enabled = true;
                    txtFaxForwardNumber.Text = frs.FaxForwardNumber;
                }
			}

			// Programmatic Checked and Text changes above fire the change handlers, which set
			// these flags and enable Apply. Resetting them here leaves a freshly loaded page with
			// no pending changes.
			m_chkPrintMessage_changed = false;
			m_chkReceiveFaxMessage_changed = false;
			applyButton.Enabled = false;
		}

		/// <summary>
		/// When either notification box changed and both are now checked, an all-off settings
		/// object is written first. The chosen settings are then written on top, only if that first
		/// write succeeded.
		/// </summary>
		private void applyButton_Click(object sender, System.EventArgs e)
		{
			m_error = null;

			// Check for the double notification check-box situation.
			//
			if ((m_chkPrintMessage_changed || m_chkReceiveFaxMessage_changed) &&
				chkPrintMessage.Checked &&
				chkReceiveFaxMessage.Checked)
			{
				// Reset the fax receive settings to defaults before applying the new ones.
				//
				FaxReceiveSettings frs = new FaxReceiveSettings();
				frs.ReceiveToPC = false;
				frs.FaxForward = false;
				frs.FaxForwardNumber = string.Empty;
				frs.MasterHostID = string.Empty;
				frs.DisplayMsgWhenFaxPrinted = false;
				frs.DisplayMsgWhenFaxReceived = false;
				frs.DisplayMsgWhenFaxUploaded = false;

                DebugOutput.WriteLine("Double Notification check-box situation detected.  Calling ChangeFaxSettings() with default frs object.", 3);
				m_receiveSettings.ChangeFaxSettings(m_device, frs, out m_error);
			}

			// Perform normal check-box processing.
			//
			FaxReceiveSettings faxSettings = new FaxReceiveSettings();
			
            if (rbReceiveFaxes.Checked)
            {
                faxSettings.ReceiveToPC = true;
                faxSettings.FaxForward = false;
                faxSettings.FaxForwardNumber = string.Empty;
                // Written as this host's identity, so a later InitializeControls on the same host
                // sees itself as the owner and keeps the options editable.
                faxSettings.MasterHostID = AppUtilities.ComputerName + "_" + m_device.PortName;
				if (chkReceiveFaxMessage.Enabled && chkReceiveFaxMessage.Checked)
				{
					faxSettings.DisplayMsgWhenFaxUploaded = true;
				}
            }
            else if (rbFaxForward.Checked)
            {
                faxSettings.ReceiveToPC = false;
                faxSettings.FaxForward = true;

				// When the number box is disabled, FaxForwardNumber keeps whatever a new
				// FaxReceiveSettings holds.
				if (txtFaxForwardNumber.Enabled == true)
				{
					// An empty number or one with invalid characters shows an error and returns
					// without writing; Apply stays enabled, so the edit is still pending.
					if (txtFaxForwardNumber.Text.Equals(string.Empty) || AppUtilities.DoesStringHaveInvalidFaxNumChars(txtFaxForwardNumber.Text))
					{
						OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), 
							m_resourceMgr.GetString("res_err_invFaxNum"),
							OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						txtFaxForwardNumber.Focus();
						txtFaxForwardNumber.SelectAll();
						return;
					}
					faxSettings.FaxForwardNumber = txtFaxForwardNumber.Text;
				}
            }
			else
			{
				faxSettings.ReceiveToPC = false;
				faxSettings.FaxForward = false;
				faxSettings.FaxForwardNumber = string.Empty;
				faxSettings.DisplayMsgWhenFaxPrinted = (chkPrintMessage.Enabled == true && chkPrintMessage.Checked == true) ? true : false;
			}

			// Skipped when the all-off write above failed.
			if (m_error == null)
			{
				m_receiveSettings.ChangeFaxSettings(m_device, faxSettings, out m_error);
				if (m_error == null)
				{
					// If not enabled, then perform this operation, otherwise keep last state.
					if (!chkPrintMessage.Enabled)
					{
						chkPrintMessage.Checked = false;
					}

					if (!chkReceiveFaxMessage.Enabled)
					{
                        chkReceiveFaxMessage.Checked = false;
					}
				}
			}

			if (m_error == null)
			{
				m_chkPrintMessage_changed = false;
				m_chkReceiveFaxMessage_changed = false;
				applyButton.Enabled = false;
			}
			else
			{
				// The module reports errors as numeric strings; a non-numeric code would make
				// int.Parse throw here.
				ErrorManager.ShowAndLogError(int.Parse(m_error), m_device.Model);
			}
		}

		/// <summary>
		/// Marks the page dirty, which enables Apply, even when the toggle came from code during a
		/// load.
		/// </summary>
		private void chkPrintMessage_CheckedChanged(object sender, System.EventArgs e)
		{
			m_chkPrintMessage_changed = true;
			applyButton.Enabled = true;
		}

		private void chkReceiveFaxMessage_CheckedChanged(object sender, System.EventArgs e)
		{
			m_chkReceiveFaxMessage_changed = true;
			applyButton.Enabled = true;
		}

		/// <summary>
		/// Handles displaying help.
		/// </summary>
		public virtual void DisplayHelp()
		{			
			DocumentationList docs = new DocumentationList(m_device);
			string docPath = docs.GetDocumentFileName();
			string topicLink = docs.GetTopicLink("FaxTasks");

			// Help opens when either the document path or the topic link was found.
			if (docPath != null || topicLink != null)
				Help.ShowHelp(this, docPath, HelpNavigator.TopicId, topicLink);		
		}
	
		/// <summary>
		/// Releases all resources used by this control.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{ 
			if (disposing && components != null) 
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Handles the UI workflow regarding the various toggles for the receive mode.
		/// </summary>
		/// <param name="mode"></param>
		private void HandleSelectedReceiveMode(ReceiveMode mode)
		{
			// Each radio handler calls this whatever the sender's new Checked value is, so it also
			// runs for the button that loses its check. Every mode enables Apply.
			switch (mode)
			{
				case ReceiveMode.ReceiveToPC :
					chkPrintMessage.Enabled = false;
					chkReceiveFaxMessage.Enabled = true;
					txtFaxForwardNumber.Enabled = false;
					lblFaxForwardNum.Enabled = false;
					applyButton.Enabled = true;
					break;
				case ReceiveMode.Print:
					chkPrintMessage.Enabled = true;
					chkReceiveFaxMessage.Enabled = false;
					txtFaxForwardNumber.Enabled = false;
					lblFaxForwardNum.Enabled = false;
					applyButton.Enabled = true;
					break;
				case ReceiveMode.Forward :
					chkPrintMessage.Enabled = false;
					chkReceiveFaxMessage.Enabled = false;
					txtFaxForwardNumber.Enabled = true;
					lblFaxForwardNum.Enabled = true;
					applyButton.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Initializes the UI.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxTasksControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlBottom = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlApplyButton = new Toolkit.FrameworkTools.RTLPanel();
			this.applyButton = new Toolkit.FrameworkTools.OOVButton();
			this.panel_FaxReciveMode = new Toolkit.FrameworkTools.RTLPanel();
			this.lblNote = new System.Windows.Forms.Label();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.txtFaxForwardNumber = new System.Windows.Forms.TextBox();
			this.lblFaxForwardNum = new System.Windows.Forms.Label();
			this.rbFaxForward = new System.Windows.Forms.RadioButton();
			this.rbReceiveFaxes = new System.Windows.Forms.RadioButton();
			this.chkReceiveFaxMessage = new System.Windows.Forms.CheckBox();
			this.rbPrintFaxes = new System.Windows.Forms.RadioButton();
			this.chkPrintMessage = new System.Windows.Forms.CheckBox();
			this.lblSelectOptions = new System.Windows.Forms.Label();
			this.panel_Header_POH = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Header_FRM = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlApplyButton.SuspendLayout();
			this.panel_FaxReciveMode.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.panel_Header_POH.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.pnlBottom);
			this.mainPanel.Controls.Add(this.panel_FaxReciveMode);
			this.mainPanel.Controls.Add(this.panel_Header_POH);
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
			// panel_FaxReciveMode
			// 
			this.panel_FaxReciveMode.Controls.Add(this.lblNote);
			this.panel_FaxReciveMode.Controls.Add(this.groupBoxOptions);
			this.panel_FaxReciveMode.Controls.Add(this.lblSelectOptions);
			resources.ApplyResources(this.panel_FaxReciveMode, "panel_FaxReciveMode");
			this.panel_FaxReciveMode.Name = "panel_FaxReciveMode";
			// 
			// lblNote
			// 
			this.lblNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblNote, "lblNote");
			this.lblNote.Name = "lblNote";
			this.lblNote.Click += new System.EventHandler(this.lblNote_Click);
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
			this.groupBoxOptions.Controls.Add(this.txtFaxForwardNumber);
			this.groupBoxOptions.Controls.Add(this.lblFaxForwardNum);
			this.groupBoxOptions.Controls.Add(this.rbFaxForward);
			this.groupBoxOptions.Controls.Add(this.rbReceiveFaxes);
			this.groupBoxOptions.Controls.Add(this.chkReceiveFaxMessage);
			this.groupBoxOptions.Controls.Add(this.rbPrintFaxes);
			this.groupBoxOptions.Controls.Add(this.chkPrintMessage);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.TabStop = false;
			// 
			// txtFaxForwardNumber
			// 
			this.txtFaxForwardNumber.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.txtFaxForwardNumber, "txtFaxForwardNumber");
			this.txtFaxForwardNumber.Name = "txtFaxForwardNumber";
			this.txtFaxForwardNumber.TextChanged += new System.EventHandler(this.txtFaxForwardNumber_TextChanged);
			// 
			// lblFaxForwardNum
			// 
			this.lblFaxForwardNum.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblFaxForwardNum, "lblFaxForwardNum");
			this.lblFaxForwardNum.Name = "lblFaxForwardNum";
			// 
			// rbFaxForward
			// 
			this.rbFaxForward.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rbFaxForward, "rbFaxForward");
			this.rbFaxForward.Name = "rbFaxForward";
			this.rbFaxForward.CheckedChanged += new System.EventHandler(this.rbFaxForward_CheckedChanged);
			// 
			// rbReceiveFaxes
			// 
			this.rbReceiveFaxes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rbReceiveFaxes, "rbReceiveFaxes");
			this.rbReceiveFaxes.Name = "rbReceiveFaxes";
			this.rbReceiveFaxes.CheckedChanged += new System.EventHandler(this.rbReceiveFaxes_CheckedChanged);
			// 
			// chkReceiveFaxMessage
			// 
			this.chkReceiveFaxMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			resources.ApplyResources(this.chkReceiveFaxMessage, "chkReceiveFaxMessage");
			this.chkReceiveFaxMessage.Name = "chkReceiveFaxMessage";
			this.chkReceiveFaxMessage.CheckedChanged += new System.EventHandler(this.chkReceiveFaxMessage_CheckedChanged);
			// 
			// rbPrintFaxes
			// 
			this.rbPrintFaxes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rbPrintFaxes, "rbPrintFaxes");
			this.rbPrintFaxes.Checked = true;
			this.rbPrintFaxes.Name = "rbPrintFaxes";
			this.rbPrintFaxes.TabStop = true;
			this.rbPrintFaxes.CheckedChanged += new System.EventHandler(this.rbPrintFaxes_CheckedChanged);
			// 
			// chkPrintMessage
			// 
			this.chkPrintMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			resources.ApplyResources(this.chkPrintMessage, "chkPrintMessage");
			this.chkPrintMessage.Name = "chkPrintMessage";
			this.chkPrintMessage.CheckedChanged += new System.EventHandler(this.chkPrintMessage_CheckedChanged);
			// 
			// lblSelectOptions
			// 
			this.lblSelectOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblSelectOptions, "lblSelectOptions");
			this.lblSelectOptions.Name = "lblSelectOptions";
			// 
			// panel_Header_POH
			// 
			this.panel_Header_POH.Controls.Add(this.label_Header_FRM);
			resources.ApplyResources(this.panel_Header_POH, "panel_Header_POH");
			this.panel_Header_POH.Name = "panel_Header_POH";
			// 
			// label_Header_FRM
			// 
			this.label_Header_FRM.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.label_Header_FRM.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_Header_FRM, "label_Header_FRM");
			this.label_Header_FRM.ForeColor = System.Drawing.Color.White;
			this.label_Header_FRM.Name = "label_Header_FRM";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// FaxTasksControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "FaxTasksControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlApplyButton.ResumeLayout(false);
			this.panel_FaxReciveMode.ResumeLayout(false);
			this.panel_FaxReciveMode.PerformLayout();
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			this.panel_Header_POH.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Prints mainPanel, which InitializeComponent sets as the print form's body, under a
		/// localized title. Nothing prints unless the dialog returns OK.
		/// </summary>
		private void PrintFaxTasksControl()
		{
            printDialog.UseEXDialog = true;

			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				// StandardPrintController prints without the status dialog that the default
				// controller shows.
				printForm.PrintController = new System.Drawing.Printing.StandardPrintController() ;
				printForm.HeaderContainer = new PrintHeader(m_resourceMgr.GetString("res_pos_fax_tasks_title"));
				printForm.PrinterSettings = printDialog.PrinterSettings;
				printForm.Print();
			}
		}

		/// <summary>
		/// Handles printing out the printable area of the page.
		/// </summary>
		public virtual void PrintPage()
		{
			PrintFaxTasksControl();
		}

		private void rbFaxForward_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleSelectedReceiveMode(ReceiveMode.Forward);
			txtFaxForwardNumber.Focus();
		}

		private void rbPrintFaxes_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleSelectedReceiveMode(ReceiveMode.Print);
		}

		private void rbReceiveFaxes_CheckedChanged(object sender, System.EventArgs e)
		{
			HandleSelectedReceiveMode(ReceiveMode.ReceiveToPC);
		}

		/// <summary>
		/// Handles refreshing the current setting.
		/// </summary>
		public virtual void RefreshSettings()
		{
			InitializeControls();
		}

		/// <summary>
		/// Returns the error in case the exit is invoked by an error.
		/// </summary>
		/// <returns></returns>
		public virtual string RetrieveError()
		{
			return m_error;			
		}

		/// <summary>
		/// Handles the switching UI pages.
		/// </summary>
		/// <returns></returns>
		public virtual bool SwitchToNextPage()
		{
			// An enabled Apply means unsaved edits. Answering No keeps the user on this page, and
			// Yes leaves without saving.
			if (!applyButton.Enabled)
				return true;

			if (OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning) == System.Windows.Forms.DialogResult.No)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Any text change, including the one InitializeControls makes while loading, marks the
		/// page dirty.
		/// </summary>
		private void txtFaxForwardNumber_TextChanged(object sender, System.EventArgs e)
		{
			applyButton.Enabled = true;
		}

		/// <summary>
		/// Handles retrieving the writings surrounding this UI.
		/// </summary>
		private void WriteStrings(StringFactory resourceMgr)
		{
			// Header and Main label
			label_Header_FRM.Text = resourceMgr.GetString("res_Fax_rec_mode");
			label_Header_FRM.AccessibleName = resourceMgr.GetString("res_Fax_rec_mode");
			lblSelectOptions.Text = resourceMgr.GetString("res_Fax_rec_mode_descr");
			lblSelectOptions.AccessibleName = resourceMgr.GetString("res_Fax_rec_mode_descr");

			groupBoxOptions.AccessibleName = resourceMgr.GetString("res_Fax_rec_mode_descr");
			txtFaxForwardNumber.AccessibleName = resourceMgr.GetString("res_508_Fax_forward");

			// Print RadioButton
			rbPrintFaxes.Text = resourceMgr.GetString("res_Fax_Print");
			rbPrintFaxes.AccessibleName = resourceMgr.GetString("res_508_Fax_Print");

			// CheckBox under Print RadioButton
			chkPrintMessage.Text = resourceMgr.GetString("res_check_fax_prn_msg");
			chkPrintMessage.AccessibleName = resourceMgr.GetString("res_check_fax_prn_msg_508");

			// Receive RadioButton
			rbReceiveFaxes.Text = resourceMgr.GetString("res_Receive_to_PC");
			rbReceiveFaxes.AccessibleName = resourceMgr.GetString("res_Receive_to_PC_508");

			// CheckBox under Receive RadioButton
			chkReceiveFaxMessage.Text = resourceMgr.GetString("res_check_fax_rec_msg");
			chkReceiveFaxMessage.AccessibleName = resourceMgr.GetString("res_check_fax_rec_msg_508");

			// Forward RadioButton
			rbFaxForward.Text = resourceMgr.GetString("res_Fax_forward");
			rbFaxForward.AccessibleName = resourceMgr.GetString("res_508_Fax_forward");

			// Label Forward RadioButton
			lblFaxForwardNum.Text = resourceMgr.GetString("res_Fax_Forward_Number");
			lblFaxForwardNum.AccessibleName = resourceMgr.GetString("res_508_Fax_Forward_Number");

			// NOTE: label
			lblNote.Text = resourceMgr.GetString("res_Fax_Receive_note1");
			lblNote.AccessibleName = resourceMgr.GetString("res_Fax_Receive_note1");

			// Button Apply
			applyButton.Text = resourceMgr.GetString("res_Button_Apply");
			applyButton.AccessibleName = resourceMgr.GetString("res_Apply_508");

		}
		#endregion

		#region Enumerations
		/// <summary>
		/// Selects which controls HandleSelectedReceiveMode enables for each radio button.
		/// </summary>
		private enum ReceiveMode
		{
			ReceiveToPC,
			Print,
			Forward
		}
		#endregion
		
		private void lblNote_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
