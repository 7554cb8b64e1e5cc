using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using TMGDevelopment.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;

namespace Toolkit.TeldeDex
{
	#region FaxPhoneBookControl

	public class FaxPhoneBookControl : System.Windows.Forms.UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
	{
		#region Constructor & Destructor

		private enum SelectOnOff 
		{
			SelectOn,
			SelectOff
		}

		private Toolkit.DeviceEnumeration.ClientDevice m_device;

		private System.ComponentModel.IContainer components;
		private System.Data.DataSet dataSet;
		private System.Data.DataTable phoneBookTable;
		private System.Data.DataColumn selectedDataColumn;
		private System.Data.DataColumn entryNumDataColumn;
		private System.Data.DataColumn contactNameDataColumn;
		private System.Data.DataColumn faxNumDataColumn;
		private System.Data.DataColumn groupEntriesDataColumn;
		private System.Data.DataColumn isGroupDataColumn;
		private System.Data.DataColumn dirtyDataColumn;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnEntryNum;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumnSelected;
		private System.Windows.Forms.DataGridTableStyle guidoDataGridTableStyle;
		private Toolkit.FrameworkTools.ContactNameColumnStyle dataGridTextBoxColumnContactName;
		private Toolkit.FrameworkTools.FaxNumColumnStyle dataGridTextBoxColumnFaxNum;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private Toolkit.FrameworkTools.RTLPanel mainPanel;
		private Toolkit.FrameworkTools.FXDataGrid PhoneBookDataGrid;
		private Toolkit.FrameworkTools.RTLPanel pnlBottom;
		private Toolkit.FrameworkTools.RTLPanel pnlApplyButton;
		private Toolkit.FrameworkTools.OOVButton ApplyButton;
		private Toolkit.FrameworkTools.RTLPanel PhoneBookButtonPanel;
		private Toolkit.FrameworkTools.RTLPanel pnlPBEImport;
		private Toolkit.FrameworkTools.OOVButton ImportPhoneBookButton;
		private Toolkit.FrameworkTools.RTLPanel pnlPBEMove;
		private Toolkit.FrameworkTools.OOVButton moveEntryButton;
		private Toolkit.FrameworkTools.RTLPanel pnlPBEGroup;
		private Toolkit.FrameworkTools.OOVButton NewGroupButton;
		private Toolkit.FrameworkTools.RTLPanel pnlPBEDelete;
		private Toolkit.FrameworkTools.OOVButton DeleteButton;
		private Toolkit.FrameworkTools.RTLPanel PhoneBookEntryLabelPanel;
		private System.Windows.Forms.Label PhoneBookEntryLabel;
		private Toolkit.FrameworkTools.RTLPanel ContactInfoPanel;
		private Toolkit.FrameworkTools.OOVButton AddButton;
		private System.Windows.Forms.TextBox ContactNameTextBox;
		private System.Windows.Forms.Label EntryNumLabel;
		private System.Windows.Forms.TextBox FaxNumberTextBox;
		private System.Windows.Forms.Label FaxNumLabel;
		private System.Windows.Forms.TextBox EntryNumTextBox;
		private System.Windows.Forms.Label ContactNameLabel;
		private Toolkit.FrameworkTools.RTLPanel ContactInfoLabelPanel;
		private System.Windows.Forms.Label ContactInfoLabel;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;

		public FaxPhoneBookControl()
		{
			m_afterCurrentCellChanged = false;

			InitializeComponent();

			System.Globalization.CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;

			if(currentCulture.TwoLetterISOLanguageName.Equals("ar") || currentCulture.TwoLetterISOLanguageName.Equals("he"))
			{
				//Set the Mirrored property to true for every container. This will get your child controls 
				//to retain their x offset from the left side of its parent container. So if a child control
				//were 12 pixels from the top and 300 pixels from the left side of its parent container in the prepared 
				//language, it would be set to be 12 pixels from the top and 300 pixels from the right in a localized version.

				this.mainPanel.Mirrored = true;
				this.ContactInfoPanel.Mirrored = true;
				this.ContactInfoLabelPanel.Mirrored = true;
				this.PhoneBookButtonPanel.Mirrored = true;
				this.PhoneBookEntryLabelPanel.Mirrored = true;
				this.pnlApplyButton.Mirrored = true;
				this.pnlBottom.Mirrored = true;


				//Set the RightToLeft property to 'yes' for anything that would display text. This will make 
				//your 'Aa' turn to 'aA', or the prepared language equivalent.
				this.ContactInfoLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.ContactNameLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.EntryNumLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.FaxNumLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.PhoneBookEntryLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.AddButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.ApplyButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.DeleteButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.moveEntryButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.NewGroupButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.ImportPhoneBookButton.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.ContactNameTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.EntryNumTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.FaxNumberTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
				this.PhoneBookDataGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			}
		}

