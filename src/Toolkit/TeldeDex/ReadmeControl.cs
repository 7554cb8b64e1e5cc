/*
 * Shows the device's HTML readme in an embedded web browser with Back and Forward toolbar buttons,
 * and offers printing and help for it. The device constructor chains to the parameterless one, so
 * the designer-built controls exist before it sets tooltips from the device's string factory. It
 * then mirrors the layout for Arabic and Hebrew UI cultures, tags the buttons and navigates to the
 * readme path from DocumentationList. Toolbar clicks map a button's tag back to a navigation
 * direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using SHDocVw;

using Tools;
using Tools.Utilities;

using Toolkit.FrameworkUI;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;


/// <summary>
/// This control is the UI for displaying the contents of the HTML Readme file.
/// </summary>

namespace Toolkit.TeldeDex
{
	public class ReadmeControl : System.Windows.Forms.UserControl, IPrintablePage
	{
		/// <summary>
		/// Stored in each toolbar button's Tag by InitializeToolBar and read back in
		/// tlbrNavigate_ButtonClick to pick the direction.
		/// </summary>
		private enum NavigationButtons 
		{
			Forward,
			Back,
		}
		#region Members

		/// <summary>
		/// Set only by the device constructor, from the ViewProcessor the device holds. The
		/// parameterless constructor leaves it null.
		/// </summary>
		private StringFactory _resourceMgr;
		private Toolkit.DeviceEnumeration.ClientDevice _theDevice;

		private PrintDialog printDialog;

        private Toolkit.FrameworkTools.RTLPanel mainPanel;
        private Toolkit.FrameworkTools.RTLPanel pnlToolbar;
        private System.Windows.Forms.ToolBarButton btnBack;
        private System.Windows.Forms.ToolBarButton btnForward;
        private Toolkit.FrameworkTools.RTLToolBar tlbrNavigate;
        private AxSHDocVw.AxWebBrowser axWebBrowser;
 
        private System.Windows.Forms.ImageList imageList;
        private System.ComponentModel.IContainer components;
        #endregion

		#region Constructors

		public ReadmeControl()
		{
			InitializeComponent();
		}

		public ReadmeControl(ClientDevice device)
			: this ()
		{
			_theDevice = device;

            axWebBrowser.MenuBar = true;

            ViewProcessor viewProcessor = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = viewProcessor.StringFactory;

			// support right to left cultures
			System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
			// Only the two-letter language code is compared, so regional variants such as ar-SA or
			// he-IL also mirror the panels and toolbar.
			if (cultureInfo.TwoLetterISOLanguageName.Equals("ar") || cultureInfo.TwoLetterISOLanguageName.Equals("he"))
			{
				this.mainPanel.Mirrored = true;
				this.pnlToolbar.Mirrored = true;
				this.tlbrNavigate.Mirrored = true;
			}

            this.WriteStrings(this._resourceMgr);

            InitializeToolBar();

            DocumentationList docList = new DocumentationList(_theDevice);
            string fileURL = docList.GetReadmeFileName();
            // Navigate takes its flags, target frame, post data and headers by reference. Passing
            // null for each leaves those options unset.
            object missing = null;
            axWebBrowser.Navigate(fileURL, ref missing, ref missing, ref missing, ref missing);
		}

		private void WriteStrings(StringFactory resourceMgr)
		{
			this.btnBack.ToolTipText = resourceMgr.GetString("res_Back");
			this.btnForward.ToolTipText = resourceMgr.GetString("res_Forward");
        }

        private void InitializeToolBar()
        {
            // Tags must be set before any click, because the click handler casts the Tag to
            // NavigationButtons.
            this.btnBack.Tag = NavigationButtons.Back;
            this.btnForward.Tag = NavigationButtons.Forward;
        }
		#endregion

		#region Windows Form Designer generated code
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

		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReadmeControl));
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
            this.pnlToolbar = new Toolkit.FrameworkTools.RTLPanel();
            this.tlbrNavigate = new Toolkit.FrameworkTools.RTLToolBar();
            this.btnBack = new System.Windows.Forms.ToolBarButton();
            this.btnForward = new System.Windows.Forms.ToolBarButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
            this.pnlToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AccessibleDescription = resources.GetString("mainPanel.AccessibleDescription");
            this.mainPanel.AccessibleName = resources.GetString("mainPanel.AccessibleName");
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainPanel.Anchor")));
            this.mainPanel.AutoScroll = ((bool)(resources.GetObject("mainPanel.AutoScroll")));
            this.mainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMargin")));
            this.mainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMinSize")));
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainPanel.BackgroundImage")));
            this.mainPanel.Controls.Add(this.axWebBrowser);
            this.mainPanel.Controls.Add(this.pnlToolbar);
            this.mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainPanel.Dock")));
            this.mainPanel.Enabled = ((bool)(resources.GetObject("mainPanel.Enabled")));
            this.mainPanel.Font = ((System.Drawing.Font)(resources.GetObject("mainPanel.Font")));
            this.mainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainPanel.ImeMode")));
            this.mainPanel.Location = ((System.Drawing.Point)(resources.GetObject("mainPanel.Location")));
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainPanel.RightToLeft")));
            this.mainPanel.Size = ((System.Drawing.Size)(resources.GetObject("mainPanel.Size")));
            this.mainPanel.TabIndex = ((int)(resources.GetObject("mainPanel.TabIndex")));
            this.mainPanel.Text = resources.GetString("mainPanel.Text");
            this.mainPanel.Visible = ((bool)(resources.GetObject("mainPanel.Visible")));
            // 
            // axWebBrowser
            // 
            this.axWebBrowser.AccessibleDescription = resources.GetString("axWebBrowser.AccessibleDescription");
            this.axWebBrowser.AccessibleName = resources.GetString("axWebBrowser.AccessibleName");
            this.axWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axWebBrowser.Anchor")));
            this.axWebBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axWebBrowser.BackgroundImage")));
            this.axWebBrowser.ContainingControl = this;
            this.axWebBrowser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axWebBrowser.Dock")));
            this.axWebBrowser.Enabled = ((bool)(resources.GetObject("axWebBrowser.Enabled")));
            this.axWebBrowser.Font = ((System.Drawing.Font)(resources.GetObject("axWebBrowser.Font")));
            this.axWebBrowser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axWebBrowser.ImeMode")));
            this.axWebBrowser.Location = ((System.Drawing.Point)(resources.GetObject("axWebBrowser.Location")));
            this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
            this.axWebBrowser.RightToLeft = ((bool)(resources.GetObject("axWebBrowser.RightToLeft")));
            this.axWebBrowser.Size = ((System.Drawing.Size)(resources.GetObject("axWebBrowser.Size")));
            this.axWebBrowser.TabIndex = ((int)(resources.GetObject("axWebBrowser.TabIndex")));
            this.axWebBrowser.Text = resources.GetString("axWebBrowser.Text");
            this.axWebBrowser.Visible = ((bool)(resources.GetObject("axWebBrowser.Visible")));
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.AccessibleDescription = resources.GetString("pnlToolbar.AccessibleDescription");
            this.pnlToolbar.AccessibleName = resources.GetString("pnlToolbar.AccessibleName");
            this.pnlToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlToolbar.Anchor")));
            this.pnlToolbar.AutoScroll = ((bool)(resources.GetObject("pnlToolbar.AutoScroll")));
            this.pnlToolbar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlToolbar.AutoScrollMargin")));
            this.pnlToolbar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlToolbar.AutoScrollMinSize")));
            this.pnlToolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlToolbar.BackgroundImage")));
            this.pnlToolbar.Controls.Add(this.tlbrNavigate);
            this.pnlToolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlToolbar.Dock")));
            this.pnlToolbar.Enabled = ((bool)(resources.GetObject("pnlToolbar.Enabled")));
            this.pnlToolbar.Font = ((System.Drawing.Font)(resources.GetObject("pnlToolbar.Font")));
            this.pnlToolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlToolbar.ImeMode")));
            this.pnlToolbar.Location = ((System.Drawing.Point)(resources.GetObject("pnlToolbar.Location")));
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlToolbar.RightToLeft")));
            this.pnlToolbar.Size = ((System.Drawing.Size)(resources.GetObject("pnlToolbar.Size")));
            this.pnlToolbar.TabIndex = ((int)(resources.GetObject("pnlToolbar.TabIndex")));
            this.pnlToolbar.Text = resources.GetString("pnlToolbar.Text");
            this.pnlToolbar.Visible = ((bool)(resources.GetObject("pnlToolbar.Visible")));
            // 
            // tlbrNavigate
            // 
            this.tlbrNavigate.AccessibleDescription = resources.GetString("tlbrNavigate.AccessibleDescription");
            this.tlbrNavigate.AccessibleName = resources.GetString("tlbrNavigate.AccessibleName");
            this.tlbrNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tlbrNavigate.Anchor")));
            this.tlbrNavigate.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("tlbrNavigate.Appearance")));
            this.tlbrNavigate.AutoSize = ((bool)(resources.GetObject("tlbrNavigate.AutoSize")));
            this.tlbrNavigate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlbrNavigate.BackgroundImage")));
            this.tlbrNavigate.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnBack,
            this.btnForward});
            this.tlbrNavigate.ButtonSize = ((System.Drawing.Size)(resources.GetObject("tlbrNavigate.ButtonSize")));
            this.tlbrNavigate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tlbrNavigate.Dock")));
            this.tlbrNavigate.DropDownArrows = ((bool)(resources.GetObject("tlbrNavigate.DropDownArrows")));
            this.tlbrNavigate.Enabled = ((bool)(resources.GetObject("tlbrNavigate.Enabled")));
            this.tlbrNavigate.Font = ((System.Drawing.Font)(resources.GetObject("tlbrNavigate.Font")));
            this.tlbrNavigate.ImageList = this.imageList;
            this.tlbrNavigate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tlbrNavigate.ImeMode")));
            this.tlbrNavigate.Location = ((System.Drawing.Point)(resources.GetObject("tlbrNavigate.Location")));
            this.tlbrNavigate.Name = "tlbrNavigate";
            this.tlbrNavigate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tlbrNavigate.RightToLeft")));
            this.tlbrNavigate.ShowToolTips = ((bool)(resources.GetObject("tlbrNavigate.ShowToolTips")));
            this.tlbrNavigate.Size = ((System.Drawing.Size)(resources.GetObject("tlbrNavigate.Size")));
            this.tlbrNavigate.TabIndex = ((int)(resources.GetObject("tlbrNavigate.TabIndex")));
            this.tlbrNavigate.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("tlbrNavigate.TextAlign")));
            this.tlbrNavigate.Visible = ((bool)(resources.GetObject("tlbrNavigate.Visible")));
            this.tlbrNavigate.Wrappable = ((bool)(resources.GetObject("tlbrNavigate.Wrappable")));
            this.tlbrNavigate.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlbrNavigate_ButtonClick);
            // 
            // btnBack
            // 
            this.btnBack.Enabled = ((bool)(resources.GetObject("btnBack.Enabled")));
            this.btnBack.ImageIndex = ((int)(resources.GetObject("btnBack.ImageIndex")));
            this.btnBack.Text = resources.GetString("btnBack.Text");
            this.btnBack.ToolTipText = resources.GetString("btnBack.ToolTipText");
            this.btnBack.Visible = ((bool)(resources.GetObject("btnBack.Visible")));
            // 
            // btnForward
            // 
            this.btnForward.Enabled = ((bool)(resources.GetObject("btnForward.Enabled")));
            this.btnForward.ImageIndex = ((int)(resources.GetObject("btnForward.ImageIndex")));
            this.btnForward.Text = resources.GetString("btnForward.Text");
            this.btnForward.ToolTipText = resources.GetString("btnForward.ToolTipText");
            this.btnForward.Visible = ((bool)(resources.GetObject("btnForward.Visible")));
            // 
            // imageList
            // 
            this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ReadmeControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mainPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ReadmeControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
            this.pnlToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region RunTime methods
        private void PrintReadmeControl()
        {
            // Prompts the user with the print dialog instead of printing at once. The page printed
            // is whatever the browser currently shows.
            axWebBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER);
        }

        public void PrintPage( )
        {
            PrintReadmeControl();
        }
        #endregion
        #region Button Events

        private void btnInteractiveUG_Click(object sender, System.EventArgs e)
        {
            DocumentationList docList = new DocumentationList(_theDevice);
            string mainTopic = docList.GetDocumentFileName();
            if (mainTopic != null)
            {
                // Opens the help file at its default page, with no topic chosen, unlike
                // DisplayHelp.
                Help.ShowHelp(this, mainTopic);
            }
        }

        private void tlbrNavigate_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            NavigationButtons buttonID = (NavigationButtons)e.Button.Tag;

            try
            {
                switch (buttonID)
                {
                    case NavigationButtons.Forward:
                        axWebBrowser.GoForward();
                        break;
                    case NavigationButtons.Back:
                        axWebBrowser.GoBack();
                        break;
                }
            }
            catch (Exception exp)
            {
                // An error from GoForward or GoBack is logged at level 1 and does not reach the
                // caller.
                DebugOutput.WriteLine("ReadmeControl.tlbrNavigate_ButtonClick: {0}", 
                    1, new object[] { exp.Message });
            }
        }
        #endregion
        #region IToolkit

        public void DisplayHelp()
        {
            DocumentationList docList = new DocumentationList(_theDevice);
            string mainTopic = docList.GetDocumentFileName();
            string topic = docList.GetTopicLink("Readme");
            // Help is shown only when DocumentationList yields both the help file and the Readme
            // topic. Otherwise the call does nothing.
            if (mainTopic != null && topic != null)
            {
                Help.ShowHelp(this, mainTopic, HelpNavigator.TopicId, topic);
            }
        }
        #endregion
    }
}
