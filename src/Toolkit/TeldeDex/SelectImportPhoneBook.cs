/*
 * Dialog for choosing an address-book source and a file to import. The device constructor gets the
 * string factory from the device's ViewProcessor and writes every localized caption. It then
 * selects Outlook and keeps OK disabled until the path box has text. After the dialog closes with
 * OK, the caller reads File and PhoneBook. PhoneBook builds the importer that matches the checked
 * radio button. For Arabic or Hebrew UI cultures, the base constructor mirrors the layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;

namespace Toolkit.TeldeDex {
	/// <summary>
	/// Form used to browse for a import phone book file selection.
	/// </summary>
	public class SelectImportPhoneBook : RTLForm {
        /// <summary>
        /// Used only by the help button to find documentation. It stays null when the parameterless
        /// constructor is used on its own.
        /// </summary>
        private Toolkit.DeviceEnumeration.ClientDevice m_device;
		private RTLPanel mainPanel;
		private RTLPanel pnlInfo;
		private Label lblImportBrowse;
		private OOVButton btnBrowse;
		private TextBox tbxBrowse;
		private RadioButton rdoOutlook;
		private RTLPanel pnlLower;
		private OOVButton btnHelp;
		private RTLPanel pnlOkCancel;
		private OOVButton btnCancel;
		private OOVButton btnOk;
		private RadioButton rdoOutlookExpress;
		private Label lblImportFromMsg;
		private RadioButton rdoLotusNotes;
		private RTLPanel pnlTopSeparator;
		private Label lblMainLabel;
		private IContainer components;

		/// <summary>
		/// Builds the controls and applies mirroring only. Captions, the default radio choice and
		/// the disabled OK button are set by the device constructor.
		/// </summary>
		public SelectImportPhoneBook() {
			
			this.components = null;
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			System.Globalization.CultureInfo culture = 
				System.Threading.Thread.CurrentThread.CurrentUICulture;

			// For any other UI language, the designer's left-to-right layout is kept unchanged.
			if(culture.TwoLetterISOLanguageName.Equals("ar") ||
				culture.TwoLetterISOLanguageName.Equals("he"))
			{
				this.Mirrored = true;
				mainPanel.Mirrored = true;
				pnlInfo.Mirrored = true;
				pnlLower.Mirrored = true;
				pnlOkCancel.Mirrored = true;
				pnlTopSeparator.Mirrored = true;
				lblImportBrowse.RightToLeft = RightToLeft.Yes;
				lblImportFromMsg.RightToLeft = RightToLeft.Yes;
				lblMainLabel.RightToLeft = RightToLeft.Yes;
				rdoLotusNotes.RightToLeft = RightToLeft.Yes;
				rdoOutlook.RightToLeft = RightToLeft.Yes;
				rdoOutlookExpress.RightToLeft = RightToLeft.Yes;
				tbxBrowse.RightToLeft = RightToLeft.Yes;
				btnBrowse.RightToLeft = RightToLeft.Yes;
				btnCancel.RightToLeft = RightToLeft.Yes;
				btnHelp.RightToLeft = RightToLeft.Yes;
				btnOk.RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// Construct the object and display.
		/// </summary>
		/// <param name="device">The client device.</param>
		public SelectImportPhoneBook(ClientDevice device):this() {
			// The device must store a ViewProcessor under "ViewProcessor", because its
			// StringFactory supplies every caption.
			m_device = device;
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			WriteStrings(vp.StringFactory);

			//set radio button to checked	
			this.rdoOutlook.Checked = true;	
			// Setting Enabled here keeps OK disabled until tbxBrowse_TextChanged sees a non-empty
			// path.
			this.btnOk.Enabled = false;
		}

		/// <summary>
		/// Gets the file browsed.
		/// </summary>
		public string File {
			get {
				// Returns the text as typed or picked. Nothing checks that the file exists.
				return tbxBrowse.Text;
			}
		}

		/// <summary>
		/// Gets the provider instance.
		/// </summary>
		public IPhoneBookImport PhoneBook {
			get {				
				// Each read creates a new importer instance. It returns null only when no radio
				// button is checked, and the device constructor prevents that by checking Outlook.
				if(rdoOutlook.Checked)
					return new ImportOutlookPhoneBook();
				else if(rdoOutlookExpress.Checked)
				    return new ImportOutlookExpressPhoneBook();
				else if(rdoLotusNotes.Checked)
					return new ImportLotusNotesPhoneBook();
				else
					return null;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e) {
			OpenFileDialog openFileDialog = new OpenFileDialog();
			
			// Outlook and Outlook Express sources limit the dialog to CSV files, while Lotus Notes
			// allows any file.
			if(rdoOutlook.Checked || rdoOutlookExpress.Checked) 
				openFileDialog.Filter = "CSV files (*.csv)|*.csv";
			else
				openFileDialog.Filter = "All files (*.*)|*.*";
			
			// FilterIndex is 1-based, so this selects the single filter entry just assigned.
			openFileDialog.FilterIndex = 1;
			// The path is replaced only on OK, and a cancel keeps the earlier text. The new text
			// raises TextChanged, which enables OK.
			if(openFileDialog.ShowDialog() == DialogResult.OK)
				tbxBrowse.Text = openFileDialog.FileName;
		}

		private void btnHelp_Click(object sender, EventArgs e) {
			DocumentationList dl = new DocumentationList(m_device);
			string fileName = dl.GetDocumentFileName();
			string topicNumber = dl.GetTopicLink("ImportFaxPhoneBook");

			// Returns without any message when the documentation list has no file name or no topic
			// for this dialog.
			if(fileName == null || topicNumber == null)
				return;

			// int.Parse throws if the topic link is not numeric.
			int intTopicNumber = int.Parse(topicNumber);
			System.Windows.Forms.Help.ShowHelp(this, 
				fileName, (HelpNavigator)15, intTopicNumber);
		}
		/// <summary>
		/// Disposes the object.
		/// </summary>
		/// <param name="disposing"></param>		
		protected override void Dispose( bool disposing ) {
			// Components are released only on an explicit Dispose, not during finalization.
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = 
						new System.ComponentModel.ComponentResourceManager(
						typeof(SelectImportPhoneBook));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlInfo = new Toolkit.FrameworkTools.RTLPanel();
			this.lblImportBrowse = new System.Windows.Forms.Label();
			this.btnBrowse = new Toolkit.FrameworkTools.OOVButton();
			this.tbxBrowse = new System.Windows.Forms.TextBox();
			this.rdoOutlook = new System.Windows.Forms.RadioButton();
			this.pnlLower = new Toolkit.FrameworkTools.RTLPanel();
			this.btnHelp = new Toolkit.FrameworkTools.OOVButton();
			this.pnlOkCancel = new Toolkit.FrameworkTools.RTLPanel();
			this.btnCancel = new Toolkit.FrameworkTools.OOVButton();
			this.btnOk = new Toolkit.FrameworkTools.OOVButton();
			this.rdoOutlookExpress = new System.Windows.Forms.RadioButton();
			this.lblImportFromMsg = new System.Windows.Forms.Label();
			this.rdoLotusNotes = new System.Windows.Forms.RadioButton();
			this.pnlTopSeparator = new Toolkit.FrameworkTools.RTLPanel();
			this.lblMainLabel = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			this.pnlLower.SuspendLayout();
			this.pnlOkCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.pnlInfo);
			this.mainPanel.Controls.Add(this.pnlTopSeparator);
			this.mainPanel.Controls.Add(this.lblMainLabel);
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			// 
			// pnlInfo
			// 
			this.pnlInfo.BackColor = System.Drawing.Color.White;
			this.pnlInfo.Controls.Add(this.lblImportBrowse);
			this.pnlInfo.Controls.Add(this.btnBrowse);
			this.pnlInfo.Controls.Add(this.tbxBrowse);
			this.pnlInfo.Controls.Add(this.rdoOutlook);
			this.pnlInfo.Controls.Add(this.pnlLower);
			this.pnlInfo.Controls.Add(this.rdoOutlookExpress);
			this.pnlInfo.Controls.Add(this.lblImportFromMsg);
			this.pnlInfo.Controls.Add(this.rdoLotusNotes);
			resources.ApplyResources(this.pnlInfo, "pnlInfo");
			this.pnlInfo.Name = "pnlInfo";
			// 
			// lblImportBrowse
			// 
			this.lblImportBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblImportBrowse, "lblImportBrowse");
			this.lblImportBrowse.Name = "lblImportBrowse";
			// 
			// btnBrowse
			// 
			this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnBrowse.BackColor = System.Drawing.Color.White;
			this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.ForeColor = System.Drawing.Color.White;
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// tbxBrowse
			// 
			this.tbxBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.tbxBrowse, "tbxBrowse");
			this.tbxBrowse.Name = "tbxBrowse";
			this.tbxBrowse.TextChanged += new System.EventHandler(this.tbxBrowse_TextChanged);
			// 
			// rdoOutlook
			// 
			this.rdoOutlook.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoOutlook, "rdoOutlook");
			this.rdoOutlook.Name = "rdoOutlook";
			// 
			// pnlLower
			// 
			this.pnlLower.Controls.Add(this.btnHelp);
			this.pnlLower.Controls.Add(this.pnlOkCancel);
			resources.ApplyResources(this.pnlLower, "pnlLower");
			this.pnlLower.Name = "pnlLower";
			// 
			// btnHelp
			// 
			this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHelp.BackColor = System.Drawing.Color.White;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.ForeColor = System.Drawing.Color.White;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// pnlOkCancel
			// 
			this.pnlOkCancel.Controls.Add(this.btnCancel);
			this.pnlOkCancel.Controls.Add(this.btnOk);
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Name = "pnlOkCancel";
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.BackColor = System.Drawing.Color.White;
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.ForeColor = System.Drawing.Color.White;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = false;
			// 
			// rdoOutlookExpress
			// 
			this.rdoOutlookExpress.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoOutlookExpress, "rdoOutlookExpress");
			this.rdoOutlookExpress.Name = "rdoOutlookExpress";
			// 
			// lblImportFromMsg
			// 
			this.lblImportFromMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblImportFromMsg, "lblImportFromMsg");
			this.lblImportFromMsg.Name = "lblImportFromMsg";
			// 
			// rdoLotusNotes
			// 
			this.rdoLotusNotes.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.rdoLotusNotes, "rdoLotusNotes");
			this.rdoLotusNotes.Name = "rdoLotusNotes";
			// 
			// pnlTopSeparator
			// 
			this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(72)), ((System.Byte)(72)), ((System.Byte)(72)));
			resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
			this.pnlTopSeparator.Name = "pnlTopSeparator";
			// 
			// lblMainLabel
			// 
			this.lblMainLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.lblMainLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			resources.ApplyResources(this.lblMainLabel, "lblMainLabel");
			this.lblMainLabel.ForeColor = System.Drawing.Color.White;
			this.lblMainLabel.Name = "lblMainLabel";
			// 
			// SelectImportPhoneBook
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectImportPhoneBook";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.mainPanel.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.pnlInfo.PerformLayout();
			this.pnlLower.ResumeLayout(false);
			this.pnlOkCancel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Any non-empty text enables OK, even whitespace alone.
		/// </summary>
		private void tbxBrowse_TextChanged(object sender, EventArgs e) {
			string strFile = this.tbxBrowse.Text;
			if( strFile.Equals(string.Empty)) {
				this.btnOk.Enabled = false;
			}
			else {
				this.btnOk.Enabled = true;
			}
		}
		/// <summary>
		/// Each control's caption and AccessibleName come from the same key, so screen readers
		/// announce the visible text. The path box gets only an AccessibleName. This must run after
		/// InitializeComponent has created the controls.
		/// </summary>
		private void WriteStrings(StringFactory resourceMgr) {
			this.Text = resourceMgr.GetString("res_import_pb_title");
			this.AccessibleName = resourceMgr.GetString("res_import_pb_title");
			lblMainLabel.Text = resourceMgr.GetString("res_import_pb_title");
			lblMainLabel.AccessibleName = resourceMgr.GetString("res_import_pb_title");
			btnCancel.Text = resourceMgr.GetString("res_Button_Cancel");
			btnCancel.AccessibleName = resourceMgr.GetString("res_Button_Cancel");
			btnBrowse.Text = resourceMgr.GetString("res_browse_btn");
			btnBrowse.AccessibleName = resourceMgr.GetString("res_browse_btn");
			tbxBrowse.AccessibleName = resourceMgr.GetString("res_Browse");
			btnHelp.Text = resourceMgr.GetString("res_help_btn");
			btnHelp.AccessibleName = resourceMgr.GetString("res_help_btn");
			lblImportBrowse.Text = resourceMgr.GetString("res_select_import_file_msg");
			lblImportBrowse.AccessibleName = resourceMgr.GetString("res_select_import_file_msg");
			rdoOutlook.Text = resourceMgr.GetString("res_MSOutlook");
			rdoOutlook.AccessibleName = resourceMgr.GetString("res_MSOutlook");
			rdoOutlookExpress.Text = resourceMgr.GetString("res_MSOutlookEX");
			rdoOutlookExpress.AccessibleName = resourceMgr.GetString("res_MSOutlookEX");
			rdoLotusNotes.Text = resourceMgr.GetString("res_Lotus_Notes");
			rdoLotusNotes.AccessibleName = resourceMgr.GetString("res_Lotus_Notes");
			lblImportFromMsg.Text = resourceMgr.GetString("res_import_pb_msg");
			lblImportFromMsg.AccessibleName = resourceMgr.GetString("res_import_pb_msg");
			btnOk.Text = resourceMgr.GetString("res_OK");
			btnOk.AccessibleName = resourceMgr.GetString("res_OK");			
		}
	}
}
