/*
 * Shows the known devices in a tree inside a WinForms user control. The root node takes its text
 * from the resource "res_known_devs", and each enumerated device adds one subtree built from its
 * ViewProcessor navigation items. The constructor takes the device enumeration list from the
 * startup modules table, subscribes to its enumeration events, reads polling rates from
 * Preferences and fills the tree. Enumeration events and RefreshDeviceListTreeView rebuild the
 * tree on the control's thread through BeginInvoke/EndInvoke. BeforeSelect asks the
 * FrameworkUIForm to draw the chosen device or page and cancels the selection when it cannot.
 * Dispose detaches the enumeration handler and restores the default polling rate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkUI;
using Toolkit.FrameworkTools;
using Toolkit.XML;
using Tools.Utilities;
using Tools.Enumeration;

namespace Toolkit.TeldeDex
{
/// <summary>
/// Tree view listing the known devices and their pages.
/// </summary>
public class DeviceListControl : UserControl
{
    /// <summary>
    /// Table handed in by the host; "Enumeration" is read from it, and it is passed on to every
    /// ViewProcessor during filling.
    /// </summary>
    private Hashtable			_startupModules;

    private DeviceEnumList		_devList;
    private FrameworkUIForm		_fxForm;
    private ImageList			_imgList;
    /// <summary>
    /// Set by KeyDown only while Alt, Ctrl and Shift are all held; BeforeSelect clears it on its
    /// next run, so it affects one selection at most.
    /// </summary>
    private bool				_keyCombinationSet;
    /// <summary>
    /// Rate put back on the enumeration list by Dispose; replaced by the "WMIEnumPollRateDefault"
    /// preference when that is present.
    /// </summary>
    private short				_enumPollingRateDefault		= 120;
    /// <summary>
    /// Rate applied each time the tree is filled; replaced by the "WMIEnumPollRateUIOpen"
    /// preference when that is present.
    /// </summary>
    private short				_enumPollingRateUIOpen		= 10;
    private StringFactory		 _resourceMgr;

    private System.Windows.Forms.Panel devicesLabelPanel;
    private System.Windows.Forms.Label devicesLabel;
    private Toolkit.FrameworkTools.RTLTreeView deviceListTreeView;
    private System.Windows.Forms.Panel deviceControlPanel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel deviceListPanel;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Builds only the child controls; _devList, _resourceMgr and _fxForm stay null, so the methods
    /// that use them need the other constructor.
    /// </summary>
    public DeviceListControl()
    {
        // This call is required by the Windows Form Designer.
        InitializeComponent();
    }
    /// <summary>
    /// Order matters here: _resourceMgr and _imgList must be set before the tree is initialised and
    /// filled, because filling reads "res_known_devs" and the image list supplies the node icons.
    /// </summary>
    public DeviceListControl(FrameworkUIForm fxForm, ImageList imageList, Hashtable startupModules): this()
    {
        _resourceMgr = (StringFactory)Preferences.GetValue("GlobalStrings");
        CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
        // An Arabic or Hebrew UI culture switches the label to right-to-left and mirrors the tree.
        if (currentCulture.TwoLetterISOLanguageName.Equals("ar") || currentCulture.TwoLetterISOLanguageName.Equals("he"))
        {
            devicesLabel.RightToLeft = RightToLeft.Yes;
            deviceListTreeView.Mirrored = true;
        }


        _startupModules = startupModules;

        _fxForm = fxForm;
        _imgList = imageList;

        // A value of another type throws InvalidCastException; a missing entry yields null, and
        // RegisterForEnumChanged then throws when it dereferences it.
        _devList = (DeviceEnumList) startupModules["Enumeration"];

        RegisterForEnumChanged(_devList);

        InitEnumPollRates();


        InitializeDeviceListTreeView();  
        FillDeviceListTreeView();

        WriteStrings(_resourceMgr);

        _keyCombinationSet = false;              

    }
    private void WriteStrings(StringFactory resourceMgr)
    {
        devicesLabel.Text				= resourceMgr.GetString("res_devices");
        devicesLabel.AccessibleName		= resourceMgr.GetString("res_devices");
        deviceListTreeView.AccessibleName	= resourceMgr.GetString("res_device_list");
    }

    public void RefreshMemory()
    {
        AppUtilities.RefreshMemory();
    }

    private void RegisterForEnumChanged(DeviceEnumList devEnum)
    {
        devEnum.EnumerationHandler.EnumOccurred += new EnumOccurredHandler(EnumerationHandler_EnumOccurred);
    }
    /// <summary>
    /// Delegate used to run tree rebuilding on the control's own thread.
    /// </summary>
    private delegate void CallFillInDeviceList();
    private void InitializeDeviceListTreeView()
    {
        deviceListTreeView.ImageList = _imgList;
        // Adds 7 pixels to the item height set in the designer; a repeated call would grow it
        // again.
        deviceListTreeView.ItemHeight += 7;
    }
    /// <summary>
    /// Appends a new root node without clearing the tree, so ClearAndFillDeviceListTreeView and
    /// RefreshDeviceListTreeView clear it first. It also sets the enumeration list to the UI-open
    /// polling rate.
    /// </summary>
    private void FillDeviceListTreeView()
    {
        _devList.EnumPollingRate = _enumPollingRateUIOpen;

        Hashtable devList = _devList[false];
        TreeNode firstPage = null;

        string allPrintersText; 
        allPrintersText = _resourceMgr.GetString("res_known_devs"); 
        
        TreeNode allPrinters = new TreeNode(allPrintersText);
        // The "allPrinters" tag marks the root for BeforeSelect. Device nodes are found by a
        // string tag that equals the port name, and page nodes carry PageType tags.
        allPrinters.Tag = "allPrinters";
        allPrinters.ImageIndex = 0;
        allPrinters.SelectedImageIndex = 0;
        deviceListTreeView.Nodes.Add(allPrinters);

        foreach (string devID in devList.Keys)
        {
            ClientDevice cdev = (ClientDevice)devList[devID];
            DynamicData ddXML = (DynamicData)cdev["DynamicDeviceXML"];

            // A device that has not yet established a connection gets a DeviceConnected handler,
            // so RefreshDevicePages can rebuild its pages once it connects.
            if (!cdev.HasDeviceEstablishedConnection)
            {
                ddXML.DeviceConnected += new InfoRetrieved(DeviceConnected);
            }

            ViewProcessor myVP = (ViewProcessor)cdev["ViewProcessor"];
            // InitializeView builds NavigationItems for the model; a device whose NavigationItems
            // stays null gets no node at all.
            myVP.InitializeView(cdev.ModelName);
            myVP.StartupModules = _startupModules;

            if (myVP.NavigationItems != null)
            {
                // A device that did not connect is collapsed and shown with image 17. The first
                // connected device in hashtable order becomes the initial selection.
                if (!ddXML.DidDeviceConnect)
                {
                    myVP.NavigationItems.Collapse();
                    myVP.NavigationItems.ImageIndex = 17;
                    myVP.NavigationItems.SelectedImageIndex = 17;
                }
                else
                {
                    if (firstPage == null)
                    {
                        firstPage = myVP.NavigationItems;
                    }
                }
                allPrinters.Nodes.Add(myVP.NavigationItems);
            }
        }
        allPrinters.Expand();
        if (firstPage != null)
        {
            deviceListTreeView.SelectedNode = firstPage;
            // Count includes devices without a node. Example: one connected device means Count 1,
            // so its whole subtree is expanded; with two devices only the selection is set.
            if (devList.Count == 1)
            {
                firstPage.ExpandAll();
            }
        }
        
    }
    /// <summary>
    /// Called through BeginInvoke from the enumeration event, so clearing and refilling both happen
    /// on the control's thread.
    /// </summary>
    private void ClearAndFillDeviceListTreeView()
    {
        deviceListTreeView.Nodes.Clear();
        FillDeviceListTreeView();
    }
    private void EnumerationHandler_EnumOccurred(object sender, DevEnumEventArgs e)
    {
        try
        {
            IAsyncResult ar;
            // EndInvoke makes the raising thread wait until the rebuild has finished. Exceptions
            // that reach this call are written to DebugOutput rather than thrown back into the
            // enumeration handler.
            ar = this.BeginInvoke(new CallFillInDeviceList(this.ClearAndFillDeviceListTreeView));
            this.EndInvoke(ar);
        }
        catch (Exception ex)
        {
            DebugOutput.WriteLine("Exception occurred: {0}", 1, ex.Message);
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if (disposing)
        {
            // A new delegate for the same target and method compares equal to the one added in
            // RegisterForEnumChanged, so this detaches that handler.
            _devList.EnumerationHandler.EnumOccurred -= new EnumOccurredHandler(EnumerationHandler_EnumOccurred);

            if (deviceListTreeView != null)
            {
                // Puts back the slower default rate, because the UI-open rate set during filling
                // applies only while the control is open.
                _devList.EnumPollingRate = _enumPollingRateDefault;
                deviceListTreeView.Nodes.Clear(); 
            }
        }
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceListControl));
      this.devicesLabelPanel = new System.Windows.Forms.Panel();
      this.devicesLabel = new System.Windows.Forms.Label();
      this.deviceListTreeView = new Toolkit.FrameworkTools.RTLTreeView();
      this.deviceControlPanel = new System.Windows.Forms.Panel();
      this.deviceListPanel = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.devicesLabelPanel.SuspendLayout();
      this.deviceControlPanel.SuspendLayout();
      this.deviceListPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // devicesLabelPanel
      // 
      this.devicesLabelPanel.AccessibleDescription = resources.GetString("devicesLabelPanel.AccessibleDescription");
      this.devicesLabelPanel.AccessibleName = resources.GetString("devicesLabelPanel.AccessibleName");
      this.devicesLabelPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("devicesLabelPanel.Anchor")));
      this.devicesLabelPanel.AutoScroll = ((bool)(resources.GetObject("devicesLabelPanel.AutoScroll")));
      this.devicesLabelPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("devicesLabelPanel.AutoScrollMargin")));
      this.devicesLabelPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("devicesLabelPanel.AutoScrollMinSize")));
      this.devicesLabelPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
      this.devicesLabelPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("devicesLabelPanel.BackgroundImage")));
      this.devicesLabelPanel.Controls.Add(this.devicesLabel);
      this.devicesLabelPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("devicesLabelPanel.Dock")));
      this.devicesLabelPanel.Enabled = ((bool)(resources.GetObject("devicesLabelPanel.Enabled")));
      this.devicesLabelPanel.Font = ((System.Drawing.Font)(resources.GetObject("devicesLabelPanel.Font")));
      this.devicesLabelPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("devicesLabelPanel.ImeMode")));
      this.devicesLabelPanel.Location = ((System.Drawing.Point)(resources.GetObject("devicesLabelPanel.Location")));
      this.devicesLabelPanel.Name = "devicesLabelPanel";
      this.devicesLabelPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("devicesLabelPanel.RightToLeft")));
      this.devicesLabelPanel.Size = ((System.Drawing.Size)(resources.GetObject("devicesLabelPanel.Size")));
      this.devicesLabelPanel.TabIndex = ((int)(resources.GetObject("devicesLabelPanel.TabIndex")));
      this.devicesLabelPanel.Text = resources.GetString("devicesLabelPanel.Text");
      this.devicesLabelPanel.Visible = ((bool)(resources.GetObject("devicesLabelPanel.Visible")));
      // 
      // devicesLabel
      // 
      this.devicesLabel.AccessibleDescription = resources.GetString("devicesLabel.AccessibleDescription");
      this.devicesLabel.AccessibleName = resources.GetString("devicesLabel.AccessibleName");
      this.devicesLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
      this.devicesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("devicesLabel.Anchor")));
      this.devicesLabel.AutoSize = ((bool)(resources.GetObject("devicesLabel.AutoSize")));
      this.devicesLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(102)), ((System.Byte)(102)));
      this.devicesLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("devicesLabel.Dock")));
      this.devicesLabel.Enabled = ((bool)(resources.GetObject("devicesLabel.Enabled")));
      this.devicesLabel.Font = ((System.Drawing.Font)(resources.GetObject("devicesLabel.Font")));
      this.devicesLabel.ForeColor = System.Drawing.Color.White;
      this.devicesLabel.Image = ((System.Drawing.Image)(resources.GetObject("devicesLabel.Image")));
      this.devicesLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("devicesLabel.ImageAlign")));
      this.devicesLabel.ImageIndex = ((int)(resources.GetObject("devicesLabel.ImageIndex")));
      this.devicesLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("devicesLabel.ImeMode")));
      this.devicesLabel.Location = ((System.Drawing.Point)(resources.GetObject("devicesLabel.Location")));
      this.devicesLabel.Name = "devicesLabel";
      this.devicesLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("devicesLabel.RightToLeft")));
      this.devicesLabel.Size = ((System.Drawing.Size)(resources.GetObject("devicesLabel.Size")));
      this.devicesLabel.TabIndex = ((int)(resources.GetObject("devicesLabel.TabIndex")));
      this.devicesLabel.Text = resources.GetString("devicesLabel.Text");
      this.devicesLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("devicesLabel.TextAlign")));
      this.devicesLabel.Visible = ((bool)(resources.GetObject("devicesLabel.Visible")));
      // 
      // deviceListTreeView
      // 
      this.deviceListTreeView.AccessibleDescription = resources.GetString("deviceListTreeView.AccessibleDescription");
      this.deviceListTreeView.AccessibleName = resources.GetString("deviceListTreeView.AccessibleName");
      this.deviceListTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
      this.deviceListTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deviceListTreeView.Anchor")));
      this.deviceListTreeView.BackColor = System.Drawing.Color.White;
      this.deviceListTreeView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceListTreeView.BackgroundImage")));
      this.deviceListTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.deviceListTreeView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deviceListTreeView.Dock")));
      this.deviceListTreeView.Enabled = ((bool)(resources.GetObject("deviceListTreeView.Enabled")));
      this.deviceListTreeView.Font = ((System.Drawing.Font)(resources.GetObject("deviceListTreeView.Font")));
      this.deviceListTreeView.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(43)), ((System.Byte)(87)), ((System.Byte)(208)));
      this.deviceListTreeView.HideSelection = false;
      this.deviceListTreeView.ImageIndex = ((int)(resources.GetObject("deviceListTreeView.ImageIndex")));
      this.deviceListTreeView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deviceListTreeView.ImeMode")));
      this.deviceListTreeView.Indent = ((int)(resources.GetObject("deviceListTreeView.Indent")));
      this.deviceListTreeView.ItemHeight = ((int)(resources.GetObject("deviceListTreeView.ItemHeight")));
      this.deviceListTreeView.Location = ((System.Drawing.Point)(resources.GetObject("deviceListTreeView.Location")));
      this.deviceListTreeView.Name = "deviceListTreeView";
      this.deviceListTreeView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deviceListTreeView.RightToLeft")));
      this.deviceListTreeView.SelectedImageIndex = ((int)(resources.GetObject("deviceListTreeView.SelectedImageIndex")));
      this.deviceListTreeView.ShowLines = false;
      this.deviceListTreeView.Size = ((System.Drawing.Size)(resources.GetObject("deviceListTreeView.Size")));
      this.deviceListTreeView.TabIndex = ((int)(resources.GetObject("deviceListTreeView.TabIndex")));
      this.deviceListTreeView.Text = resources.GetString("deviceListTreeView.Text");
      this.deviceListTreeView.Visible = ((bool)(resources.GetObject("deviceListTreeView.Visible")));
      this.deviceListTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.deviceListTreeView_KeyDown);
      this.deviceListTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.deviceListTreeView_MouseDown);
      this.deviceListTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.deviceListTreeView_AfterSelect);
      this.deviceListTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.deviceListTreeView_BeforeSelect);
      // 
      // deviceControlPanel
      // 
      this.deviceControlPanel.AccessibleDescription = resources.GetString("deviceControlPanel.AccessibleDescription");
      this.deviceControlPanel.AccessibleName = resources.GetString("deviceControlPanel.AccessibleName");
      this.deviceControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deviceControlPanel.Anchor")));
      this.deviceControlPanel.AutoScroll = ((bool)(resources.GetObject("deviceControlPanel.AutoScroll")));
      this.deviceControlPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("deviceControlPanel.AutoScrollMargin")));
      this.deviceControlPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("deviceControlPanel.AutoScrollMinSize")));
      this.deviceControlPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceControlPanel.BackgroundImage")));
      this.deviceControlPanel.Controls.Add(this.deviceListPanel);
      this.deviceControlPanel.Controls.Add(this.panel1);
      this.deviceControlPanel.Controls.Add(this.devicesLabelPanel);
      this.deviceControlPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deviceControlPanel.Dock")));
      this.deviceControlPanel.Enabled = ((bool)(resources.GetObject("deviceControlPanel.Enabled")));
      this.deviceControlPanel.Font = ((System.Drawing.Font)(resources.GetObject("deviceControlPanel.Font")));
      this.deviceControlPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deviceControlPanel.ImeMode")));
      this.deviceControlPanel.Location = ((System.Drawing.Point)(resources.GetObject("deviceControlPanel.Location")));
      this.deviceControlPanel.Name = "deviceControlPanel";
      this.deviceControlPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deviceControlPanel.RightToLeft")));
      this.deviceControlPanel.Size = ((System.Drawing.Size)(resources.GetObject("deviceControlPanel.Size")));
      this.deviceControlPanel.TabIndex = ((int)(resources.GetObject("deviceControlPanel.TabIndex")));
      this.deviceControlPanel.Text = resources.GetString("deviceControlPanel.Text");
      this.deviceControlPanel.Visible = ((bool)(resources.GetObject("deviceControlPanel.Visible")));
      // 
      // deviceListPanel
      // 
      this.deviceListPanel.AccessibleDescription = resources.GetString("deviceListPanel.AccessibleDescription");
      this.deviceListPanel.AccessibleName = resources.GetString("deviceListPanel.AccessibleName");
      this.deviceListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deviceListPanel.Anchor")));
      this.deviceListPanel.AutoScroll = ((bool)(resources.GetObject("deviceListPanel.AutoScroll")));
      this.deviceListPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("deviceListPanel.AutoScrollMargin")));
      this.deviceListPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("deviceListPanel.AutoScrollMinSize")));
      this.deviceListPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
      this.deviceListPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceListPanel.BackgroundImage")));
      this.deviceListPanel.Controls.Add(this.deviceListTreeView);
      this.deviceListPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deviceListPanel.Dock")));
      this.deviceListPanel.DockPadding.Bottom = 10;
      this.deviceListPanel.DockPadding.Left = 5;
      this.deviceListPanel.DockPadding.Right = 5;
      this.deviceListPanel.DockPadding.Top = 10;
      this.deviceListPanel.Enabled = ((bool)(resources.GetObject("deviceListPanel.Enabled")));
      this.deviceListPanel.Font = ((System.Drawing.Font)(resources.GetObject("deviceListPanel.Font")));
      this.deviceListPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deviceListPanel.ImeMode")));
      this.deviceListPanel.Location = ((System.Drawing.Point)(resources.GetObject("deviceListPanel.Location")));
      this.deviceListPanel.Name = "deviceListPanel";
      this.deviceListPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deviceListPanel.RightToLeft")));
      this.deviceListPanel.Size = ((System.Drawing.Size)(resources.GetObject("deviceListPanel.Size")));
      this.deviceListPanel.TabIndex = ((int)(resources.GetObject("deviceListPanel.TabIndex")));
      this.deviceListPanel.Text = resources.GetString("deviceListPanel.Text");
      this.deviceListPanel.Visible = ((bool)(resources.GetObject("deviceListPanel.Visible")));
      // 
      // panel1
      // 
      this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
      this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
      this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
      this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
      this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(72)), ((System.Byte)(72)), ((System.Byte)(72)));
      this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
      this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
      this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
      this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
      this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
      this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
      this.panel1.Name = "panel1";
      this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
      this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
      this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
      this.panel1.Text = resources.GetString("panel1.Text");
      this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
      // 
      // DeviceListControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.deviceControlPanel);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "DeviceListControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.devicesLabelPanel.ResumeLayout(false);
      this.deviceControlPanel.ResumeLayout(false);
      this.deviceListPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// If deviceRef is not found in the enumeration list, it is used as the port name itself.
    /// Second-level nodes with a different string tag are skipped, while nodes with no string tag
    /// are searched as well. Second- and third-level PageType nodes whose name equals nodeName are
    /// selected in turn, so the last match wins. Each assignment raises BeforeSelect, which may
    /// cancel it.
    /// </summary>
    public void SetListTreeItemSelected(string nodeName, String deviceRef)
    {
        ClientDevice device = _devList[deviceRef];
        String portName = deviceRef;  
        if (device != null) 
        {     
            portName = device.PortName;     
        }

        foreach (TreeNode treeNode in deviceListTreeView.Nodes)
        {
            TreeNode mainNode = treeNode.FirstNode;
            while (mainNode != null)
            {
                String tag = mainNode.Tag as String;
                if (tag != null )
                {
                    if (  !tag.Equals(portName) )
                    {
                        mainNode = mainNode.NextNode;
                        continue;
                    }
                }
                //if in the 2nd level...
                TreeNode tOptionNode = mainNode.FirstNode;
 
                for (; tOptionNode != null; tOptionNode = tOptionNode.NextNode)
                {
                    PageType pageType = tOptionNode.Tag as PageType;
                    if (pageType != null)
                    {
                        if (pageType.name.Equals(nodeName) )
                        {
                            deviceListTreeView.SelectedNode = tOptionNode;
                        }
                    }                   
                    //if in the 3rd level...
                    TreeNode optionNode = tOptionNode.FirstNode;
                    for(; optionNode != null; optionNode = optionNode.NextNode)
                    {
                        PageType op = optionNode.Tag as PageType;
                        if (op != null)
                        {
                            if (op.name.Equals(nodeName))
                            {
                                deviceListTreeView.SelectedNode = optionNode;
                            }
                        }                      
                    }
                }

                mainNode =  mainNode.NextNode;
                
            } 
        }
    }
    public void SetListTreeItemSelected(TreeNode selectedNode)
    {
        deviceListTreeView.SelectedNode = selectedNode;
    }
    /// <summary>
    /// If the selection's parent has the root's text, the selection is a device node and is
    /// returned as is; otherwise its parent is returned. Example: for a page node under a device,
    /// that device node is returned. A selection with a parent is required.
    /// </summary>
    public TreeNode GetListTreeParentSelected()
    {
        if (deviceListTreeView.SelectedNode.Parent.Text.Equals(_resourceMgr.GetString("res_known_devs")))
            return deviceListTreeView.SelectedNode;
        else
            return deviceListTreeView.SelectedNode.Parent;
    }   
    /// <summary>
    /// Clears the nodes on the calling thread, then refills them on the control's thread and waits
    /// for that to finish.
    /// </summary>
    public void RefreshDeviceListTreeView()
    {
        try
        {
            deviceListTreeView.Nodes.Clear();
            IAsyncResult ar;
            ar = this.BeginInvoke(new CallFillInDeviceList(this.FillDeviceListTreeView));
            this.EndInvoke(ar);
        }
        catch (Exception ex)
        {
            DebugOutput.WriteLine("Exception occurred: {0}", 1, ex.Message);
        }
    }




    private delegate void DevicePageRefreshDelegate(DynamicData deviceInfo);
    private void deviceListTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
    }
    /// <summary>
    /// Cancelling e here keeps the old selection, so a page that cannot be drawn never becomes
    /// selected.
    /// </summary>
    private void deviceListTreeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
        bool printModesHiddenFormdisplayed = false;

        // If they clicked a device, and the ALT+CTRL+SHIFT key combination was checked first,
        // then display the Print Modes Registration form.
        if (_keyCombinationSet)
        {
            _keyCombinationSet = false;
            if (e.Node != null)
            {
                TreeNode parentNode = e.Node.Parent;   
                if (parentNode != null)
                {         
                    String tag = parentNode.Tag as String;
                    // Only direct children of the root open the print modes form, and the tag of
                    // that device node is used to look up the device.
                    if (tag != null && tag.Equals("allPrinters"))
                    {                                 
                        String deviceRef = (String)e.Node.Tag;
                        ClientDevice device = _devList[deviceRef];
                   
                        PrintModesHiddenForm printModesForm = new PrintModesHiddenForm(device);
                        printModesForm.ShowDialog();                                     
                        printModesHiddenFormdisplayed = true;
                    }
                }
            }
        }
        
        // If the form was shown, short-circuit evaluation means SwitchToNextPage is not called.
        // Otherwise a false result from it cancels the change.
        if (printModesHiddenFormdisplayed || !_fxForm.SwitchToNextPage())
        {
            e.Cancel = true;
        }
        else
        {                       
            String strToRet			= null,
                   pageToDraw		= null;

            TreeNode node			= e.Node;
            String deviceID			= node.Tag as String;
            if (deviceID != null)       
            {
                // The root node shows the content for all printers under its own text. Any other
                // string tag is a device and gets its "DefaultPage".
                if (deviceID.Equals("allPrinters")) 
                {                                    
                    _fxForm.SetDeviceTitle(node.Text, 0, node.Text);
                    _fxForm.DrawAllPrintersContent();
                }
                else
                {
                    strToRet = _fxForm.DrawDeviceContent(deviceID, "DefaultPage", node.Text);
                }                
            }
            else //else a menu item was clicked...		
            {
                // Page nodes may be nested, so this walks up through their parents until it
                // reaches a node with a string device tag.
                PageType type = node.Tag as PageType;
                if (type != null)
                {
                    pageToDraw		= type.name;
                    TreeNode parent = node.Parent;                
                                    
                    deviceID = parent.Tag as String;
                    while (deviceID == null)
                    {
                        parent	= parent.Parent;
                        deviceID = parent.Tag as String;
                    }
                   
                    if (_fxForm.IsPasswordValid(deviceID, type))
                    {
                        strToRet = _fxForm.DrawDeviceContent(deviceID, pageToDraw, node.Text);
                    }
                    else
                    {
                        // Any non-null value cancels the selection below, so an invalid password
                        // leaves the current page in place.
                        strToRet = "STAYPUT";
                    }
                }
            }

            // If not the 'All Devices' port...
            if (!deviceID.Equals("allPrinters"))
            {
                ClientDevice device				= _devList[deviceID];
                DynamicData dynData				= (DynamicData)device["DynamicDeviceXML"];
                ViewProcessor UI				= (ViewProcessor)device["ViewProcessor"];
                                
                TreeNode devNode				= GetDeviceTreeNode(device.PortName); 

                // If the page could not be shown, keep the current selection...
                if (strToRet != null)
                {
                    e.Cancel					= true;

                    if (strToRet.Equals("904"))                              
                    {
                        if (devNode != null)
                        {
                            devNode.Collapse();
                            devNode.ImageIndex	= 17;
                            devNode.SelectedImageIndex = 17;                       
                        }
                        dynData.DeviceConnected += new InfoRetrieved(DeviceConnected);
                    }
                }
                else
                {
                    // A null result means the page was drawn, so the device gets image 2 and its
                    // DeviceConnected handler is removed.
                    if (devNode != null)
                    {
                        devNode.ImageIndex  = 2;
                        devNode.SelectedImageIndex = 2;
                    }
                    dynData.DeviceConnected -= new InfoRetrieved(DeviceConnected);
                }               
            }
         
        }   
        RefreshMemory();   
    }

    /// <summary>
    /// May be raised off the control's thread; it marshals RefreshDevicePages with the sending
    /// DynamicData and waits for it, logging any exception that reaches here.
    /// </summary>
    private void DeviceConnected(object sender, EventArgs e)
    {
        DynamicData ddata = (DynamicData)sender;
        object[] args;
        args = new object[1]; 
        args[0] = ddata;

        try
        {
            IAsyncResult ar;
            ar = this.BeginInvoke(new DevicePageRefreshDelegate(this.RefreshDevicePages), args);
            this.EndInvoke(ar);
        }
        catch (Exception ex)
        {
            DebugOutput.WriteLine("Exception occurred: {0}", 1, ex.Message);
        }
    }
    /// <summary>
    /// Searches only the children of the root nodes and returns the first one whose string tag
    /// equals deviceRef, or null if none matches.
    /// </summary>
    private TreeNode GetDeviceTreeNode(String deviceRef)
    {
        foreach (TreeNode treeNode in deviceListTreeView.Nodes)
        {
            TreeNode mainNode = treeNode.FirstNode;
            while (mainNode != null)
            {
                String tag = mainNode.Tag as String;
                if ( tag != null )
                {
                    if ( tag.Equals(deviceRef) )
                    {
                        return mainNode;
                    }
                }
                mainNode = mainNode.NextNode;
            } 
        }
        return null;
    }
    /// <summary>
    /// Looks up the device by the port name in deviceInfo.
    /// </summary>
    private void RefreshDevicePages(DynamicData deviceInfo)
    {
        ClientDevice device				= _devList[deviceInfo.PortName];
        ViewProcessor UI				= (ViewProcessor)device["ViewProcessor"];

        TreeNode devNode = GetDeviceTreeNode(device.PortName); 

        if (devNode != null)
        {
            // When InitializeView returns true, the old device node is replaced under the root by
            // the newly built NavigationItems.
            if (UI.InitializeView(device.ModelName))
            {
                // The device node hangs under the all-printers node, not at the root: take it
                // out of its own parent before adding it again.
                devNode.Remove();
                TreeNode allPrinters = deviceListTreeView.Nodes[0];
                allPrinters.Nodes.Add(UI.NavigationItems);
            }
            devNode.ImageIndex  = 2;
            devNode.SelectedImageIndex = 2;

        }        
        // The handler detaches itself, so each subscription causes at most one rebuild.
        deviceInfo.DeviceConnected -= new InfoRetrieved(DeviceConnected);
    }
    /// <summary>
    /// Every key press sets or clears the flag, so the three modifiers must still be held at the
    /// last key event before the selection changes.
    /// </summary>
    private void deviceListTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.Alt && e.Control && e.Shift)
        {
            _keyCombinationSet = true;           
        }
        else
        {            
            _keyCombinationSet = false;
        }  
    }

    private void deviceListTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {

    }


    /// <summary>
    /// Int16.Parse throws for a value that is not numeric or lies outside -32768..32767, and that
    /// exception propagates out of the constructor. A missing preference keeps the field's initial
    /// value.
    /// </summary>
    private void InitEnumPollRates()
    {
        String temp = (String) Preferences.GetValue("WMIEnumPollRateDefault");
        if (temp != null)
        {
            _enumPollingRateDefault = Int16.Parse(temp);
        }

        temp = (String) Preferences.GetValue("WMIEnumPollRateUIOpen");
        if (temp != null)
        {
            _enumPollingRateUIOpen = Int16.Parse(temp);
        }
    }
}
}
