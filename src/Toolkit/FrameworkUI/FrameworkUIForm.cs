/*
 * Hosts the main window: a left column with a device list and a links list, and a middle panel
 * that shows one page control at a time, either a page for the selected device or an all-printers
 * summary. The constructor takes a table of startup modules and mirrors the layout for Arabic or
 * Hebrew UI cultures. It then builds the links control, toolbar tooltips, supplies button and
 * refresh timer, and creates the device list last. Each page swap replaces _currentDeviceControl,
 * and the optional interfaces that control implements decide which toolbar buttons are enabled,
 * what Print, Refresh and Help call, and whether the shared timer polls it. Disposal stops the
 * timer and trims memory, and unless a TestHarness preference is set it starts the executable
 * again with a /shutdown argument.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Runtime.InteropServices;

using Toolkit;
using Toolkit.AppTools;
using Toolkit.TeldeDex;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;

using Tools.Utilities;
using TMGDevelopment.PrintForm;

namespace Toolkit.FrameworkUI
{
	/// <summary>
	/// The application framework form.  This form will be the frame for
	/// all other display forms.
	/// </summary>
	public class FrameworkUIForm : RTLForm
	{
        /// <summary>
        /// private hashtable for all of the modules we accessed at startup
        /// </summary>
        private Hashtable _startupModules;
        /// <summary>
        /// Set to true at the end of Dispose and exposed through ModuleDisposed so callers can tell
        /// the form has been torn down.
        /// </summary>
        private bool _moduleDisposed;
        /// <summary>
        /// device enumeration list that was common to everything else.  We
        /// hang on to the fluffy bunny for use later in this form
        /// </summary>
		private DeviceEnumList _devEnumList;
        /// <summary>
        /// Read once in the constructor; the three masthead Paint handlers check it on every paint
        /// to choose between a gradient fill and a flat BackColor.
        /// </summary>
        private bool _useGradientHeaders;
        /// <summary>
        /// Created only when the startup modules contain an "Enumeration" entry, so it stays null
        /// otherwise, and SetListTreeItemSelected then has nothing to forward to.
        /// </summary>
        private TeldeDex.DeviceListControl _deviceListControl;
		/// <summary>
		/// Always created in the constructor and told about the current device whenever a page
		/// loads without error, or set to null for the summary page.
		/// </summary>
		private TeldeDex.OtherLinksControl _otherLinksControl;

		/// <summary>
		/// The page currently docked in middleFillPanel; the toolbar, help button, timer callback,
		/// SwitchToNextPage and RetrieveError all act on it through interface casts, so a page
		/// gains those features just by implementing the interfaces.
		/// </summary>
		private System.Windows.Forms.UserControl _currentDeviceControl;

		/// <summary>
		/// Built in the constructor from this form's type; nothing else shown here reads it.
		/// </summary>
		private System.Resources.ResourceManager _resourceMgr;
        /// <summary>
        /// Created in InitializeToolBar, which must run before InitializeSuppliesOrdering and
        /// HandleToolBarItems because both set tooltips on it.
        /// </summary>
        private ToolTip _controlToolTip;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; it is created stopped and only
        /// DrawDeviceContent and the tick handler start it.
        /// </summary>
        private Timer _frameworkTimer;
        /// <summary>
        /// The device whose page is showing; null on the all-printers summary, which is what
        /// disables the supplies ordering button.
        /// </summary>
        private ClientDevice _currentDevice;

		#region Private Methods
		private System.Windows.Forms.ImageList _imgList32;

    /// <summary>
    /// Shared image strip passed to the device list, the links control, the all-printers summary,
    /// the device toolbar and the title labels, so image indexes such as the one in
    /// HandlePageControl refer into this list.
    /// </summary>
    private System.Windows.Forms.ImageList _imgList;    

        private System.Windows.Forms.ColumnHeader Model;

        private System.Windows.Forms.ColumnHeader Status;

        private System.Windows.Forms.PictureBox headerPictureBox;

        private System.Windows.Forms.Splitter topSplitter;

        private System.ComponentModel.IContainer components;

        private Toolkit.FrameworkTools.RTLPanel otherLinksPanel;

        private System.Windows.Forms.Label toolboxMXLabel;

        private System.Windows.Forms.PictureBox hpLogoPictureBox;

        private Toolkit.FrameworkTools.RTLPanel topPanel;

        private System.Windows.Forms.Panel leftPanel;

        private System.Windows.Forms.Panel topLeftLabelPanel;

        private System.Windows.Forms.Panel topFillPanel;

        private System.Windows.Forms.Label topFillPanelLabel;

        private System.Windows.Forms.Panel topPicturePanel;

        private System.Windows.Forms.Splitter leftPanelSplitter;

        private System.Windows.Forms.Label titleLabel;    

        private Toolkit.FrameworkTools.RTLPanel deviceListPanel;

        private System.Windows.Forms.Panel leftControlSeparatorPanel;

        private System.Windows.Forms.PictureBox topPictureBox;

        private System.Windows.Forms.Panel panel1;

        private Toolkit.FrameworkTools.RTLPanel mainTrayPanel;

        private System.Windows.Forms.Panel panel2;

        private System.Windows.Forms.Panel menuPanel;

        private System.Windows.Forms.Panel panel3;

        /// <summary>
        /// Container for the current page; every page swap clears it and adds the new control
        /// docked to fill.
        /// </summary>
        private Toolkit.FrameworkTools.RTLPanel middleFillPanel;

        private System.Windows.Forms.Label pageTitleLabel;

        private System.Windows.Forms.Panel pageTitlePanel;

        private System.Windows.Forms.StatusBar statusBar;

        private System.Windows.Forms.ToolBarButton toolBarButtonPrint;

        private System.Windows.Forms.ToolBarButton toolBarButtonSpacer1;

        private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;

        private Toolkit.FrameworkTools.RTLToolBar deviceToolbar;

        private Toolkit.FrameworkTools.RTLToolBar pnlToolbar;

        private Toolkit.FrameworkTools.OOVGrayBGButton btnSuppliesOrdering;

        private System.Windows.Forms.Panel pnlSplitMenu;

        private System.Windows.Forms.Panel pnlSplitMenu2;

        private Toolkit.FrameworkTools.OOVGrayBGButton btnHelp;

        private System.Windows.Forms.Label titleImageLabel; 

        /// <summary>
        /// Stored in each toolbar button's Tag by InitializeToolBar so the click handler can switch
        /// on the button's role rather than on its position.
        /// </summary>
        private enum ToolBarButtons
        {
            Print,            
            Refresh
        }

        /// <summary>
        /// Win32 call used by RefreshMemory to pass the minimum and maximum working-set sizes read
        /// from preferences for the current process.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);

        #endregion
        #region public

        #region Constructors
        /// <summary>
        /// Initialization used by our designer
        /// </summary>
        /// 
        public FrameworkUIForm()
        {
            // Cleared before InitializeComponent so the parameterized constructor, which chains
            // here, sees null and creates the timer exactly once.
            _frameworkTimer = null;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so every designer control already exists
        /// when it is mirrored and given strings below.
        /// </summary>
        public FrameworkUIForm(Hashtable modules)
            : this()
        {            
            // Constructs a resource manager for this form's type; it is stored in _resourceMgr.
            _resourceMgr = new System.Resources.ResourceManager(typeof(FrameworkUIForm));

            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Right-to-left layout is chosen only by the two-letter language code of the UI
            // culture, so for example "ar-SA" and "he-IL" both mirror while every other culture
            // keeps the default layout.
            if ((ci.TwoLetterISOLanguageName.Equals("ar")) ||
                (ci.TwoLetterISOLanguageName.Equals("he")))
            {
                // The form and each RTL panel or toolbar are mirrored one by one, and plain labels
                // and buttons get RightToLeft instead, because those are separate controls that do
                // not take their layout from the form.
                this.Mirrored = true;
                topPanel.Mirrored = true;                
                mainTrayPanel.Mirrored = true;                
                middleFillPanel.Mirrored = true;                
                otherLinksPanel.Mirrored = true;
                deviceListPanel.Mirrored = true;                
                pnlToolbar.Mirrored = true;                                
                deviceToolbar.Mirrored = true;                                
                toolboxMXLabel.RightToLeft = RightToLeft.Yes;
                titleLabel.RightToLeft = RightToLeft.Yes;
                pageTitleLabel.RightToLeft = RightToLeft.Yes;
                btnHelp.RightToLeft = RightToLeft.Yes;
                btnSuppliesOrdering.RightToLeft = RightToLeft.Yes;
            }

            // Unboxing cast, so the preference must exist and hold a bool or the constructor
            // throws.
            _useGradientHeaders = (bool)Preferences.GetValue("useGradientHeaders");
            _startupModules = modules;

            // A missing "Enumeration" key gives null from the Hashtable, which leaves _devEnumList
            // null; DrawAllPrintersContent then draws nothing and the device list control is never
            // created.
            _devEnumList = (DeviceEnumList)modules["Enumeration"];
            _moduleDisposed = false;

            // The links control must exist before any page draw, since both drawing paths call
            // setCurrentDevice on it.
            InitializeOtherLinksControl();

            // Must precede InitializeSuppliesOrdering, which uses the tooltip object created here.
            InitializeToolBar();

            InitializeSuppliesOrdering();

            if( _frameworkTimer == null )
            {
                // Creates the timer, locks on it and wires the tick handler; the five-second
                // interval is only a default, because DrawDeviceContent overwrites it with the
                // page's own interval before starting it.
                lock( _frameworkTimer = new Timer() )
                {
                    _frameworkTimer.Tick += new EventHandler( RefreshTimerCallback );
                    _frameworkTimer.Interval = 5000;
                }
            }

            // Last, because filling the list may already draw the first connected device's page,
            // which needs the links panel, the toolbar and the timer.
            InitializeDeviceListControl();

            // Runs a garbage collection and working-set trim once all startup controls are built.
            RefreshMemory();
        }

        /// <summary>
        /// Stops the timer while the page does its periodic work so a slow ProcessPageTimer cannot
        /// overlap the next tick, then restarts it in finally so polling continues at the current
        /// interval even after an exception.
        /// </summary>
        private void RefreshTimerCallback( object myObject, EventArgs myEventArgs )
        {
            lock( _frameworkTimer )
            {
                _frameworkTimer.Stop();

                try
                {
                    // Only pages implementing IPageTimer are polled; for any other page a tick
                    // just stops and restarts the timer.
                    IPageTimer pageTimer = _currentDeviceControl as IPageTimer;
                    if( pageTimer != null )
                    {
                        Cursor = Cursors.WaitCursor;

                        pageTimer.ProcessPageTimer();

                        Cursor = Cursors.Default;
                    }
                }
                catch( Exception )
                {
                }
                finally
                {
                    _frameworkTimer.Start();
                }
            }
        }

        /// <summary>
        /// RefreshMemory - Calls .NET GC and then a Win32 API to do memory cleanup.
        /// We DO have to do this!
        /// </summary>
        public void RefreshMemory()
        {
            // The preferences hold IntPtr values, which are converted to int for the API call; a
            // missing or differently typed preference throws here, outside the try block.
            int minSet = ((IntPtr)Preferences.GetValue("MinWorkingSet")).ToInt32();
            int maxSet = ((IntPtr)Preferences.GetValue("MaxWorkingSet")).ToInt32();
            try
            {
                // Collecting and then waiting for finalizers lets objects freed by finalizers be
                // released before the working set is trimmed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                //Confirm we're NT
                if( Environment.OSVersion.Platform == PlatformID.Win32NT )
                {
                    // Only called on NT-family platforms; failures anywhere in the try block are
                    // written to debug output rather than thrown.
                    SetProcessWorkingSetSize( Process.GetCurrentProcess().Handle, minSet, maxSet );
                }
            }
            catch( Exception e )
            {
                DebugOutput.WriteLine( "AppUtilities.RefreshMemory(): {0}", (byte)3, e.Message );
            }
        }

        ///<summary>
        ///Get all the controls on the page
        ///</summary>
        private Control[] GetAllControls()
        {
            // Breadth-first walk: each dequeued collection adds its controls to the result and
            // queues their children, so the result lists every nested control level by level,
            // excluding the form itself.
            ArrayList controlList = new ArrayList();

            Queue controlCollectionQueue = new Queue();
            controlCollectionQueue.Enqueue( this.Controls );

            while( controlCollectionQueue.Count > 0 )
            {
                Control.ControlCollection ctrlColl = (Control.ControlCollection)controlCollectionQueue.Dequeue();
                // Empty child collections are skipped, which ends the walk once every leaf control
                // has been visited.
                if( ctrlColl == null || ctrlColl.Count == 0 )
                {
                    continue;
                }
                else
                {
                    foreach( Control ctrl in ctrlColl )
                    {
                        controlList.Add( ctrl );
                        controlCollectionQueue.Enqueue( ctrl.Controls );
                    }
                }
            }

            return (Control[])controlList.ToArray( typeof( Control ) );
        }

        /// <summary>
        /// Set up our device list control and initialize a few properties
        /// </summary>
        /// 
        private void InitializeDeviceListControl()
        {
            // The device list is built only when enumeration data was supplied; it receives this
            // form, the shared image list and all startup modules.
            if( _startupModules.ContainsKey( "Enumeration" ) )
            {
                //create our device list control and initialize it with our
                //args from the command line
                _deviceListControl = new DeviceListControl( this, _imgList, _startupModules );

                //dock in our list control and show it
                _deviceListControl.Dock = DockStyle.Fill;
                // Shown and docked before being added to deviceListPanel, which is mirrored on
                // right-to-left cultures.
                _deviceListControl.Show();

                //add our device list control to our device list tab
                deviceListPanel.Controls.Add( (Control)_deviceListControl );
            }
        }
        /// <summary>
        /// Builds the links list in the lower left panel using the same image list as the device
        /// list.
        /// </summary>
        private void InitializeOtherLinksControl()
        {
            //create our list control and initialize it with our
            //args from the command line
            _otherLinksControl = new OtherLinksControl(_imgList);

            //dock our list control and show it
            _otherLinksControl.Dock = DockStyle.Fill;
            _otherLinksControl.Show();

            //add our device list control to our device list tab
            otherLinksPanel.Controls.Add((Control)_otherLinksControl);
        }
        /// <summary>
        /// Reads localized text from the "GlobalStrings" StringFactory preference for tooltips and
        /// the help button's accessible name, and tags the two real toolbar buttons with their
        /// role.
        /// </summary>
        private void InitializeToolBar()
        {
            StringFactory sf = (StringFactory)Preferences.GetValue("GlobalStrings");

            _controlToolTip = new ToolTip();
            _controlToolTip.SetToolTip(btnHelp, sf.GetString("res_Help"));
            toolBarButtonPrint.ToolTipText = sf.GetString("res_print");
            btnHelp.AccessibleName = sf.GetString("res_Help");
            toolBarButtonRefresh.ToolTipText = sf.GetString("res_refresh");
            toolBarButtonPrint.Tag = ToolBarButtons.Print;
            toolBarButtonRefresh.Tag = ToolBarButtons.Refresh;
        }

        /// <summary>
        /// Sets the supplies button text and accessible description and starts it with the disabled
        /// tooltip; HandleToolBarItems switches the tooltip on each page change.
        /// </summary>
        private void InitializeSuppliesOrdering()
        {
            StringFactory sf = (StringFactory)Preferences.GetValue("GlobalStrings");
            btnSuppliesOrdering.Text = sf.GetString("res_supplies_ordering");
            btnSuppliesOrdering.AccessibleDescription = sf.GetString("res_supplies_ordering_508");
            _controlToolTip.SetToolTip(btnSuppliesOrdering, sf.GetString("res_supplies_ordering_dis_tt"));
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// override our dispose so that we can do our own cleanup.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, but the timer, device
            // list, memory trim and shutdown below run on every call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The timer is stopped and disposed under its lock, then cleared, so a second Dispose
            // call skips this block.
            if( _frameworkTimer != null )
            {
                //shut down our timer, do cleanup
                lock( _frameworkTimer )
                {
                    _frameworkTimer.Stop();
                    _frameworkTimer.Dispose();
                }
                _frameworkTimer = null;
            }
            if( _deviceListControl != null ) _deviceListControl.Dispose();

            // The base form is disposed before the memory trim so its controls can be collected in
            // that pass.
            base.Dispose(disposing);            
            RefreshMemory();
            this._moduleDisposed = true;

            //The following was added for the Framework test harness
            if (Preferences.GetValue("TestHarness") == null) 
            {
                // When no TestHarness preference exists, disposing the frame starts the program
                // again with /shutdown; a test harness sets the preference to keep the process
                // from doing that.
                ShutItDownForever();
            }
        }

        /// <summary>
        /// True once Dispose has finished its cleanup.
        /// </summary>
        public bool ModuleDisposed
        {
            get
            {
                return this._moduleDisposed;
            }
        }
        
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: most sizes, docking and text come from the localized resources
        /// through ApplyResources, and the order of Controls.Add calls sets the docking order of
        /// the panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameworkUIForm));
            this.headerPictureBox = new System.Windows.Forms.PictureBox();
            this.Model = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.topSplitter = new System.Windows.Forms.Splitter();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.deviceListPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.leftControlSeparatorPanel = new System.Windows.Forms.Panel();
            this.otherLinksPanel = new Toolkit.FrameworkTools.RTLPanel();
            this._imgList = new System.Windows.Forms.ImageList(this.components);
            this.leftPanelSplitter = new System.Windows.Forms.Splitter();
            this.titleImageLabel = new System.Windows.Forms.Label();
            this._imgList32 = new System.Windows.Forms.ImageList(this.components);
            this.titleLabel = new System.Windows.Forms.Label();
            this.toolboxMXLabel = new System.Windows.Forms.Label();
            this.hpLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.topPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.topFillPanel = new System.Windows.Forms.Panel();
            this.topFillPanelLabel = new System.Windows.Forms.Label();
            this.topPicturePanel = new System.Windows.Forms.Panel();
            this.topPictureBox = new System.Windows.Forms.PictureBox();
            this.topLeftLabelPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.middleFillPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.pageTitlePanel = new System.Windows.Forms.Panel();
            this.pageTitleLabel = new System.Windows.Forms.Label();
            this.menuPanel = new System.Windows.Forms.Panel();
            this.pnlToolbar = new Toolkit.FrameworkTools.RTLToolBar();
            this.btnSuppliesOrdering = new Toolkit.FrameworkTools.OOVGrayBGButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlSplitMenu = new System.Windows.Forms.Panel();
            this.deviceToolbar = new Toolkit.FrameworkTools.RTLToolBar();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSpacer1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
            this.pnlSplitMenu2 = new System.Windows.Forms.Panel();
            this.btnHelp = new Toolkit.FrameworkTools.OOVGrayBGButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mainTrayPanel = new Toolkit.FrameworkTools.RTLPanel();
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).BeginInit();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hpLogoPictureBox)).BeginInit();
            this.topPanel.SuspendLayout();
            this.topFillPanel.SuspendLayout();
            this.topPicturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPictureBox)).BeginInit();
            this.topLeftLabelPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pageTitlePanel.SuspendLayout();
            this.menuPanel.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            this.mainTrayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPictureBox
            // 
            resources.ApplyResources(this.headerPictureBox, "headerPictureBox");
            this.headerPictureBox.Name = "headerPictureBox";
            this.headerPictureBox.TabStop = false;
            // 
            // Model
            // 
            resources.ApplyResources(this.Model, "Model");
            // 
            // Status
            // 
            resources.ApplyResources(this.Status, "Status");
            // 
            // topSplitter
            // 
            this.topSplitter.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.topSplitter, "topSplitter");
            this.topSplitter.Name = "topSplitter";
            this.topSplitter.TabStop = false;
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            this.statusBar.ShowPanels = true;
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.White;
            this.leftPanel.Controls.Add(this.deviceListPanel);
            this.leftPanel.Controls.Add(this.leftControlSeparatorPanel);
            this.leftPanel.Controls.Add(this.otherLinksPanel);
            resources.ApplyResources(this.leftPanel, "leftPanel");
            this.leftPanel.Name = "leftPanel";
            // 
            // deviceListPanel
            // 
            this.deviceListPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.deviceListPanel, "deviceListPanel");
            this.deviceListPanel.Name = "deviceListPanel";
            // 
            // leftControlSeparatorPanel
            // 
            resources.ApplyResources(this.leftControlSeparatorPanel, "leftControlSeparatorPanel");
            this.leftControlSeparatorPanel.Name = "leftControlSeparatorPanel";
            // 
            // otherLinksPanel
            // 
            this.otherLinksPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.otherLinksPanel, "otherLinksPanel");
            this.otherLinksPanel.Name = "otherLinksPanel";
            // 
            // _imgList
            // 
            this._imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgList.ImageStream")));
            this._imgList.TransparentColor = System.Drawing.Color.Transparent;
            this._imgList.Images.SetKeyName(0, "");
            this._imgList.Images.SetKeyName(1, "");
            this._imgList.Images.SetKeyName(2, "");
            this._imgList.Images.SetKeyName(3, "");
            this._imgList.Images.SetKeyName(4, "");
            this._imgList.Images.SetKeyName(5, "");
            this._imgList.Images.SetKeyName(6, "");
            this._imgList.Images.SetKeyName(7, "");
            this._imgList.Images.SetKeyName(8, "");
            this._imgList.Images.SetKeyName(9, "");
            this._imgList.Images.SetKeyName(10, "");
            this._imgList.Images.SetKeyName(11, "");
            this._imgList.Images.SetKeyName(12, "");
            this._imgList.Images.SetKeyName(13, "");
            this._imgList.Images.SetKeyName(14, "");
            this._imgList.Images.SetKeyName(15, "");
            this._imgList.Images.SetKeyName(16, "");
            this._imgList.Images.SetKeyName(17, "");
            // 
            // leftPanelSplitter
            // 
            this.leftPanelSplitter.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.leftPanelSplitter, "leftPanelSplitter");
            this.leftPanelSplitter.Name = "leftPanelSplitter";
            this.leftPanelSplitter.TabStop = false;
            // 
            // titleImageLabel
            // 
            this.titleImageLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            resources.ApplyResources(this.titleImageLabel, "titleImageLabel");
            this.titleImageLabel.ImageList = this._imgList;
            this.titleImageLabel.Name = "titleImageLabel";
            // 
            // _imgList32
            // 
            this._imgList32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imgList32.ImageStream")));
            this._imgList32.TransparentColor = System.Drawing.Color.Transparent;
            this._imgList32.Images.SetKeyName(0, "");
            this._imgList32.Images.SetKeyName(1, "");
            // 
            // titleLabel
            // 
            this.titleLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.titleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.ImageList = this._imgList;
            this.titleLabel.Name = "titleLabel";
            // 
            // toolboxMXLabel
            // 
            this.toolboxMXLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(133)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.toolboxMXLabel, "toolboxMXLabel");
            this.toolboxMXLabel.ForeColor = System.Drawing.Color.White;
            this.toolboxMXLabel.Name = "toolboxMXLabel";
            // 
            //DoubleClick
            // 
            this.toolboxMXLabel.DoubleClick += new System.EventHandler(this.toolboxMXLabel_DoubleClick);
            //
            // toolboxMXLabel - Paint
            //
            this.toolboxMXLabel.Paint += new PaintEventHandler(this.toolboxMXLabel_Paint);
            // 
            // hpLogoPictureBox
            // 
            this.hpLogoPictureBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.hpLogoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.hpLogoPictureBox, "hpLogoPictureBox");
            this.hpLogoPictureBox.Name = "hpLogoPictureBox";
            this.hpLogoPictureBox.TabStop = false;
            // 
            //Click
            // 
            this.hpLogoPictureBox.Click += new System.EventHandler(this.hpLogoPictureBox_Click);
            //
            // hpLogoPictureBox - Paint
            //
            this.hpLogoPictureBox.Paint += new PaintEventHandler(this.hpLogoPictureBox_Paint);           
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topFillPanel);
            this.topPanel.Controls.Add(this.topPicturePanel);
            this.topPanel.Controls.Add(this.topLeftLabelPanel);
            this.topPanel.Controls.Add(this.hpLogoPictureBox);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // topFillPanel
            // 
            this.topFillPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(236)))));
            this.topFillPanel.Controls.Add(this.topFillPanelLabel);
            resources.ApplyResources(this.topFillPanel, "topFillPanel");
            this.topFillPanel.Name = "topFillPanel";
            // 
            // topFillPanelLabel
            // 
            this.topFillPanelLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.topFillPanelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(133)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.topFillPanelLabel, "topFillPanelLabel");
            this.topFillPanelLabel.Name = "topFillPanelLabel";
            // 
            //topFillPanelLabel- Paint
            //
            this.topFillPanelLabel.Paint += new PaintEventHandler(this.topFillPanelLabel_Paint);
            // 
            // topPicturePanel
            // 
            this.topPicturePanel.BackColor = System.Drawing.Color.White;
            this.topPicturePanel.Controls.Add(this.topPictureBox);
            resources.ApplyResources(this.topPicturePanel, "topPicturePanel");
            this.topPicturePanel.Name = "topPicturePanel";
            // 
            // topPictureBox
            // 
            this.topPictureBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.topPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(236)))));
            resources.ApplyResources(this.topPictureBox, "topPictureBox");
            this.topPictureBox.Name = "topPictureBox";
            this.topPictureBox.TabStop = false;
            // 
            // topLeftLabelPanel
            // 
            this.topLeftLabelPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(236)))));
            this.topLeftLabelPanel.Controls.Add(this.toolboxMXLabel);
            resources.ApplyResources(this.topLeftLabelPanel, "topLeftLabelPanel");
            this.topLeftLabelPanel.Name = "topLeftLabelPanel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.middleFillPanel);
            this.panel1.Controls.Add(this.pageTitlePanel);
            this.panel1.Controls.Add(this.menuPanel);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.mainTrayPanel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // middleFillPanel
            // 
            this.middleFillPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.middleFillPanel, "middleFillPanel");
            this.middleFillPanel.Name = "middleFillPanel";
            // 
            // pageTitlePanel
            // 
            this.pageTitlePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pageTitlePanel.Controls.Add(this.pageTitleLabel);
            resources.ApplyResources(this.pageTitlePanel, "pageTitlePanel");
            this.pageTitlePanel.Name = "pageTitlePanel";
            // 
            // pageTitleLabel
            // 
            this.pageTitleLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.pageTitleLabel, "pageTitleLabel");
            this.pageTitleLabel.Name = "pageTitleLabel";
            // 
            // menuPanel
            // 
            this.menuPanel.BackColor = System.Drawing.Color.White;
            this.menuPanel.Controls.Add(this.pnlToolbar);
            resources.ApplyResources(this.menuPanel, "menuPanel");
            this.menuPanel.Name = "menuPanel";
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pnlToolbar.Controls.Add(this.btnSuppliesOrdering);
            this.pnlToolbar.Controls.Add(this.panel3);
            this.pnlToolbar.Controls.Add(this.pnlSplitMenu);
            this.pnlToolbar.Controls.Add(this.deviceToolbar);
            this.pnlToolbar.Controls.Add(this.pnlSplitMenu2);
            this.pnlToolbar.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.pnlToolbar, "pnlToolbar");
            this.pnlToolbar.Name = "pnlToolbar";
            // 
            // btnSuppliesOrdering
            // 
            this.btnSuppliesOrdering.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSuppliesOrdering, "btnSuppliesOrdering");
            this.btnSuppliesOrdering.BackColor = System.Drawing.Color.White;
            this.btnSuppliesOrdering.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSuppliesOrdering.ForeColor = System.Drawing.Color.White;
            this.btnSuppliesOrdering.Name = "btnSuppliesOrdering";
            this.btnSuppliesOrdering.UseVisualStyleBackColor = false;
            this.btnSuppliesOrdering.Click += new System.EventHandler(this.btnSuppliesOrdering_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(152)))), ((int)(((byte)(152)))));
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // pnlSplitMenu
            // 
            this.pnlSplitMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            resources.ApplyResources(this.pnlSplitMenu, "pnlSplitMenu");
            this.pnlSplitMenu.Name = "pnlSplitMenu";
            // 
            // deviceToolbar
            // 
            this.deviceToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            resources.ApplyResources(this.deviceToolbar, "deviceToolbar");
            this.deviceToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.deviceToolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonPrint,
            this.toolBarButtonSpacer1,
            this.toolBarButtonRefresh});
            this.deviceToolbar.Divider = false;
            this.deviceToolbar.ImageList = this._imgList;
            this.deviceToolbar.Name = "deviceToolbar";
            this.deviceToolbar.TabStop = true;
            this.deviceToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.deviceToolbar_ButtonClick);
            // 
            // toolBarButtonPrint
            // 
            resources.ApplyResources(this.toolBarButtonPrint, "toolBarButtonPrint");
            // 
            // toolBarButtonSpacer1
            // 
            resources.ApplyResources(this.toolBarButtonSpacer1, "toolBarButtonSpacer1");
            // 
            // toolBarButtonRefresh
            // 
            resources.ApplyResources(this.toolBarButtonRefresh, "toolBarButtonRefresh");
            // 
            // pnlSplitMenu2
            // 
            resources.ApplyResources(this.pnlSplitMenu2, "pnlSplitMenu2");
            this.pnlSplitMenu2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.pnlSplitMenu2.Name = "pnlSplitMenu2";
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = System.Drawing.Color.White;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // mainTrayPanel
            // 
            this.mainTrayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.mainTrayPanel.Controls.Add(this.titleImageLabel);
            this.mainTrayPanel.Controls.Add(this.titleLabel);
            resources.ApplyResources(this.mainTrayPanel, "mainTrayPanel");
            this.mainTrayPanel.Name = "mainTrayPanel";
            // 
            // FrameworkUIForm
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Application;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.leftPanelSplitter);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.topSplitter);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.headerPictureBox);
            this.HelpButton = true;
            this.IsMdiContainer = true;
            this.Name = "FrameworkUIForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.headerPictureBox)).EndInit();
            this.leftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hpLogoPictureBox)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topFillPanel.ResumeLayout(false);
            this.topPicturePanel.ResumeLayout(false);
            this.topPicturePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPictureBox)).EndInit();
            this.topLeftLabelPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pageTitlePanel.ResumeLayout(false);
            this.menuPanel.ResumeLayout(false);
            this.menuPanel.PerformLayout();
            this.pnlToolbar.ResumeLayout(false);
            this.mainTrayPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Accessors
        /// <summary>
        /// Get's the current control from the UIForm.  Used by menu items
        /// for UI operations.
        /// </summary>
        public UserControl CurrentUserControl
        {
            // Returns the page shown in the middle panel, or null before the first page or after
            // ClearPreviousDeviceDisplay.
            get
            {
                return _currentDeviceControl;
            }
        }
        #endregion
        
        /// <summary>
        /// Used by Framework to persist the device list selection.
        /// </summary>
        /// <param name="pageName">Name of the displayed page</param>
        /// <param name="deviceRef">Device Ref</param>
        public void SetListTreeItemSelected( string pageName, string deviceRef )
        {
            // Forwards to the device list control, which exists only when enumeration data was
            // supplied at startup.
            _deviceListControl.SetListTreeItemSelected( pageName, deviceRef );
        }

        /// <summary>
        /// Used by Framework when navigating pages.
        /// </summary>
        public bool SwitchToNextPage()
        {
            // Pages that do not implement IPageSwitch never block navigation, so the default
            // answer is true.
            IPageSwitch ps = _currentDeviceControl as IPageSwitch;
            if( ps != null )
            {
                return ps.SwitchToNextPage();
            }

            return true;
        }

        /// <summary>
        /// Used by Framework when polling each page for errors within the page.
        /// </summary>
        public string RetrieveError()
        {
            // Returns the current page's error code, or null when the page reports none or does
            // not implement IDeviceError.
            IDeviceError ie = _currentDeviceControl as IDeviceError;
            if( ie != null )
            {
                return ie.RetrieveError();
            }

            return null;
        }

        /// <summary>
        /// Removes the page from the panel before disposing it so the panel never holds a disposed
        /// child, then clears the reference; with no current page it does nothing.
        /// </summary>
        public void ClearPreviousDeviceDisplay()
        {
            if( _currentDeviceControl != null )
            {
                this.middleFillPanel.Controls.Clear();
                _currentDeviceControl.Dispose();
                _currentDeviceControl = null;
            }
        }

        /// <summary>
        /// Sets the title based on the device id
        /// </summary>
        /// <param name="title">The new device title</param>
        /// <param name="imageIndex">The new image index</param>
        /// <param name="pageName">Name of the tree view control page this control came from</param>
        public void SetDeviceTitle( string title, int imageIndex, string pageName )
        {
            // Sets the device title text, the title image taken from the shared image list by
            // index, and the page name label.
            titleLabel.Text = title;
            titleImageLabel.ImageIndex = imageIndex;
            pageTitleLabel.Text = pageName;
        }

        /// <summary>
        /// Draws initial content to the framework when no device is chosen.  
        /// This is the Main Framework Page
        /// </summary>
        public void DrawAllPrintersContent()
        {
            // Polling stops because the summary page takes no timer ticks and the timer is not
            // restarted here.
            lock( _frameworkTimer )
            {
                _frameworkTimer.Stop();
            }

            // The summary is built from the device list control and the enumeration list; with no
            // enumeration list the previous page stays on screen.
            if( _devEnumList != null )
            {
                _currentDeviceControl = new AllPrinterSummary( _deviceListControl, _imgList, _devEnumList );
                // Clearing the current device makes HandleToolBarItems disable the supplies
                // ordering button for the summary page.
                _currentDevice = null;
                _otherLinksControl.setCurrentDevice( _currentDevice );
                HandleToolBarItems( _currentDeviceControl );
                _currentDeviceControl.Dock = DockStyle.Fill;
                _currentDeviceControl.Show();

                // The old page is removed from the panel here but not disposed.
                middleFillPanel.Controls.Clear();
                middleFillPanel.Controls.Add( _currentDeviceControl );
            }
        }

        /// <summary>
        /// Gets called by the DevMgmtModule when the enumeration list is treeview
        /// node is expanded.  Validates user page selection if the page is protected
        /// for example with a password. 
        /// </summary>
        /// <param name="devRef"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public bool IsPasswordValid( string devRef, PageType page )
        {
            // Only pages with a PasswordPage entry are checked; every other page is allowed
            // without asking the device.
            if( page.PasswordPage != null )
            {
                // Looks up the device by reference and asks its ViewProcessor to check the
                // password for this page; a false result rejects the selection.
                ClientDevice device = (ClientDevice)_devEnumList[devRef];
                ViewProcessor viewProc = (ViewProcessor)device["ViewProcessor"];
                if( !viewProc.CheckPassword( page ) )
                {
                    return false;
                }
            }

            return ( true );
        }

        /// <summary>
        /// Draws the main content area based on user interactions on the TreeView side
        /// of the application.  
        /// ContentType will either be Url or Custom.  If we have Url type, we'll draw
        /// it.  Else we'll instantiate the UserControl named in the content ref passed
        /// in.  For instance, the DeviceInformation page is a custome control.  It
        /// gets instantiated and displayed from within the Framework.
        /// </summary>
        /// <param name="devRef">Device reference.</param>
        /// <param name="contentRef">Reference of the page content.</param>
        /// <param name="pageName">Name displayed in the framework next to the main tab panel</param>
        /// <returns>error code, 000 = bad page load, null if okay since there's no error code for success</returns>
        public string DrawDeviceContent( string devRef, string contentRef, string pageName )
        {
            //setup return value -- if successful, we return null
            string retVal = null; //success
            // Polling stops before the page changes so a tick cannot reach the outgoing page; it
            // is restarted below only if the new page asks for a timer.
            lock( _frameworkTimer )
            {
                _frameworkTimer.Stop();
            }
 
            this.Cursor = Cursors.WaitCursor;

            // An unknown device reference goes to the final else and reports error "000" against
            // the page name, since there is no model to name.
            ClientDevice device = _devEnumList[devRef];
            if( device != null )
            {
                // Set before the page loads, so it already points at this device even if the page
                // load then fails.
                _currentDevice = device;

                //ask the view processor for the current page
                ViewProcessor viewProc = (ViewProcessor)device["ViewProcessor"];

                // The ViewProcessor maps the content reference to a page control; null means the
                // page could not be produced.
                UserControl pageCtrl = (UserControl)viewProc.GetPageObject( contentRef );
    
                if( pageCtrl != null )
                {
                    //Check to see if the page reports an error such as DeviceConnectionParameterError.
                    IDeviceError ie = pageCtrl as IDeviceError;
                    if( ie != null )
                    {
                        // A page that reports an error is not shown, and the previous page stays
                        // in the panel.
                        retVal = ie.RetrieveError();
                        if( retVal != null )
                        {
                            // The error is shown and logged only when the device has established a
                            // connection; either way the code is returned to the caller.
                            if(_currentDevice.HasDeviceEstablishedConnection)
                            ErrorManager.ShowAndLogError( Int32.Parse( retVal ), device.Model );
                        }
                        else
                        {
                            // No error, so the page replaces the current one.
                            HandlePageControl( pageCtrl, pageName );
                        }
                    }
                    else
                    {
                        HandlePageControl( pageCtrl, pageName );
                    }

                    //Set the new timer interval
                    PageType page = viewProc.GetPage( contentRef );
                    // Runs whether or not the page reported an error; a page with timerInterval of
                    // zero or less leaves the timer stopped, so for example an interval of 3000
                    // polls every three seconds while 0 means no polling.
                    if( page != null && page.Content.timerInterval > 0 )
                    {
                        lock( _frameworkTimer )
                        {
                            _frameworkTimer.Interval = page.Content.timerInterval;
                            _frameworkTimer.Start();
                        }
                    }
                }
                else //page not found
                {
                    // The code "000" parses to 0 for ErrorManager, which takes numeric codes.
                    retVal = "000";
                    ErrorManager.ShowAndLogError( Int32.Parse( retVal ), device.Model );
                }

                // The links control is switched to the new device only after a page loaded without
                // error.
                if( retVal == null )
                {
                    _otherLinksControl.setCurrentDevice( _currentDevice );
                }
            }
            else
            {
                retVal = "000";
                ErrorManager.ShowAndLogError( Int32.Parse( retVal ), pageName );
            }

            this.Cursor = Cursors.Default;

            // Null on success; otherwise the page's own error code or "000".
            return retVal;
        }

        /// <summary>
        /// Set stuff up when we switch pages
        /// </summary>
        /// <param name="pageCtrl">our new page</param>
        /// <param name="pageName">page name to get from enumeration file</param>
        protected void HandlePageControl( UserControl pageCtrl, string pageName )
        {
            //set the page title
            this.SetDeviceTitle( _currentDevice.Model, 2, pageName );

            //Setup the toolbar
            HandleToolBarItems( pageCtrl );

            // The toolbar is updated from the new page before it becomes current, so button states
            // match the page that is about to show.
            _currentDeviceControl = pageCtrl;
            _currentDeviceControl.Dock = DockStyle.Fill;
            _currentDeviceControl.Show();
            
            // The old page is only removed from the panel, not disposed;
            // ClearPreviousDeviceDisplay is the path that disposes it.
            middleFillPanel.Controls.Clear();
            middleFillPanel.Controls.Add( _currentDeviceControl );
        }

        /// <summary>
        /// Turn on/off toolbar buttons based on this page
        /// </summary>
        /// <param name="page"></param>
        protected void HandleToolBarItems( UserControl page )
        {
            //see if we handle refresh
            IRefreshable iRefresh = page as IRefreshable;
            // Refresh, Print and Help are each enabled exactly when the page implements the
            // matching interface, so a page opts in just by implementing it.
            if( iRefresh != null )
            {
                toolBarButtonRefresh.Enabled = true;
            }
            else
            {
                toolBarButtonRefresh.Enabled = false;
            }

            //see if we do print
            IPrintablePage iPrint = page as IPrintablePage;
            if( iPrint != null )
            {
                toolBarButtonPrint.Enabled = true;
            }
            else
            {
                toolBarButtonPrint.Enabled = false;
            }

            //see if our page needs help
            INeedsHelp iHelp = page as INeedsHelp;
            if( iHelp != null )
            {
                btnHelp.Enabled = true;
            }
            else
            {
                btnHelp.Enabled = false;
            }

            StringFactory sf = (StringFactory)Preferences.GetValue("GlobalStrings");
            // The supplies button needs both the ShopForSuppliesNotification preference and a
            // selected device; otherwise it is disabled and gets the disabled tooltip, which
            // covers the all-printers summary.
            if ((bool)Preferences.GetValue("ShopForSuppliesNotification"))
            {
                if (_currentDevice != null)
                {
                    btnSuppliesOrdering.Enabled = true;
                    _controlToolTip.SetToolTip(btnSuppliesOrdering, sf.GetString("res_supplies_ordering_tt"));
                }
                else
                {
                    btnSuppliesOrdering.Enabled = false;
                    _controlToolTip.SetToolTip(btnSuppliesOrdering, sf.GetString("res_supplies_ordering_dis_tt"));
                }
            }
            else
            {
                btnSuppliesOrdering.Enabled = false;
                _controlToolTip.SetToolTip(btnSuppliesOrdering, sf.GetString("res_supplies_ordering_dis_tt"));
            }
        }
        #endregion

        /// <summary>
        /// The masthead colours are read on each paint as "r,g,b" strings, so "10,20,30" becomes
        /// red 10, green 20 and blue 30; a string with fewer than three parts or non-numeric parts
        /// throws here.
        /// </summary>
        private void toolboxMXLabel_Paint(object sender, PaintEventArgs e)
        {
            string rgb_light = (string)Preferences.GetValue("mastHeadLight_RGB");
            string[] rgb_lightArr = rgb_light.Split(','); //Get Red, Green and Blue variable from parameters
            if (_useGradientHeaders)
            {            
                //	Display gradient
                string rgb_dark = (string)Preferences.GetValue("mastHeadDark_RGB");
                string[] rgb_darkArr = rgb_dark.Split(','); //Get Red, Green and Blue variable from parameters            
                Rectangle rect = toolboxMXLabel.ClientRectangle;
                // Vertical gradient from the light colour at the top to the dark colour at the
                // bottom, filling the label's whole client area.
                using (LinearGradientBrush gb = new LinearGradientBrush(rect, Color.FromArgb(int.Parse(rgb_lightArr[0]), int.Parse(rgb_lightArr[1]), int.Parse(rgb_lightArr[2])), Color.FromArgb(int.Parse(rgb_darkArr[0]), int.Parse(rgb_darkArr[1]), int.Parse(rgb_darkArr[2])), LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(gb, rect);
                    // The fill covers the label's own text, so the text is drawn again in white
                    // 20-point bold, centred vertically.
                    using (SolidBrush br = new SolidBrush(Color.White))
                    using (Font fn = new Font("Microsoft Sans Serif", 20, FontStyle.Bold))
                    {
                        StringFormat sf = new StringFormat();
                        sf.LineAlignment = StringAlignment.Center;                                
                        e.Graphics.DrawString(toolboxMXLabel.Text, fn, br, rect, sf);
                    }
                }
            }
            else
            {
                // Without gradients the label keeps its normal painting and only takes the light
                // colour as its background.
                toolboxMXLabel.BackColor = Color.FromArgb(int.Parse(rgb_lightArr[0]), int.Parse(rgb_lightArr[1]), int.Parse(rgb_lightArr[2]));
            }   
        }    
        
        /// <summary>
        /// Same colour parsing and gradient choice as the masthead label, without any text to
        /// redraw.
        /// </summary>
        private void topFillPanelLabel_Paint(object sender, PaintEventArgs e)
        {
            string rgb_light = (string)Preferences.GetValue("mastHeadLight_RGB");
            string[] rgb_lightArr = rgb_light.Split(','); //Get Red, Green and Blue variable from parameters
            if (_useGradientHeaders)
            {            
                //	Display gradient
                string rgb_dark = (string)Preferences.GetValue("mastHeadDark_RGB");
                string[] rgb_darkArr = rgb_dark.Split(','); //Get Red, Green and Blue variable from parameters            
                Rectangle rect = topFillPanelLabel.ClientRectangle;
                using (LinearGradientBrush gb = new LinearGradientBrush(rect, Color.FromArgb(int.Parse(rgb_lightArr[0]), int.Parse(rgb_lightArr[1]), int.Parse(rgb_lightArr[2])), Color.FromArgb(int.Parse(rgb_darkArr[0]), int.Parse(rgb_darkArr[1]), int.Parse(rgb_darkArr[2])), LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(gb, rect);
                }
            }
            else
            {
                topFillPanelLabel.BackColor = Color.FromArgb(int.Parse(rgb_lightArr[0]), int.Parse(rgb_lightArr[1]), int.Parse(rgb_lightArr[2]));            
            }    
        }

        /// <summary>
        /// Same gradient rule for the logo; when gradients are on, the fill covers the picture, so
        /// the image is drawn again stretched over the whole client rectangle.
        /// </summary>
        private void hpLogoPictureBox_Paint(object sender, PaintEventArgs e)
        {
            string rgb_light = (string)Preferences.GetValue("mastHeadLight_RGB");
            string[] rgb_lightArr = rgb_light.Split(','); //Get Red, Green and Blue variable from parameters
            if (_useGradientHeaders)
            {            
                //	Display gradient
                string rgb_dark = (string)Preferences.GetValue("mastHeadDark_RGB");
                string[] rgb_darkArr = rgb_dark.Split(','); //Get Red, Green and Blue variable from parameters            
                Rectangle rect = hpLogoPictureBox.ClientRectangle;
                using (LinearGradientBrush gb = new LinearGradientBrush(rect, Color.FromArgb(int.Parse(rgb_lightArr[0]), int.Parse(rgb_lightArr[1]), int.Parse(rgb_lightArr[2])), Color.FromArgb(int.Parse(rgb_darkArr[0]), int.Parse(rgb_darkArr[1]), int.Parse(rgb_darkArr[2])), LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(gb, rect);
                    e.Graphics.DrawImage(hpLogoPictureBox.Image, rect);                
                }
            }
            else
            {
                hpLogoPictureBox.BackColor = Color.FromArgb(int.Parse(rgb_lightArr[0]), int.Parse(rgb_lightArr[1]), int.Parse(rgb_lightArr[2]));                  
            }
        }

        /// <summary>
        /// Buttons are told apart by the ToolBarButtons value stored in their Tag, and each action
        /// checks that the current page still implements the matching interface.
        /// </summary>
        private void deviceToolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch ((ToolBarButtons)e.Button.Tag)
            {
                case ToolBarButtons.Print:
                    {
                        IPrintablePage debugPrint = _currentDeviceControl as IPrintablePage;
                        if (debugPrint != null)
                        {
                            debugPrint.PrintPage();
                        }
                        break;
                    }

                case ToolBarButtons.Refresh:
                    {
                        IRefreshable refreshable = _currentDeviceControl as IRefreshable;
                        if (refreshable != null)
                        {
                            // A wait cursor is shown during the page's refresh because it runs on
                            // the UI thread.
                            this.Cursor = Cursors.WaitCursor;
                            refreshable.RefreshSettings();
                            this.Cursor = Cursors.Default;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds a SuppliesOrderingControl for the selected device; any exception from it is shown
        /// to the user in a message box instead of propagating.
        /// </summary>
        private void btnSuppliesOrdering_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (_currentDevice != null)
                {
                    SuppliesOrderingControl suppliesOrdering = new SuppliesOrderingControl(_currentDevice);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Help goes to the current page only when it implements INeedsHelp, matching the enabled
        /// state set by HandleToolBarItems.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            INeedsHelp pageHelp = _currentDeviceControl as INeedsHelp;
            if (pageHelp != null)
            {
                pageHelp.DisplayHelp();
            }
        }

        /// <summary>
        /// Opens the About dialog modally, passing the enumeration list when one exists.
        /// </summary>
        private void hpLogoPictureBox_Click(object sender, EventArgs e)
        {
            AboutDialog dlg = new AboutDialog();
            if (_devEnumList != null)
            {
                dlg.setDeviceList(_devEnumList);
            }
            dlg.ShowDialog();
        }

        /// <summary>
        /// A double-click on the masthead label runs ErrorManager.TestAllErrors, but only when
        /// debug output is enabled.
        /// </summary>
        private void toolboxMXLabel_DoubleClick(object sender, EventArgs e)
        {
            bool debugger = DebugOutput.IsDebugEnabled();
            if (debugger)
            {
                ErrorManager.TestAllErrors();
            }
        }

		/// <summary>
		/// Starts the program's own executable again with a /shutdown argument; it does not end the
		/// current process itself.
		/// </summary>
		public void ShutItDownForever()
		{
			Process currentProcess= Process.GetCurrentProcess();
			// The program's own file, not the first loaded module, which under Mono is the
			// runtime.
			string executableFilename = System.Reflection.Assembly.GetEntryAssembly().Location;

			// Close releases this Process object's handle and data only; the running program is
			// not terminated by it.
			currentProcess.Close();
			currentProcess = null;

			// The new process is started with the entry assembly's file and the /shutdown
			// argument.
			Process shutdownProcess = new Process();
			shutdownProcess.StartInfo.FileName = executableFilename;
			shutdownProcess.StartInfo.Arguments = "/shutdown";
			shutdownProcess.Start();
		}
    }
}
