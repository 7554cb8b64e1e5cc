/*
 * Shows a device's received-fax log in a sortable grid, with a clickable link to each fax image,
 * and supports printing, refreshing and context help. The device constructor reads entries from
 * the device's fax log processor, fills a DataTable through PopulateDataGrid, then binds a sorted
 * DataView whose sort string is saved per device port and restored next time. Per-row "read" marks
 * for fax links are stored under a key made of the entry's long date and long time strings, and
 * PopulateDataGrid, the mouse handler and the link handler all rebuild that same key. A load
 * failure leaves an error code for RetrieveError instead of filling the grid.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TMGDevelopment.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.ErrorHandling;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using Tools.Utilities;

namespace Toolkit.TeldeDex
{
    public class FaxReceiveLogControl : UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IDeviceError
	{
        /// <summary>
        /// Created anew for each print job in PrintFaxReceiveLogControl and read by
        /// printDocument_PrintPage; it stays null until the first print.
        /// </summary>
        private DataGridPrinter m_dataGridPrinter = null;
        private FrameworkUI.DeviceStringMap m_dsm;
        /// <summary>
        /// Error code from loading the log; null means the load succeeded, and RetrieveError
        /// returns the value as is.
        /// </summary>
        private string  m_error;
        private DataSet faxReceiveData1;
        private DataTable faxReceiveLogTable;
        private DataColumn dateTimeColumn;
        private DataColumn jobNumberColumn;
        private DataColumn faxNumberColumn;
        private DataColumn pagesColumn;
        private DataColumn resultColumn;
        private DataColumn faxImageColumn;
        private DataColumn faxDataPathColumn;
        private DataColumn keyIdentifierColumn;
	    private FXDataGrid dataFaxReceiveLog;
	    private DataGridNoHighlightCellColumn dateTimeStyle;
	    private DataGridNoHighlightCellColumn jobNumberStyle;
        private DataGridNoHighlightCellColumn faxNumberStyle;
        private DataGridNoHighlightCellColumn resultStyle;
        private DataGridNoHighlightCellColumn pagesStyle;
        private DataGridTableStyle dataGridTableStyleReceiveLog;
        private Label lblReceiveDescriptionNote;
        private RTLPanel FaxReceiveLogButtonPanel;
        private Label lblReceiveDescription;
        private Label lblNoFaxLogEntries;
        private RTLPanel mainPanel;
        private DataGridLinkCellColumn FaxImageStyle;
        private EWS.Xml.Static.StaticTree m_staticTree;
        /// <summary>
        /// Null when the device has no "FaxLogProcessor" entry, in which case the device
        /// constructor sets error code 903 and stops.
        /// </summary>
        private FaxLogProcessor m_faxLog;
        private FaxLogPollingSwitch m_faxLogSwitch;
        /// <summary>
        /// View bound to the grid; its Sort string is the value that gets persisted per port.
        /// </summary>
        private System.Data.DataView m_faxLogView;
        private Toolkit.AppTools.StringFactory m_resourceMgr;
        private Toolkit.DeviceEnumeration.ClientDevice m_device;
        private PrintDocument printDocument;
        private PrintDialog printDialog;
        private PrintForm printForm;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the controls only; for an Arabic or Hebrew UI culture it mirrors both panels and
		/// sets the labels and grid to right-to-left.
		/// </summary>
		public FaxReceiveLogControl()
		{
		    InitializeComponent();
		    m_error = null;
            
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            if (ci.TwoLetterISOLanguageName.Equals("ar") || ci.TwoLetterISOLanguageName.Equals("he"))
            {
                this.mainPanel.Mirrored = true;
                this.FaxReceiveLogButtonPanel.Mirrored = true;
                this.lblNoFaxLogEntries.RightToLeft = RightToLeft.Yes;
                this.lblReceiveDescription.RightToLeft = RightToLeft.Yes;
                this.lblReceiveDescriptionNote.RightToLeft = RightToLeft.Yes;
                this.dataFaxReceiveLog.RightToLeft = RightToLeft.Yes;
            }
		}

        public FaxReceiveLogControl(ClientDevice device, Hashtable startupModules) : this()
        {
		    m_device = device;

            ViewProcessor vp    = (ViewProcessor)device["ViewProcessor"];
            m_resourceMgr       = vp.StringFactory;
            m_dsm = device.ResourceMapper.GetDeviceStringMap();
		    WriteStrings(m_resourceMgr);

            Hashtable faxEntries = null;
            m_faxLog = (device.Contains("FaxLogProcessor")) ? (FaxLogProcessor)device["FaxLogProcessor"] : null;
            m_faxLogSwitch = (startupModules.Contains("FaxLogPollingSwitch")) ?
                                (FaxLogPollingSwitch)startupModules["FaxLogPollingSwitch"] : null;

            if (m_faxLog != null)
            {
                // The log is read with the argument set to the opposite of the polling state,
                // while RefreshSettings always passes true.
                bool polling = m_faxLog.IsFaxLogPollingTurnedOn();
                faxEntries = m_faxLog.GetFaxLog(!polling);
                m_error = m_faxLog.LastError;
                // The static tree is fetched only after a successful log read; PopulateDataGrid
                // needs it to map result codes up to 100.
                if (m_error == null)
                    m_staticTree = device.StaticTree(out m_error);
            }
            else
                m_error = "903";  // UI Xml File Missing.

            // On any error the constructor returns before filling or rebinding the grid, so
            // m_faxLogView stays null and the grid keeps its designer binding to the empty data
            // set.
            if (m_error != null)
            {
                 return;
            }

            PopulateDataGrid(faxEntries);
            // Sort order is stored per device port under "receiveSortOrder"; the first time, it
            // defaults to newest first and that default is saved at once.
            PersistedString sortOrder = (PersistedString)PersistenceManager.GetObject(m_device.PortName, "receiveSortOrder");
            if (sortOrder == null)
            {
                m_faxLogView = this.faxReceiveLogTable.DefaultView;
                m_faxLogView.Sort = "DateTime DESC";
                this.dataFaxReceiveLog.DataSource= m_faxLogView;
                PersistenceManager.SetObject(m_device.PortName, "receiveSortOrder", new PersistedString(m_faxLogView.Sort));
            }
            else
            {
                m_faxLogView = this.faxReceiveLogTable.DefaultView;
                m_faxLogView.Sort = sortOrder.StringValue;
                this.dataFaxReceiveLog.DataSource = m_faxLogView;
            }
            // Subscribed after Sort is set, so applying the sort here does not trigger a save;
            // later changes to the view are saved by the handler.
            m_faxLogView.ListChanged += new ListChangedEventHandler(this.faxLogView_ListChanged);
        }

        /// <summary>
        /// A left click on a non-empty link cell opens the fax image and marks it read, both in the
        /// link column and in persistent storage keyed by port and date-time string, so the mark
        /// survives a reload.
        /// </summary>
        private void dataFaxReceiveLog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            DataGrid.HitTestInfo hti = dataFaxReceiveLog.HitTest(e.X,e.Y);
            // Column 5 is the sixth column style, FaxImageStyle; clicks on other columns or on
            // non-cell areas such as headers are ignored.
            if (hti.Type != DataGrid.HitTestType.Cell || hti.Column != 5)
            {
                return;
            }
            
            string fileName = (string)this.dataFaxReceiveLog[hti.Row, 5];
            DateTime dateTime = (DateTime)this.dataFaxReceiveLog[hti.Row, 0];
            // Empty text means PopulateDataGrid found no file reference for the entry, so there is
            // nothing to open.
            if (fileName != null && fileName != string.Empty)
            {
                FaxImageStyle_LinkClicked(hti.Row);
                this.FaxImageStyle.setFaxLinkRead(dateTime.ToLongDateString()+ " " + dateTime.ToLongTimeString());
                PersistenceManager.SetObject(m_device.PortName, dateTime.ToLongDateString() + " " 
                    + dateTime.ToLongTimeString(), new PersistedString("faxRead"));
            }
        }

        /// <summary>
        /// The cursor is reset to the default on every move, then set to a hand only over a
        /// non-empty link cell, so it reverts when the pointer leaves the link.
        /// </summary>
        private void dataFaxReceiveLog_MouseMove(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hti = dataFaxReceiveLog.HitTest(e.X,e.Y);
            Cursor = Cursors.Default;
            if (hti.Column != 5 || hti.Row == -1 )
                return;

            string link = (string)this.dataFaxReceiveLog[hti.Row, 5];            
            if (link != null && !link.Equals(string.Empty))
            {               
                this.Cursor = Cursors.Hand;
            }
        }

        
        /// <summary>
        /// Column widths are recomputed from the grid's width each time it is resized.
        /// </summary>
        private void dataFaxReceiveLog_SizeChanged(object sender, EventArgs e)
        {
            SetColumnWidths();
        }
        
        /// <summary>
        /// Context sensitive help
        /// </summary>
        public virtual void DisplayHelp()
        {
   	        // Looks up the device's help file and the topic for this page, then opens the help by
   	        // topic id.
   	        DocumentationList helpFiles = new DocumentationList(m_device);
		    string helpFileName = helpFiles.GetDocumentFileName();
		    string key = helpFiles.GetTopicLink("FaxReceiveLog");
            if (helpFileName != null || key != null)
            {
                Help.ShowHelp(this, helpFileName, HelpNavigator.TopicId, key);
            }
        }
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

        /// <summary>
        /// Looks up the file path that PopulateDataGrid registered for the row's date-time key and
        /// opens it with AppUtilities.ExecuteURL; on failure it shows an error naming the path,
        /// built from the no-PDF-reader resource strings, and logs the exception.
        /// </summary>
        private void FaxImageStyle_LinkClicked(int row)
        {
            DataGridLinkCellColumn linkColumn = FaxImageStyle;
            DateTime dateTime = (DateTime)this.dataFaxReceiveLog[row, 0];
            string  link = linkColumn.getFaxLink(dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString());
            try
            {
                AppUtilities.ExecuteURL(link);
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(m_resourceMgr.GetString("res_no_pdf_reader"));
                sb.Append(link).Append("\r\n\r\n").Append(m_resourceMgr.GetString("res_adobe_note2"));
    		    OOVMessageBox.Show(m_resourceMgr.GetString("res_Error"), sb.ToString(),
	    		    OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
				DebugOutput.WriteLine("Exception {0}",3,ex.Message);
            }
        }

        /// <summary>
        /// Saves the view's current sort string for this port whenever the view reports a change,
        /// so the order is restored the next time the control is built.
        /// </summary>
        private void faxLogView_ListChanged(object sender, ListChangedEventArgs e)
        {
            PersistenceManager.SetObject(m_device.PortName, "receiveSortOrder", new PersistedString(m_faxLogView.Sort));
        }


        /// <summary>
        /// Parses a device timestamp laid out as YYYYMMDDhhmmss: characters 0-3 give the year, 4-5
        /// the month, 6-7 the day, 8-9 the hour, 10-11 the minute and 12-13 the second. Any
        /// failure, including a bad length or an out-of-range field, is logged and returns
        /// DateTime.MinValue.
        /// </summary>
        private DateTime GetTimeDate(string deviceTimeDate)
        {
            DateTime dt;

            try
            {
                // Normally dateTime should have 14 hexadecimal numbers. Some devices
                // return DateTime with 17 hexadecimal numbers. Strip off 3 extra numbers.
                if (deviceTimeDate.Length != 14)
                    deviceTimeDate = deviceTimeDate.Remove(14,3);

                // Only the first 14 characters are read; a string shorter than 17 characters but
                // not exactly 14 throws in Remove and ends in the catch.
                int year = int.Parse(deviceTimeDate.Substring(0,4));
                int month = int.Parse(deviceTimeDate.Substring(4,2));
                int day = int.Parse(deviceTimeDate.Substring(6,2));
                int hour = int.Parse(deviceTimeDate.Substring(8,2));
                int minute = int.Parse(deviceTimeDate.Substring(10,2));
                int second = int.Parse(deviceTimeDate.Substring(12,2));
                dt = new DateTime(year, month, day, hour, minute, second);
            }
            catch(Exception ex)
            {
                DebugOutput.WriteLine("Exception {0}",3,ex.Message);
                dt = DateTime.MinValue;
            }
            return dt;
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxReceiveLogControl));
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.dataFaxReceiveLog = new Toolkit.FrameworkTools.FXDataGrid();
            this.faxReceiveData1 = new System.Data.DataSet();
            this.faxReceiveLogTable = new System.Data.DataTable();
            this.dateTimeColumn = new System.Data.DataColumn();
            this.jobNumberColumn = new System.Data.DataColumn();
            this.faxNumberColumn = new System.Data.DataColumn();
            this.pagesColumn = new System.Data.DataColumn();
            this.resultColumn = new System.Data.DataColumn();
            this.faxImageColumn = new System.Data.DataColumn();
            this.faxDataPathColumn = new System.Data.DataColumn();
            this.keyIdentifierColumn = new System.Data.DataColumn();
            this.dataGridTableStyleReceiveLog = new System.Windows.Forms.DataGridTableStyle();
            this.dateTimeStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
            this.jobNumberStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
            this.faxNumberStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
            this.pagesStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
            this.resultStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
            this.FaxImageStyle = new Toolkit.FrameworkTools.DataGridLinkCellColumn();
            this.FaxReceiveLogButtonPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.lblReceiveDescriptionNote = new System.Windows.Forms.Label();
            this.lblReceiveDescription = new System.Windows.Forms.Label();
            this.lblNoFaxLogEntries = new System.Windows.Forms.Label();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataFaxReceiveLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxReceiveData1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxReceiveLogTable)).BeginInit();
            this.FaxReceiveLogButtonPanel.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.dataFaxReceiveLog);
            this.mainPanel.Controls.Add(this.FaxReceiveLogButtonPanel);
            this.mainPanel.Controls.Add(this.lblNoFaxLogEntries);
            this.mainPanel.Name = "mainPanel";
            this.dataFaxReceiveLog.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
            this.dataFaxReceiveLog.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.dataFaxReceiveLog.BackColor = System.Drawing.Color.Gainsboro;
            this.dataFaxReceiveLog.BackgroundColor = System.Drawing.Color.White;
            this.dataFaxReceiveLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataFaxReceiveLog.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.dataFaxReceiveLog.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.dataFaxReceiveLog.CaptionVisible = false;
            this.dataFaxReceiveLog.DataMember = "faxReceiveLog";
            this.dataFaxReceiveLog.DataSource = this.faxReceiveData1;
            resources.ApplyResources(this.dataFaxReceiveLog, "dataFaxReceiveLog");
            this.dataFaxReceiveLog.FlatMode = true;
            this.dataFaxReceiveLog.ForeColor = System.Drawing.Color.Black;
            this.dataFaxReceiveLog.GridLineColor = System.Drawing.Color.DimGray;
            this.dataFaxReceiveLog.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this.dataFaxReceiveLog.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.dataFaxReceiveLog.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.dataFaxReceiveLog.HeaderForeColor = System.Drawing.Color.White;
            this.dataFaxReceiveLog.LinkColor = System.Drawing.Color.MidnightBlue;
            this.dataFaxReceiveLog.Name = "dataFaxReceiveLog";
            this.dataFaxReceiveLog.ParentRowsBackColor = System.Drawing.Color.DarkGray;
            this.dataFaxReceiveLog.ParentRowsForeColor = System.Drawing.Color.Black;
            this.dataFaxReceiveLog.PreferredColumnWidth = 15;
            this.dataFaxReceiveLog.PreferredRowHeight = 25;
            this.dataFaxReceiveLog.ReadOnly = true;
            this.dataFaxReceiveLog.RowHeadersVisible = false;
            this.dataFaxReceiveLog.RowHeaderWidth = 30;
            this.dataFaxReceiveLog.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.dataFaxReceiveLog.SelectionForeColor = System.Drawing.Color.White;
            this.dataFaxReceiveLog.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyleReceiveLog});
            this.dataFaxReceiveLog.SizeChanged += new System.EventHandler(this.dataFaxReceiveLog_SizeChanged);
            this.dataFaxReceiveLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataFaxReceiveLog_MouseMove);
            this.dataFaxReceiveLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataFaxReceiveLog_MouseDown);
            this.faxReceiveData1.DataSetName = "FaxReceiveDataSet";
            this.faxReceiveData1.Locale = new System.Globalization.CultureInfo("en-US");
            this.faxReceiveData1.Tables.AddRange(new System.Data.DataTable[] {
            this.faxReceiveLogTable});
            this.faxReceiveLogTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.dateTimeColumn,
            this.jobNumberColumn,
            this.faxNumberColumn,
            this.pagesColumn,
            this.resultColumn,
            this.faxImageColumn,
            this.faxDataPathColumn,
            this.keyIdentifierColumn});
            this.faxReceiveLogTable.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "KeyIdentifier",
                        "DateTime",
                        "JobNumber"}, true)});
            this.faxReceiveLogTable.MinimumCapacity = 25;
            this.faxReceiveLogTable.PrimaryKey = new System.Data.DataColumn[] {
        this.keyIdentifierColumn,
        this.dateTimeColumn,
        this.jobNumberColumn};
            this.faxReceiveLogTable.TableName = "faxReceiveLog";
            this.dateTimeColumn.AllowDBNull = false;
            this.dateTimeColumn.Caption = "Date / Time";
            this.dateTimeColumn.ColumnName = "DateTime";
            this.dateTimeColumn.DataType = typeof(System.DateTime);
            this.jobNumberColumn.AllowDBNull = false;
            this.jobNumberColumn.Caption = "Job Number";
            this.jobNumberColumn.ColumnName = "JobNumber";
            this.jobNumberColumn.DataType = typeof(int);
            this.faxNumberColumn.Caption = "Fax Number";
            this.faxNumberColumn.ColumnName = "FaxNumber";
            this.pagesColumn.ColumnName = "Pages";
            this.pagesColumn.DataType = typeof(int);
            this.resultColumn.ColumnName = "Result";
            this.faxImageColumn.ColumnName = "FaxImage";
            this.faxDataPathColumn.ColumnMapping = System.Data.MappingType.Hidden;
            this.faxDataPathColumn.ColumnName = "FaxDataPath";
            this.keyIdentifierColumn.AllowDBNull = false;
            this.keyIdentifierColumn.ColumnMapping = System.Data.MappingType.Hidden;
            this.keyIdentifierColumn.ColumnName = "KeyIdentifier";
            this.dataGridTableStyleReceiveLog.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.dataGridTableStyleReceiveLog.BackColor = System.Drawing.Color.White;
            this.dataGridTableStyleReceiveLog.DataGrid = this.dataFaxReceiveLog;
            this.dataGridTableStyleReceiveLog.ForeColor = System.Drawing.Color.Black;
            this.dataGridTableStyleReceiveLog.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dateTimeStyle,
            this.jobNumberStyle,
            this.faxNumberStyle,
            this.pagesStyle,
            this.resultStyle,
            this.FaxImageStyle});
            this.dataGridTableStyleReceiveLog.GridLineColor = System.Drawing.Color.White;
            this.dataGridTableStyleReceiveLog.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.dataGridTableStyleReceiveLog, "dataGridTableStyleReceiveLog");
            this.dataGridTableStyleReceiveLog.HeaderForeColor = System.Drawing.Color.White;
            this.dataGridTableStyleReceiveLog.LinkColor = System.Drawing.Color.MidnightBlue;
            this.dataGridTableStyleReceiveLog.MappingName = "faxReceiveLog";
            this.dataGridTableStyleReceiveLog.RowHeadersVisible = false;
            this.dataGridTableStyleReceiveLog.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.dataGridTableStyleReceiveLog.SelectionForeColor = System.Drawing.Color.SteelBlue;
            this.dateTimeStyle.Format = "";
            this.dateTimeStyle.FormatInfo = null;
            resources.ApplyResources(this.dateTimeStyle, "dateTimeStyle");
            this.jobNumberStyle.Format = "";
            this.jobNumberStyle.FormatInfo = null;
            resources.ApplyResources(this.jobNumberStyle, "jobNumberStyle");
            this.faxNumberStyle.Format = "";
            this.faxNumberStyle.FormatInfo = null;
            resources.ApplyResources(this.faxNumberStyle, "faxNumberStyle");
            this.pagesStyle.Format = "";
            this.pagesStyle.FormatInfo = null;
            resources.ApplyResources(this.pagesStyle, "pagesStyle");
            this.resultStyle.Format = "";
            this.resultStyle.FormatInfo = null;
            resources.ApplyResources(this.resultStyle, "resultStyle");
            resources.ApplyResources(this.FaxImageStyle, "FaxImageStyle");
            this.FaxImageStyle.Format = "";
            this.FaxImageStyle.FormatInfo = null;
            this.FaxReceiveLogButtonPanel.Controls.Add(this.lblReceiveDescriptionNote);
            this.FaxReceiveLogButtonPanel.Controls.Add(this.lblReceiveDescription);
            resources.ApplyResources(this.FaxReceiveLogButtonPanel, "FaxReceiveLogButtonPanel");
            this.FaxReceiveLogButtonPanel.Name = "FaxReceiveLogButtonPanel";
            this.lblReceiveDescriptionNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblReceiveDescriptionNote, "lblReceiveDescriptionNote");
            this.lblReceiveDescriptionNote.Name = "lblReceiveDescriptionNote";
            this.lblReceiveDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblReceiveDescription, "lblReceiveDescription");
            this.lblReceiveDescription.Name = "lblReceiveDescription";
            this.lblNoFaxLogEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblNoFaxLogEntries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblNoFaxLogEntries, "lblNoFaxLogEntries");
            this.lblNoFaxLogEntries.Name = "lblNoFaxLogEntries";
            this.printDialog.Document = this.printDocument;
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            this.printForm.BodyContainer = this.mainPanel;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "FaxReceiveLogControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataFaxReceiveLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxReceiveData1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxReceiveLogTable)).EndInit();
            this.FaxReceiveLogButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Adds one row per received entry and skips sent ones. Rows are loaded by the primary key
        /// KeyIdentifier, DateTime and JobNumber, so an entry already in the table is updated
        /// rather than duplicated; the table is not cleared first. Afterwards it shows or hides the
        /// empty-log label.
        /// </summary>
        public void PopulateDataGrid(Hashtable faxLogEntries)
        {
            this.Cursor = Cursors.WaitCursor;
            // BeginLoadData suspends notifications and constraints while rows load; EndLoadData
            // checks them again.
            this.faxReceiveLogTable.BeginLoadData();
            if (faxLogEntries != null)
            {
                foreach (FaxLogEntry fle in faxLogEntries.Values)
                {
                    if (!fle.SentFaxFlag)
                    {
                        // Values follow the table's column order: DateTime, JobNumber, FaxNumber,
                        // Pages, Result, FaxImage, FaxDataPath, KeyIdentifier.
                        Object[] rowData = new Object[8];

                        string result = string.Empty;
                        // Codes up to 100 are mapped to text through the static tree's result
                        // support list; larger codes show the comm-error text plus the number, so
                        // 105 becomes that text followed by " 105".
                        short ResultCode = short.Parse(fle.ResultCode);
                        if (ResultCode <= 100)
                        {
                            EnumEntryMapper eem = new EnumEntryMapper(m_device.ResourceMapper);
                            result = eem.GetSupportType(ResultCode, m_staticTree.FaxResultCodeSupport, true);
                        }
                        else
                        {
                            result = m_resourceMgr.GetString("res_result_comErr") + " " + ResultCode.ToString();
                        }

                        // An unparsable timestamp gives DateTime.MinValue here, while the raw
                        // string in column 7 still keeps the keys distinct.
                        rowData[0] = GetTimeDate(fle.TimeDate);
                        // DeviceFaxLogID must be numeric, since int.Parse throws otherwise.
                        rowData[1] = int.Parse(fle.DeviceFaxLogID);
                        rowData[2] = fle.FaxNumber;
                        rowData[3] = fle.NumberOfPages;
                        rowData[4] = result;
                        rowData[5] = "";
                        rowData[6] = "";
                        rowData[7] = fle.TimeDate;  // keyIdentifier

                        // Only entries with a file reference get a "View" link. The link path is
                        // always the reference joined to the file name, and FaxDataPath holds that
                        // full name when the file exists or just the reference when it does not.
                        if (fle.FileReference != null && !fle.FileReference.Equals(string.Empty))
                        {
                            rowData[5] = this.m_resourceMgr.GetString("res_View");
                            string tempFileName = fle.FileName;
                            string fullQualifiedFileName = fle.FileReference + tempFileName;

                            if (!File.Exists(fullQualifiedFileName))
                            {
                                rowData[6] = fle.FileReference;
                                FaxImageStyle.addFaxLink(GetTimeDate(fle.TimeDate).ToLongDateString() + " "  + GetTimeDate(fle.TimeDate).ToLongTimeString(), fullQualifiedFileName);
                                // A persisted non-empty value under this date-time key means the
                                // fax was opened before, so its link is shown as read.
                                PersistedString ps = (PersistedString)PersistenceManager.GetObject(m_device.PortName, 
                                    GetTimeDate(fle.TimeDate).ToLongDateString() + " " +
                                    GetTimeDate(fle.TimeDate).ToLongTimeString());
                                if (ps != null && ps.StringValue != string.Empty)
                                {
                                    this.FaxImageStyle.setFaxLinkRead(GetTimeDate(fle.TimeDate).ToLongDateString()+ " " +
                                        GetTimeDate(fle.TimeDate).ToLongTimeString());
                                }
                            }
                            else
                            {
                                rowData[6] = fullQualifiedFileName;
                                FaxImageStyle.addFaxLink(GetTimeDate(fle.TimeDate).ToLongDateString() + " "  + GetTimeDate(fle.TimeDate).ToLongTimeString(), fullQualifiedFileName);
                                PersistedString ps = (PersistedString)PersistenceManager.GetObject(m_device.PortName, 
                                    GetTimeDate(fle.TimeDate).ToLongDateString() + " " +
                                    GetTimeDate(fle.TimeDate).ToLongTimeString());
                                if (ps != null && ps.StringValue != string.Empty)
                                {
                                    this.FaxImageStyle.setFaxLinkRead(GetTimeDate(fle.TimeDate).ToLongDateString()+ " " +
                                        GetTimeDate(fle.TimeDate).ToLongTimeString());
                                }
                            }
                        }
                        // Passing true accepts the row at once, so loaded rows carry no pending
                        // changes.
                        faxReceiveLogTable.LoadDataRow(rowData, true);
                    }
                }
            }

            this.faxReceiveLogTable.EndLoadData();

            // Show label that indicates that there are no entries in the log, hide it otherwise.
            if (this.faxReceiveLogTable.Rows.Count == 0)
                lblNoFaxLogEntries.Show();
            else 
                lblNoFaxLogEntries.Hide();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs once per printed page: it draws the title header, then as many grid rows as fit;
        /// when DrawDataGrid returns true, the page number is advanced and another page is
        /// requested.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // Header
            PrintHeader(g);

            // Draws Main Content
            if(m_dataGridPrinter.DrawDataGrid(g))
            {
                e.HasMorePages = true;
                m_dataGridPrinter.PageNumber = m_dataGridPrinter.PageNumber + 1;
            }
        }

        /// <summary>
        /// Each print starts a new DataGridPrinter at page 1 and row 0, so nothing carries over
        /// from earlier runs, and the fax image link column is left out of the printout;
        /// StandardPrintController prints without a progress dialog.
        /// </summary>
        private void PrintFaxReceiveLogControl()
        {
            printDialog.UseEXDialog = true;
            if (printDialog.ShowDialog() ==  DialogResult.OK)
            {
                printDocument.PrintController = new StandardPrintController();
                printForm.PrinterSettings = printDialog.PrinterSettings;
                ArrayList columnsToIgnore = new ArrayList();
                columnsToIgnore.Add(FaxImageStyle.MappingName);
                m_dataGridPrinter = new DataGridPrinter(dataFaxReceiveLog,printDocument,dataGridTableStyleReceiveLog,
                    faxReceiveLogTable,columnsToIgnore);
                m_dataGridPrinter.PageNumber = 1;
                m_dataGridPrinter.RowCount = 0;
                printDocument.Print();
            }
        }
        /// <summary>
        /// Prints Header
        /// </summary>
        /// <param name="g">Graphics Object to Write</param>
        private void PrintHeader(Graphics g)
        {
            // The header title is the same resource string that WriteStrings uses as the grid's
            // accessible name.
            PrintHeader header = new PrintHeader(m_resourceMgr.GetString( "res_pos_fax_rcv_log_title" ));
            header.DrawHeader(g);
        }

        public virtual void PrintPage() 
        {
            PrintFaxReceiveLogControl();
        }

        /// <summary>
        /// Re-reads the log with argument true and merges it into the grid; on failure the error
        /// code is parsed as an integer and shown through ErrorManager along with the device model.
        /// </summary>
        public virtual void RefreshSettings()
        {
            Hashtable faxLogEntries = m_faxLog.GetFaxLog(true);
            String error = m_faxLog.LastError;
            if (error == null)
            {
                PopulateDataGrid(faxLogEntries);
            }
            else
            {
                ErrorManager.ShowAndLogError(int.Parse(error),m_device.Model);
            }
        }

        public virtual String RetrieveError()
        {
	        return m_error;
        }

        /// <summary>
        /// Splits the grid width into six equal parts. For example, 600 pixels gives 100, so in
        /// grid order the widths are 96 for date/time, 97 for job, 96 for fax number, 96 for pages,
        /// 97 for result and 100 for image, totalling 582.
        /// </summary>
        private void SetColumnWidths()
        {
            int width = this.dataFaxReceiveLog.Width;

            // 6 Columns
            int colWidth = width / 6;
            dateTimeStyle.Width = colWidth - 4;                             // a little smaller than other columns
            jobNumberStyle.Width = colWidth - 3;
            faxNumberStyle.Width = colWidth - 4;
            resultStyle.Width = colWidth - 3;
            pagesStyle.Width = colWidth - 4;
            FaxImageStyle.Width = colWidth;          // fax image gets a little extra
        }

        /// <summary>
        /// Sets label texts, column headers and accessible names from the string factory; the
        /// device constructor calls it before reading the log, so these texts are localised even
        /// when loading fails.
        /// </summary>
        private void WriteStrings(StringFactory resourceMgr)
        {
            this.lblReceiveDescription.Text = resourceMgr.GetString("res_faxRecLog_v00");
            this.lblReceiveDescription.AccessibleName = resourceMgr.GetString("res_faxRecLog_v00");
            this.lblReceiveDescriptionNote.Text = resourceMgr.GetString("res_faxRecLog_v01");
            this.lblReceiveDescriptionNote.AccessibleName = resourceMgr.GetString("res_faxRecLog_v01");

            this.dataFaxReceiveLog.AccessibleName = resourceMgr.GetString("res_pos_fax_rcv_log_title");
            this.dateTimeStyle.HeaderText = resourceMgr.GetString("res_Date_Time_title");
            this.jobNumberStyle.HeaderText = resourceMgr.GetString("res_Job_num");
            this.faxNumberStyle.HeaderText = resourceMgr.GetString("res_508_Fax_Number");
            this.pagesStyle.HeaderText = resourceMgr.GetString("res_Pages");
            this.resultStyle.HeaderText = resourceMgr.GetString("res_Result");
            this.FaxImageStyle.HeaderText = resourceMgr.GetString("res_fax_image");
            this.lblNoFaxLogEntries.Text = resourceMgr.GetString("res_fax_log_empty");
            this.lblNoFaxLogEntries.AccessibleName = resourceMgr.GetString("res_fax_log_empty");
        }
	}
}
