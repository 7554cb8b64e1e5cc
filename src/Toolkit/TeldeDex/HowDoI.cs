/*
 * Shows a localized help page with a heading, a message and a button. The constructor that takes a
 * device gets a string factory from the device's ViewProcessor entry. It mirrors the layout for
 * Arabic or Hebrew UI cultures and then fills in the text and accessible names. The button opens
 * the device's help file at the topic linked to HowDoI. PrintPage prints the main panel after a
 * print dialog, without a preview and with a localized header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Data;
using System.Globalization;
using System.Threading;

using Tools.Utilities;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// "How do I" help page.
	/// </summary>
	public class HowDoI : System.Windows.Forms.UserControl, IPrintablePage
	{
		private Toolkit.AppTools.StringFactory _resourceMgr;
		private Toolkit.DeviceEnumeration.ClientDevice _theDevice;
		private Toolkit.FrameworkTools.RTLPanel panelHowDoI;
		private System.Windows.Forms.PrintDialog printDialog;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private Toolkit.FrameworkTools.RTLPanel mainPanel;
		private Toolkit.FrameworkTools.OOVButton btnHowDoI;
		private Label lblHowDoIMsg;
		private System.Windows.Forms.Label lblPerformATask;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Used by the designer; it leaves the device and string factory unset, and the click
		/// handler and printing both use them.
		/// </summary>
		public HowDoI()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public HowDoI(ClientDevice device) : this()
		{
			_theDevice = device;

			ViewProcessor vp;
			// The device is indexed by name, and the cast expects the entry to be a ViewProcessor.
			vp = (ViewProcessor) device["ViewProcessor"];
			_resourceMgr = vp.StringFactory;

			CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
			// Only the codes ar and he trigger mirroring; any other language keeps the default
			// layout.
			if(ci.TwoLetterISOLanguageName.Equals("ar") 
				|| ci.TwoLetterISOLanguageName.Equals("he"))
			{
				this.mainPanel.Mirrored = true;
				this.panelHowDoI.Mirrored = true;
				this.lblHowDoIMsg.RightToLeft = RightToLeft.Yes;
				this.lblPerformATask.RightToLeft = RightToLeft.Yes;
				this.btnHowDoI.RightToLeft = RightToLeft.Yes;
			}


			WriteStrings(_resourceMgr);
		}

		/// <summary>
		/// Each accessible name gets the same string as the visible text.
		/// </summary>
		private void WriteStrings(StringFactory resourceMgr)
		{
			this.btnHowDoI.Text = resourceMgr.GetString("res_how_do_i");
			this.btnHowDoI.AccessibleName = resourceMgr.GetString("res_how_do_i");

            this.lblHowDoIMsg.Text = resourceMgr.GetString("res_how_do_i_msg");
            this.lblHowDoIMsg.AccessibleName = resourceMgr.GetString("res_how_do_i_msg");

			this.lblPerformATask.Text = resourceMgr.GetString("res_perform_a_task_title");
			this.lblPerformATask.AccessibleName = resourceMgr.GetString("res_perform_a_task_title");

		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HowDoI));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.panelHowDoI = new Toolkit.FrameworkTools.RTLPanel();
			this.lblHowDoIMsg = new System.Windows.Forms.Label();
			this.lblPerformATask = new System.Windows.Forms.Label();
			this.btnHowDoI = new Toolkit.FrameworkTools.OOVButton();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.panelHowDoI.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.panelHowDoI);
			this.mainPanel.Name = "mainPanel";
			// 
			// panelHowDoI
			// 
			resources.ApplyResources(this.panelHowDoI, "panelHowDoI");
			this.panelHowDoI.BackColor = System.Drawing.Color.White;
			this.panelHowDoI.Controls.Add(this.lblHowDoIMsg);
			this.panelHowDoI.Controls.Add(this.lblPerformATask);
			this.panelHowDoI.Controls.Add(this.btnHowDoI);
			this.panelHowDoI.Name = "panelHowDoI";
			// 
			// lblHowDoIMsg
			// 
			this.lblHowDoIMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblHowDoIMsg, "lblHowDoIMsg");
			this.lblHowDoIMsg.Name = "lblHowDoIMsg";
			// 
			// lblPerformATask
			// 
			this.lblPerformATask.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblPerformATask, "lblPerformATask");
			this.lblPerformATask.Name = "lblPerformATask";
			// 
			// btnHowDoI
			// 
			this.btnHowDoI.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHowDoI.BackColor = System.Drawing.Color.White;
			this.btnHowDoI.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnHowDoI, "btnHowDoI");
			this.btnHowDoI.ForeColor = System.Drawing.Color.White;
			this.btnHowDoI.Name = "btnHowDoI";
			this.btnHowDoI.UseVisualStyleBackColor = false;
			this.btnHowDoI.Click += new System.EventHandler(this.btnInteractiveUG_Click);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// HowDoI
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "HowDoI";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.panelHowDoI.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		private void PrintUsersGuideControl()
		{
			// Asks for the newer style of print dialog.
			printDialog.UseEXDialog = true;

			if (this.printDialog.ShowDialog() == DialogResult.OK)
			{

				// Use the standard print controller, which prints without a
				// preview window
				this.printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
				
				// A new header is built for each print, titled from a resource string.
				this.printForm.HeaderContainer = new Toolkit.AppTools.PrintHeader( _resourceMgr.GetString("res_how_do_i_508") );

				this.printForm.PrinterSettings = printDialog.PrinterSettings;
				
				// Print failures are logged with their message and not rethrown.
				try
				{
					this.printForm.Print();

				}
				catch(System.Exception ex)
				{
					DebugOutput.WriteLine("HowDoI.PrintUsersGuideControl(): {0}",(byte)3, ex.Message);
				}
			}
		}


		public void PrintPage()
		{
			PrintUsersGuideControl();
		}


		private void btnInteractiveUG_Click(object sender, EventArgs e)
		{
			// Launch help file here

			DocumentationList doc = new DocumentationList( _theDevice );
			
			string helpFile = doc.GetDocumentFileName();

			// Either lookup may return null.
			string urlName = doc.GetTopicLink("HowDoI");

			// Make sure all is well
			if( helpFile != null && urlName != null )
			{
				Help.ShowHelp(this, helpFile, HelpNavigator.TopicId, urlName);
			}

		}





	}
}
