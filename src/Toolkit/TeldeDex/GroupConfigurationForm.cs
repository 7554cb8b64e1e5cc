/*
 * Edits one phone book group in a modal dialog. The four-argument constructor reads the group's
 * name and comma-separated entry numbers from a data row, builds a FaxPhoneBookGroup from them,
 * and fills two list views: one with the table's eligible entries that are outside the group, one
 * with the group's members. Add and remove actions move the selected list items between the two
 * views and apply the same change to the FaxPhoneBookGroup, which keeps the views and the group
 * object in step. The OK button checks the name, and that the group has at least one member,
 * before closing with DialogResult.OK; the caller then reads GetGroupName and GetGroupEntries.
 * Arabic and Hebrew UI cultures switch the form and its controls to a right-to-left layout.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;

using Toolkit.AppTools;
using Toolkit.FaxUtilities;
using Toolkit.FrameworkTools;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Dialog for editing the entries and name of a phone book group.
    /// </summary>
    public class GroupConfigurationForm : RTLForm
    {
        private System.Windows.Forms.ToolTip m_addRemoveToolTip;
		/// <summary>
		/// The group being edited. Only the four-argument constructor creates it, and every add or
		/// remove in the lists is mirrored here so that GetGroupEntries matches the visible group
		/// list.
		/// </summary>
		private FaxPhoneBookGroup m_group;
        /// <summary>
        /// Set only by the four-argument constructor; the OK validation messages read their text
        /// from it.
        /// </summary>
        private StringFactory m_resourceMgr;
        private OOVButton btnAdd;
        private OOVButton btnRemove;
		private OOVButton cancelButton;
		private System.ComponentModel.IContainer components;
        private GroupBox grpBoxSeparator1;
        private GroupBox grpBoxSeparator2;
        private Label lblAddNote;
        private Label lblAvailableEntries;
        private Label lblGroupEntries;
        private Label lblGroupName;
        private Label lblPhoneBookGroup;
        private RTLListView lstViewEntriesInGroup;
        private RTLListView lstViewSpeedDial;
        private RTLPanel mainPanel;
		private OOVButton OKButton;
        private RTLPanel pnlContent;
        private RTLPanel pnlTitle;
        private RTLPanel pnlTopSeparator;
		private System.Windows.Forms.TextBox txtBoxGroupName;

        /// <summary>
        /// Constructor
        /// </summary>
		public GroupConfigurationForm()
		{
			components = null;

            //
			// Required for Windows Form Designer support
			//
            InitializeComponent();            

            // Determine if right-to-left flows are required
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;

            // These are the two-letter ISO 639 codes for Arabic and Hebrew, and any other UI
            // culture keeps the designer's left-to-right layout. Panels and list views are flipped
            // through Mirrored, while labels, the text box and buttons use RightToLeft.
            if (ci.TwoLetterISOLanguageName.Equals("ar") || ci.TwoLetterISOLanguageName.Equals("he"))
            {
                this.Mirrored = true;

                mainPanel.Mirrored = true;
                pnlContent.Mirrored = true;
                pnlTitle.Mirrored = true;
                pnlTopSeparator.Mirrored = true;

                lblAddNote.RightToLeft = RightToLeft.Yes;
                lblAvailableEntries.RightToLeft = RightToLeft.Yes;
                lblGroupEntries.RightToLeft = RightToLeft.Yes;
                lblGroupName.RightToLeft = RightToLeft.Yes;
                lblPhoneBookGroup.RightToLeft = RightToLeft.Yes;
                txtBoxGroupName.RightToLeft = RightToLeft.Yes;

                lstViewEntriesInGroup.Mirrored = true;
                lstViewSpeedDial.Mirrored = true;

                btnAdd.RightToLeft = RightToLeft.Yes;
                btnRemove.RightToLeft = RightToLeft.Yes;
                OKButton.RightToLeft = RightToLeft.Yes;
                cancelButton.RightToLeft = RightToLeft.Yes;
            }
		}

        /// <summary>
        /// Constructor to be used if a Group SD is being edited.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="row"></param>
        /// <param name="iPhBkEntries"></param>
        /// <param name="resourceMgr"></param>
        public GroupConfigurationForm(DataTable table, DataRow row, int iPhBkEntries, StringFactory resourceMgr) : this()
        {
			string groupName = string.Empty;
			// A null Name column gives an empty name instead of a failed cast.
			if (row["Name"] != DBNull.Value)
			{
				groupName = (string) row["Name"];
			}
			txtBoxGroupName.Text = groupName;

            m_resourceMgr = resourceMgr;

			string groupEntries = string.Empty;
			if (row["GroupEntries"] != DBNull.Value)
			{
				groupEntries = (string) row["GroupEntries"];
			}
			// When the row has entries, the group is built from them and the string is replaced by
			// what the group returns. Both list fills below then work from the group's own form of
			// the entry list, not the raw column text.
			if (!groupEntries.Equals(string.Empty))
			{
				m_group = new FaxPhoneBookGroup(groupEntries, iPhBkEntries);
				groupEntries = m_group.GetGroupEntriesString();
			}
			else 
			{
				m_group = new FaxPhoneBookGroup(iPhBkEntries);
			}            

            // The tooltip must exist before WriteStrings runs, because WriteStrings attaches the
            // add and remove tips to it.
            m_addRemoveToolTip = new System.Windows.Forms.ToolTip();

            WriteStrings(resourceMgr, row);

            PopulateSpeedDialList(table, groupEntries, resourceMgr);
            PopulateEntriesInGroupList(table, groupEntries, resourceMgr);

    
            // No list item is selected yet. The MouseUp handlers enable each button once its list
            // has a selection.
            btnAdd.Enabled = false;
            btnRemove.Enabled = false;
            txtBoxGroupName.Focus();
        }

        /// <summary>
        /// Handler for the addButton being clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addButton_Click(object sender, EventArgs e)
        {
			AddToGroup();
        }

        /// <summary>
        /// Adds a speed dial to a group.
        /// </summary>
        private void AddToGroup()
        {
            // Iterate through the selected items and add them to the Group SD.
            foreach (ListViewItem item in lstViewSpeedDial.SelectedItems)
            {
                // The item text is the row's EntryID, so it must parse as an integer; a
                // non-numeric EntryID throws here.
                int entry = int.Parse(item.Text);

                m_group.AddEntryToGroup(entry);

                // The same ListViewItem object is moved, so its name subitem travels with it, and
                // the target list's comparer places it in order.
                lstViewSpeedDial.Items.Remove(item);

                ListViewItem newItem = lstViewEntriesInGroup.Items.Add(item);
            }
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

                base.Dispose(disposing);
		}

        /// <summary>
        /// Handler for the entries in group list being double clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void entriesInGroupListView_DoubleClick(object sender, System.EventArgs e)
        {
			RemoveFromGroup();
        }

		/// <summary>
		/// Returns the selected group entries.  This should be called after the dialog has closed.
		/// </summary>
		/// <returns></returns>
		public string GetGroupEntries()
		{
			// m_group is set only by the four-argument constructor, so this call needs that
			// constructor. The group's string form is what the caller stores.
			return m_group.ToString();
		}


		public string GetGroupName()
		{
			return txtBoxGroupName.Text;

		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupConfigurationForm));
            this.lstViewSpeedDial = new RTLListView();
            this.txtBoxGroupName = new System.Windows.Forms.TextBox();
            this.mainPanel = new RTLPanel();
			this.btnRemove = new OOVButton();
			this.btnAdd = new OOVButton();
			this.OKButton = new OOVButton();
			this.cancelButton = new OOVButton();
            this.grpBoxSeparator1 = new System.Windows.Forms.GroupBox();
        	this.lblAddNote = new System.Windows.Forms.Label();
			this.lblGroupName = new System.Windows.Forms.Label();
			this.lblAvailableEntries = new System.Windows.Forms.Label();
			this.lblGroupEntries = new System.Windows.Forms.Label();
            this.lstViewEntriesInGroup = new RTLListView();
            this.pnlContent = new RTLPanel();
            this.pnlTopSeparator = new RTLPanel();
            this.pnlTitle = new RTLPanel();
            this.lblPhoneBookGroup = new System.Windows.Forms.Label();
            this.grpBoxSeparator2 = new System.Windows.Forms.GroupBox();
            this.mainPanel.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstViewSpeedDial
            // 
            this.lstViewSpeedDial.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lstViewSpeedDial.FullRowSelect = true;
            this.lstViewSpeedDial.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lstViewSpeedDial, "lstViewSpeedDial");
            this.lstViewSpeedDial.Name = "lstViewSpeedDial";
            this.lstViewSpeedDial.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstViewSpeedDial.UseCompatibleStateImageBehavior = false;
            this.lstViewSpeedDial.View = System.Windows.Forms.View.Details;
            this.lstViewSpeedDial.DoubleClick += new System.EventHandler(this.speedDialListView_DoubleClick);
            this.lstViewSpeedDial.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewSpeedDial_MouseUp);
            // 
            // txtBoxGroupName
            // 
            this.txtBoxGroupName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.txtBoxGroupName, "txtBoxGroupName");
            this.txtBoxGroupName.Name = "txtBoxGroupName";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlContent);
            this.mainPanel.Controls.Add(this.pnlTopSeparator);
            this.mainPanel.Controls.Add(this.pnlTitle);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.btnRemove);
            this.pnlContent.Controls.Add(this.btnAdd);
            this.pnlContent.Controls.Add(this.OKButton);
            this.pnlContent.Controls.Add(this.cancelButton);
            this.pnlContent.Controls.Add(this.grpBoxSeparator1);
            this.pnlContent.Controls.Add(this.lblAddNote);
            this.pnlContent.Controls.Add(this.lblGroupName);
            this.pnlContent.Controls.Add(this.lblAvailableEntries);
            this.pnlContent.Controls.Add(this.lblGroupEntries);
            this.pnlContent.Controls.Add(this.txtBoxGroupName);
            this.pnlContent.Controls.Add(this.lstViewEntriesInGroup);
            this.pnlContent.Controls.Add(this.lstViewSpeedDial);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.BackColor = System.Drawing.Color.White;
            this.btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.ForeColor = System.Drawing.Color.White;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.addButton_Click);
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
            // grpBoxSeparator1
            // 
            this.grpBoxSeparator1.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            this.grpBoxSeparator1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.grpBoxSeparator1, "grpBoxSeparator1");
            this.grpBoxSeparator1.Name = "grpBoxSeparator1";
            this.grpBoxSeparator1.TabStop = false;
            // 
            // lblAddNote
            // 
            this.lblAddNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblAddNote, "lblAddNote");
            this.lblAddNote.Name = "lblAddNote";
            // 
            // lblGroupName
            // 
            this.lblGroupName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblGroupName, "lblGroupName");
            this.lblGroupName.Name = "lblGroupName";
            // 
            // lblAvailableEntries
            // 
            this.lblAvailableEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblAvailableEntries, "lblAvailableEntries");
            this.lblAvailableEntries.Name = "lblAvailableEntries";
            // 
            // lblGroupEntries
            // 
            this.lblGroupEntries.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblGroupEntries, "lblGroupEntries");
            this.lblGroupEntries.Name = "lblGroupEntries";
            // 
            // lstViewEntriesInGroup
            // 
            this.lstViewEntriesInGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lstViewEntriesInGroup.FullRowSelect = true;
            this.lstViewEntriesInGroup.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lstViewEntriesInGroup, "lstViewEntriesInGroup");
            this.lstViewEntriesInGroup.Name = "lstViewEntriesInGroup";
            this.lstViewEntriesInGroup.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstViewEntriesInGroup.UseCompatibleStateImageBehavior = false;
            this.lstViewEntriesInGroup.View = System.Windows.Forms.View.Details;
            this.lstViewEntriesInGroup.DoubleClick += new System.EventHandler(this.entriesInGroupListView_DoubleClick);
            this.lstViewEntriesInGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewEntriesInGroup_MouseUp);
            // 
            // pnlTopSeparator
            // 
            this.pnlTopSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            resources.ApplyResources(this.pnlTopSeparator, "pnlTopSeparator");
            this.pnlTopSeparator.Name = "pnlTopSeparator";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblPhoneBookGroup);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // lblPhoneBookGroup
            // 
            this.lblPhoneBookGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblPhoneBookGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            resources.ApplyResources(this.lblPhoneBookGroup, "lblPhoneBookGroup");
            this.lblPhoneBookGroup.ForeColor = System.Drawing.Color.White;
            this.lblPhoneBookGroup.Name = "lblPhoneBookGroup";
            // 
            // grpBoxSeparator2
            // 
            resources.ApplyResources(this.grpBoxSeparator2, "grpBoxSeparator2");
            this.grpBoxSeparator2.Name = "grpBoxSeparator2";
            this.grpBoxSeparator2.TabStop = false;
            // 
            // GroupConfigurationForm
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GroupConfigurationForm";
            this.ShowInTaskbar = false;
            this.Click += new System.EventHandler(this.removeButton_Click);
            this.mainPanel.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		private void lstViewEntriesInGroup_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Remove is enabled only while at least one group entry is selected;
			// lstViewSpeedDial_MouseUp applies the same rule to Add.
			if (lstViewEntriesInGroup.SelectedItems.Count != 0)
			{
				btnRemove.Enabled = true;
			}
			else
			{
				btnRemove.Enabled = false;
			}
		}

		private void lstViewSpeedDial_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (lstViewSpeedDial.SelectedItems.Count != 0)
			{
				btnAdd.Enabled = true;
			}
			else
			{
				btnAdd.Enabled = false;
			}
		}


        /// <summary>
        /// Handler for the OKButton being clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, System.EventArgs e)
        {            
            // Checks run in order: an empty name, then invalid characters, then an empty group.
            // The first failure shows a message, puts focus back on the name box and leaves the
            // dialog open.
            if (txtBoxGroupName.Text.Equals(string.Empty))
            {
                // InvalidEntryIntro
                String errorMsg = m_resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");


                OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), errorMsg,
                                OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);

                txtBoxGroupName.Focus();

                return;
            }

		
            if (!AppUtilities.IsValidGeckoCharString(txtBoxGroupName.Text))
            {
                // The returned index is used twice: to quote the offending character in the
                // message and to highlight exactly that one character in the text box. For
                // example, index 2 quotes the third character and Select(2, 1) highlights it.
                int invalidCharIndex = AppUtilities.FindInvalidGeckoChar(txtBoxGroupName.Text);

                // Error message intro
				string errorMsg = m_resourceMgr.GetString("res_err_invDialPrefix");
                
                // Complete error message
				errorMsg += "\r\n\r\n" + m_resourceMgr.GetString("res_err_invalid_char") + " " +
                    txtBoxGroupName.Text[invalidCharIndex];
                
                // Bring up the error
                OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), errorMsg, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
                
                // Invalidate the text box
				this.txtBoxGroupName.Focus();
                this.txtBoxGroupName.Select(invalidCharIndex, 1);
                return;
            }

            // This checks the visible group list rather than m_group, which relies on every add
            // and remove keeping the two in step.
            if (lstViewEntriesInGroup.Items.Count == 0)
            {
                // Error: The number of entries in the group must be > 0
                string errorMsg = m_resourceMgr.GetString("res_fax_pb_group_select_group_entry");

                OOVMessageBox.Show(m_resourceMgr.GetString("res_HP_ToolboxMX"), errorMsg,
                                OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);

                this.txtBoxGroupName.Focus();
                this.txtBoxGroupName.SelectAll();
                return;
            }


            // Setting DialogResult before Close makes ShowDialog return OK. Cancel comes from
            // cancelButton's own DialogResult and skips all validation.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Populates the entries that are in the group with the appropriate entries from the
        /// speed dial list.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="groupEntries"></param>
        private void PopulateEntriesInGroupList(DataTable table, string groupEntries, StringFactory resourceMgr)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            if (ci.TwoLetterISOLanguageName.Equals("ar") || ci.TwoLetterISOLanguageName.Equals("he"))
            {
                lstViewEntriesInGroup.Mirrored = true;
            }

            ColumnHeader header = new ColumnHeader();
			header.Text = resourceMgr.GetString("res_fax_pb_group_entry_num");
            header.Width = 40;

            this.lstViewEntriesInGroup.Columns.Add(header);
			
            header = new ColumnHeader();
            header.Text = resourceMgr.GetString("res_Name");
            // header now refers to the new second column, so its own initial width is subtracted
            // from the list width, not the 40 given to the first column.
            header.Width = this.lstViewEntriesInGroup.Width - header.Width;


            lstViewEntriesInGroup.Columns.Add(header);

            // Create a sorter for the listview
            lstViewEntriesInGroup.ListViewItemSorter = new ListViewItemComparer();

			// Iterate through the items and put the ones that have entries that are in the group
			// into the entries in group list view.
			string entries = groupEntries;

			// Example: "3,5," splits into "3", "5" and an empty piece. The empty piece is skipped,
			// and entries 3 and 5 map to table rows 2 and 4, which assumes entry number n is
			// stored at row index n-1.
			string [] groupEntriesArray = entries.Split(new char [] {','});
            foreach(string stringEntry in groupEntriesArray)
            {
				if (!stringEntry.Equals(string.Empty))
				{
					int index = int.Parse(stringEntry) - 1;

					DataRow row = table.Rows[index];

					// The item text is the EntryID, which AddToGroup and RemoveFromGroup later
					// parse back into the entry number.
					ListViewItem item = new ListViewItem((string) row["EntryID"]);

					string name = string.Empty;

					if (row["Name"] != DBNull.Value)
					{
						name = (string) row["Name"];
					}

					item.SubItems.Add(name);
				
					lstViewEntriesInGroup.Items.Add(item);
				}
            }
        }

        /// <summary>
        /// Populates the speed dial list with all the entries that are not currently in the
        /// group.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="groupEntries"></param>
        private void PopulateSpeedDialList(DataTable table, string groupEntries, StringFactory resourceMgr)
        {
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            if (ci.TwoLetterISOLanguageName.Equals("ar") || ci.TwoLetterISOLanguageName.Equals("he"))
            {
                lstViewSpeedDial.Mirrored = true;
            }

            ColumnHeader header = new ColumnHeader();
            header.Text = resourceMgr.GetString("res_fax_pb_group_entry_num");
            header.Width = 40;

            this.lstViewSpeedDial.Columns.Add(header);
			
            header = new ColumnHeader();
            header.Text = resourceMgr.GetString("res_Name");
            header.Width = this.lstViewSpeedDial.Width - header.Width;


            lstViewSpeedDial.Columns.Add(header);

            // Create a sorter for the listview
            lstViewSpeedDial.ListViewItemSorter = new ListViewItemComparer();

            // Create an arraylist of the group entries
            string entries = groupEntries;

            // Contains compares whole strings, so an EntryID is excluded only when its text
            // exactly equals one of the split pieces.
            ArrayList groupEntriesList = new ArrayList(entries.Split(new char[] {','}));

            // Iterate through the data rows and check to see if they are in the group entries already, if not put them in the list view for speed dials.
            foreach (DataRow row in table.Rows)
            {
                // A DBNull in IsGroup or EntryID makes these casts throw, unlike the guarded Name
                // and FaxNumber reads below.
                bool isGroup = (bool) row["IsGroup"];

                string entry = (string) row["EntryID"];

				string name = string.Empty;

				if (row["Name"] != DBNull.Value)
				{
					name = (string) row["Name"];
				}

				string faxNumber = string.Empty;

				if (row["FaxNumber"] != DBNull.Value)
				{
					faxNumber = (string) row["FaxNumber"];
				}


                // Only individual entries that are outside the group and have both a name and a
                // fax number are offered, so group entries and blank entries never appear here.
                if (!isGroup && !groupEntriesList.Contains(entry) && !name.Equals(string.Empty) && !faxNumber.Equals(string.Empty))
                {
                    ListViewItem item = new ListViewItem((string) row["EntryID"]);

                    item.SubItems.Add(name);

                    lstViewSpeedDial.Items.Add(item);
                }
            }
        }


        /// <summary>
        /// Handler for the removeButton being clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeButton_Click(object sender, System.EventArgs e)
        {
			RemoveFromGroup();
        }

        /// <summary>
        /// Removes an entry from a group.
        /// </summary>
        private void RemoveFromGroup()
        {
            // Iterate through the selected items and remove them from the Group SD.
            foreach (ListViewItem item in lstViewEntriesInGroup.SelectedItems)
            {
                // This mirrors AddToGroup: the entry leaves m_group and the item moves back to the
                // available list.
                int entry = int.Parse(item.Text);

                m_group.RemoveEntryFromGroup(entry);

                lstViewEntriesInGroup.Items.Remove(item);

                lstViewSpeedDial.Items.Add(item);
            }
        }

        /// <summary>
        /// Handler for the speed dial list being double clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void speedDialListView_DoubleClick(object sender, System.EventArgs e)
        {
            AddToGroup();
        }

        /// <summary>
        /// Writes out all the strings in the correct language.
        /// </summary>
        /// <param name="resourceMgr"></param>
        /// <param name="row"></param>
		private void WriteStrings(StringFactory resourceMgr, DataRow row)
		{
			this.Text = resourceMgr.GetString("res_fax_pb_group_window_title");
            this.AccessibleName = resourceMgr.GetString("res_fax_pb_group_window_title");
			
			// The format string receives the row's EntryID, so the title names the entry being
			// edited.
			string title = string.Format(resourceMgr.GetString("res_fax_pb_group_title_for_sd_num"), row["EntryID"]);

			lblPhoneBookGroup.Text = title;
            lblPhoneBookGroup.AccessibleName = title;


            lblGroupName.Text = resourceMgr.GetString("res_fax_pb_group_name");
            lblGroupName.AccessibleName  = resourceMgr.GetString("res_fax_pb_group_name");

            grpBoxSeparator1.AccessibleName = resourceMgr.GetString("res_Separator");
            grpBoxSeparator2.AccessibleName = resourceMgr.GetString("res_Separator");

            lblAddNote.Text = resourceMgr.GetString("res_fax_pb_group_note");
            lblAddNote.AccessibleName  = resourceMgr.GetString("res_fax_pb_group_note");


            lblAvailableEntries.Text = resourceMgr.GetString("res_fax_pb_group_available_entries");
            lblAvailableEntries.AccessibleName = resourceMgr.GetString("res_fax_pb_group_available_entries");

            lblGroupEntries.Text = resourceMgr.GetString("res_fax_pb_group_group_entries");
            lblGroupEntries.AccessibleName = resourceMgr.GetString("res_fax_pb_group_group_entries");

            lstViewSpeedDial.AccessibleName = resourceMgr.GetString("res_fax_pb_group_available_entries");

            lstViewEntriesInGroup.AccessibleName = resourceMgr.GetString("res_fax_pb_group_group_entries");

            btnAdd.AccessibleName = resourceMgr.GetString("res_Button_Add");
            // Add and Remove get no Text here, only accessible names and tooltips; anything they
            // display comes from the designer resources.
            m_addRemoveToolTip.SetToolTip(this.btnAdd, resourceMgr.GetString("res_add_individuals"));

            btnRemove.AccessibleName = resourceMgr.GetString("res_Button_Remove");
            m_addRemoveToolTip.SetToolTip(btnRemove, resourceMgr.GetString("res_remove_individuals"));
           

			OKButton.Text = resourceMgr.GetString("res_OK");
            OKButton.AccessibleName = resourceMgr.GetString("res_OK");

			cancelButton.Text = resourceMgr.GetString("res_Button_Cancel");
            cancelButton.AccessibleName = resourceMgr.GetString("res_Button_Cancel");

		}

	}
}
