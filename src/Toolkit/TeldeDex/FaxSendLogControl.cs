/*
 * A Windows Forms control that lists a fax device's sent faxes in a sortable, printable grid. The
 * device constructor takes the string factory and the FaxLogProcessor from the device, then
 * fetches the log and the static tree. PopulateDataGrid turns each sent entry into a row of
 * faxSendLogTable, whose DefaultView is bound to the grid. The view's sort string is stored in
 * PersistenceManager under the port name and key sendSortOrder, written on header clicks and on
 * view changes. Construction failures stay in m_error for RetrieveError, and each print run builds
 * a new DataGridPrinter.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Toolkit.ErrorHandling;
using Toolkit.AppTools;
using Toolkit.FrameworkUI;
using Toolkit.FrameworkTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FaxUtilities;
using TMGDevelopment.Windows.Forms;
using System.Drawing.Printing;


namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Summary description for FaxSendLogControl.
	/// </summary>
	public class FaxSendLogControl : System.Windows.Forms.UserControl, Toolkit.AppTools.IToolBarItems, Toolkit.AppTools.IPrintablePage, Toolkit.AppTools.IRefreshable, Toolkit.AppTools.INeedsHelp, Toolkit.AppTools.IDeviceError
	{
		/// <summary>
		/// Read by PopulateDataGrid to map result codes; set only when the fax log came back
		/// without error.
		/// </summary>
		private Toolkit.EWS.Xml.Static.StaticTree m_staticTree;
		private Toolkit.DeviceEnumeration.ClientDevice m_device;
		private Toolkit.FaxUtilities.FaxLogProcessor m_faxLog;
		private Toolkit.FaxUtilities.FaxLogPollingSwitch m_faxLogSwitch;
		private System.Data.DataView m_faxLogView;
		private Toolkit.AppTools.StringFactory m_resourceMgr;
		/// <summary>
		/// Created afresh for each print run, then advanced page by page in
		/// printDocument_PrintPage.
		/// </summary>
		private FrameworkTools.DataGridPrinter m_dataGridPrinter;
		private Toolkit.FrameworkUI.DeviceStringMap m_dsm;
		/// <summary>
		/// Error code from construction, null on success ("903" when the device has no
		/// FaxLogProcessor); RefreshSettings never updates it.
		/// </summary>
		private string m_error;
		private DataGridNoHighlightCellColumn resultStyle;
		private DataGridNoHighlightCellColumn pagesStyle;
		private DataGridNoHighlightCellColumn faxNumberStyle;
		private DataGridNoHighlightCellColumn jobNumberStyle;
		private DataGridNoHighlightCellColumn dateTimeStyle;
		private RTLPanel FaxSendLogButtonPanel;
		private DataSet FaxSendData;
		private DataGridTableStyle dataGridTableStyleSendLog;
		private DataTable faxSendLogTable;
		private DataColumn DateTime;
		private DataColumn JobNumber;
		private DataColumn FaxNumber;
		private DataColumn Pages;
		private DataColumn Result;
		private DataColumn Type;
		private Label lblNoFaxLogEntries;
		private FXDataGrid dataFaxSendLog;
		private Label lblSendDescription;
		private RTLPanel mainPanel;
		private PrintDialog printDialog;
		private PrintDocument printDocument;
		private PrintForm printForm;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		public FaxSendLogControl()
		{
			// Required for Windows.Forms Class Composition Designer support
            //
			InitializeComponent();
			m_error = null;			
			CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // For Arabic or Hebrew UI cultures the panels are mirrored and the labels set
            // right-to-left.
            if ((ci.TwoLetterISOLanguageName.Equals("ar")) || (ci.TwoLetterISOLanguageName.Equals("he")))
            {
                mainPanel.Mirrored = true; FaxSendLogButtonPanel.Mirrored = true;
                lblNoFaxLogEntries.RightToLeft = RightToLeft.Yes; lblSendDescription.RightToLeft = RightToLeft.Yes;
            }
        }

		/// <summary>
		/// Strings are written before data loads. The grid is filled and bound only when both the
		/// fax log and the static tree loaded without error; otherwise it stays on the designer's
		/// empty table and m_faxLogView stays null.
		/// </summary>
		public FaxSendLogControl(ClientDevice device, Hashtable startupModules) : this()
		{
			m_device		= device;
			Toolkit.AppTools.ViewProcessor VP = (Toolkit.AppTools.ViewProcessor) device["ViewProcessor"];
			m_resourceMgr	= VP.StringFactory;
			m_dsm = device.ResourceMapper.GetDeviceStringMap();
			WriteStrings( m_resourceMgr );

			Hashtable faxLogEntries = null;
			m_faxLog		= device.Contains("FaxLogProcessor") ? (FaxLogProcessor) device["FaxLogProcessor"] : null;
			m_faxLogSwitch	= startupModules.Contains("FaxLogPollingSwitch") ? (Toolkit.FaxUtilities.FaxLogPollingSwitch) startupModules["FaxLogPollingSwitch"] : null;

			if (m_faxLog != null)
			{
				bool faxLogPolling = m_faxLog.IsFaxLogPollingTurnedOn();
				// Passes the inverse of the polling state; RefreshSettings always passes true.
				faxLogEntries = m_faxLog.GetFaxLog(!faxLogPolling);
				m_error = m_faxLog.LastError;
				
				if (m_error == null)
				{
					m_staticTree = device.StaticTree(out m_error);
				}
			}
			else
			{
				m_error = "903";
			}

			if (m_error == null)
			{
				PopulateDataGrid(faxLogEntries);
				// A saved sort string such as "DateTime DESC" is reused as is; the first visit
				// stores that default.
				PersistedString sortOrder = (PersistedString) PersistenceManager.GetObject(m_device.PortName,"sendSortOrder");
				if (sortOrder != null)
				{
					m_faxLogView = faxSendLogTable.DefaultView;
					m_faxLogView.Sort = sortOrder.StringValue;
					dataFaxSendLog.DataSource = m_faxLogView;
				}
				else
				{
					m_faxLogView		= faxSendLogTable.DefaultView;
					m_faxLogView.Sort	= "DateTime DESC";
					dataFaxSendLog.DataSource		= m_faxLogView;
					PersistenceManager.SetObject(m_device.PortName, "sendSortOrder", new PersistedString(m_faxLogView.Sort));
				}
				// Subscribed after the initial Sort is set, so that assignment does not fire the
				// save handler.
				m_faxLogView.ListChanged += new ListChangedEventHandler(faxLogView_ListChanged);
			}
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
		/// The table has six columns but the style only five, so Type is never shown; the five
		/// styles follow the order of the first five table columns, which dataFaxSendLog_MouseUp
		/// relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxSendLogControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.lblNoFaxLogEntries = new System.Windows.Forms.Label();
			this.dataFaxSendLog = new Toolkit.FrameworkTools.FXDataGrid();
			this.FaxSendData = new System.Data.DataSet();
			this.faxSendLogTable = new System.Data.DataTable();
			this.DateTime = new System.Data.DataColumn();
			this.JobNumber = new System.Data.DataColumn();
			this.FaxNumber = new System.Data.DataColumn();
			this.Pages = new System.Data.DataColumn();
			this.Result = new System.Data.DataColumn();
			this.Type = new System.Data.DataColumn();
			this.dataGridTableStyleSendLog = new System.Windows.Forms.DataGridTableStyle();
			this.dateTimeStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
			this.jobNumberStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
			this.faxNumberStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
			this.pagesStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
			this.resultStyle = new Toolkit.FrameworkTools.DataGridNoHighlightCellColumn();
			this.FaxSendLogButtonPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.lblSendDescription = new System.Windows.Forms.Label();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataFaxSendLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FaxSendData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.faxSendLogTable)).BeginInit();
			this.FaxSendLogButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.lblNoFaxLogEntries);
			this.mainPanel.Controls.Add(this.dataFaxSendLog);
			this.mainPanel.Controls.Add(this.FaxSendLogButtonPanel);
			this.mainPanel.Name = "mainPanel";
			// 
			// lblNoFaxLogEntries
			// 
			this.lblNoFaxLogEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			this.lblNoFaxLogEntries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.lblNoFaxLogEntries, "lblNoFaxLogEntries");
			this.lblNoFaxLogEntries.Name = "lblNoFaxLogEntries";
			// 
			// dataFaxSendLog
			// 
			this.dataFaxSendLog.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
			this.dataFaxSendLog.AlternatingBackColor = System.Drawing.Color.LightGray;
			this.dataFaxSendLog.BackColor = System.Drawing.Color.Gainsboro;
			this.dataFaxSendLog.BackgroundColor = System.Drawing.Color.White;
			this.dataFaxSendLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dataFaxSendLog.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataFaxSendLog.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.dataFaxSendLog.CaptionVisible = false;
			this.dataFaxSendLog.DataMember = "faxSendLog";
			this.dataFaxSendLog.DataSource = this.FaxSendData;
			resources.ApplyResources(this.dataFaxSendLog, "dataFaxSendLog");
			this.dataFaxSendLog.FlatMode = true;
			this.dataFaxSendLog.ForeColor = System.Drawing.Color.Black;
			this.dataFaxSendLog.GridLineColor = System.Drawing.Color.DimGray;
			this.dataFaxSendLog.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataFaxSendLog.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataFaxSendLog.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dataFaxSendLog.HeaderForeColor = System.Drawing.Color.White;
			this.dataFaxSendLog.LinkColor = System.Drawing.Color.MidnightBlue;
			this.dataFaxSendLog.Name = "dataFaxSendLog";
			this.dataFaxSendLog.ParentRowsBackColor = System.Drawing.Color.DarkGray;
			this.dataFaxSendLog.ParentRowsForeColor = System.Drawing.Color.Black;
			this.dataFaxSendLog.PreferredColumnWidth = 15;
			this.dataFaxSendLog.PreferredRowHeight = 25;
			this.dataFaxSendLog.ReadOnly = true;
			this.dataFaxSendLog.RowHeadersVisible = false;
			this.dataFaxSendLog.RowHeaderWidth = 30;
			this.dataFaxSendLog.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataFaxSendLog.SelectionForeColor = System.Drawing.Color.White;
			this.dataFaxSendLog.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.dataGridTableStyleSendLog});
			this.dataFaxSendLog.SizeChanged += new System.EventHandler(this.dataFaxSendLog_SizeChanged);
			this.dataFaxSendLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataFaxSendLog_MouseUp);
			// 
			// FaxSendData
			// 
			this.FaxSendData.DataSetName = "FaxSendDataSet";
			this.FaxSendData.Locale = new System.Globalization.CultureInfo("en-US");
			this.FaxSendData.Tables.AddRange(new System.Data.DataTable[] {
																			 this.faxSendLogTable});
			// 
			// faxSendLogTable
			// 
			this.faxSendLogTable.Columns.AddRange(new System.Data.DataColumn[] {
																				   this.DateTime,
																				   this.JobNumber,
																				   this.FaxNumber,
																				   this.Pages,
																				   this.Result,
																				   this.Type});
			this.faxSendLogTable.MinimumCapacity = 25;
			this.faxSendLogTable.TableName = "faxSendLog";
			// 
			// DateTime
			// 
			this.DateTime.Caption = "Date / Time";
			this.DateTime.ColumnName = "DateTime";
			this.DateTime.DataType = typeof(System.DateTime);
			// 
			// JobNumber
			// 
			this.JobNumber.Caption = "Job Number";
			this.JobNumber.ColumnName = "JobNumber";
			this.JobNumber.DataType = typeof(int);
			// 
			// FaxNumber
			// 
			this.FaxNumber.Caption = "Fax Number";
			this.FaxNumber.ColumnName = "FaxNumber";
			// 
			// Pages
			// 
			this.Pages.ColumnName = "Pages";
			this.Pages.DataType = typeof(int);
			// 
			// Result
			// 
			this.Result.ColumnName = "Result";
			// 
			// Type
			// 
			this.Type.ColumnName = "Type";
			// 
			// dataGridTableStyleSendLog
			// 
			resources.ApplyResources(this.dataGridTableStyleSendLog, "dataGridTableStyleSendLog");
			this.dataGridTableStyleSendLog.DataGrid = this.dataFaxSendLog;
			this.dataGridTableStyleSendLog.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														this.dateTimeStyle,
																														this.jobNumberStyle,
																														this.faxNumberStyle,
																														this.pagesStyle,
																														this.resultStyle});
			// 
			// dateTimeStyle
			// 
			resources.ApplyResources(this.dateTimeStyle, "dateTimeStyle");
			this.dateTimeStyle.FormatInfo = null;
			// 
			// jobNumberStyle
			// 
			resources.ApplyResources(this.jobNumberStyle, "jobNumberStyle");
			this.jobNumberStyle.FormatInfo = null;
			// 
			// faxNumberStyle
			// 
			resources.ApplyResources(this.faxNumberStyle, "faxNumberStyle");
			this.faxNumberStyle.FormatInfo = null;
			// 
			// pagesStyle
			// 
			resources.ApplyResources(this.pagesStyle, "pagesStyle");
			this.pagesStyle.FormatInfo = null;
			// 
			// resultStyle
			// 
			resources.ApplyResources(this.resultStyle, "resultStyle");
			this.resultStyle.FormatInfo = null;
			// 
			// FaxSendLogButtonPanel
			// 
			this.FaxSendLogButtonPanel.Controls.Add(this.lblSendDescription);
			resources.ApplyResources(this.FaxSendLogButtonPanel, "FaxSendLogButtonPanel");
			this.FaxSendLogButtonPanel.Name = "FaxSendLogButtonPanel";
			// 
			// lblSendDescription
			// 
			this.lblSendDescription.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblSendDescription, "lblSendDescription");
			this.lblSendDescription.Name = "lblSendDescription";
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			this.printForm.PrintBorders = TMGDevelopment.Windows.Forms.PageElement.Left;
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// FaxSendLogControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "FaxSendLogControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataFaxSendLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FaxSendData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.faxSendLogTable)).EndInit();
			this.FaxSendLogButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Needs m_faxLog, which is null when the device lacks a FaxLogProcessor. On success the
		/// table is cleared first, since PopulateDataGrid only appends. On failure the old rows
		/// stay and the code string is parsed as an integer for ErrorManager.
		/// </summary>
		public virtual void RefreshSettings()
		{
			Hashtable faxLogEntries		= m_faxLog.GetFaxLog(true);
			string error			= m_faxLog.LastError;

			if (error == null)
			{				
				faxSendLogTable.Clear();
				PopulateDataGrid(faxLogEntries);
			}
			else
			{
				ErrorManager.ShowAndLogError(Int32.Parse(error), m_device.Model);
			}
		}

		/// <summary>
		/// Only entries with SentFaxFlag set become rows, and Type is never filled. Codes up to 100
		/// are looked up via the static tree's FaxResultCodeSupport; larger ones become the
		/// com-error text plus the number, so 150 gives that text, a space and "150". A null table
		/// only updates the empty label.
		/// </summary>
		public void PopulateDataGrid(Hashtable faxLogEntries)
		{
			if (faxLogEntries != null)
			{
				foreach(FaxLogEntry faxEntry in faxLogEntries.Values)
				{
					DataRow r = faxSendLogTable.NewRow();
					if (faxEntry.SentFaxFlag == true)
					{
						string resultString = String.Empty;
						// Int16.Parse throws for non-numeric codes or values outside the short
						// range.
						short faxResult		= Int16.Parse(faxEntry.ResultCode);
						if (faxResult <= 100)
						{
							Toolkit.FrameworkUI.EnumEntryMapper enumEntryMapper = new EnumEntryMapper(m_device.ResourceMapper);
							resultString = enumEntryMapper.GetSupportType(faxResult, m_staticTree.FaxResultCodeSupport, true);
						}
						else
						{
							resultString = m_resourceMgr.GetString("res_result_comErr") + " " + faxResult.ToString();
						}
						r["DateTime"] = GetTimeDate(faxEntry.TimeDate);
						r["JobNumber"] = Int32.Parse(faxEntry.DeviceFaxLogID);
						r["FaxNumber"] = faxEntry.FaxNumber;
						r["Pages"] = faxEntry.NumberOfPages;
						r["Result"] = resultString;
						faxSendLogTable.Rows.Add(r);
					}
				}
			}
			// The label follows the total row count, not how many rows this call added.
			if (faxSendLogTable.Rows.Count == 0)
				lblNoFaxLogEntries.Show();
			else
				lblNoFaxLogEntries.Hide();
		}

		/// <summary>
		/// Splits the grid width evenly over the five visible columns, less a few pixels each; a
		/// 500-pixel grid gives 100, so widths of 96 or 97.
		/// </summary>
		private void SetColumnWidths()
		{
			int	width	= dataFaxSendLog.Width;
			const int numberOfColumns	= 5;
			int columnWidth			= width/numberOfColumns;
			dateTimeStyle.Width		= columnWidth - 4;
			jobNumberStyle.Width	= columnWidth - 3;
			faxNumberStyle.Width	= columnWidth - 4;
			resultStyle.Width		= columnWidth - 3;
			pagesStyle.Width		= columnWidth - 4;
		}		

		private void WriteStrings(StringFactory resourceMgr)
		{
			lblSendDescription.Text	= resourceMgr.GetString("res_faxSendLog_v00");
			// 508 Label Sendlog accessible name
			lblSendDescription.AccessibleName = resourceMgr.GetString("res_faxSendLog_v00");

			// 508 Table Sendlog accessible name
			dataFaxSendLog.AccessibleName = resourceMgr.GetString("res_pos_fax_send_log_title");

			dateTimeStyle.HeaderText	= resourceMgr.GetString("res_Date_Time_title");
			jobNumberStyle.HeaderText	= resourceMgr.GetString("res_Job_num");
			faxNumberStyle.HeaderText	= resourceMgr.GetString("res_508_Fax_Number");
			pagesStyle.HeaderText		= resourceMgr.GetString("res_Pages");
			resultStyle.HeaderText		= resourceMgr.GetString("res_Result");
			lblNoFaxLogEntries.Text		= resourceMgr.GetString("res_fax_log_empty");
			lblNoFaxLogEntries.AccessibleName		= resourceMgr.GetString("res_fax_log_empty");
		}

		private System.DateTime GetTimeDate(string deviceTimeDate)
		{
			// Expects yyyyMMddHHmmss. Any other length has three characters cut at index 14, so a
			// 17-character value loses its tail and a shorter one throws
			// ArgumentOutOfRangeException.
			if(deviceTimeDate.Length != 14)
				deviceTimeDate	= deviceTimeDate.Remove(14, 3);

			System.DateTime dateTime;
			int year	= Int32.Parse(deviceTimeDate.Substring(0, 4));
			int month	= Int32.Parse(deviceTimeDate.Substring(4, 2));
			int day		= Int32.Parse(deviceTimeDate.Substring(6, 2));
			int hour	= Int32.Parse(deviceTimeDate.Substring(8, 2));
			int miniute	= Int32.Parse(deviceTimeDate.Substring(10, 2));
			int seconds	= Int32.Parse(deviceTimeDate.Substring(12, 2));

			// An all-zero stamp, which DateTime cannot represent, is shown as today at midnight.
			if(year == 0 && month == 0 && day == 0
				&& hour == 0 && miniute == 0 && seconds == 0)
			{
				// ignore the sub-day portion of ticks by setting them to zero
				dateTime	= new System.DateTime(System.DateTime.Today.Ticks);
			}
			else
			{
				dateTime	= new System.DateTime(year, month, day, hour, miniute, seconds);
			}

			return dateTime;
		}

		public virtual void DisplayHelp()
		{
			Toolkit.FrameworkUI.DocumentationList docList = new Toolkit.FrameworkUI.DocumentationList(m_device);
			string documentFileName = docList.GetDocumentFileName();
			string topicLink		= docList.GetTopicLink("FaxSendLog");

			if((documentFileName != null) || (topicLink != null))
			{
				Help.ShowHelp(this, documentFileName, HelpNavigator.TopicId, topicLink);
			}
		}

		private void faxLogView_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Saves whatever sort the view now has, so a sort applied by the grid itself is kept
			// too.
			PersistenceManager.SetObject(m_device.PortName,"sendSortOrder",new PersistedString(m_faxLogView.Sort));
		}

		private void dataFaxSendLog_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			DataGrid.HitTestInfo htInfo = dataFaxSendLog.HitTest(pt);
			// A different column starts at ASC; the same column flips ASC to DESC and back. Stored
			// "DateTime DESC" plus a click on JobNumber stores "JobNumber ASC". The match uses
			// IndexOf, so any column name found inside the stored string counts as the same
			// column.
			if(htInfo.Type == DataGrid.HitTestType.ColumnHeader)
			{
				string sortBy			= faxSendLogTable.Columns[htInfo.Column].ColumnName;
				PersistedString sortOrder = (PersistedString) PersistenceManager.GetObject(m_device.PortName,"sendSortOrder");
				if (sortOrder == null)
					sortOrder = new PersistedString(String.Concat(sortBy, " ASC"));
				else if (sortOrder.StringValue.IndexOf(sortBy) == -1)
                    sortOrder.StringValue = String.Concat(sortBy, " ASC");
				else if (sortOrder.StringValue.EndsWith(" DESC"))
                    sortOrder.StringValue = String.Concat(sortBy, " ASC");
				else
                    sortOrder.StringValue = String.Concat(sortBy, " DESC");

				PersistenceManager.SetObject(m_device.PortName,"sendSortOrder",sortOrder);
			}
		}

		private void dataFaxSendLog_SizeChanged(object sender, System.EventArgs e)
		{
			SetColumnWidths();
		}

		public virtual void PrintPage()
		{
			PrintFaxSendLogControl();
		}

		private void PrintFaxSendLogControl()
		{
			printDialog.UseEXDialog = true;
			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				// StandardPrintController prints without a progress dialog.
				printDocument.PrintController	= new StandardPrintController();
				printDocument.PrinterSettings	= printDialog.PrinterSettings;
				m_dataGridPrinter				= new DataGridPrinter(dataFaxSendLog, this.printDocument, dataGridTableStyleSendLog, faxSendLogTable, null);
				// Reset so each run starts on page one at the first row.
				m_dataGridPrinter.PageNumber	= 1;
				m_dataGridPrinter.RowCount		= 0;
				printDocument.Print();
			}
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			PrintHeader(g);
			// True from DrawDataGrid means rows remain, so another page is requested; the header
			// is drawn on every page.
			if(m_dataGridPrinter.DrawDataGrid(g))
			{
				e.HasMorePages				= true;	
				m_dataGridPrinter.PageNumber++;
			}			
		}

		private void PrintHeader(Graphics g)
		{
			Toolkit.AppTools.PrintHeader printHeader = new Toolkit.AppTools.PrintHeader(m_resourceMgr.GetString("res_pos_fax_send_log_title"));
			printHeader.DrawHeader(g);
		}

		/// <summary>
		/// Null means the log loaded at construction.
		/// </summary>
		public virtual string RetrieveError()
		{
			return m_error;
		}
	}
}
