/*
 * Dialog for moving a fax phone book entry to an empty row of a table the caller supplies. The
 * user types the source row as a 1-based position and either picks a specific target row or lets
 * the code take the first empty row. On success, OKButton_Click stores both rows' EntryID values
 * in m_moveFromID and m_moveToID and sets DialogResult to OK, which the caller can then read. For
 * Arabic or Hebrew UI cultures the constructor mirrors the layout. Validation failures show a
 * message box and put focus back on the box at fault.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Toolkit.AppTools;
using Toolkit.FrameworkTools;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Dialog for moving a fax phone book entry to another row.
	/// </summary>
	public class FaxPhoneBookMoveEntry : Toolkit.FrameworkTools.RTLForm
	{
		private Toolkit.FrameworkTools.RTLPanel pnlTitle;
		private System.Windows.Forms.Label phoneBookMoveLabel;
		private Toolkit.FrameworkTools.RTLPanel pnlMoveContent;
		private Toolkit.FrameworkTools.RTLPanel pnlBottom;
		private Toolkit.FrameworkTools.RTLPanel pnlOkCancel;
		private Toolkit.FrameworkTools.OOVButton OKButton;
		private Toolkit.FrameworkTools.OOVButton cancelButton;
		private System.Windows.Forms.Label lblMoveEntryRow;
		private System.Windows.Forms.TextBox moveRowFromTextBox;
		private System.Windows.Forms.TextBox moveRowToTextBox;
		private System.Windows.Forms.RadioButton nextRowRadioButton;
		private System.Windows.Forms.RadioButton moveRowToRadioButton;
		private System.Windows.Forms.Label lblTo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;	
		/// <summary>
		/// Set by OKButton_Click once the source row is accepted, before the target is checked.
		/// </summary>
		public string m_moveFromID;
		/// <summary>
		/// Set only just before DialogResult becomes OK.
		/// </summary>
		public string m_moveToID;
		/// <summary>
		/// Rows are indexed by position, so the numbers the user types refer to table order.
		/// </summary>
		private System.Data.DataTable m_pbTable;
		private Toolkit.FrameworkTools.RTLPanel mainPanel;
		private Toolkit.FrameworkTools.RTLPanel pnlTopSeparator;
		private Toolkit.AppTools.StringFactory m_resourceMgr;

		public FaxPhoneBookMoveEntry()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Only the two-letter codes "ar" and "he" switch on mirroring; every other culture
			// keeps the designer layout.
			System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
			string isoName = ci.TwoLetterISOLanguageName;
			if ((isoName.Equals("ar")) || (isoName.Equals("he")))
			{
				Mirrored = true;

				pnlBottom.Mirrored = true;
				pnlMoveContent.Mirrored = true;
				pnlOkCancel.Mirrored = true;
				pnlTitle.Mirrored = true;
				pnlTopSeparator.Mirrored = true;

				lblMoveEntryRow.RightToLeft = RightToLeft.Yes;
				phoneBookMoveLabel.RightToLeft = RightToLeft.Yes;
				lblTo.RightToLeft = RightToLeft.Yes;
				nextRowRadioButton.RightToLeft = RightToLeft.Yes;
				moveRowFromTextBox.RightToLeft = RightToLeft.Yes;
				moveRowFromTextBox.RightToLeft = RightToLeft.Yes;
				moveRowToTextBox.RightToLeft = RightToLeft.Yes;
				OKButton.RightToLeft = RightToLeft.Yes;
				cancelButton.RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// Chains to the parameterless constructor so InitializeComponent has created the controls
		/// before WriteStrings sets them. The target box starts disabled to match
		/// nextRowRadioButton, which the designer checks by default. The source box is prefilled
		/// with the selected row's EntryID, which OKButton_Click later parses as a row number.
		/// </summary>
		public FaxPhoneBookMoveEntry(DataRow selectedEntry, DataTable table, Toolkit.AppTools.StringFactory resourceMgr) : this()
		{
			m_pbTable = table;
			m_resourceMgr = resourceMgr;
			
			WriteStrings(resourceMgr);
			moveRowToTextBox.Enabled = false;

			if (selectedEntry != null)
			{
				moveRowFromTextBox.Text = (string)selectedEntry["EntryID"];
			}
			moveRowFromTextBox.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose (disposing);
		}

		/// <summary>
		/// Returns the first non-group row, in table order, whose Name and FaxNumber are both
		/// DBNull or empty, and returns null if there is none.
		/// </summary>
		private DataRow FindNextEmptyRow()
		{
			bool isGroup;
			string faxNumber, name;
			foreach (DataRow row in m_pbTable.Rows)
			{
				isGroup = (bool)row["IsGroup"];
				faxNumber = string.Empty;
				name = string.Empty;
				if (row["Name"] != System.DBNull.Value)
				{
					name = (string)row["Name"];
				}
				if (row["FaxNumber"] != System.DBNull.Value)
				{
					faxNumber = (string)row["FaxNumber"];
				}
				if ((isGroup == false) && (name.Equals(string.Empty)) && (faxNumber.Equals(string.Empty)))
				{
					return row;
				}
			}

			return null;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxPhoneBookMoveEntry));
			this.pnlTitle = new Toolkit.FrameworkTools.RTLPanel();
			this.phoneBookMoveLabel = new System.Windows.Forms.Label();
			this.pnlMoveContent = new Toolkit.FrameworkTools.RTLPanel();
			this.moveRowToTextBox = new System.Windows.Forms.TextBox();
			this.moveRowToRadioButton = new System.Windows.Forms.RadioButton();
			this.nextRowRadioButton = new System.Windows.Forms.RadioButton();
			this.lblTo = new System.Windows.Forms.Label();
			this.pnlBottom = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlOkCancel = new Toolkit.FrameworkTools.RTLPanel();
			this.cancelButton = new Toolkit.FrameworkTools.OOVButton();
			this.OKButton = new Toolkit.FrameworkTools.OOVButton();
			this.lblMoveEntryRow = new System.Windows.Forms.Label();
			this.moveRowFromTextBox = new System.Windows.Forms.TextBox();
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlTopSeparator = new Toolkit.FrameworkTools.RTLPanel();
			this.pnlTitle.SuspendLayout();
			this.pnlMoveContent.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlOkCancel.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTitle
			// 
			this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.pnlTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.phoneBookMoveLabel});
			resources.ApplyResources(this.pnlTitle, "pnlTitle");
			this.pnlTitle.Name = "pnlTitle";
			// 
			// phoneBookMoveLabel
			// 
			this.phoneBookMoveLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.phoneBookMoveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
			resources.ApplyResources(this.phoneBookMoveLabel, "phoneBookMoveLabel");
			this.phoneBookMoveLabel.ForeColor = System.Drawing.Color.White;
			this.phoneBookMoveLabel.Name = "phoneBookMoveLabel";
			// 
			// pnlMoveContent
			// 
			this.pnlMoveContent.BackColor = System.Drawing.Color.White;
			this.pnlMoveContent.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.moveRowToTextBox,
																						 this.moveRowToRadioButton,
																						 this.nextRowRadioButton,
																						 this.lblTo,
																						 this.pnlBottom,
																						 this.lblMoveEntryRow,
																						 this.moveRowFromTextBox});
			resources.ApplyResources(this.pnlMoveContent, "pnlMoveContent");
			this.pnlMoveContent.Name = "pnlMoveContent";
			// 
			// moveRowToTextBox
			// 
			this.moveRowToTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.moveRowToTextBox, "moveRowToTextBox");
			this.moveRowToTextBox.Name = "moveRowToTextBox";
			// 
			// moveRowToRadioButton
			// 
			this.moveRowToRadioButton.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.moveRowToRadioButton, "moveRowToRadioButton");
			this.moveRowToRadioButton.Name = "moveRowToRadioButton";
			this.moveRowToRadioButton.CheckedChanged += new System.EventHandler(this.moveRowToRadioButton_CheckedChanged);
			// 
			// nextRowRadioButton
			// 
			this.nextRowRadioButton.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.nextRowRadioButton.Checked = true;
			resources.ApplyResources(this.nextRowRadioButton, "nextRowRadioButton");
			this.nextRowRadioButton.Name = "nextRowRadioButton";
			this.nextRowRadioButton.TabStop = true;
			this.nextRowRadioButton.CheckedChanged += new System.EventHandler(this.nextRowRadioButton_CheckedChanged);
			// 
			// lblTo
			// 
			this.lblTo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblTo, "lblTo");
			this.lblTo.Name = "lblTo";
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pnlOkCancel});
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Name = "pnlBottom";
			// 
			// pnlOkCancel
			// 
			this.pnlOkCancel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.cancelButton,
																					  this.OKButton});
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Name = "pnlOkCancel";
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.BackColor = System.Drawing.Color.White;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.White;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// OKButton
			// 
			this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.OKButton.BackColor = System.Drawing.Color.White;
			this.OKButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.ForeColor = System.Drawing.Color.White;
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = false;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// lblMoveEntryRow
			// 
			this.lblMoveEntryRow.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.lblMoveEntryRow, "lblMoveEntryRow");
			this.lblMoveEntryRow.Name = "lblMoveEntryRow";
			// 
			// moveRowFromTextBox
			// 
			this.moveRowFromTextBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.moveRowFromTextBox, "moveRowFromTextBox");
			this.moveRowFromTextBox.Name = "moveRowFromTextBox";
			// 
			// mainPanel
			// 
			this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.mainPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pnlMoveContent,
																					this.pnlTopSeparator,
																					this.pnlTitle});
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			// 
			// pnlTopSeparator
			// 
			this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(72)), ((System.Byte)(72)), ((System.Byte)(72)));
			resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
			this.pnlTopSeparator.Name = "pnlTopSeparator";
			// 
			// FaxPhoneBookMoveEntry
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mainPanel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FaxPhoneBookMoveEntry";
			this.ShowInTaskbar = false;
			this.pnlTitle.ResumeLayout(false);
			this.pnlMoveContent.ResumeLayout(false);
			this.pnlMoveContent.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			this.pnlOkCancel.ResumeLayout(false);
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each resource string is used as both the visible text and the accessible name, and
		/// resourceMgr must not be null.
		/// </summary>
		private void WriteStrings(Toolkit.AppTools.StringFactory resourceMgr)
		{
			this.Text = resourceMgr.GetString("res_fax_pb_move_entry_window_title");
			this.AccessibleName = resourceMgr.GetString("res_fax_pb_move_entry_window_title");

			phoneBookMoveLabel.Text = resourceMgr.GetString("res_fax_pb_move_entry_title");
			phoneBookMoveLabel.AccessibleName = resourceMgr.GetString("res_fax_pb_move_entry_title");
			lblMoveEntryRow.Text = resourceMgr.GetString("res_fax_pb_move_entry_row");
			lblMoveEntryRow.AccessibleName = resourceMgr.GetString("res_fax_pb_move_entry_row");
			lblTo.Text = resourceMgr.GetString("res_fax_pb_move_to");
			lblTo.AccessibleName = resourceMgr.GetString("res_fax_pb_move_to");

			nextRowRadioButton.Text = resourceMgr.GetString("res_fax_pb_move_next");
			nextRowRadioButton.AccessibleName = resourceMgr.GetString("res_fax_pb_move_next");
			moveRowToRadioButton.Text = resourceMgr.GetString("res_fax_pb_move_to_row");
			moveRowToRadioButton.AccessibleName = resourceMgr.GetString("res_fax_pb_move_to_row");

			OKButton.Text = resourceMgr.GetString("res_OK");
			OKButton.AccessibleName = resourceMgr.GetString("res_OK");
			cancelButton.Text = resourceMgr.GetString("res_Button_Cancel");
			cancelButton.AccessibleName = resourceMgr.GetString("res_Button_Cancel");
		}

		/// <summary>
		/// Runs whenever this button's checked state changes; it enables the target box and moves
		/// focus to it.
		/// </summary>
		private void moveRowToRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			moveRowToTextBox.Enabled = true;
			moveRowToTextBox.Focus();
		}

		/// <summary>
		/// Disables the target box so that a typed target row is ignored by the next-empty-row
		/// path.
		/// </summary>
		private void nextRowRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			moveRowToTextBox.Enabled = false;
		}

		/// <summary>
		/// Checks the source row first and then the target row, and stops at the first failure.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			if (!moveRowFromTextBox.Text.Equals(string.Empty))
			{
				string name = string.Empty;
				string faxNumber = string.Empty;

				try
				{
					// For example, "3" gives index 2, the third row. Non-numeric input, 0, or a
					// number past the last row throws and is handled by the outer catch.
					int rowNumber = int.Parse(moveRowFromTextBox.Text) - 1;
					DataRow selectedRow  = m_pbTable.Rows[rowNumber];
					bool isGroup = (bool)selectedRow["IsGroup"];
					if (selectedRow["Name"] != System.DBNull.Value)
					{
						name = (string)selectedRow["Name"];
					}
					if (selectedRow["FaxNumber"] != System.DBNull.Value)
					{
						faxNumber = (string)selectedRow["FaxNumber"];
					}
					// The source must hold data, so an empty non-group row is rejected.
					if ((isGroup == false) && (name.Equals(string.Empty)) && (faxNumber.Equals(string.Empty)))
					{
						OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_fax_pb_entry_empty_msg"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						moveRowFromTextBox.Focus();
						moveRowFromTextBox.SelectAll();
						return;
					}
					else
					{
						//move from entry is valid 
						m_moveFromID = (string)selectedRow["EntryID"];
					}

					// check if specific row in move radio button is selected 
					if(!nextRowRadioButton.Checked && !moveRowToTextBox.Text.Equals(string.Empty))
					{
						// Errors here are reported against the target box; the outer catch would
						// refer the user back to the source box instead.
						try
						{
							rowNumber = int.Parse(moveRowToTextBox.Text) - 1;
							selectedRow  = m_pbTable.Rows[rowNumber];
							isGroup = (bool)selectedRow["IsGroup"];
							name = string.Empty;
							faxNumber = string.Empty;
							if (selectedRow["Name"] != System.DBNull.Value)
							{
								name = (string)selectedRow["Name"];
							}
							if (selectedRow["FaxNumber"] != System.DBNull.Value)
							{
								faxNumber = (string)selectedRow["FaxNumber"];
							}
							// The target must be empty: a group row, or any name or fax number, is
							// rejected.
							if (isGroup || (name.Equals(string.Empty) == false) || (faxNumber.Equals(string.Empty) == false))
							{
								// move to entry is not empty
								OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_fax_pb_entry_existing_msg"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
								moveRowToTextBox.Focus();
								moveRowToTextBox.SelectAll();
								return;
							}
							else
							{
								//move to entry is valid 
								m_moveToID = (string)selectedRow["EntryID"];
								// Setting DialogResult closes a modally shown form with OK.
								DialogResult = DialogResult.OK;
								return;
							}

						}
						catch(Exception ex)
						{
							Tools.Utilities.DebugOutput.WriteLine("FaxPhoneBookMoveEntry.OKButton_Click(), invalid entry in movefrom text box: {0}", 1, ex.Message);
							OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_fax_pb_entry_valid_number_msg"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
							moveRowToTextBox.Focus();
							moveRowToTextBox.SelectAll();
							return;
						}
					}
					// The specific-row option is on but no target number was typed.
					if(moveRowToTextBox.Enabled && moveRowToTextBox.Text.Equals(string.Empty))
					{
						OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_fax_pb_entry_valid_number_msg"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						moveRowToTextBox.Focus();
						return;
					}
					// select first available phonebook row 
					selectedRow = FindNextEmptyRow();
					// If FindNextEmptyRow returns null, this line throws, and the outer catch
					// shows the invalid-number message even though m_moveFromID is already set.
					m_moveToID = (string)selectedRow["EntryID"];
					DialogResult = DialogResult.OK;

				}
				catch(Exception ex)
				{
					// Catches parse, range and cast failures on the source row, as well as a
					// missing empty row.
					Tools.Utilities.DebugOutput.WriteLine("FaxPhoneBookMoveEntry.OKButton_Click(), invalid entry in movefrom text box: {0}", 1, ex.Message);
					DialogResult result = OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_fax_pb_entry_valid_number_msg"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					moveRowFromTextBox.Focus();
					moveRowFromTextBox.SelectAll();
					return;
				}

			}
			else
			{
				// An empty source box never reaches the parse step.
				OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), m_resourceMgr.GetString("res_fax_pb_entry_valid_number_msg"), OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
				moveRowFromTextBox.Focus();
			}
		}
	}
}