		public FaxPhoneBookControl(Toolkit.DeviceEnumeration.ClientDevice device) : this()
		{
			m_device = device;
			ViewProcessor tabViewProcessor = (ViewProcessor)device["ViewProcessor"];
			m_resourceMgr = tabViewProcessor.StringFactory;
			WriteStrings(m_resourceMgr);

			m_error = null;
			StaticTree st = m_device.StaticTree(out m_error);

			if(m_error != null)
				return;

			Waiting waitingDlg = new Waiting(m_device, m_resourceMgr.GetString("res_phone_book_col"), m_resourceMgr.GetString("res_loading_pb"), "FaxPhoneBook");
			DialogResult dr = waitingDlg.ShowDialog();
			if(waitingDlg.LastError != null)
			{
				m_error = waitingDlg.LastError;
				return;
			}

			m_phoneBook = (Toolkit.EWS.Xml.FaxPhoneBook)waitingDlg.DynamicObject;

			// populate the grid with phone book entries
			DataRow firstEmptyRow = PopulateDataGrid(m_phoneBook.SpeedDials);

			// select the first available empty row
			if(firstEmptyRow == null && phoneBookTable.Rows.Count > 0)
				firstEmptyRow = phoneBookTable.Rows[0];

			HandleSelectedRow(firstEmptyRow);

			m_checkCol = 0;

			int widthToSubtract = dataGridBoolColumnSelected.Width + dataGridTextBoxColumnEntryNum.Width + dataGridTextBoxColumnContactName.Width;
			dataGridTextBoxColumnFaxNum.Width = PhoneBookDataGrid.Width - widthToSubtract;
			ApplyButton.Enabled = false;

			m_nameFieldLength = st.FaxSettings.FaxPhoneBook.SpeedDials.SpeedDialEntry.Name.dataLength;
			m_faxNumFieldLength = st.FaxSettings.FaxPhoneBook.SpeedDials.SpeedDialEntry.FaxNumber.dataLength;
			m_phoneBookEntries = st.FaxSettings.FaxPhoneBook.MaximumPhoneBookEntries;

			ContactNameTextBox.MaxLength = m_nameFieldLength;
			FaxNumberTextBox.MaxLength = m_faxNumFieldLength;
			this.dataGridTextBoxColumnFaxNum.TextBox.MaxLength = m_faxNumFieldLength;
			this.dataGridTextBoxColumnContactName.TextBox.MaxLength = m_nameFieldLength;

			this.dataGridTextBoxColumnFaxNum.TextBox.TextChanged += new EventHandler( FaxNumDataGridCellChanged );
			this.dataGridTextBoxColumnContactName.TextBox.TextChanged += new EventHandler( ContactNameDataGridCellChanged );
			this.dataGridTextBoxColumnFaxNum.TextBox.Enter += new System.EventHandler( this.FaxNumDataGridCellEnter );


			m_select = SelectOnOff.SelectOff;

			// prevent adding and deleting rows
			DataView phoneBookView = this.phoneBookTable.DefaultView;
			phoneBookView.AllowNew = false;
			phoneBookView.AllowDelete = false;

			m_textBoxEntryDirty = false;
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxPhoneBookControl));
			this.phoneBookTable = new System.Data.DataTable();
			this.selectedDataColumn = new System.Data.DataColumn();
			this.entryNumDataColumn = new System.Data.DataColumn();
			this.contactNameDataColumn = new System.Data.DataColumn();
			this.faxNumDataColumn = new System.Data.DataColumn();
			this.groupEntriesDataColumn = new System.Data.DataColumn();
			this.isGroupDataColumn = new System.Data.DataColumn();
			this.dirtyDataColumn = new System.Data.DataColumn();
			this.dataSet = new System.Data.DataSet();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.PhoneBookDataGrid = new Toolkit.FrameworkTools.FXDataGrid();
			this.guidoDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridBoolColumnSelected = new System.Windows.Forms.DataGridBoolColumn();
			this.dataGridTextBoxColumnEntryNum = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumnContactName = new Toolkit.FrameworkTools.ContactNameColumnStyle();
			this.dataGridTextBoxColumnFaxNum = new Toolkit.FrameworkTools.FaxNumColumnStyle();
			this.pnlBottom = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlApplyButton = new Toolkit.FrameworkTools.RTLPanel();
			this.ApplyButton = new Toolkit.FrameworkTools.OOVButton();
			this.PhoneBookButtonPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlPBEImport = new Toolkit.FrameworkTools.RTLPanel();
			this.ImportPhoneBookButton = new Toolkit.FrameworkTools.OOVButton();
			this.pnlPBEMove = new Toolkit.FrameworkTools.RTLPanel();
			this.moveEntryButton = new Toolkit.FrameworkTools.OOVButton();
			this.pnlPBEGroup = new Toolkit.FrameworkTools.RTLPanel();
			this.NewGroupButton = new Toolkit.FrameworkTools.OOVButton();
			this.pnlPBEDelete = new Toolkit.FrameworkTools.RTLPanel();
			this.DeleteButton = new Toolkit.FrameworkTools.OOVButton();
			this.PhoneBookEntryLabelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.PhoneBookEntryLabel = new System.Windows.Forms.Label();
			this.ContactInfoPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.AddButton = new Toolkit.FrameworkTools.OOVButton();
			this.ContactNameTextBox = new System.Windows.Forms.TextBox();
			this.EntryNumLabel = new System.Windows.Forms.Label();
			this.FaxNumberTextBox = new System.Windows.Forms.TextBox();
			this.FaxNumLabel = new System.Windows.Forms.Label();
			this.EntryNumTextBox = new System.Windows.Forms.TextBox();
			this.ContactNameLabel = new System.Windows.Forms.Label();
			this.ContactInfoLabelPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.ContactInfoLabel = new System.Windows.Forms.Label();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			((System.ComponentModel.ISupportInitialize)(this.phoneBookTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PhoneBookDataGrid)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.pnlApplyButton.SuspendLayout();
			this.PhoneBookButtonPanel.SuspendLayout();
			this.pnlPBEImport.SuspendLayout();
			this.pnlPBEMove.SuspendLayout();
			this.pnlPBEGroup.SuspendLayout();
			this.pnlPBEDelete.SuspendLayout();
			this.PhoneBookEntryLabelPanel.SuspendLayout();
			this.ContactInfoPanel.SuspendLayout();
			this.ContactInfoLabelPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// phoneBookTable
			// 
			this.phoneBookTable.Columns.AddRange(new System.Data.DataColumn[] {
																				  this.selectedDataColumn,
																				  this.entryNumDataColumn,
																				  this.contactNameDataColumn,
																				  this.faxNumDataColumn,
																				  this.groupEntriesDataColumn,
																				  this.isGroupDataColumn,
																				  this.dirtyDataColumn});
			this.phoneBookTable.TableName = "phoneBookTable";
			// 
			// selectedDataColumn
			// 
			this.selectedDataColumn.ColumnName = "Select";
			this.selectedDataColumn.DataType = typeof(bool);
			this.selectedDataColumn.DefaultValue = false;
			// 
			// entryNumDataColumn
			// 
			this.entryNumDataColumn.ColumnName = "EntryID";
			// 
			// contactNameDataColumn
			// 
			this.contactNameDataColumn.ColumnName = "Name";
			// 
			// faxNumDataColumn
			// 
			this.faxNumDataColumn.ColumnName = "FaxNumber";
			this.faxNumDataColumn.DefaultValue = "";
			// 
			// groupEntriesDataColumn
			// 
			this.groupEntriesDataColumn.ColumnMapping = System.Data.MappingType.Hidden;
			this.groupEntriesDataColumn.ColumnName = "GroupEntries";
			// 
			// isGroupDataColumn
			// 
			this.isGroupDataColumn.ColumnMapping = System.Data.MappingType.Hidden;
			this.isGroupDataColumn.ColumnName = "IsGroup";
			this.isGroupDataColumn.DataType = typeof(bool);
			this.isGroupDataColumn.DefaultValue = false;
			// 
			// dirtyDataColumn
			// 
			this.dirtyDataColumn.ColumnName = "Dirty";
			this.dirtyDataColumn.DataType = typeof(bool);
			this.dirtyDataColumn.DefaultValue = false;
			// 
			// dataSet
			// 
			this.dataSet.DataSetName = "NewDataSet";
			this.dataSet.Locale = new System.Globalization.CultureInfo("en-US");
			this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
																		 this.phoneBookTable});
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.PhoneBookDataGrid,
																					this.pnlBottom,
																					this.PhoneBookButtonPanel,
																					this.PhoneBookEntryLabelPanel,
																					this.ContactInfoPanel,
																					this.ContactInfoLabelPanel});
			this.mainPanel.Name = "mainPanel";
			// 
			// PhoneBookDataGrid
			// 
			this.PhoneBookDataGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			this.PhoneBookDataGrid.AlternatingBackColor = System.Drawing.Color.LightGray;
			this.PhoneBookDataGrid.BackColor = System.Drawing.Color.Gainsboro;
			this.PhoneBookDataGrid.BackgroundColor = System.Drawing.Color.White;
			this.PhoneBookDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.PhoneBookDataGrid.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.PhoneBookDataGrid.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.PhoneBookDataGrid.CaptionVisible = false;
			this.PhoneBookDataGrid.DataMember = "";
			this.PhoneBookDataGrid.DataSource = this.phoneBookTable;
			resources.ApplyResources(this.PhoneBookDataGrid, "PhoneBookDataGrid");
			this.PhoneBookDataGrid.FlatMode = true;
			this.PhoneBookDataGrid.ForeColor = System.Drawing.Color.Black;
			this.PhoneBookDataGrid.GridLineColor = System.Drawing.Color.DimGray;
			this.PhoneBookDataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.PhoneBookDataGrid.HeaderFont = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PhoneBookDataGrid.HeaderForeColor = System.Drawing.Color.White;
			this.PhoneBookDataGrid.LinkColor = System.Drawing.Color.MidnightBlue;
			this.PhoneBookDataGrid.Name = "PhoneBookDataGrid";
			this.PhoneBookDataGrid.ParentRowsBackColor = System.Drawing.Color.DarkGray;
			this.PhoneBookDataGrid.ParentRowsForeColor = System.Drawing.Color.Black;
			this.PhoneBookDataGrid.PreferredRowHeight = 25;
			this.PhoneBookDataGrid.RowHeaderWidth = 30;
			this.PhoneBookDataGrid.SelectionBackColor = System.Drawing.Color.Silver;
			this.PhoneBookDataGrid.SelectionForeColor = System.Drawing.Color.RosyBrown;
			this.PhoneBookDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																										  this.guidoDataGridTableStyle});
			this.PhoneBookDataGrid.SizeChanged += new System.EventHandler(this.PhoneBookDataGrid_SizeChanged);
			this.PhoneBookDataGrid.CurrentCellChanged += new System.EventHandler(this.PhoneBookDataGrid_CurrentCellChanged);
			this.PhoneBookDataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PhoneBookDataGrid_MouseUp);
			this.PhoneBookDataGrid.Click += new System.EventHandler(this.PhoneBookDataGrid_Click);
			// 
			// guidoDataGridTableStyle
			// 
			this.guidoDataGridTableStyle.AllowSorting = false;
			this.guidoDataGridTableStyle.AlternatingBackColor = System.Drawing.Color.LightGray;
			this.guidoDataGridTableStyle.BackColor = System.Drawing.Color.White;
			this.guidoDataGridTableStyle.DataGrid = this.PhoneBookDataGrid;
			this.guidoDataGridTableStyle.ForeColor = System.Drawing.Color.Black;
			this.guidoDataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													  this.dataGridBoolColumnSelected,
																													  this.dataGridTextBoxColumnEntryNum,
																													  this.dataGridTextBoxColumnContactName,
																													  this.dataGridTextBoxColumnFaxNum});
			this.guidoDataGridTableStyle.GridLineColor = System.Drawing.Color.White;
			this.guidoDataGridTableStyle.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.guidoDataGridTableStyle, "guidoDataGridTableStyle");
			this.guidoDataGridTableStyle.HeaderForeColor = System.Drawing.Color.White;
			this.guidoDataGridTableStyle.LinkColor = System.Drawing.Color.MidnightBlue;
			this.guidoDataGridTableStyle.MappingName = "phoneBookTable";
			this.guidoDataGridTableStyle.RowHeadersVisible = false;
			this.guidoDataGridTableStyle.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
			this.guidoDataGridTableStyle.SelectionForeColor = System.Drawing.Color.Black;
			// 
			// dataGridBoolColumnSelected
			// 
			resources.ApplyResources(this.dataGridBoolColumnSelected, "dataGridBoolColumnSelected");
			this.dataGridBoolColumnSelected.AllowNull = false;
			this.dataGridBoolColumnSelected.NullValue = null;
			// 
			// dataGridTextBoxColumnEntryNum
			// 
			resources.ApplyResources(this.dataGridTextBoxColumnEntryNum, "dataGridTextBoxColumnEntryNum");
			this.dataGridTextBoxColumnEntryNum.Format = "";
			this.dataGridTextBoxColumnEntryNum.FormatInfo = null;
			this.dataGridTextBoxColumnEntryNum.ReadOnly = true;
			// 
			// dataGridTextBoxColumnContactName
			// 
			this.dataGridTextBoxColumnContactName.Format = "";
			this.dataGridTextBoxColumnContactName.FormatInfo = null;
			resources.ApplyResources(this.dataGridTextBoxColumnContactName, "dataGridTextBoxColumnContactName");
			// 
			// dataGridTextBoxColumnFaxNum
			// 
			this.dataGridTextBoxColumnFaxNum.Format = "";
			this.dataGridTextBoxColumnFaxNum.FormatInfo = null;
			resources.ApplyResources(this.dataGridTextBoxColumnFaxNum, "dataGridTextBoxColumnFaxNum");
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.White;
			this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pnlApplyButton});
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Name = "pnlBottom";
			// 
			// pnlApplyButton
			// 
			this.pnlApplyButton.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.ApplyButton});
			resources.ApplyResources(this.pnlApplyButton, "pnlApplyButton");
			this.pnlApplyButton.Name = "pnlApplyButton";
			// 
			// ApplyButton
			// 
			this.ApplyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ApplyButton.BackColor = System.Drawing.Color.White;
			this.ApplyButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.ApplyButton, "ApplyButton");
			this.ApplyButton.ForeColor = System.Drawing.Color.White;
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.UseVisualStyleBackColor = false;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// PhoneBookButtonPanel
			// 
			this.PhoneBookButtonPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.pnlPBEImport,
																							   this.pnlPBEMove,
																							   this.pnlPBEGroup,
																							   this.pnlPBEDelete});
			resources.ApplyResources(this.PhoneBookButtonPanel, "PhoneBookButtonPanel");
			this.PhoneBookButtonPanel.Name = "PhoneBookButtonPanel";
			// 
			// pnlPBEImport
			// 
			resources.ApplyResources(this.pnlPBEImport, "pnlPBEImport");
			this.pnlPBEImport.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.ImportPhoneBookButton});
			this.pnlPBEImport.Name = "pnlPBEImport";
			// 
			// ImportPhoneBookButton
			// 
			this.ImportPhoneBookButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.ImportPhoneBookButton.BackColor = System.Drawing.Color.White;
			this.ImportPhoneBookButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.ImportPhoneBookButton, "ImportPhoneBookButton");
			this.ImportPhoneBookButton.ForeColor = System.Drawing.Color.White;
			this.ImportPhoneBookButton.Name = "ImportPhoneBookButton";
			this.ImportPhoneBookButton.UseVisualStyleBackColor = false;
			this.ImportPhoneBookButton.Click += new System.EventHandler(this.ImportPhoneBookButton_Click);
			// 
			// pnlPBEMove
			// 
			resources.ApplyResources(this.pnlPBEMove, "pnlPBEMove");
			this.pnlPBEMove.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.moveEntryButton});
			this.pnlPBEMove.Name = "pnlPBEMove";
			// 
			// moveEntryButton
			// 
			this.moveEntryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.moveEntryButton.BackColor = System.Drawing.Color.White;
			this.moveEntryButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.moveEntryButton, "moveEntryButton");
			this.moveEntryButton.ForeColor = System.Drawing.Color.White;
			this.moveEntryButton.Name = "moveEntryButton";
			this.moveEntryButton.UseVisualStyleBackColor = false;
			this.moveEntryButton.Click += new System.EventHandler(this.moveEntryButton_Click);
			// 
			// pnlPBEGroup
			// 
			resources.ApplyResources(this.pnlPBEGroup, "pnlPBEGroup");
			this.pnlPBEGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.NewGroupButton});
			this.pnlPBEGroup.Name = "pnlPBEGroup";
			// 
			// NewGroupButton
			// 
			this.NewGroupButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.NewGroupButton.BackColor = System.Drawing.Color.White;
			this.NewGroupButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.NewGroupButton, "NewGroupButton");
			this.NewGroupButton.ForeColor = System.Drawing.Color.White;
			this.NewGroupButton.Name = "NewGroupButton";
			this.NewGroupButton.UseVisualStyleBackColor = false;
			this.NewGroupButton.Click += new System.EventHandler(this.NewGroupButton_Click);
			// 
			// pnlPBEDelete
			// 
			resources.ApplyResources(this.pnlPBEDelete, "pnlPBEDelete");
			this.pnlPBEDelete.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.DeleteButton});
			this.pnlPBEDelete.Name = "pnlPBEDelete";
			// 
			// DeleteButton
			// 
			this.DeleteButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.DeleteButton.BackColor = System.Drawing.Color.White;
			this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.DeleteButton, "DeleteButton");
			this.DeleteButton.ForeColor = System.Drawing.Color.White;
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.UseVisualStyleBackColor = false;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// PhoneBookEntryLabelPanel
			// 
			this.PhoneBookEntryLabelPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.PhoneBookEntryLabel});
			resources.ApplyResources(this.PhoneBookEntryLabelPanel, "PhoneBookEntryLabelPanel");
			this.PhoneBookEntryLabelPanel.Name = "PhoneBookEntryLabelPanel";
			// 
			// PhoneBookEntryLabel
			// 
			this.PhoneBookEntryLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.PhoneBookEntryLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.PhoneBookEntryLabel, "PhoneBookEntryLabel");
			this.PhoneBookEntryLabel.ForeColor = System.Drawing.Color.White;
			this.PhoneBookEntryLabel.Name = "PhoneBookEntryLabel";
			// 
			// ContactInfoPanel
			// 
			this.ContactInfoPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.AddButton,
																						   this.ContactNameTextBox,
																						   this.EntryNumLabel,
																						   this.FaxNumberTextBox,
																						   this.FaxNumLabel,
																						   this.EntryNumTextBox,
																						   this.ContactNameLabel});
			resources.ApplyResources(this.ContactInfoPanel, "ContactInfoPanel");
			this.ContactInfoPanel.Name = "ContactInfoPanel";
			// 
			// AddButton
			// 
			this.AddButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.AddButton.BackColor = System.Drawing.Color.White;
			this.AddButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.ForeColor = System.Drawing.Color.White;
			this.AddButton.Name = "AddButton";
			this.AddButton.UseVisualStyleBackColor = false;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// ContactNameTextBox
			// 
			this.ContactNameTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.ContactNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.ContactNameTextBox, "ContactNameTextBox");
			this.ContactNameTextBox.Name = "ContactNameTextBox";
			this.ContactNameTextBox.TextChanged += new System.EventHandler(this.ContactNameTextBox_TextChanged);
			// 
			// EntryNumLabel
			// 
			this.EntryNumLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.EntryNumLabel, "EntryNumLabel");
			this.EntryNumLabel.Name = "EntryNumLabel";
			// 
			// FaxNumberTextBox
			// 
			this.FaxNumberTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.FaxNumberTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.FaxNumberTextBox, "FaxNumberTextBox");
			this.FaxNumberTextBox.Name = "FaxNumberTextBox";
			this.FaxNumberTextBox.TextChanged += new System.EventHandler(this.FaxNumberTextBox_TextChanged);
			// 
			// FaxNumLabel
			// 
			this.FaxNumLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.FaxNumLabel, "FaxNumLabel");
			this.FaxNumLabel.Name = "FaxNumLabel";
			// 
			// EntryNumTextBox
			// 
			this.EntryNumTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.EntryNumTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.EntryNumTextBox, "EntryNumTextBox");
			this.EntryNumTextBox.Name = "EntryNumTextBox";
			this.EntryNumTextBox.Validated += new System.EventHandler(this.EntryNumTextBox_Validated);
			this.EntryNumTextBox.Validating += new System.ComponentModel.CancelEventHandler(EntryNumTextBox_Validating);
			this.EntryNumTextBox.TextChanged += new System.EventHandler(this.EntryNumTextBox_TextChanged);

			// 
			// ContactNameLabel
			// 
			this.ContactNameLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.ContactNameLabel, "ContactNameLabel");
			this.ContactNameLabel.Name = "ContactNameLabel";
			// 
			// ContactInfoLabelPanel
			// 
			this.ContactInfoLabelPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.ContactInfoLabel});
			resources.ApplyResources(this.ContactInfoLabelPanel, "ContactInfoLabelPanel");
			this.ContactInfoLabelPanel.Name = "ContactInfoLabelPanel";
			// 
			// ContactInfoLabel
			// 
			this.ContactInfoLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.ContactInfoLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.ContactInfoLabel, "ContactInfoLabel");
			this.ContactInfoLabel.ForeColor = System.Drawing.Color.White;
			this.ContactInfoLabel.Name = "ContactInfoLabel";
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// FaxPhoneBookControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mainPanel});
			this.Name = "FaxPhoneBookControl";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.FaxPhoneBookControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.phoneBookTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			this.mainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PhoneBookDataGrid)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.pnlApplyButton.ResumeLayout(false);
			this.PhoneBookButtonPanel.ResumeLayout(false);
			this.PhoneBookButtonPanel.PerformLayout();
			this.pnlPBEImport.ResumeLayout(false);
			this.pnlPBEMove.ResumeLayout(false);
			this.pnlPBEGroup.ResumeLayout(false);
			this.pnlPBEDelete.ResumeLayout(false);
			this.PhoneBookEntryLabelPanel.ResumeLayout(false);
			this.ContactInfoPanel.ResumeLayout(false);
			this.ContactInfoPanel.PerformLayout();
			this.ContactInfoLabelPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Event Handlers

		private void FaxPhoneBookControl_Load(object sender, System.EventArgs e)
		{
			ContactNameTextBox.Focus();
		}

		#region Segment DataGrid/Mouse Events

		private void PhoneBookDataGrid_Click(object sender, EventArgs e)
		{
			// Provide single click editing of the check boxes
			Point pt = PhoneBookDataGrid.PointToClient(Control.MousePosition);
			DataGrid.HitTestInfo hit = PhoneBookDataGrid.HitTest(pt);
			BindingManagerBase bmb = this.BindingContext[PhoneBookDataGrid.DataSource,PhoneBookDataGrid.DataMember];

			if(m_afterCurrentCellChanged
				&& (hit.Row < bmb.Count) 
				&& (hit.Type == DataGrid.HitTestType.Cell) 
				&& hit.Column == m_checkCol)
			{
				PhoneBookDataGrid[hit.Row, m_checkCol] =
					!(bool)PhoneBookDataGrid[hit.Row, m_checkCol];
				RefreshRow(hit.Row);
			}

			if(IsCheckBoxChecked())
				DeleteButton.Enabled = true;

			m_afterCurrentCellChanged = false;
		}

		private void PhoneBookDataGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			if((bool)PhoneBookDataGrid[PhoneBookDataGrid.CurrentRowIndex, m_checkCol])
			{
				PhoneBookDataGrid.CurrentCell = new DataGridCell( PhoneBookDataGrid.CurrentRowIndex, m_checkCol );
			}

			DataRow selectedRow = phoneBookTable.Rows[PhoneBookDataGrid.CurrentRowIndex];
			HandleSelectedRow(selectedRow);
			selectedRow["Dirty"] = true;

			ApplyButton.Enabled = true;

			m_afterCurrentCellChanged = true;
		}

		private void PhoneBookDataGrid_SizeChanged(object sender, System.EventArgs e)
		{
			int widthToSubtract = dataGridBoolColumnSelected.Width + dataGridTextBoxColumnEntryNum.Width + dataGridTextBoxColumnContactName.Width;
			int selectWidth = PhoneBookDataGrid.Width;
			dataGridTextBoxColumnFaxNum.Width = selectWidth - widthToSubtract - 18;
		}

		private void PhoneBookDataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point myPoint = new Point(e.X, e.Y);
			DataGrid.HitTestInfo myHitTest = PhoneBookDataGrid.HitTest(myPoint);

			if(myHitTest.Type != DataGrid.HitTestType.ColumnHeader)
				return;

			string selectedColumn = phoneBookTable.Columns[myHitTest.Column].ColumnName;

			if(!selectedColumn.Equals("Select"))
				return;

			bool selectBool = false;

			if(m_select == SelectOnOff.SelectOff)
			{
				selectBool = true;
				m_select = SelectOnOff.SelectOn;
			}
			else
				m_select = SelectOnOff.SelectOff;

			foreach(DataRow row in phoneBookTable.Rows)
			{
				if(!IsEntryEmpty(row))
					row["Select"] = selectBool;
			}
		}
		#endregion

		private void ImportPhoneBookButton_Click(object sender, EventArgs e)
		{
			int currentRow = int.Parse(this.EntryNumTextBox.Text) - 1;
			HandleSelectedRow(phoneBookTable.Rows[currentRow]);

			using(SelectImportPhoneBook importDialog = new SelectImportPhoneBook(m_device))
			{
				if(importDialog.ShowDialog() == DialogResult.OK)
				{
					IPhoneBookImport importPhoneBook = importDialog.PhoneBook;
					if(importPhoneBook != null)
					{
						if(!importPhoneBook.ParsePhoneBook(importDialog.File))
						{
							Exception e1 = importPhoneBook.LastException;
							FileNotFoundException e2 = e1 as FileNotFoundException;
							ImportPhoneBookFormatException e3 = e1 as ImportPhoneBookFormatException;

							if(e2 != null)
							{
								OOVMessageBox.Show(m_resourceMgr.GetString("res_import_failure"), 
									String.Format(m_resourceMgr.GetString("res_import_file_not_found"), importDialog.File),
									OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
							}
							else if(e3 != null)
							{
								string msg = e3.Message;
								if(msg.Equals("NoEntrySet"))
								{
									OOVMessageBox.Show(m_resourceMgr.GetString("res_import_failure"), 
										m_resourceMgr.GetString("res_err_no_import_entries"),
										OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
								}
							}
							else
							{
								OOVMessageBox.Show(m_resourceMgr.GetString("res_import_failure"), 
									m_resourceMgr.GetString("res_err_read_import_file"),
									OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
							}

						}
						else
						{
							//Get the entries and see how many there are
							ImportPhoneBookEntry[] entries = importPhoneBook.PhoneBookEntries;
							if(entries.Length > 0)
							{
								foreach(ImportPhoneBookEntry entry in entries)
								{
									DataRow row = GetNextEmptyRow();
									if(row != null)
									{
										row["Name"] = entry.Name;
										row["FaxNumber"]= entry.FaxNumber;
										row["Dirty"] = true;
									}
								}
								ApplyButton.Enabled = true;
							}
							else
							{
								OOVMessageBox.Show(m_resourceMgr.GetString("res_import_failure"), 
									m_resourceMgr.GetString("res_err_no_import_entries"),
									OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
							}
						}
					}
				}
			}
		}

		private void NewGroupButton_Click(object sender, EventArgs e)
		{
			int currentRow = int.Parse(this.EntryNumTextBox.Text) - 1;
			HandleSelectedRow(phoneBookTable.Rows[currentRow]);
			
			DataRow row = phoneBookTable.Rows[currentRow];
			using(GroupConfigurationForm dlg = new GroupConfigurationForm(phoneBookTable, row, m_phoneBookEntries, m_resourceMgr))
			{
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					row["Name"]= dlg.GetGroupName();
					row["GroupEntries"] = dlg.GetGroupEntries();
					row["FaxNumber"]= "{ " + m_resourceMgr.GetString("res_group_list") + " }";
					row["IsGroup"] = true;
					row["Dirty"]= true;

					HandleSelectedRow(row);
					ApplyButton.Enabled = true;
				}
			}
		}

		private void moveEntryButton_Click(object sender, EventArgs e)
		{
			int currentRow = int.Parse(this.EntryNumTextBox.Text) - 1;
			DataRow row = phoneBookTable.Rows[currentRow];
			HandleSelectedRow(row);

			if(IsEntryEmpty(row))
				row = null;

			using(FaxPhoneBookMoveEntry dlg = new FaxPhoneBookMoveEntry(row, this.phoneBookTable, m_resourceMgr))
			{
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					int moveFromConvertedEntryID = int.Parse(dlg.m_moveFromID) - 1;
					int moveToConvertedEntryId = int.Parse(dlg.m_moveToID) - 1;
					row = phoneBookTable.Rows[moveFromConvertedEntryID];
					this.MoveRowTo(row, moveToConvertedEntryId);

					ApplyButton.Enabled = true;
				}
			}
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			m_error = null;

			// Validate the entries before saving them and show the first error found
			foreach(DataRow dr in phoneBookTable.Rows)
			{
				if((bool)dr["IsGroup"]== false)
				{
					string faxNumber = "";
					//Check the value in the dataset for correctness.
					if (dr["FaxNumber"]!=System.DBNull.Value)
					{
						faxNumber = (string)dr["FaxNumber"];
						if(AppUtilities.DoesStringHaveInvalidFaxNumChars(faxNumber))
						{
							DataGridTableStyle myDataGridTableStyle = this.PhoneBookDataGrid.TableStyles[0];
							CurrencyManager myCurrencyManager = (CurrencyManager)this.BindingContext[this.dataSet.Tables[myDataGridTableStyle.MappingName]];
							System.Drawing.Rectangle myCellBounds = this.PhoneBookDataGrid.GetCellBounds(dr.Table.Rows.IndexOf(dr), 3);
							FaxNumColumnStyle customColumn = (FaxNumColumnStyle)myDataGridTableStyle.GridColumnStyles[3];

							OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_err_invFaxNum"),
								OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
							customColumn.EditValue(myCurrencyManager, dr.Table.Rows.IndexOf(dr), myCellBounds, false);
							return;
						}
					}
				}
				string contactName = "";
				//Check the value in the dataset for correctness.
				if (dr["Name"]!=System.DBNull.Value)
				{
					contactName = (string)dr["Name"];
					if(!AppUtilities.IsValidGeckoCharString(contactName))
					{
						DataGridTableStyle myDataGridTableStyle = this.PhoneBookDataGrid.TableStyles[0];
						CurrencyManager myCurrencyManager = (CurrencyManager)this.BindingContext[dataSet.Tables[myDataGridTableStyle.MappingName]];
						System.Drawing.Rectangle myCellBounds = this.PhoneBookDataGrid.GetCellBounds(dr.Table.Rows.IndexOf(dr), 2);
						ContactNameColumnStyle customColumn = (ContactNameColumnStyle) myDataGridTableStyle.GridColumnStyles[2];
						int invalidCharPos = AppUtilities.FindInvalidGeckoChar(contactName);
						string msg = m_resourceMgr.GetString("res_err_invDialPrefix");
						msg += "\r\n\r\n" + m_resourceMgr.GetString("res_err_invalid_char") + " " + contactName[invalidCharPos];
						OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"),  msg, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						customColumn.EditValue(myCurrencyManager, dr.Table.Rows.IndexOf(dr), myCellBounds, false);
						return;
					}
				}
			}



			Waiting waitingDlg = new Waiting(m_device, m_resourceMgr.GetString("res_phone_book_col"), m_resourceMgr.GetString("res_saving_pb"), phoneBookTable);
			waitingDlg.ShowDialog();

			m_error = waitingDlg.LastError;

			if(m_error != null)
			{
				ErrorManager.ShowAndLogError(int.Parse(m_error), m_device.Model);
				return;
			}

			SelectNextEmptyRow();
			m_textBoxEntryDirty = false;
			ApplyButton.Enabled = false;
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			//Add the data to the row and select the next row
			int currentRow = int.Parse(this.EntryNumTextBox.Text);
			DataRow row = phoneBookTable.Rows[currentRow - 1];

			if(!AppUtilities.IsValidGeckoCharString(ContactNameTextBox.Text))
			{
				int invalidCharPos = AppUtilities.FindInvalidGeckoChar(ContactNameTextBox.Text);
				string msg = m_resourceMgr.GetString("res_err_invDialPrefix");
				msg += "\r\n\r\n" + m_resourceMgr.GetString("res_err_invalid_char") + " " + ContactNameTextBox.Text[invalidCharPos];

				OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), msg,
					OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
				this.ContactNameTextBox.Focus();
				this.ContactNameTextBox.Select(invalidCharPos, 1);
			}
			else
			{
				string checkFaxNumber = FaxNumberTextBox.Text;
				if(AppUtilities.DoesStringHaveInvalidFaxNumChars(checkFaxNumber))
				{
					DialogResult diaResult = OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_err_invFaxNum"),
						OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					this.FaxNumberTextBox.Focus();
					this.FaxNumberTextBox.SelectAll();
				}
				else
				{
					row["Name"] = ContactNameTextBox.Text;
					row["FaxNumber"] = FaxNumberTextBox.Text;
					row["Dirty"] = true;

					SelectNextEmptyRow();
					ApplyButton.Enabled = true;
				}
			}
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			ArrayList selectedRows = new ArrayList();
			foreach(DataRow row in phoneBookTable.Rows)
			{
				bool selected =(bool)row["Select"];
				if(selected)
					selectedRows.Add(row);
			}

			string deleteMsg = String.Empty;
			if(selectedRows.Count == 1)
			{
				deleteMsg = m_resourceMgr.GetString("res_fax_pb_delete_item");

			}
			else if(selectedRows.Count > 1)
			{
				deleteMsg = m_resourceMgr.GetString("res_fax_pb_delete_items");
			}
			else
			{
				deleteMsg = m_resourceMgr.GetString("res_NoDestinationsToDelete");
				OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), deleteMsg, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Information);
				return;
			}

			if(selectedRows.Count <= 0)
				return;

			//before deleting we want to give them one more chance to cancel
			DialogResult dr = OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), deleteMsg, OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question);
			if(dr != DialogResult.Yes)
				return;

			DataRow firstDataRow = null;

			foreach(DataRow row in selectedRows)
			{
				firstDataRow = row;
				UpdateGroupEntries((string)row["EntryID"], null);

				row["Select"] = false;
				row["IsGroup"] = false;
				row["Name"]= string.Empty;
				row["FaxNumber"]= string.Empty;
				row["GroupEntries"]= string.Empty;
				row["Dirty"] = true;
			}

			HandleSelectedRow(firstDataRow);
			ApplyButton.Enabled = true;
		}
		#endregion

		#region Event Handlers for select other entries
		private void ContactNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			m_textBoxEntryDirty = true;
		}

		private void FaxNumberTextBox_TextChanged(object sender, System.EventArgs e)
		{
			m_textBoxEntryDirty = true;
		}

		private void ContactNameDataGridCellChanged(object sender, EventArgs args)
		{
			DataGridTextBox box = (DataGridTextBox)sender; 
			this.ContactNameTextBox.Text = box.Text;
		}

		private void FaxNumDataGridCellChanged(object sender, EventArgs args)
		{
			DataGridTextBox box = (DataGridTextBox)sender; 
			this.FaxNumberTextBox.Text = box.Text;
		}

		private void FaxNumDataGridCellEnter(object sender, EventArgs e)
		{
		}

		#region EntryNumTextBox 
		private void EntryNumTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// EntryNumTextBox must hold a number within the phone book range.
			TextBox entryBox = (TextBox)sender;
			try
			{
				int entryNum = int.Parse(entryBox.Text);
				if (entryNum > 0 && entryNum <= m_phoneBook.SpeedDials.Length)
				{
					e.Cancel = false;
				}
				else
					throw new Exception("invalid number");
			}
			catch (Exception exp)
			{
#if TRACE
				Tools.Utilities.DebugOutput.WriteLine("FaxPhoneBookControl.EntryNumTextBox_Validating(): {0}", (byte)1, exp.Message);
#endif
				DialogResult dr = OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), string.Format(m_resourceMgr.GetString("res_fax_pb_enter_num_between_msg"),m_phoneBook.SpeedDials.Length),OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
				entryBox.Focus();
				entryBox.SelectAll();
				e.Cancel=true;
			}
		}

		private void EntryNumTextBox_Validated(object sender, System.EventArgs e)
		{
			TextBox entryBox = (TextBox)sender;
			int destinationEntryID = int.Parse(entryBox.Text) - 1;
			DataRow row = phoneBookTable.Rows[destinationEntryID];
			HandleSelectedRow(row);
		}

		private void EntryNumTextBox_TextChanged(object sender, System.EventArgs e)
		{
			m_textBoxEntryDirty = true;
		}
		#endregion
		#endregion

		#region Helper methods
		private void WriteStrings( StringFactory resourceMgr )
		{
			this.ContactInfoLabel.Text = resourceMgr.GetString("res_add_entry_info");
			this.ContactInfoLabel.AccessibleName = resourceMgr.GetString("res_add_entry_info");
			this.EntryNumLabel.Text = resourceMgr.GetString("res_Speed_Dial");
			this.EntryNumLabel.AccessibleName = resourceMgr.GetString("res_Speed_Dial");
			this.ContactNameLabel.Text = resourceMgr.GetString("res_Contact_Name");
			this.ContactNameLabel.AccessibleName = resourceMgr.GetString("res_Contact_Name");
			this.FaxNumLabel.Text = resourceMgr.GetString("res_Fax_Number");
			this.FaxNumLabel.AccessibleName = resourceMgr.GetString("res_Fax_Number");
			this.AddButton.Text = resourceMgr.GetString("res_fax_pb_add_edit");
			this.AddButton.AccessibleName = resourceMgr.GetString("res_fax_pb_add_edit");
			this.PhoneBookEntryLabel.Text = resourceMgr.GetString("res_phbk_entry_list");
			this.PhoneBookEntryLabel.AccessibleName = resourceMgr.GetString("res_phbk_entry_list");
			this.DeleteButton.Text = resourceMgr.GetString("res_Button_Delete");
			this.DeleteButton.AccessibleName = resourceMgr.GetString("res_Button_Delete");
			this.NewGroupButton.Text = resourceMgr.GetString("res_fax_pb_new_edit_group");
			this.NewGroupButton.AccessibleName = resourceMgr.GetString("res_fax_pb_new_edit_group");
			this.moveEntryButton.Text = resourceMgr.GetString("res_fax_pb_move_button");
			this.moveEntryButton.AccessibleName = resourceMgr.GetString("res_fax_pb_move_button");
			this.ImportPhoneBookButton.Text = resourceMgr.GetString("res_Button_ImportPB");
			this.ImportPhoneBookButton.AccessibleName = resourceMgr.GetString("res_Button_ImportPB");
			this.PhoneBookDataGrid.AccessibleName = resourceMgr.GetString("res_pos_fax_ph_bk_title");
			this.dataGridBoolColumnSelected.HeaderText = resourceMgr.GetString("res_Select");
			this.dataGridTextBoxColumnEntryNum.HeaderText = resourceMgr.GetString("res_508_Speed_Dial");
			this.dataGridTextBoxColumnContactName.HeaderText = resourceMgr.GetString("res_508_Contact_Name");
			this.dataGridTextBoxColumnFaxNum.HeaderText = resourceMgr.GetString("res_508_Fax_Number");
			this.ApplyButton.Text= resourceMgr.GetString("res_Button_Apply");
			this.ApplyButton.AccessibleName= resourceMgr.GetString("res_Button_Apply");
		}


		public DataRow PopulateDataGrid(Toolkit.EWS.Xml.SpeedDialEntryDefinitions[] speedDials)
		{
			DataRow firstEmptyRow = null;
			bool firstFound = false;

			foreach(Toolkit.EWS.Xml.SpeedDialEntryDefinitions entry in speedDials)
			{
				DataRow row = phoneBookTable.NewRow();
				
				row["EntryID"] = entry.EntryID;
				row["Name"] = HttpUtility.UrlDecode(entry.Name);

				if(entry.Group != false)
				{
					row["IsGroup"] = entry.Group;
					row["GroupEntries"] = entry.GroupEntries;
					row["FaxNumber"]= "{ " + m_resourceMgr.GetString("res_group_list") + " }";
				}
				else
				{
					row["FaxNumber"] = entry.FaxNumber;
					row["GroupEntries"]= string.Empty;
				}

				if(entry.Name.Equals(string.Empty)
					&& entry.FaxNumber.Equals(string.Empty)
					&& firstFound == false)
				{
					firstEmptyRow = row;
					firstFound = true;
				}

				phoneBookTable.Rows.Add(row);
			}

			return firstEmptyRow;
		}

		private bool IsCheckBoxChecked()
		{
			foreach(DataRow dr in phoneBookTable.Rows)
			{
				// Check to see if any of the checkbox(es) is checked
				if((bool)dr["Select"])
				{
			 
					return true;
				}
			}
			return false;
		}

		private void PrintHeader(Graphics g)
		{
			PrintHeader header = new PrintHeader( m_resourceMgr.GetString("res_pos_fax_ph_bk_title") );
			header.DrawHeader(g);
		}

		private void RefreshRow(int row)
		{
			Rectangle r = this.PhoneBookDataGrid.GetCellBounds(row, 0);
			r = new Rectangle(r.Right, r.Top, PhoneBookDataGrid.Width, r.Height);
			PhoneBookDataGrid.Invalidate(r);
		}

		protected bool IsEntryEmpty(DataRow row)
		{
			string name = string.Empty;
			if (row["Name"] != System.DBNull.Value)
				name = (string)row["Name"];	

			string faxNum = string.Empty;
			if (row["FaxNumber"] != System.DBNull.Value)
				faxNum = (string)row["FaxNumber"];

			if(!name.Equals(string.Empty))
				return false;
			else if(!faxNum.Equals(string.Empty))
				return false;

			return true;
		}

		private void HandleSelectedRow(DataRow row)
		{
			if(row == null)
			{
				if(phoneBookTable.Rows.Count > 0)
					row = phoneBookTable.Rows[0];
				else
					return;
			}

			PhoneBookDataGrid.UnSelect(m_currentSelection);
			m_currentSelection = int.Parse((string)row["EntryID"]) - 1;
			PhoneBookDataGrid.Select(m_currentSelection);

			if((bool)row["IsGroup"] == true)
			{
				// This entry is a group
				ContactNameTextBox.Enabled = false;
				FaxNumberTextBox.Enabled = false;
				AddButton.Enabled = false;
				NewGroupButton.Enabled = true;

				this.EntryNumTextBox.Text = ((string)row["EntryID"]);
				this.ContactNameTextBox.Text = string.Empty ;
				this.FaxNumberTextBox.Text = string.Empty ;
			}
			else
			{
				// This entry is not a group
				this.EntryNumTextBox.Enabled = true;
				this.ContactNameTextBox.Enabled = true;
				this.FaxNumberTextBox.Enabled = true;
				this.AddButton.Enabled = true;

				string faxNumber = null;
				if (row["FaxNumber"] != System.DBNull.Value)
					faxNumber = (string)row["FaxNumber"];

				if(faxNumber != null && !String.Equals(faxNumber, string.Empty))
					NewGroupButton.Enabled = false;
				else
					NewGroupButton.Enabled = true;
  
				string name = null;
				if (row["Name"] != System.DBNull.Value)
					name = (string)row["Name"];
  
				this.EntryNumTextBox.Text = ((string)row["EntryID"]);
				this.ContactNameTextBox.Text = name;
				this.FaxNumberTextBox.Text = faxNumber;

			}
		}
		private DataRow GetNextEmptyRow()
		{
			foreach(DataRow dr in phoneBookTable.Rows)
			{
				if(IsEntryEmpty(dr))
					return dr;
			}
			return null;
		}

		private void SelectNextEmptyRow()
		{
			// move to the first empty row 
			DataRow firstEmptyRow = GetNextEmptyRow();
			if(firstEmptyRow != null)
			{
				PhoneBookDataGrid.UnSelect(m_currentSelection);
				m_currentSelection = int.Parse((string)firstEmptyRow["EntryID"]) - 1;
				PhoneBookDataGrid.Select(m_currentSelection);
				this.EntryNumTextBox.Text = ((string)firstEmptyRow["EntryID"]);
				this.FaxNumberTextBox.Text = string.Empty;
				this.ContactNameTextBox.Text = string.Empty ;

				ContactNameTextBox.Focus();
			}
		}

		private void MoveRowTo(DataRow fromRow, int moveToIndex)
		{
			bool isChecked = (bool)fromRow["Select"];
			bool isGroup = (bool)fromRow["IsGroup"];

			DataRow toRow = phoneBookTable.Rows[moveToIndex];

			toRow["Select"] = isChecked;
			toRow["IsGroup"] = isGroup;
			toRow["Name"]= (string)fromRow["Name"];
			toRow["FaxNumber"]= (string)fromRow["FaxNumber"];
			toRow["GroupEntries"]= (string)fromRow["GroupEntries"];
			toRow["Dirty"]= true;

			fromRow["Select"] = false;
			fromRow["IsGroup"] = false;
			fromRow["Name"]= String.Empty;
			fromRow["FaxNumber"]= String.Empty;
			fromRow["GroupEntries"]= String.Empty;
			fromRow["Dirty"] = true;

			ContactNameTextBox.Text = String.Empty;
			FaxNumberTextBox.Text = String.Empty;

			this.UpdateGroupEntries((string)fromRow["EntryID"], (string)toRow["EntryID"]);
		}

		private void UpdateGroupEntries(string fromEntryID, string toEntryID)
		{
			foreach(DataRow dr in phoneBookTable.Rows)
			{
				if((bool)dr["IsGroup"] == false)
				{
					continue;
				}

				string groupEntries = (string)dr["GroupEntries"];
				FaxPhoneBookGroup g = new FaxPhoneBookGroup(groupEntries, m_phoneBookEntries);

				if(g.IsEntryInGroup(int.Parse(fromEntryID)))
				{
					g.RemoveEntryFromGroup(int.Parse(fromEntryID));
					if(toEntryID != null)
						g.AddEntryToGroup(int.Parse(toEntryID));

					dr["GroupEntries"] = g.ToString();
					dr["Dirty"] = true;
				}
			}
		}
		#endregion

		#region IToolBarItems Members
		#region Print
		public virtual void PrintPage()
		{
			PrintFaxPhoneBookControl();
		}

		private void PrintFaxPhoneBookControl()
		{
			printDialog.UseEXDialog = true;

			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				printDocument.PrintController = new StandardPrintController();
				printDocument.PrinterSettings = printDialog.PrinterSettings;
				ArrayList columnGen = new ArrayList();
				columnGen.Add(this.dataGridBoolColumnSelected.MappingName);

				m_dataGridPrinter = new Toolkit.FrameworkTools.DataGridPrinter(this.PhoneBookDataGrid, printDocument, this.guidoDataGridTableStyle, this.phoneBookTable, columnGen);
				m_dataGridPrinter.PageNumber= 1;
				m_dataGridPrinter.RowCount = 0;

				printDocument.Print();
			}
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			PrintHeader(g);

			
			if(m_dataGridPrinter.DrawDataGrid(g))
			{
				e.HasMorePages = true;
				m_dataGridPrinter.PageNumber++;
			}
		}
		#endregion
		#endregion

		#region IRefreshable
		public virtual void RefreshSettings()
		{
			Waiting waitingDlg = new Waiting(m_device, m_resourceMgr.GetString("res_phone_book_col"), m_resourceMgr.GetString("res_loading_pb"), "FaxPhoneBook");
			waitingDlg.ShowDialog();
			m_error = waitingDlg.LastError;
			if(m_error != null)
			{
				ErrorManager.ShowAndLogError(int.Parse(m_error), m_device.Model);
				return;
			}
			m_phoneBook = (Toolkit.EWS.Xml.FaxPhoneBook)waitingDlg.DynamicObject;

			phoneBookTable.Clear();
			if(m_phoneBook != null)
			{
				// populate the grid with phone book entries
				DataRow firstEmptyRow = PopulateDataGrid(m_phoneBook.SpeedDials);

				// select the first available empty row
				if(firstEmptyRow == null && phoneBookTable.Rows.Count > 0)
					firstEmptyRow = phoneBookTable.Rows[0];

				HandleSelectedRow(firstEmptyRow);
			}

			DeleteButton.Enabled = false;
			ApplyButton.Enabled = false;
			m_textBoxEntryDirty = false;
		}
		#endregion

		#region IDeviceError Members

		public virtual string RetrieveError()
		{
			return m_error;
		}

		#endregion

		#region INeedsHelp Members

		public virtual void DisplayHelp()
		{
			DocumentationList docList = new DocumentationList(m_device);

			string fileName = docList.GetDocumentFileName();
			string topicLink = docList.GetTopicLink("FaxPhoneBook");

			if(fileName != null || topicLink != null)
			{
				Help.ShowHelp(this, fileName, HelpNavigator.TopicId, topicLink);
			}
		}
		#endregion

		#region IPageSwitch Members

		public virtual bool SwitchToNextPage()
		{
			//Count how many rows are dirty
			int counter = 0;
			foreach(DataRow row in this.phoneBookTable.Rows)
			{
				if((bool)row["Dirty"])
					counter++;
			}

			//If there were no rows that were dirty and the entry box was not dirty
			//no need to ask them to save; just let the move happen
			if(counter < 1 && m_textBoxEntryDirty == false)
				return true;

			//Ask the user whether to leave with unsaved changes
			DialogResult result = OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"),
				m_resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning);
			if(result == DialogResult.No)
				return false;

			return true;
		}

		#endregion

		#region Member variables

		private Toolkit.EWS.Xml.FaxPhoneBook m_phoneBook;
		private Toolkit.AppTools.StringFactory m_resourceMgr;
		private Toolkit.FrameworkTools.DataGridPrinter m_dataGridPrinter;
		private SelectOnOff m_select;

		private string m_error;

		private int m_nameFieldLength;
		private int m_faxNumFieldLength;
		private int m_phoneBookEntries;

		private int m_currentSelection;
		private int m_checkCol;

		private bool m_textBoxEntryDirty;
		private bool m_afterCurrentCellChanged;
		#endregion
	}
	#endregion
}
