/*
 * Shows a device service page whose single action asks the device to restore its factory settings.
 * The device constructor takes the string factory from the device's ViewProcessor, mirrors the
 * layout for Arabic or Hebrew UI cultures and fills each label and the button with localized text.
 * The parameterless constructor only builds the designer layout, leaving the device and string
 * factory null, yet the click, print and help paths depend on them. Clicking Restore sends a
 * RestoreFactorySettings value of 1 to the device, then reports the returned error code or a
 * success message.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using Tools.Utilities;

namespace Toolkit.TeldeDex
{
	public class ServiceControl : UserControl, INeedsHelp, IPrintablePage, IDeviceError
	{

		// Instance Variables
		private FrameworkTools.RTLPanel panel_Page_Title;
		private ClientDevice _theDevice;
		private StringFactory _resourceMgr;
		
		private PrintDialog printDialog;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private FrameworkTools.RTLPanel mainPanel;
		private Label label_RestoreFactorySettings_Header;
		private FrameworkTools.RTLPanel panelResets;
		private FrameworkTools.OOVButton button_Restore;
		private Label label_RFS_Note;
		private Label label_RestoreFactorySettings;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private String _error = null;

		public ServiceControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ServiceControl(ClientDevice device):this()
		{
			_theDevice = device;
			
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = vp.StringFactory;
			
			// The culture is read once, at construction, so a later culture change does not
			// re-mirror the page.
			CultureInfo winCulture = Thread.CurrentThread.CurrentUICulture;
			if (winCulture.TwoLetterISOLanguageName.Equals("ar") ||
			    winCulture.TwoLetterISOLanguageName.Equals("he"))
			{
			    mainPanel.Mirrored = true;
			    panel_Page_Title.Mirrored = true;
			    panelResets.Mirrored = true;
			    label_RestoreFactorySettings.RightToLeft = RightToLeft.Yes;
			    label_RestoreFactorySettings_Header.RightToLeft = RightToLeft.Yes;
			    label_RFS_Note.RightToLeft = RightToLeft.Yes;
			    button_Restore.RightToLeft = RightToLeft.Yes;
			}
			
			// Each control's AccessibleName gets the same localized string as its Text, so screen
			// readers announce what is shown.
			label_RestoreFactorySettings_Header.Text = _resourceMgr.GetString("res_Resets");
			label_RestoreFactorySettings_Header.AccessibleName = _resourceMgr.GetString("res_Resets");
			label_RestoreFactorySettings.Text = _resourceMgr.GetString("res_Restore_Factory_Settings");
			label_RestoreFactorySettings.AccessibleName = _resourceMgr.GetString("res_Restore_Factory_Settings");
			button_Restore.Text = _resourceMgr.GetString("res_Restore");
			button_Restore.AccessibleName = _resourceMgr.GetString("res_Restore");
			label_RFS_Note.Text = _resourceMgr.GetString("res_Restore_Factory_Settings_note");
			label_RFS_Note.AccessibleName = _resourceMgr.GetString("res_Restore_Factory_Settings_note");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// printForm was created with this container, so disposing components also disposes
				// it.
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.panelResets = new Toolkit.FrameworkTools.RTLPanel();
			this.button_Restore = new Toolkit.FrameworkTools.OOVButton();
			this.label_RFS_Note = new System.Windows.Forms.Label();
			this.label_RestoreFactorySettings = new System.Windows.Forms.Label();
			this.label_RestoreFactorySettings_Header = new System.Windows.Forms.Label();
			this.panel_Page_Title = new Toolkit.FrameworkTools.RTLPanel();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.panelResets.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.panelResets);
			this.mainPanel.Controls.Add(this.label_RestoreFactorySettings_Header);
			this.mainPanel.Controls.Add(this.panel_Page_Title);
			this.mainPanel.Name = "mainPanel";
			this.panelResets.Controls.Add(this.button_Restore);
			this.panelResets.Controls.Add(this.label_RFS_Note);
			this.panelResets.Controls.Add(this.label_RestoreFactorySettings);
			resources.ApplyResources(this.panelResets, "panelResets");
			this.panelResets.Name = "panelResets";
			this.button_Restore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.button_Restore.BackColor = System.Drawing.Color.White;
			this.button_Restore.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button_Restore, "button_Restore");
			this.button_Restore.ForeColor = System.Drawing.Color.White;
			this.button_Restore.Name = "button_Restore";
			this.button_Restore.UseVisualStyleBackColor = false;
			this.button_Restore.Click += new System.EventHandler(this.button_Restore_Click);
			this.label_RFS_Note.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_RFS_Note, "label_RFS_Note");
			this.label_RFS_Note.Name = "label_RFS_Note";
			this.label_RestoreFactorySettings.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_RestoreFactorySettings, "label_RestoreFactorySettings");
			this.label_RestoreFactorySettings.Name = "label_RestoreFactorySettings";
			this.label_RestoreFactorySettings_Header.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.label_RestoreFactorySettings_Header.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_RestoreFactorySettings_Header, "label_RestoreFactorySettings_Header");
			this.label_RestoreFactorySettings_Header.ForeColor = System.Drawing.Color.White;
			this.label_RestoreFactorySettings_Header.Name = "label_RestoreFactorySettings_Header";
			this.panel_Page_Title.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			resources.ApplyResources(this.panel_Page_Title, "panel_Page_Title");
			this.panel_Page_Title.Name = "panel_Page_Title";
			this.printDialog.Document = this.printForm;
			this.printForm.BodyContainer = this.mainPanel;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "ServiceControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.panelResets.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void button_Restore_Click(object sender, EventArgs e)
		{
			string error = null;
			NameValueCollection nvc = new NameValueCollection();
			nvc["RestoreFactorySettings"] = "1";
			// A null error after this call is treated as success by checkForError.
			AppUtilities.SetDynamicElements(_theDevice, nvc, out error);
			checkForError(error, _theDevice.Model, _resourceMgr.GetString("res_restoring_now"));
		}

		private void checkForError(String error, String modelName, string successMessage)
		{
			if(error != null)
			{
				// The error must be a numeric code, since int.Parse throws on anything else.
				ErrorManager.ShowAndLogError(int.Parse(error), modelName);
			}
			else
			{
				OOVMessageBox.Show(modelName, successMessage, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Information);
			}
		}

		
		#region Printing ServiceControl

		/**
			 * This method is responsible for printing the ServiceControl.
			 */
		private void PrintServiceControl()
		{

			printDialog.UseEXDialog = true;

			if( printDialog.ShowDialog() == DialogResult.OK )
			{
				// StandardPrintController prints without showing a progress dialog.
				printForm.PrintController = new StandardPrintController();
				printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_Service"));
				printForm.PrinterSettings = printDialog.PrinterSettings;
				try
				{
					// Print failures are only written to debug output; the user sees no message.
					printForm.Print();
				}
				catch(Exception e)
				{
					string pageName = "ServiceControl.PrintServiceControl(): {0}";
					DebugOutput.WriteLine(pageName, 3, e.Message);
				}
			}
		}
		#endregion
		#region INeedsHelp Members

		public void DisplayHelp()
		{
            DocumentationList docList = new DocumentationList( _theDevice );
			string filename = docList.GetDocumentFileName();
			string topic = docList.GetTopicLink("Service");
			// If the device has no help file or no Service topic, nothing is shown.
			if( filename != null && topic != null )
			{
				Help.ShowHelp( this, filename, HelpNavigator.TopicId, topic );
			}
		}

		#endregion

		#region IPrintablePage Members

		public void PrintPage()
		{
			// Printing goes through the print dialog first; cancelling it prints nothing.
			PrintServiceControl();
		}

		#endregion
		#region IDeviceError Members

		public string RetrieveError()
		{
			return _error;
		}

		#endregion
	}
}
