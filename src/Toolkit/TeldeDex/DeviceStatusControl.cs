/*
 * Shows a network printer's status messages and, when the device reports them, the black, magenta,
 * yellow and cyan supply levels. The device-aware constructor stores the device and its string
 * factory, mirrors the layout for Arabic or Hebrew UI cultures, writes the fixed captions, then
 * calls InitializeControls. That method fetches the static tree, the device status page and, when
 * the tree lists one, the supplies status page. It fills the status lines, then sizes the gauge
 * bars, fills the cartridge table and sets warning icons and tooltips in that order, removing
 * panels and rows for supplies the device does not report. RefreshSettings and ProcessPageTimer
 * rerun the same load, PrintPage sends mainPanel to a printer the user picks, and RetrieveError
 * returns the last error string.
 */
namespace Toolkit.TeldeDex
{
    using Tools.Utilities;
    using Toolkit.AppTools;
    using Toolkit.DeviceEnumeration;
    using Toolkit.EWS.Xml;
    using Toolkit.EWS.Xml.Static;
    using Toolkit.FrameworkTools;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing.Printing;
    using TMGDevelopment.Windows.Forms;

    /// <summary>
    /// DeviceStatusControl UserControl displays printer status,toner level for each cartridge.
    /// </summary>
    /// <remarks>
    /// The Device Status control provides an interface to the status pages provided by the
    /// internal embedded web server residing in network capable printers.
    /// The pages presented contain several regions and items:
    /// 
    /// -Device Status - represents the current state the device is in.
    ///      - Print cartridge states (represented by a graphic) - only 4 possible. If the
    ///        printer is outputting jobs in grey scale mode, the black cartridge
    ///        `bar' will turn white to illustrate only the other three cartridges
    ///        are available for printing in color.
    /// -Supply Status - represents information pertaining to the printer's print cartridges individually.
    ///      - If there is a picture of a printer to the right of the device status,
    ///      the device support print cartridge state graphics, and the information is
    ///      displayed equivalent to the printer (white - out, etc .).
    /// 
    /// This contains 4 line items - each line item can contain 7 cells:
    ///    1) Print Cartridge - picture of cartridge, and supply status representative of
    ///        the installed print cartridge:
    ///       - "Authentic Cartridge"
    ///       - "Supply Wrong" or "Install Black Cartridge"
    ///       - "Supply Memory Error" or "Supply Memory Missing"
    ///       - "Supply Cartridge Incompatible"
    ///       - "Not a Genuine Color Cartridge" / "Unknown" / "NotDesignedFor"  (black/magenta/cyan/yellow)
    ///   2) Percent Remaining - displays the % remaining (N/A if SUPPLYUNKNOWN)
    ///   3) Approximate Number of Pages Until Cartridge Changed or Replaced
    ///     - This field changes with the value obtained from the device, and can
    ///        be much higher than the old hard-coded values we had pre EWS
    ///     - N/A if SUPPLYUNKNOWN
    ///     - Corresponding msg at bottom of form occurs only when supply # is != 0
    ///   4) Part Number of the Print Cartridge - this is the printing system Part #, but
    ///       may be difficult to read - large fonts can cause overflow.
    /// </remarks>
    public class DeviceStatusControl : UserControl, IRefreshable, IPageTimer, IPrintablePage, IDeviceError
    {
        #region Private Member Variables

        /// <summary>
        /// Device chosen in the application. It is read through string keys ("ViewProcessor",
        /// "ProductPath", "Model", "pageRefresh") and also supplies the static tree and the page
        /// objects, so every load and refresh goes through it. It stays null when only the
        /// parameterless constructor is used.
        /// </summary>
        private ClientDevice _theDevice;
        /// <summary>
        /// String source taken from the device's ViewProcessor. Every caption, cartridge name and
        /// tooltip in this control is looked up by key through it, so it must be set before
        /// WriteStrings or InitializeControls run.
        /// </summary>
        private StringFactory _resourceMgr;
        /// <summary>
        /// Device status page from the last fetch; it holds the status codes and each color's
        /// PercentRemaining and PagesRemaining. It is reassigned only when the static tree loads,
        /// so a refresh that stops earlier leaves the previous page here.
        /// </summary>
        private DeviceStatusPage _deviceStatus;
        /// <summary>
        /// Supplies status page, fetched only when the static tree names one; it gives each color's
        /// part number, LowReached flag and numeric supply state. While it is null the supplies
        /// panels are removed and the gauge, table and icon steps are skipped.
        /// </summary>
        private SuppliesStatusPage _suppliesStatus;
        /// <summary>
        /// Static tree read from the device. When it is null no page is fetched, its
        /// Status.SuppliesStatusPage entry decides whether the supplies page is requested, and it
        /// is passed to DeviceStatusProcessor to turn codes into messages.
        /// </summary>
        private StaticTree _staticTree;
        /// <summary>
        /// Error text from the last load, or null on success. InitializeControls resets it first
        /// and each fetch overwrites it through its out parameter; RefreshSettings parses it as an
        /// integer and RetrieveError returns it unchanged.
        /// </summary>
        private string _error;
        /// <summary>
        /// One ToolTip shared by all eight status icon labels. Each SetXIconToolTip call replaces
        /// the text on one color's pair of labels, so within a load the last call for a color
        /// decides what the user sees.
        /// </summary>
        private ToolTip _controlToolTip;

        private Label statusLabel;
        /// <summary>
        /// Root panel that holds the device status and supplies panels. printForm prints it as the
        /// page body, and InitializeControls removes the three supplies panels from it when
        /// supplies data is missing.
        /// </summary>
        private RTLPanel mainPanel;

        //---Device Status---
        private Label lblDriverName;
        /// <summary>
        /// Shows the model picture loaded from the product's images folder; it keeps its previous
        /// image when neither a .gif nor a .bmp file exists.
        /// </summary>
        private PictureBox picturePrinterImage;

        //---Supplies Status---
        private Label suppliesStatusLabel;

        /// <summary>
        /// Container created in InitializeComponent that owns imageList and printForm; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Print dialog whose Document is printForm; the printer settings chosen in it are copied
        /// onto printForm before each print.
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Panel productInfoTextPanel;
        private System.Windows.Forms.Panel productInfoLabelPanel;

        private Panel pnlSuppliesStatusSeparator;
        private Panel pnlSuppliesStatus;
        /// <summary>
        /// Icons for the eight status labels; each label shows the entry whose index
        /// SetIconImageIndex returns.
        /// </summary>
        private ImageList imageList;
        private RTLPanel pnlSuppliesStatusData;
        /// <summary>
        /// Holds the four color gauge panels. A color's whole gauge is taken out of it when the
        /// device status page reports no supply for that color.
        /// </summary>
        private RTLPanel pnlGasGauges;
        private RTLPanel pnlDeviceStatus;
        private Panel pnlGasGaugeImage;
        private RTLPanel pnlGasGaugeSeparator;
        private PictureBox imgGasGauge;
        private RTLPanel pnlSuppliesInformation;
        /// <summary>
        /// Warning icon beside the black row of the supplies table. It pairs with
        /// lblBlackStatusImageBar beside the gauge; DrawStatusIcons and SetBlackIconToolTip give
        /// both the same visibility, image index and tooltip. The magenta, cyan and yellow labels
        /// pair the same way.
        /// </summary>
        private Label lblBlackStatusImageInfo;
        private Label lblCyanStatusImageInfo;
        /// <summary>
        /// Footnote captions under the table; WriteStrings fills both this label and
        /// lblEstimateOnlyMsg from fixed resource keys.
        /// </summary>
        private Label lblPagesRemainingMsg;
        private Label lblEstimateOnlyMsg;
        private Panel pnlSuppliesInfoTitle;
        private Label lblSuppliesInfo;
        private Label lblMagentaStatusImageBar;
        private Label lblBlackStatusImageBar;
        private Label lblCyanStatusImageBar;
        private Label lblYellowStatusImageBar;
        private Label lblPartNo;
        private Label lblDynYellowPartNo;
        private Label lblPercentRemaining;
        private Label lblColorHeader;
        private Label lblDynYellowToner;
        private Label lblYellowText;
        private Label lblApproxPagesRemain;
        private Label lblDynApproxYellowPagesRemain;
        private Label lblYellowStatusImageInfo;
        /// <summary>
        /// First of three status message slots filled by WriteStatus. Which slots are visible
        /// depends on how many lines the processor returns.
        /// </summary>
        private Label lblStatusMsg1;
        private Label lblStatusMsg2;
        private Label lblStatusMsg3;
        private RTLPanel pnlStatusMessages;
        private Label lblMagentaStatusImageInfo;
        private Label lblCyanText;
        private Label lblDynCyanToner;
        private Label lblDynCyanPartNo;
        private Label lblDynApproxCyanPagesRemain;
        /// <summary>
        /// Outer panel of the black gauge. Inside it pnlBlackBorder sets the full-scale height and
        /// blackCartridgeLabel is the filled bar sized to the remaining percentage; the other three
        /// colors use the same three-level layout.
        /// </summary>
        private Panel pnlBlack;
        private Panel pnlBlackBorder;
        private Label blackCartridgeLabel;
        private Label lblDynMagentaToner;
        private Label lblMagentaText;
        private Label lblDynMagentaPartNo;
        private Label lblDynApproxMagentaPagesRemain;
        private Label lblDynBlackPartNo;
        private Label lblBlackText;
        private Label lblDynBlackToner;
        private Label lblDynApproxBlackPagesRemain;
        private Panel pnlYellow;
        private Panel pnlYellowBorder;
        private Label lblYellow;
        private Panel pnlMagenta;
        private Panel pnlMagentaBorder;
        private Label lblMagenta;
        private Panel pnlCyan;
        private Panel pnlCyanBorder;
        private Label lblCyan;
        /// <summary>
        /// Print document whose body is mainPanel; PrintDeviceStatusControl sets its header,
        /// controller and printer settings before each print.
        /// </summary>
        private TMGDevelopment.Windows.Forms.PrintForm printForm;

        #endregion Private Member Variables

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeviceStatusControl()
        {
            // Builds every child control. The device-aware constructor chains here first, so the
            // panels and labels exist before it touches them. An instance made only through this
            // constructor has no device and must not be loaded or refreshed.
            this.InitializeComponent();
        }

        /// <summary>
        /// Device Status Constructor
        /// </summary>
        /// <param name="device">the device that is currently selected to the application</param>
        public DeviceStatusControl(ClientDevice device) : this()
        {
            // Stored first because InitializeControls reads the device for the static tree, the
            // pages, the image path and the model name.
            _theDevice = device;
            // The object stored under this key must exist and be a ViewProcessor, or the cast
            // throws. Its StringFactory is the source for all text on this control.
            ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
            _resourceMgr = vp.StringFactory;

            //mirror right-to-left languages if needed
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Only Arabic and Hebrew UI cultures trigger mirroring. The two-letter code ignores
            // the region, so ar-SA and he-IL both match, while any other culture leaves the
            // designer layout as it is.
            if (culture.TwoLetterISOLanguageName.Equals("ar") ||
                culture.TwoLetterISOLanguageName.Equals("he"))
            {
                // Each RTLPanel container gets Mirrored set here, and each text label below gets
                // RightToLeft.Yes. Panels and labels are handled separately, so a new label added
                // to the page needs its own line in this block.
                mainPanel.Mirrored = true;
                pnlSuppliesStatusData.Mirrored = true;
                pnlGasGaugeSeparator.Mirrored = true;
                pnlGasGauges.Mirrored = true;
                pnlDeviceStatus.Mirrored = true;
                pnlSuppliesInformation.Mirrored = true;
                pnlStatusMessages.Mirrored = true;

                lblDriverName.RightToLeft = RightToLeft.Yes;
                statusLabel.RightToLeft = RightToLeft.Yes;

                lblStatusMsg1.RightToLeft = RightToLeft.Yes;
                lblStatusMsg2.RightToLeft = RightToLeft.Yes;
                lblStatusMsg3.RightToLeft = RightToLeft.Yes;

                suppliesStatusLabel.RightToLeft = RightToLeft.Yes;

                lblColorHeader.RightToLeft = RightToLeft.Yes;
                lblPercentRemaining.RightToLeft = RightToLeft.Yes;
                lblApproxPagesRemain.RightToLeft = RightToLeft.Yes;
                lblPartNo.RightToLeft = RightToLeft.Yes;
                lblSuppliesInfo.RightToLeft = RightToLeft.Yes;

                lblBlackText.RightToLeft = RightToLeft.Yes;
                lblDynBlackToner.RightToLeft = RightToLeft.Yes;
                lblDynApproxBlackPagesRemain.RightToLeft = RightToLeft.Yes;
                lblDynBlackPartNo.RightToLeft = RightToLeft.Yes;

                lblCyanText.RightToLeft = RightToLeft.Yes;
                lblDynCyanToner.RightToLeft = RightToLeft.Yes;
                lblDynApproxCyanPagesRemain.RightToLeft = RightToLeft.Yes;
                lblDynCyanPartNo.RightToLeft = RightToLeft.Yes;

                lblMagentaText.RightToLeft = RightToLeft.Yes;
                lblDynMagentaToner.RightToLeft = RightToLeft.Yes;
                lblDynApproxMagentaPagesRemain.RightToLeft = RightToLeft.Yes;
                lblDynMagentaPartNo.RightToLeft = RightToLeft.Yes;

                lblYellowText.RightToLeft = RightToLeft.Yes;
                lblDynYellowToner.RightToLeft = RightToLeft.Yes;
                lblDynApproxYellowPagesRemain.RightToLeft = RightToLeft.Yes;
                lblDynYellowPartNo.RightToLeft = RightToLeft.Yes;

                // The two footnote labels are included as well, so every captioned label on the
                // page uses the same reading direction.
                lblEstimateOnlyMsg.RightToLeft = RightToLeft.Yes;
                lblPagesRemainingMsg.RightToLeft = RightToLeft.Yes;
            }

            // Fixed captions are written before the load so they are present even when the
            // supplies panels are later removed or the fetch fails.
            this.WriteStrings(_resourceMgr);
            // The ToolTip must exist before InitializeControls, because SetCartridgeGasGauges and
            // the supply-state handlers write tooltips through it during the first load.
            _controlToolTip = new ToolTip();

            // First load of the device data. RefreshSettings calls the same method later, but only
            // RefreshSettings shows _error to the user; after this first load the error is left
            // for RetrieveError.
            this.InitializeControls();
        }

        /// <summary>
        /// Setup the Supplies UI screen to use StaticTree to define text labels.
        /// Populate the Device Status part of the screen with EWS information.
        /// </summary>
        private void InitializeControls()
        {
            // Cleared so that an error from an earlier load does not carry over; each fetch below
            // sets it again through its out parameter.
            _error = null;
            // When the tree cannot be read, _staticTree is null and nothing else is fetched;
            // _error then holds whatever StaticTree reported.
            _staticTree = _theDevice.StaticTree(out _error);
            if (_staticTree != null)
            {
                // GetDynamicObject looks the page up by name and reports failure through _error;
                // the cast expects a DeviceStatusPage back.
                _deviceStatus = (DeviceStatusPage)AppUtilities.GetDynamicObject(_theDevice, "DeviceStatusPage", out _error);

        	    //if no error is returned from get Device Status Page then get Supplies Status
                if (_error == null)
                {
                    // Devices whose static tree has no supplies page entry skip this request and
                    // leave _suppliesStatus as it was; on a first load that is null, which later
                    // removes the supplies panels.
                    if(_staticTree.Status.SuppliesStatusPage != null)
                    {
                        _suppliesStatus = (SuppliesStatusPage)AppUtilities.GetDynamicObject(_theDevice,
                                                            "SuppliesStatusPage", out _error);

                        //Using Basedevice we tried to refresh the information by means of multiple threads.
                        //so in case of error 404, we set the error to null to prevent from creating more than one
                        //windows with the same message and show the message to the user of the Supplies Status
                        //information
                        if (_error != null && _error.Equals("404"))
                        {
                            // A 404 from the supplies page is cleared so the load continues with
                            // device status only and no error is shown for it. Any other code
                            // stays set and stops the display step below; "404" becomes null,
                            // while "500" would remain.
                            _error = null;
                        }
		            }
                }
            }

            // Display runs only when no error is pending and a device status page exists;
            // otherwise every control keeps what it showed before.
            if (_error == null && _deviceStatus != null)
            {
                // The picture path is ProductPath, then the resources and images folders, then the
                // model name with no extension. With ProductPath P and Model M on Windows this
                // gives P\resources\images\M, and ".gif" or ".bmp" is appended below.
                string imageFilePath = (string)_theDevice["ProductPath"] + Path.DirectorySeparatorChar +
                                       "resources" + Path.DirectorySeparatorChar +
                                       "images" + Path.DirectorySeparatorChar + (string)_theDevice["Model"];

                //determine whether the file being used is a gif or bitmap
                if (File.Exists(imageFilePath + ".gif"))
                {
                    // The .gif file is preferred; the .bmp is tried only when no .gif exists, and
                    // with neither the picture is not changed.
                    picturePrinterImage.Image = new Bitmap(imageFilePath + ".gif");
                }
                else if (File.Exists(imageFilePath + ".bmp"))
                {
                    picturePrinterImage.Image = new Bitmap(imageFilePath + ".bmp");
                }

                //---Device Status---
                this.lblDriverName.Text = _theDevice.Model;
                // Status lines depend only on the device status page, so they are written even
                // when the supplies section is removed below.
                this.WriteStatus(_deviceStatus.DeviceStatus);

                //---Cartridge Status---
                //Some color laser printer models do not employ this web page.
                //If the printer doesn't have information for both the DeviceStatus and the Supplies Status this page
                //should NOT be shown.
                if (_suppliesStatus != null && _deviceStatus.SuppliesStatus != null)
                {
                    // The order of these three calls sets the final tooltips.
                    // SetCartridgeGasGauges writes the out-of-toner text, PopulateCartridgeTable
                    // replaces it through DetermineSupplyState for every state except the
                    // authentic one, and DrawStatusIcons replaces it again with the low-toner text
                    // when a color is low but above zero.
                    this.SetCartridgeGasGauges();
                    this.PopulateCartridgeTable();
                    this.DrawStatusIcons();
                }
                else //Supplies Status information isn't available
                {
                    // The supplies section needs both pages: gauge heights and percentages come
                    // from the device status page, part numbers and states from the supplies page.
                    // If either is missing, all three supplies panels are taken out of mainPanel.
                    this.mainPanel.Controls.Remove(this.pnlSuppliesStatusData);
                    this.mainPanel.Controls.Remove(this.pnlSuppliesInformation);
                    this.mainPanel.Controls.Remove(this.pnlSuppliesStatus);
                }
            }
        }

        /// <summary>
        /// Writes the language-dependent strings to the appropriate controls.
        /// </summary>
        /// <param name="resourceMgr"></param>
        private void WriteStrings(StringFactory resourceMgr)
        {
            // Each caption sets Text and AccessibleName from the same key, so accessibility tools
            // announce what is displayed; a new caption should set both the same way.
            this.statusLabel.Text = resourceMgr.GetString("res_Status");
            this.statusLabel.AccessibleName = resourceMgr.GetString("res_Status");
            this.suppliesStatusLabel.Text = resourceMgr.GetString("res_pos_supplies_status_title");
            this.suppliesStatusLabel.AccessibleName = resourceMgr.GetString("res_pos_supplies_status_title");
            this.lblSuppliesInfo.Text = resourceMgr.GetString("res_supplies_info");
            this.lblSuppliesInfo.AccessibleName = resourceMgr.GetString("res_supplies_info");
            this.lblPartNo.Text = resourceMgr.GetString("res_HP_Part_Num");
            this.lblPartNo.AccessibleName = resourceMgr.GetString("res_HP_Part_Num");
            this.lblPercentRemaining.Text = resourceMgr.GetString("res_status_estimate");
            this.lblPercentRemaining.AccessibleName = resourceMgr.GetString("res_status_estimate");
            this.lblApproxPagesRemain.Text = resourceMgr.GetString("res_pages_remaining");
            this.lblApproxPagesRemain.AccessibleName = resourceMgr.GetString("res_pages_remaining");
            this.lblColorHeader.Text = resourceMgr.GetString("res_supply_name");
            this.lblColorHeader.AccessibleName = resourceMgr.GetString("res_supply_name");
            this.lblEstimateOnlyMsg.Text = resourceMgr.GetString("res_status_estimate_msg");
            this.lblEstimateOnlyMsg.AccessibleName = resourceMgr.GetString("res_status_estimate_msg");
            this.lblPagesRemainingMsg.Text = resourceMgr.GetString("res_pages_remaining_msg");
            this.lblPagesRemainingMsg.AccessibleName = resourceMgr.GetString("res_pages_remaining_msg");
        }

        /// <summary>
        /// Writes out the device status messages reported by the printer.
        /// </summary>
        private void WriteStatus(DeviceStatusPageDeviceStatus statusList)
        {
            // The codes are copied into a plain int array sized to the status list, because
            // DeviceStatusProcessor takes raw codes together with the static tree.
            int[] deviceStatusList = new int[statusList.StatusList.Length];
            int i = 0;

            // With no status entries nothing is written, so the three message labels keep their
            // previous text and visibility.
            if (deviceStatusList.Length > 0)
            {
                //Copying Device Status codes to an array to be passed to Device Status Processor
                foreach (StatusListDefinitions ds in statusList.StatusList)
                {
                    deviceStatusList[i] = ds.Code;
                    i++;
                }

                // The processor turns the codes into display lines and reports their count in
                // NumStatusLines, which picks the label layout below.
                DeviceStatusProcessor dsp = new DeviceStatusProcessor(_theDevice, deviceStatusList, _staticTree);

                //Set Severity
                DeviceStatusSeverity severity = dsp.Severity;

                // Counts other than 1 to 4 match no case and leave the labels unchanged. With 4
                // lines only the first three messages are shown, since there are three labels.
                // With 2 messages, slot 1 gets message 0, slot 2 is hidden and slot 3 gets message
                // 1.
                switch (dsp.NumStatusLines)
                {
                    case 1:
                        // StatusMessages is read inside each case, and each case expects it to
                        // hold at least as many entries as NumStatusLines reported.
                        string[] rcvdStatusMessages = dsp.StatusMessages;
                        this.lblStatusMsg1.Text = rcvdStatusMessages[0];
                        // With a single message, lines 2 and 3 are hidden so no blank rows
                        // remain. Later calls show them again when they are needed.
                        this.lblStatusMsg2.Hide();
                        this.lblStatusMsg3.Hide();
                        break;
                    case 2:
                        rcvdStatusMessages = dsp.StatusMessages;
                        this.lblStatusMsg1.Text = rcvdStatusMessages[0];
                        // With two messages, the second is shown in the third label and the middle
                        // label is hidden, so the two lines end up in slots 1 and 3.
                        this.lblStatusMsg2.Hide();
                        this.lblStatusMsg3.Show();
                        this.lblStatusMsg3.Text = rcvdStatusMessages[1];
                        break;
                    case 3:
                    case 4:
                        rcvdStatusMessages = dsp.StatusMessages;
                        this.lblStatusMsg1.Text = rcvdStatusMessages[0];
                        this.lblStatusMsg2.Text = rcvdStatusMessages[1];
                        this.lblStatusMsg3.Text = rcvdStatusMessages[2];
                        // Slots 2 and 3 are shown again here because an earlier load with fewer
                        // lines may have hidden them.
                        this.lblStatusMsg2.Show();
                        this.lblStatusMsg3.Show();
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the sizes of the Cartridge Gas Gauges to represent supply level in color.
        /// </summary>
        private void SetCartridgeGasGauges()
        {
            //Setting a Tooltip text for color cartidges in case the cartridge
            //is installed but out.
            //At this moment this is the only way to display the icons and not only the cartridge bars.
            SetBlackIconToolTip(_resourceMgr.GetString("res_SD_DevStatusTonerOutBlack"));
            // Every color starts with its out-of-toner tooltip. Later steps overwrite it for the
            // other states and for low levels, so this text is what stays for an authentic
            // cartridge at zero percent.
            SetMagentaIconToolTip(_resourceMgr.GetString("res_SD_DevStatusTonerOutMagenta"));
            SetYellowIconToolTip(_resourceMgr.GetString("res_SD_DevStatusTonerOutYellow"));
            SetCyanIconToolTip(_resourceMgr.GetString("res_SD_DevStatusTonerOutCyan"));

            //---Cartridge Status---
            if (this._deviceStatus.SuppliesStatus.BlackSupply != null)
            {
                // The bar height is the border panel's height times PercentRemaining over 100,
                // cast to int so any fraction is dropped. If PercentRemaining is the decimal 25
                // and the border is 120 pixels high, the bar becomes 30 pixels; at 100 it fills
                // the border and at 0 it has no height.
                decimal height = (this.pnlBlackBorder.Height *
                                 (this._deviceStatus.SuppliesStatus.BlackSupply.PercentRemaining / 100));
                // Only the height changes; the width set in the designer is kept.
                this.blackCartridgeLabel.Size = new Size(this.blackCartridgeLabel.Size.Width, (int)height);
            }
            else
            {
                // With no black supply reported, the bar, its border and its outer panel are all
                // removed from pnlGasGauges, leaving only the gauges of reported colors.
                this.pnlGasGauges.Controls.Remove(this.blackCartridgeLabel);
                this.pnlGasGauges.Controls.Remove(this.pnlBlackBorder);
                this.pnlGasGauges.Controls.Remove(this.pnlBlack);
            }

            // Magenta uses the same height formula and the same removal rule as black.
            if (this._deviceStatus.SuppliesStatus.MagentaSupply != null)
            {
                decimal height = (this.pnlMagentaBorder.Height *
                                 (this._deviceStatus.SuppliesStatus.MagentaSupply.PercentRemaining / 100));
                this.lblMagenta.Size = new Size(this.lblMagenta.Size.Width, (int)height);
            }
            else
            {
                this.pnlGasGauges.Controls.Remove(this.lblMagenta);
                this.pnlGasGauges.Controls.Remove(this.pnlMagentaBorder);
                this.pnlGasGauges.Controls.Remove(this.pnlMagenta);
            }

            // Yellow uses the same height formula and the same removal rule as black.
            if (this._deviceStatus.SuppliesStatus.YellowSupply != null)
            {
                decimal height = (this.pnlYellowBorder.Height *
                                 (this._deviceStatus.SuppliesStatus.YellowSupply.PercentRemaining / 100));
                this.lblYellow.Size = new Size(this.lblYellow.Size.Width, (int)height);
            }
            else
            {
                this.pnlGasGauges.Controls.Remove(this.lblYellow);
                this.pnlGasGauges.Controls.Remove(this.pnlYellowBorder);
                this.pnlGasGauges.Controls.Remove(this.pnlYellow);
            }

            // Cyan uses the same height formula and the same removal rule as black.
            if (this._deviceStatus.SuppliesStatus.CyanSupply != null)
            {
                decimal height = (this.pnlCyanBorder.Height *
                                 (this._deviceStatus.SuppliesStatus.CyanSupply.PercentRemaining / 100));
                this.lblCyan.Size = new Size(this.lblCyan.Size.Width, (int)height);
            }
            else
            {
                this.pnlGasGauges.Controls.Remove(this.lblCyan);
                this.pnlGasGauges.Controls.Remove(this.pnlCyanBorder);
                this.pnlGasGauges.Controls.Remove(this.pnlCyan);
            }
        }

        /// <summary>
        /// Fills in the Cartridge Table with appropriate data.
        /// </summary>
        private void PopulateCartridgeTable()
        {
            //printer supports Supplies Status
            this.DetermineSupplyState();

            // DetermineSupplyState has already written the color names and state tooltips. Each
            // row is filled only when the device status page reports that color; percentage and
            // page count come from that page, while the part number comes from the supplies page,
            // which therefore must also hold an entry for that color.
            if (this._deviceStatus.SuppliesStatus.BlackSupply != null)
            {
                // The percentage uses the value's default ToString with a % appended, so a value
                // of 42 shows as 42%.
                this.lblDynBlackToner.Text =
                    this._deviceStatus.SuppliesStatus.BlackSupply.PercentRemaining.ToString() + "%";
                this.lblDynBlackToner.AccessibleName =
                    this._deviceStatus.SuppliesStatus.BlackSupply.PercentRemaining.ToString() + "%";
                // Pages remaining are shown as the raw number from the device, with no unit or
                // rounding.
                this.lblDynApproxBlackPagesRemain.Text =
                    this._deviceStatus.SuppliesStatus.BlackSupply.PagesRemaining.ToString();
                this.lblDynApproxBlackPagesRemain.AccessibleName =
                    this._deviceStatus.SuppliesStatus.BlackSupply.PagesRemaining.ToString();
                // The part number is the one field in this row read from the supplies page rather
                // than the device status page.
                this.lblDynBlackPartNo.Text = this._suppliesStatus.BlackSupply.PartNumber;
                this.lblDynBlackPartNo.AccessibleName = this._suppliesStatus.BlackSupply.PartNumber;
            }
            else
            {
                // A missing black supply removes the whole row (name, percentage, page count and
                // part number) from pnlSuppliesInformation; magenta, yellow and cyan below follow
                // the same pattern.
                this.pnlSuppliesInformation.Controls.Remove(this.lblBlackText);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynBlackToner);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynApproxBlackPagesRemain);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynBlackPartNo);
            }

            if (this._deviceStatus.SuppliesStatus.MagentaSupply != null)
            {
                this.lblDynMagentaToner.Text =
                    this._deviceStatus.SuppliesStatus.MagentaSupply.PercentRemaining.ToString() + "%";
                this.lblDynMagentaToner.AccessibleName =
                    this._deviceStatus.SuppliesStatus.MagentaSupply.PercentRemaining.ToString() + "%";
                this.lblDynApproxMagentaPagesRemain.Text =
                    this._deviceStatus.SuppliesStatus.MagentaSupply.PagesRemaining.ToString();
                this.lblDynApproxMagentaPagesRemain.AccessibleName =
                    this._deviceStatus.SuppliesStatus.MagentaSupply.PagesRemaining.ToString();
                this.lblDynMagentaPartNo.Text = this._suppliesStatus.MagentaSupply.PartNumber;
                this.lblDynMagentaPartNo.AccessibleName = this._suppliesStatus.MagentaSupply.PartNumber;
            }
            else
            {
                this.pnlSuppliesInformation.Controls.Remove(this.lblMagentaText);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynMagentaToner);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynApproxMagentaPagesRemain);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynMagentaPartNo);
            }

            if (this._deviceStatus.SuppliesStatus.YellowSupply != null)
            {
                this.lblDynYellowToner.Text =
                    this._deviceStatus.SuppliesStatus.YellowSupply.PercentRemaining.ToString() + "%";
                this.lblDynYellowToner.AccessibleName =
                    this._deviceStatus.SuppliesStatus.YellowSupply.PercentRemaining.ToString() + "%";
                this.lblDynApproxYellowPagesRemain.Text =
                    this._deviceStatus.SuppliesStatus.YellowSupply.PagesRemaining.ToString();
                this.lblDynApproxYellowPagesRemain.AccessibleName =
                    this._deviceStatus.SuppliesStatus.YellowSupply.PagesRemaining.ToString();
                this.lblDynYellowPartNo.Text = this._suppliesStatus.YellowSupply.PartNumber;
                this.lblDynYellowPartNo.AccessibleName = this._suppliesStatus.YellowSupply.PartNumber;
            }
            else
            {
                this.pnlSuppliesInformation.Controls.Remove(this.lblYellowText);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynYellowToner);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynApproxYellowPagesRemain);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynYellowPartNo);
            }

            if (this._deviceStatus.SuppliesStatus.CyanSupply != null)
            {
                this.lblDynCyanToner.Text =
                    this._deviceStatus.SuppliesStatus.CyanSupply.PercentRemaining.ToString() + "%";
                this.lblDynCyanToner.AccessibleName =
                    this._deviceStatus.SuppliesStatus.CyanSupply.PercentRemaining.ToString() + "%";
                this.lblDynApproxCyanPagesRemain.Text =
                    this._deviceStatus.SuppliesStatus.CyanSupply.PagesRemaining.ToString();
                this.lblDynApproxCyanPagesRemain.AccessibleName =
                    this._deviceStatus.SuppliesStatus.CyanSupply.PagesRemaining.ToString();
                this.lblDynCyanPartNo.Text = this._suppliesStatus.CyanSupply.PartNumber;
                this.lblDynCyanPartNo.AccessibleName = this._suppliesStatus.CyanSupply.PartNumber;
            }
            else
            {
                this.pnlSuppliesInformation.Controls.Remove(this.lblCyanText);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynCyanToner);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynApproxCyanPagesRemain);
                this.pnlSuppliesInformation.Controls.Remove(this.lblDynCyanPartNo);
            }
        }

        /// <summary>
        /// Determine Supplies Details State
        /// </summary>
        private void DetermineSupplyState()
        {
            // State names come from the supplies page, whether or not the device status page
            // reports that color. The raw SuppliesStatus number is cast to the private enum by
            // position, so 0 maps to its first member and 10 to its last.
            if (this._suppliesStatus.BlackSupply != null)
            {
                this.WriteSupplyName(CartridgeTypes.BlackCartridge,
                    (SuppliesStatusStates)this._suppliesStatus.BlackSupply.SuppliesStatus, this._resourceMgr);
            }

            if (this._suppliesStatus.MagentaSupply != null)
            {
                this.WriteSupplyName(CartridgeTypes.MagentaCartridge,
                    (SuppliesStatusStates)this._suppliesStatus.MagentaSupply.SuppliesStatus, this._resourceMgr);
            }

            if (this._suppliesStatus.YellowSupply != null)
            {
                this.WriteSupplyName(CartridgeTypes.YellowCartridge,
                    (SuppliesStatusStates)this._suppliesStatus.YellowSupply.SuppliesStatus, this._resourceMgr);
            }

            if (this._suppliesStatus.CyanSupply != null)
            {
                this.WriteSupplyName(CartridgeTypes.CyanCartridge,
                    (SuppliesStatusStates)this._suppliesStatus.CyanSupply.SuppliesStatus, this._resourceMgr);
            }
        }

        /// <summary>
        /// Based on the state returned from the printer write Device State.
        /// </summary>
        private void WriteSupplyName(CartridgeTypes cartridge, SuppliesStatusStates supplyState, StringFactory sf)
        {
            // Every handler writes the color's name label, and all but the authentic one also set
            // a tooltip. Used and UsedEOL share one handler. A number outside 0 to 10, such as 42,
            // matches no named case and falls to default, so it is shown the same as SupplyUnknown
            // (5).
            switch (supplyState)
            {
                case SuppliesStatusStates.AuthenticHPSupply:
                    Authentic_HP_Supply(cartridge, sf);
                    break;
                case SuppliesStatusStates.SupplyWrong:
                    Supply_Wrong(cartridge, sf);
                    break;
                case SuppliesStatusStates.SupplyMissing:
                    Supply_Missing(cartridge, sf);
                    break;
                case SuppliesStatusStates.BadELabel:
                    Bad_E_Label(cartridge, sf);
                    break;
                case SuppliesStatusStates.MissingELabel:
                    Missing_E_Label(cartridge, sf);
                    break;
                case SuppliesStatusStates.NonHPSupply:
                    Non_HP_Supply(cartridge, sf);
                    break;
                case SuppliesStatusStates.Used:
                case SuppliesStatusStates.UsedEOL:
                    Used_Supply(cartridge, sf);
                    break;
                case SuppliesStatusStates.NotDesignedFor:
                    NotDesignedFor_Supply(cartridge, sf);
                    break;
                case SuppliesStatusStates.Incompatible:
                    Incompatible_Supply(cartridge, sf);
                    break;
                case SuppliesStatusStates.SupplyUnknown:
                default:
                    Supply_Unknown(cartridge, sf);
                    break;
            }
        }

        /// <summary>
        /// Genuine supply
        /// </summary>
        private void Authentic_HP_Supply(CartridgeTypes cartridge, StringFactory sf)
        {
            // Only the name label is written here; the tooltip is left as SetCartridgeGasGauges
            // set it, which is the out-of-toner text.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    break;
            }
            return;
        }

        /// <summary>
        /// Supply_Wrong
        /// </summary>
        private void Supply_Wrong(CartridgeTypes cartridge, StringFactory sf)
        {
            // The only caller passes _resourceMgr as sf, so mixing sf and _resourceMgr in these
            // handlers reads from the same factory. Here all four colors share the wrong-slot
            // tooltip key, and the name stays the plain color cartridge text.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Cartridge_In_Wrong_Slot2"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Cartridge_In_Wrong_Slot2"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Cartridge_In_Wrong_Slot2"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Cartridge_In_Wrong_Slot2"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Supply_Missing
        /// </summary>
        private void Supply_Missing(CartridgeTypes cartridge, StringFactory sf)
        {
            // Unlike the other handlers, each color gets its own install-cartridge tooltip key.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Install_Black_Cartridge"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Install_Magenta_Cartridge"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Install_Yellow_Cartridge"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Install_Cyan_Cartridge"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Bad E label
        /// </summary>
        private void Bad_E_Label(CartridgeTypes cartridge, StringFactory sf)
        {
            // Every color shares the same supply memory error tooltip key; the name label keeps
            // the plain color text.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Error2"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Error2"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Error2"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Error2"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Missing E label
        /// </summary>
        private void Missing_E_Label(CartridgeTypes cartridge, StringFactory sf)
        {
            // Every color shares the same missing supply memory tooltip key; the name label keeps
            // the plain color text.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Missing2"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Missing2"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Missing2"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Supply_Memory_Missing2"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Incompatible_Supply
        /// </summary>
        private void Incompatible_Supply(CartridgeTypes cartridge, StringFactory sf)
        {
            // Every color shares the same incompatible-cartridge tooltip key; the name label keeps
            // the plain color text.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Supply_Cartridge_Incompatible2"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Supply_Cartridge_Incompatible2"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Supply_Cartridge_Incompatible2"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Supply_Cartridge_Incompatible2"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Non-genuine supply detected.
        /// </summary>
        private void Non_HP_Supply(CartridgeTypes cartridge, StringFactory sf)
        {
            // This is the only handler that changes the name label away from the plain color text,
            // to a per-color non-genuine cartridge text; the tooltip is one warranty note key
            // shared by all colors.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_NonHPBlackCartridgeDetected");
                    this.lblBlackText.AccessibleName = sf.GetString("res_NonHPBlackCartridgeDetected");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Warranty_Detect_Note_spr04"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_NonHPMagentaCartridgeDetected");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_NonHPMagentaCartridgeDetected");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Warranty_Detect_Note_spr04"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_NonHPYellowCartridgeDetected");
                    this.lblYellowText.AccessibleName = sf.GetString("res_NonHPYellowCartridgeDetected");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Warranty_Detect_Note_spr04"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_NonHPCyanCartridgeDetected");
                    this.lblCyanText.AccessibleName = sf.GetString("res_NonHPCyanCartridgeDetected");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Warranty_Detect_Note_spr04"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Used_Supply
        /// </summary>
        private void Used_Supply(CartridgeTypes cartridge, StringFactory sf)
        {
            // Reached for both Used and UsedEOL; every color gets the same used-supply tooltip
            // key.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Used_Description"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Used_Description"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Used_Description"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Used_Description"));
                    break;
            }

            return;
        }

        /// <summary>
        /// For supplies, it says the supply is not designed for this printer.
        /// </summary>
        private void NotDesignedFor_Supply(CartridgeTypes cartridge, StringFactory sf)
        {
            // Every color shares the same not-designed-for-this-printer tooltip key.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_NotDesignedForPrinter"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_NotDesignedForPrinter"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_NotDesignedForPrinter"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_NotDesignedForPrinter"));
                    break;
            }

            return;
        }

        /// <summary>
        /// For supplies, it says unknown.
        /// </summary>
        private void Supply_Unknown(CartridgeTypes cartridge, StringFactory sf)
        {
            // Handles SupplyUnknown and any state number that matches no other case; every color
            // gets the same unknown tooltip key.
            switch (cartridge)
            {
                case CartridgeTypes.BlackCartridge:
                    this.lblBlackText.Text = sf.GetString("res_black_print_cartridge");
                    this.lblBlackText.AccessibleName = sf.GetString("res_black_print_cartridge");
                    this.SetBlackIconToolTip(_resourceMgr.GetString("res_Unknown_Description"));
                    break;
                case CartridgeTypes.MagentaCartridge:
                    this.lblMagentaText.Text = sf.GetString("res_magenta_print_cartridge");
                    this.lblMagentaText.AccessibleName = sf.GetString("res_magenta_print_cartridge");
                    this.SetMagentaIconToolTip(_resourceMgr.GetString("res_Unknown_Description"));
                    break;
                case CartridgeTypes.YellowCartridge:
                    this.lblYellowText.Text = sf.GetString("res_yellow_print_cartridge");
                    this.lblYellowText.AccessibleName = sf.GetString("res_yellow_print_cartridge");
                    this.SetYellowIconToolTip(_resourceMgr.GetString("res_Unknown_Description"));
                    break;
                case CartridgeTypes.CyanCartridge:
                    this.lblCyanText.Text = sf.GetString("res_cyan_print_cartridge");
                    this.lblCyanText.AccessibleName = sf.GetString("res_cyan_print_cartridge");
                    this.SetCyanIconToolTip(_resourceMgr.GetString("res_Unknown_Description"));
                    break;
            }

            return;
        }

        /// <summary>
        /// Set the yellow cartridge tooltip.
        /// </summary>
        private void SetYellowIconToolTip(string toolTipString)
        {
            // The table icon and the gauge icon get the same text, so hovering over either one
            // shows the same message. The other three setters work the same way for their colors.
            this._controlToolTip.SetToolTip(this.lblYellowStatusImageInfo, toolTipString);
            this._controlToolTip.SetToolTip(this.lblYellowStatusImageBar, toolTipString);
        }

        /// <summary>
        /// Set the cyan cartridge tooltip.
        /// </summary>
        private void SetCyanIconToolTip(string toolTipString)
        {
            this._controlToolTip.SetToolTip(this.lblCyanStatusImageInfo, toolTipString);
            this._controlToolTip.SetToolTip(this.lblCyanStatusImageBar, toolTipString);
        }

        /// <summary>
        /// Set the black cartridge tooltip.
        /// </summary>
        private void SetBlackIconToolTip(string toolTipString)
        {
            this._controlToolTip.SetToolTip(this.lblBlackStatusImageInfo, toolTipString);
            this._controlToolTip.SetToolTip(this.lblBlackStatusImageBar, toolTipString);
        }

        /// <summary>
        /// Set the magenta cartridge tooltip.
        /// </summary>
        private void SetMagentaIconToolTip(string toolTipString)
        {
            this._controlToolTip.SetToolTip(this.lblMagentaStatusImageInfo, toolTipString);
            this._controlToolTip.SetToolTip(this.lblMagentaStatusImageBar, toolTipString);
        }

        /// <summary>
        /// Determines the cartridge status icon to display
        /// </summary>
        /// <param name="percent">The percentage remaining</param>
        /// <param name="supplyState">the status id of the supply requested</param>
        private int SetIconImageIndex(decimal percent, SuppliesStatusStates supplyState)
        {
            // Index 1 is used for any nonzero percentage, whatever the state. At exactly zero it
            // becomes 2, except that Used and UsedEOL go back to 1. For example, 15 percent with
            // any state gives 1, 0 percent with Incompatible gives 2, and 0 percent with Used
            // gives 1.
            int imageIndex = 1;

            if (percent == 0)
            {
                imageIndex = 2;

                switch (supplyState)
                {
                    case SuppliesStatusStates.Used:
                    case SuppliesStatusStates.UsedEOL:
                        imageIndex = 1;
                        break;

                    case SuppliesStatusStates.AuthenticHPSupply:
                    case SuppliesStatusStates.SupplyWrong:
                    case SuppliesStatusStates.SupplyMissing:
                    case SuppliesStatusStates.BadELabel:
                    case SuppliesStatusStates.MissingELabel:
                    case SuppliesStatusStates.SupplyUnknown:
                    case SuppliesStatusStates.NonHPSupply:
                    case SuppliesStatusStates.NotDesignedFor:
                    case SuppliesStatusStates.Incompatible:
                    default:

                        // Every other listed state, and any value not listed, keeps index 2.
                        break;
                }
            }

            return imageIndex;
        }

        /// <summary>
        /// Draw Exclamation Mark next to the gas gauge.
        /// </summary>
        private void DrawStatusIcons()
        {
            // Icons are shown when the supplies page marks the color low or the percentage is
            // exactly zero, and hidden otherwise; hidden labels keep whatever tooltip they had.
            // The supplies page entry is read without a null check, so it must exist whenever the
            // device status page reports the color.
            if (this._deviceStatus.SuppliesStatus.BlackSupply != null)
            {
                decimal percentRemaining = this._deviceStatus.SuppliesStatus.BlackSupply.PercentRemaining;

                if (this._suppliesStatus.BlackSupply.LowReached || percentRemaining == 0)
                {
                    this.lblBlackStatusImageInfo.Show();
                    this.lblBlackStatusImageBar.Show();
                    // The chained assignment gives both labels the same index from a single
                    // SetIconImageIndex call.
                    this.lblBlackStatusImageBar.ImageIndex =
                        this.lblBlackStatusImageInfo.ImageIndex = SetIconImageIndex(percentRemaining,
                        (SuppliesStatusStates)this._suppliesStatus.BlackSupply.SuppliesStatus);

                    // At zero percent the earlier out-of-toner or state tooltip is kept; only a
                    // low but nonzero level switches to the low-cartridge text. For example, 8
                    // percent with LowReached shows the low text, while 0 percent keeps the
                    // previous one.
                    if (percentRemaining > 0)
                    {
                        this.SetBlackIconToolTip(_resourceMgr.GetString("res_black_cartridge_low"));
                    }
                }
                else
                {
                    // Hiding here matters on a refresh, because an earlier load may have shown
                    // these icons.
                    this.lblBlackStatusImageInfo.Hide();
                    this.lblBlackStatusImageBar.Hide();
                }
            }

            // Magenta follows the same show, index and tooltip rules as black.
            if (this._deviceStatus.SuppliesStatus.MagentaSupply != null)
            {
                decimal percentRemaining = this._deviceStatus.SuppliesStatus.MagentaSupply.PercentRemaining;

                if (this._suppliesStatus.MagentaSupply.LowReached || percentRemaining == 0)
                {
                    this.lblMagentaStatusImageInfo.Show();
                    this.lblMagentaStatusImageBar.Show();
                    this.lblMagentaStatusImageBar.ImageIndex =
                        this.lblMagentaStatusImageInfo.ImageIndex = SetIconImageIndex(percentRemaining,
                        (SuppliesStatusStates)this._suppliesStatus.MagentaSupply.SuppliesStatus);

                    if (percentRemaining > 0)
                    {
                        this.SetMagentaIconToolTip(_resourceMgr.GetString("res_magenta_cartridge_low"));
                    }
                }
                else
                {
                    this.lblMagentaStatusImageInfo.Hide();
                    this.lblMagentaStatusImageBar.Hide();
                }
            }

            // Yellow follows the same show, index and tooltip rules as black.
            if (this._deviceStatus.SuppliesStatus.YellowSupply != null)
            {
                decimal percentRemaining = this._deviceStatus.SuppliesStatus.YellowSupply.PercentRemaining;

                if (this._suppliesStatus.YellowSupply.LowReached || percentRemaining == 0)
                {
                    this.lblYellowStatusImageInfo.Show();
                    this.lblYellowStatusImageBar.Show();
                    this.lblYellowStatusImageBar.ImageIndex =
                        this.lblYellowStatusImageInfo.ImageIndex = SetIconImageIndex(percentRemaining,
                        (SuppliesStatusStates)this._suppliesStatus.YellowSupply.SuppliesStatus);

                    if (percentRemaining > 0)
                    {
                        this.SetYellowIconToolTip(_resourceMgr.GetString("res_yellow_cartridge_low"));
                    }
                }
                else
                {
                    this.lblYellowStatusImageInfo.Hide();
                    this.lblYellowStatusImageBar.Hide();
                }
            }

            // Cyan follows the same show, index and tooltip rules as black.
            if (this._deviceStatus.SuppliesStatus.CyanSupply != null)
            {
                decimal percentRemaining = this._deviceStatus.SuppliesStatus.CyanSupply.PercentRemaining;

                if (this._suppliesStatus.CyanSupply.LowReached || percentRemaining == 0)
                {
                    this.lblCyanStatusImageInfo.Show();
                    this.lblCyanStatusImageBar.Show();
                    this.lblCyanStatusImageBar.ImageIndex =
                        this.lblCyanStatusImageInfo.ImageIndex = SetIconImageIndex(percentRemaining,
                        (SuppliesStatusStates)this._suppliesStatus.CyanSupply.SuppliesStatus);

                    if (percentRemaining > 0)
                    {
                        this.SetCyanIconToolTip(_resourceMgr.GetString("res_cyan_cartridge_low"));
                    }
                }
                else
                {
                    this.lblCyanStatusImageInfo.Hide();
                    this.lblCyanStatusImageBar.Hide();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns imageList and printForm, so disposing it releases them; base.Dispose
            // runs whether or not disposing is true.
            if( disposing )
                if (components != null) 
                {
                    components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceStatusControl));
            this.mainPanel = new RTLPanel();
            this.pnlSuppliesInformation = new RTLPanel();
            this.lblDynBlackPartNo = new System.Windows.Forms.Label();
            this.lblBlackText = new System.Windows.Forms.Label();
            this.lblDynBlackToner = new System.Windows.Forms.Label();
            this.lblDynApproxBlackPagesRemain = new System.Windows.Forms.Label();
            this.lblDynMagentaToner = new System.Windows.Forms.Label();
            this.lblMagentaText = new System.Windows.Forms.Label();
            this.lblDynMagentaPartNo = new System.Windows.Forms.Label();
            this.lblDynApproxMagentaPagesRemain = new System.Windows.Forms.Label();
            this.lblCyanStatusImageInfo = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblPagesRemainingMsg = new System.Windows.Forms.Label();
            this.lblEstimateOnlyMsg = new System.Windows.Forms.Label();
            this.pnlSuppliesInfoTitle = new System.Windows.Forms.Panel();
            this.lblSuppliesInfo = new System.Windows.Forms.Label();
            this.pnlGasGaugeSeparator = new RTLPanel();
            this.lblMagentaStatusImageBar = new System.Windows.Forms.Label();
            this.lblBlackStatusImageBar = new System.Windows.Forms.Label();
            this.lblCyanStatusImageBar = new System.Windows.Forms.Label();
            this.lblYellowStatusImageBar = new System.Windows.Forms.Label();
            this.lblPartNo = new System.Windows.Forms.Label();
            this.lblDynYellowPartNo = new System.Windows.Forms.Label();
            this.lblPercentRemaining = new System.Windows.Forms.Label();
            this.lblColorHeader = new System.Windows.Forms.Label();
            this.lblDynYellowToner = new System.Windows.Forms.Label();
            this.lblYellowText = new System.Windows.Forms.Label();
            this.lblApproxPagesRemain = new System.Windows.Forms.Label();
            this.lblDynApproxYellowPagesRemain = new System.Windows.Forms.Label();
            this.lblYellowStatusImageInfo = new System.Windows.Forms.Label();
            this.lblDynCyanPartNo = new System.Windows.Forms.Label();
            this.lblDynApproxCyanPagesRemain = new System.Windows.Forms.Label();
            this.lblDynCyanToner = new System.Windows.Forms.Label();
            this.lblCyanText = new System.Windows.Forms.Label();
            this.lblMagentaStatusImageInfo = new System.Windows.Forms.Label();
            this.lblBlackStatusImageInfo = new System.Windows.Forms.Label();
            this.pnlSuppliesStatusData = new RTLPanel();
            this.pnlGasGauges = new RTLPanel();
            this.pnlYellow = new System.Windows.Forms.Panel();
            this.pnlYellowBorder = new System.Windows.Forms.Panel();
            this.lblYellow = new System.Windows.Forms.Label();
            this.pnlMagenta = new System.Windows.Forms.Panel();
            this.pnlMagentaBorder = new System.Windows.Forms.Panel();
            this.lblMagenta = new System.Windows.Forms.Label();
            this.pnlCyan = new System.Windows.Forms.Panel();
            this.pnlCyanBorder = new System.Windows.Forms.Panel();
            this.lblCyan = new System.Windows.Forms.Label();
            this.pnlBlack = new System.Windows.Forms.Panel();
            this.pnlBlackBorder = new System.Windows.Forms.Panel();
            this.blackCartridgeLabel = new System.Windows.Forms.Label();
            this.pnlGasGaugeImage = new System.Windows.Forms.Panel();
            this.imgGasGauge = new System.Windows.Forms.PictureBox();
            this.pnlSuppliesStatusSeparator = new System.Windows.Forms.Panel();
            this.pnlSuppliesStatus = new System.Windows.Forms.Panel();
            this.suppliesStatusLabel = new System.Windows.Forms.Label();
            this.pnlDeviceStatus = new RTLPanel();
            this.picturePrinterImage = new System.Windows.Forms.PictureBox();
            this.lblDriverName = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.pnlStatusMessages = new RTLPanel();
            this.lblStatusMsg3 = new System.Windows.Forms.Label();
            this.lblStatusMsg2 = new System.Windows.Forms.Label();
            this.lblStatusMsg1 = new System.Windows.Forms.Label();
            this.productInfoTextPanel = new System.Windows.Forms.Panel();
            this.productInfoLabelPanel = new System.Windows.Forms.Panel();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel.SuspendLayout();
            this.pnlSuppliesInformation.SuspendLayout();
            this.pnlSuppliesInfoTitle.SuspendLayout();
            this.pnlGasGaugeSeparator.SuspendLayout();
            this.pnlSuppliesStatusData.SuspendLayout();
            this.pnlGasGauges.SuspendLayout();
            this.pnlYellow.SuspendLayout();
            this.pnlYellowBorder.SuspendLayout();
            this.pnlMagenta.SuspendLayout();
            this.pnlMagentaBorder.SuspendLayout();
            this.pnlCyan.SuspendLayout();
            this.pnlCyanBorder.SuspendLayout();
            this.pnlBlack.SuspendLayout();
            this.pnlBlackBorder.SuspendLayout();
            this.pnlGasGaugeImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgGasGauge)).BeginInit();
            this.pnlSuppliesStatus.SuspendLayout();
            this.pnlDeviceStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePrinterImage)).BeginInit();
            this.pnlStatusMessages.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlSuppliesInformation);
            this.mainPanel.Controls.Add(this.pnlSuppliesStatusData);
            this.mainPanel.Controls.Add(this.pnlSuppliesStatus);
            this.mainPanel.Controls.Add(this.pnlDeviceStatus);
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlSuppliesInformation
            // 
            this.pnlSuppliesInformation.BackColor = System.Drawing.Color.White;
            this.pnlSuppliesInformation.Controls.Add(this.lblDynBlackPartNo);
            this.pnlSuppliesInformation.Controls.Add(this.lblBlackText);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynBlackToner);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynApproxBlackPagesRemain);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynMagentaToner);
            this.pnlSuppliesInformation.Controls.Add(this.lblMagentaText);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynMagentaPartNo);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynApproxMagentaPagesRemain);
            this.pnlSuppliesInformation.Controls.Add(this.lblCyanStatusImageInfo);
            this.pnlSuppliesInformation.Controls.Add(this.lblPagesRemainingMsg);
            this.pnlSuppliesInformation.Controls.Add(this.lblEstimateOnlyMsg);
            this.pnlSuppliesInformation.Controls.Add(this.pnlSuppliesInfoTitle);
            this.pnlSuppliesInformation.Controls.Add(this.pnlGasGaugeSeparator);
            this.pnlSuppliesInformation.Controls.Add(this.lblPartNo);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynYellowPartNo);
            this.pnlSuppliesInformation.Controls.Add(this.lblPercentRemaining);
            this.pnlSuppliesInformation.Controls.Add(this.lblColorHeader);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynYellowToner);
            this.pnlSuppliesInformation.Controls.Add(this.lblYellowText);
            this.pnlSuppliesInformation.Controls.Add(this.lblApproxPagesRemain);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynApproxYellowPagesRemain);
            this.pnlSuppliesInformation.Controls.Add(this.lblYellowStatusImageInfo);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynCyanPartNo);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynApproxCyanPagesRemain);
            this.pnlSuppliesInformation.Controls.Add(this.lblDynCyanToner);
            this.pnlSuppliesInformation.Controls.Add(this.lblCyanText);
            this.pnlSuppliesInformation.Controls.Add(this.lblMagentaStatusImageInfo);
            this.pnlSuppliesInformation.Controls.Add(this.lblBlackStatusImageInfo);
            resources.ApplyResources(this.pnlSuppliesInformation, "pnlSuppliesInformation");
            this.pnlSuppliesInformation.Name = "pnlSuppliesInformation";
            // 
            // lblDynBlackPartNo
            // 
            this.lblDynBlackPartNo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynBlackPartNo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynBlackPartNo, "lblDynBlackPartNo");
            this.lblDynBlackPartNo.Name = "lblDynBlackPartNo";
            // 
            // lblBlackText
            // 
            this.lblBlackText.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblBlackText.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblBlackText, "lblBlackText");
            this.lblBlackText.Name = "lblBlackText";
            // 
            // lblDynBlackToner
            // 
            this.lblDynBlackToner.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynBlackToner.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynBlackToner, "lblDynBlackToner");
            this.lblDynBlackToner.Name = "lblDynBlackToner";
            // 
            // lblDynApproxBlackPagesRemain
            // 
            this.lblDynApproxBlackPagesRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynApproxBlackPagesRemain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynApproxBlackPagesRemain, "lblDynApproxBlackPagesRemain");
            this.lblDynApproxBlackPagesRemain.Name = "lblDynApproxBlackPagesRemain";
            // 
            // lblDynMagentaToner
            // 
            this.lblDynMagentaToner.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynMagentaToner.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynMagentaToner, "lblDynMagentaToner");
            this.lblDynMagentaToner.Name = "lblDynMagentaToner";
            // 
            // lblMagentaText
            // 
            this.lblMagentaText.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblMagentaText.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblMagentaText, "lblMagentaText");
            this.lblMagentaText.Name = "lblMagentaText";
            // 
            // lblDynMagentaPartNo
            // 
            this.lblDynMagentaPartNo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynMagentaPartNo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynMagentaPartNo, "lblDynMagentaPartNo");
            this.lblDynMagentaPartNo.Name = "lblDynMagentaPartNo";
            // 
            // lblDynApproxMagentaPagesRemain
            // 
            this.lblDynApproxMagentaPagesRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynApproxMagentaPagesRemain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynApproxMagentaPagesRemain, "lblDynApproxMagentaPagesRemain");
            this.lblDynApproxMagentaPagesRemain.Name = "lblDynApproxMagentaPagesRemain";
            // 
            // lblCyanStatusImageInfo
            // 
            this.lblCyanStatusImageInfo.BackColor = System.Drawing.Color.White;
            this.lblCyanStatusImageInfo.ImageList = this.imageList;
            resources.ApplyResources(this.lblCyanStatusImageInfo, "lblCyanStatusImageInfo");
            this.lblCyanStatusImageInfo.Name = "lblCyanStatusImageInfo";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            // 
            // lblPagesRemainingMsg
            // 
            this.lblPagesRemainingMsg.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPagesRemainingMsg, "lblPagesRemainingMsg");
            this.lblPagesRemainingMsg.Name = "lblPagesRemainingMsg";
            // 
            // lblEstimateOnlyMsg
            // 
            this.lblEstimateOnlyMsg.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblEstimateOnlyMsg, "lblEstimateOnlyMsg");
            this.lblEstimateOnlyMsg.Name = "lblEstimateOnlyMsg";
            // 
            // pnlSuppliesInfoTitle
            // 
            this.pnlSuppliesInfoTitle.BackColor = System.Drawing.Color.White;
            this.pnlSuppliesInfoTitle.Controls.Add(this.lblSuppliesInfo);
            resources.ApplyResources(this.pnlSuppliesInfoTitle, "pnlSuppliesInfoTitle");
            this.pnlSuppliesInfoTitle.Name = "pnlSuppliesInfoTitle";
            // 
            // lblSuppliesInfo
            // 
            this.lblSuppliesInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblSuppliesInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
            resources.ApplyResources(this.lblSuppliesInfo, "lblSuppliesInfo");
            this.lblSuppliesInfo.ForeColor = System.Drawing.Color.White;
            this.lblSuppliesInfo.Name = "lblSuppliesInfo";
            // 
            // pnlGasGaugeSeparator
            // 
            this.pnlGasGaugeSeparator.BackColor = System.Drawing.Color.White;
            this.pnlGasGaugeSeparator.Controls.Add(this.lblMagentaStatusImageBar);
            this.pnlGasGaugeSeparator.Controls.Add(this.lblBlackStatusImageBar);
            this.pnlGasGaugeSeparator.Controls.Add(this.lblCyanStatusImageBar);
            this.pnlGasGaugeSeparator.Controls.Add(this.lblYellowStatusImageBar);
            resources.ApplyResources(this.pnlGasGaugeSeparator, "pnlGasGaugeSeparator");
            this.pnlGasGaugeSeparator.Name = "pnlGasGaugeSeparator";
            // 
            // lblMagentaStatusImageBar
            // 
            this.lblMagentaStatusImageBar.ImageList = this.imageList;
            resources.ApplyResources(this.lblMagentaStatusImageBar, "lblMagentaStatusImageBar");
            this.lblMagentaStatusImageBar.Name = "lblMagentaStatusImageBar";
            // 
            // lblBlackStatusImageBar
            // 
            this.lblBlackStatusImageBar.ImageList = this.imageList;
            resources.ApplyResources(this.lblBlackStatusImageBar, "lblBlackStatusImageBar");
            this.lblBlackStatusImageBar.Name = "lblBlackStatusImageBar";
            // 
            // lblCyanStatusImageBar
            // 
            this.lblCyanStatusImageBar.ImageList = this.imageList;
            resources.ApplyResources(this.lblCyanStatusImageBar, "lblCyanStatusImageBar");
            this.lblCyanStatusImageBar.Name = "lblCyanStatusImageBar";
            // 
            // lblYellowStatusImageBar
            // 
            this.lblYellowStatusImageBar.ImageList = this.imageList;
            resources.ApplyResources(this.lblYellowStatusImageBar, "lblYellowStatusImageBar");
            this.lblYellowStatusImageBar.Name = "lblYellowStatusImageBar";
            // 
            // lblPartNo
            // 
            this.lblPartNo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblPartNo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPartNo, "lblPartNo");
            this.lblPartNo.Name = "lblPartNo";
            // 
            // lblDynYellowPartNo
            // 
            this.lblDynYellowPartNo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynYellowPartNo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynYellowPartNo, "lblDynYellowPartNo");
            this.lblDynYellowPartNo.Name = "lblDynYellowPartNo";
            // 
            // lblPercentRemaining
            // 
            this.lblPercentRemaining.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblPercentRemaining.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPercentRemaining, "lblPercentRemaining");
            this.lblPercentRemaining.Name = "lblPercentRemaining";
            // 
            // lblColorHeader
            // 
            this.lblColorHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblColorHeader.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblColorHeader, "lblColorHeader");
            this.lblColorHeader.Name = "lblColorHeader";
            // 
            // lblDynYellowToner
            // 
            this.lblDynYellowToner.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynYellowToner.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynYellowToner, "lblDynYellowToner");
            this.lblDynYellowToner.Name = "lblDynYellowToner";
            // 
            // lblYellowText
            // 
            this.lblYellowText.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblYellowText.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblYellowText, "lblYellowText");
            this.lblYellowText.Name = "lblYellowText";
            // 
            // lblApproxPagesRemain
            // 
            this.lblApproxPagesRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblApproxPagesRemain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblApproxPagesRemain, "lblApproxPagesRemain");
            this.lblApproxPagesRemain.Name = "lblApproxPagesRemain";
            // 
            // lblDynApproxYellowPagesRemain
            // 
            this.lblDynApproxYellowPagesRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynApproxYellowPagesRemain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynApproxYellowPagesRemain, "lblDynApproxYellowPagesRemain");
            this.lblDynApproxYellowPagesRemain.Name = "lblDynApproxYellowPagesRemain";
            // 
            // lblYellowStatusImageInfo
            // 
            this.lblYellowStatusImageInfo.BackColor = System.Drawing.Color.White;
            this.lblYellowStatusImageInfo.ImageList = this.imageList;
            resources.ApplyResources(this.lblYellowStatusImageInfo, "lblYellowStatusImageInfo");
            this.lblYellowStatusImageInfo.Name = "lblYellowStatusImageInfo";
            // 
            // lblDynCyanPartNo
            // 
            this.lblDynCyanPartNo.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynCyanPartNo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynCyanPartNo, "lblDynCyanPartNo");
            this.lblDynCyanPartNo.Name = "lblDynCyanPartNo";
            // 
            // lblDynApproxCyanPagesRemain
            // 
            this.lblDynApproxCyanPagesRemain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynApproxCyanPagesRemain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynApproxCyanPagesRemain, "lblDynApproxCyanPagesRemain");
            this.lblDynApproxCyanPagesRemain.Name = "lblDynApproxCyanPagesRemain";
            // 
            // lblDynCyanToner
            // 
            this.lblDynCyanToner.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblDynCyanToner.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDynCyanToner, "lblDynCyanToner");
            this.lblDynCyanToner.Name = "lblDynCyanToner";
            // 
            // lblCyanText
            // 
            this.lblCyanText.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblCyanText.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblCyanText, "lblCyanText");
            this.lblCyanText.Name = "lblCyanText";
            // 
            // lblMagentaStatusImageInfo
            // 
            this.lblMagentaStatusImageInfo.BackColor = System.Drawing.Color.White;
            this.lblMagentaStatusImageInfo.ImageList = this.imageList;
            resources.ApplyResources(this.lblMagentaStatusImageInfo, "lblMagentaStatusImageInfo");
            this.lblMagentaStatusImageInfo.Name = "lblMagentaStatusImageInfo";
            // 
            // lblBlackStatusImageInfo
            // 
            this.lblBlackStatusImageInfo.BackColor = System.Drawing.Color.White;
            this.lblBlackStatusImageInfo.ImageList = this.imageList;
            resources.ApplyResources(this.lblBlackStatusImageInfo, "lblBlackStatusImageInfo");
            this.lblBlackStatusImageInfo.Name = "lblBlackStatusImageInfo";
            // 
            // pnlSuppliesStatusData
            // 
            this.pnlSuppliesStatusData.Controls.Add(this.pnlGasGauges);
            this.pnlSuppliesStatusData.Controls.Add(this.pnlGasGaugeImage);
            this.pnlSuppliesStatusData.Controls.Add(this.pnlSuppliesStatusSeparator);
            resources.ApplyResources(this.pnlSuppliesStatusData, "pnlSuppliesStatusData");
            this.pnlSuppliesStatusData.Name = "pnlSuppliesStatusData";
            // 
            // pnlGasGauges
            // 
            this.pnlGasGauges.Controls.Add(this.pnlYellow);
            this.pnlGasGauges.Controls.Add(this.pnlMagenta);
            this.pnlGasGauges.Controls.Add(this.pnlCyan);
            this.pnlGasGauges.Controls.Add(this.pnlBlack);
            resources.ApplyResources(this.pnlGasGauges, "pnlGasGauges");
            this.pnlGasGauges.Name = "pnlGasGauges";
            // 
            // pnlYellow
            // 
            this.pnlYellow.Controls.Add(this.pnlYellowBorder);
            resources.ApplyResources(this.pnlYellow, "pnlYellow");
            this.pnlYellow.Name = "pnlYellow";
            // 
            // pnlYellowBorder
            // 
            this.pnlYellowBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlYellowBorder.Controls.Add(this.lblYellow);
            resources.ApplyResources(this.pnlYellowBorder, "pnlYellowBorder");
            this.pnlYellowBorder.Name = "pnlYellowBorder";
            // 
            // lblYellow
            // 
            this.lblYellow.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.lblYellow.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.lblYellow, "lblYellow");
            this.lblYellow.ForeColor = System.Drawing.Color.Transparent;
            this.lblYellow.Name = "lblYellow";
            // 
            // pnlMagenta
            // 
            this.pnlMagenta.Controls.Add(this.pnlMagentaBorder);
            resources.ApplyResources(this.pnlMagenta, "pnlMagenta");
            this.pnlMagenta.Name = "pnlMagenta";
            // 
            // pnlMagentaBorder
            // 
            this.pnlMagentaBorder.BackColor = System.Drawing.Color.White;
            this.pnlMagentaBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMagentaBorder.Controls.Add(this.lblMagenta);
            resources.ApplyResources(this.pnlMagentaBorder, "pnlMagentaBorder");
            this.pnlMagentaBorder.Name = "pnlMagentaBorder";
            // 
            // lblMagenta
            // 
            this.lblMagenta.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.lblMagenta.BackColor = System.Drawing.Color.Magenta;
            resources.ApplyResources(this.lblMagenta, "lblMagenta");
            this.lblMagenta.ForeColor = System.Drawing.Color.Transparent;
            this.lblMagenta.Name = "lblMagenta";
            // 
            // pnlCyan
            // 
            this.pnlCyan.Controls.Add(this.pnlCyanBorder);
            resources.ApplyResources(this.pnlCyan, "pnlCyan");
            this.pnlCyan.Name = "pnlCyan";
            // 
            // pnlCyanBorder
            // 
            this.pnlCyanBorder.BackColor = System.Drawing.Color.White;
            this.pnlCyanBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCyanBorder.Controls.Add(this.lblCyan);
            resources.ApplyResources(this.pnlCyanBorder, "pnlCyanBorder");
            this.pnlCyanBorder.Name = "pnlCyanBorder";
            // 
            // lblCyan
            // 
            this.lblCyan.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.lblCyan.BackColor = System.Drawing.Color.Cyan;
            resources.ApplyResources(this.lblCyan, "lblCyan");
            this.lblCyan.ForeColor = System.Drawing.Color.Transparent;
            this.lblCyan.Name = "lblCyan";
            // 
            // pnlBlack
            // 
            this.pnlBlack.Controls.Add(this.pnlBlackBorder);
            resources.ApplyResources(this.pnlBlack, "pnlBlack");
            this.pnlBlack.Name = "pnlBlack";
            // 
            // pnlBlackBorder
            // 
            this.pnlBlackBorder.BackColor = System.Drawing.Color.White;
            this.pnlBlackBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBlackBorder.Controls.Add(this.blackCartridgeLabel);
            resources.ApplyResources(this.pnlBlackBorder, "pnlBlackBorder");
            this.pnlBlackBorder.Name = "pnlBlackBorder";
            // 
            // blackCartridgeLabel
            // 
            this.blackCartridgeLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.blackCartridgeLabel.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.blackCartridgeLabel, "blackCartridgeLabel");
            this.blackCartridgeLabel.ForeColor = System.Drawing.Color.Transparent;
            this.blackCartridgeLabel.Name = "blackCartridgeLabel";
            // 
            // pnlGasGaugeImage
            // 
            this.pnlGasGaugeImage.Controls.Add(this.imgGasGauge);
            resources.ApplyResources(this.pnlGasGaugeImage, "pnlGasGaugeImage");
            this.pnlGasGaugeImage.Name = "pnlGasGaugeImage";
            // 
            // imgGasGauge
            // 
            this.imgGasGauge.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.imgGasGauge.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.imgGasGauge, "imgGasGauge");
            this.imgGasGauge.Name = "imgGasGauge";
            this.imgGasGauge.TabStop = false;
            // 
            // pnlSuppliesStatusSeparator
            // 
            resources.ApplyResources(this.pnlSuppliesStatusSeparator, "pnlSuppliesStatusSeparator");
            this.pnlSuppliesStatusSeparator.Name = "pnlSuppliesStatusSeparator";
            // 
            // pnlSuppliesStatus
            // 
            this.pnlSuppliesStatus.Controls.Add(this.suppliesStatusLabel);
            resources.ApplyResources(this.pnlSuppliesStatus, "pnlSuppliesStatus");
            this.pnlSuppliesStatus.Name = "pnlSuppliesStatus";
            // 
            // suppliesStatusLabel
            // 
            this.suppliesStatusLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.suppliesStatusLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
            resources.ApplyResources(this.suppliesStatusLabel, "suppliesStatusLabel");
            this.suppliesStatusLabel.ForeColor = System.Drawing.Color.White;
            this.suppliesStatusLabel.Name = "suppliesStatusLabel";
            // 
            // pnlDeviceStatus
            // 
            this.pnlDeviceStatus.Controls.Add(this.picturePrinterImage);
            this.pnlDeviceStatus.Controls.Add(this.lblDriverName);
            this.pnlDeviceStatus.Controls.Add(this.statusLabel);
            this.pnlDeviceStatus.Controls.Add(this.pnlStatusMessages);
            resources.ApplyResources(this.pnlDeviceStatus, "pnlDeviceStatus");
            this.pnlDeviceStatus.Name = "pnlDeviceStatus";
            // 
            // picturePrinterImage
            // 
            this.picturePrinterImage.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            resources.ApplyResources(this.picturePrinterImage, "picturePrinterImage");
            this.picturePrinterImage.Name = "picturePrinterImage";
            this.picturePrinterImage.TabStop = false;
            // 
            // lblDriverName
            // 
            this.lblDriverName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblDriverName, "lblDriverName");
            this.lblDriverName.Name = "lblDriverName";
            // 
            // statusLabel
            // 
            this.statusLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // pnlStatusMessages
            // 
            this.pnlStatusMessages.Controls.Add(this.lblStatusMsg3);
            this.pnlStatusMessages.Controls.Add(this.lblStatusMsg2);
            this.pnlStatusMessages.Controls.Add(this.lblStatusMsg1);
            resources.ApplyResources(this.pnlStatusMessages, "pnlStatusMessages");
            this.pnlStatusMessages.Name = "pnlStatusMessages";
            // 
            // lblStatusMsg3
            // 
            this.lblStatusMsg3.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblStatusMsg3, "lblStatusMsg3");
            this.lblStatusMsg3.Name = "lblStatusMsg3";
            // 
            // lblStatusMsg2
            // 
            this.lblStatusMsg2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblStatusMsg2, "lblStatusMsg2");
            this.lblStatusMsg2.Name = "lblStatusMsg2";
            // 
            // lblStatusMsg1
            // 
            this.lblStatusMsg1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblStatusMsg1, "lblStatusMsg1");
            this.lblStatusMsg1.Name = "lblStatusMsg1";
            // 
            // productInfoTextPanel
            // 
            resources.ApplyResources(this.productInfoTextPanel, "productInfoTextPanel");
            this.productInfoTextPanel.Name = "productInfoTextPanel";
            // 
            // productInfoLabelPanel
            // 
            resources.ApplyResources(this.productInfoLabelPanel, "productInfoLabelPanel");
            this.productInfoLabelPanel.Name = "productInfoLabelPanel";
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            // 
            // printForm
            //
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // DeviceStatusControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.Controls.Add(this.mainPanel);
            this.Name = "DeviceStatusControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.pnlSuppliesInformation.ResumeLayout(false);
            this.pnlSuppliesInfoTitle.ResumeLayout(false);
            this.pnlGasGaugeSeparator.ResumeLayout(false);
            this.pnlSuppliesStatusData.ResumeLayout(false);
            this.pnlGasGauges.ResumeLayout(false);
            this.pnlYellow.ResumeLayout(false);
            this.pnlYellowBorder.ResumeLayout(false);
            this.pnlMagenta.ResumeLayout(false);
            this.pnlMagentaBorder.ResumeLayout(false);
            this.pnlCyan.ResumeLayout(false);
            this.pnlCyanBorder.ResumeLayout(false);
            this.pnlBlack.ResumeLayout(false);
            this.pnlBlackBorder.ResumeLayout(false);
            this.pnlGasGaugeImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgGasGauge)).EndInit();
            this.pnlSuppliesStatus.ResumeLayout(false);
            this.pnlDeviceStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picturePrinterImage)).EndInit();
            this.pnlStatusMessages.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region Print Methods

        /// <summary>
        /// Shows a render of the control and any child controls on the printer
        /// selected by the user. The whole control is displayed, and if the printer
        /// selected cannot fit the entire page on one sheet of paper, then the image is
        /// scaled to fit on one page.
        /// </summary>
        private void PrintDeviceStatusControl()
        {

            // UseEXDialog asks for the newer Windows print dialog layout instead of the older one.
            printDialog.UseEXDialog = true;

            // Nothing is printed when the user cancels the dialog.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
            	// A StandardPrintController sends the pages without the progress dialog that
            	// PrintDocument shows when no controller is set.
            	printForm.PrintController = new System.Drawing.Printing.StandardPrintController();

            	PrintHeader printHeader;

            	//---Print the Header---
            	printHeader = new PrintHeader(_resourceMgr.GetString("res_Device_Status"));

            	// A new header with the localized device status title is built for each print and
            	// attached to printForm.
            	printForm.HeaderContainer = printHeader;

                // The printer and options chosen in the dialog are copied onto printForm, so the
                // job goes where the user chose.
                printForm.PrinterSettings = printDialog.PrinterSettings;

                try
                {
                    // Print exceptions are caught and only written to debug output, so the user
                    // gets no message when printing fails.
                    printForm.Print();
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("DeviceStatusControl.PrintDeviceStatusControl(): {0}", (byte)3, ex.Message);
                }
			}
		}

		#endregion Print Methods

        #region (IPrintablePage) Members

        /// <summary>
        /// Prints the device status page.
        /// </summary>
        public void PrintPage()
        {
            // Entry point for the host's print command; all the work happens in
            // PrintDeviceStatusControl.
            this.PrintDeviceStatusControl();
        }

        #endregion (IPrintablePage) Members

        #region (IRefreshable) Members

        /// <summary>
		/// This is needed to reset some of the controls when this device is selected
		/// (an other devices have been selected in between
		/// </summary>
		public void RefreshSettings()
		{
            // Reloads all data through the same path the constructor uses, so the labels, gauges
            // and icons reflect the device's current pages.
            this.InitializeControls();

            if (_error != null)
			{
                // An error left by the load is shown and logged with the model name. _error goes
                // through int.Parse, so a pending error must be a numeric code; a 404 from the
                // supplies page never gets here because InitializeControls clears it.
                Toolkit.ErrorHandling.ErrorManager.ShowAndLogError(int.Parse(_error), _theDevice.Model);
            }

			return;
		}

        #endregion (IRefreshable) Members

		#region (IPageTimer) Members

		/// <summary>
		/// This runs on the page timer.
		/// </summary>
		public void ProcessPageTimer()
		{
			// The refresh runs only when the device holds a true pageRefresh value; Contains is
			// checked first so the bool cast runs only when the key exists.
			if (_theDevice.Contains("pageRefresh"))
			{
				if ((bool)_theDevice["pageRefresh"])
				{
					this.RefreshSettings();
				}
			}

			return;
		}

		#endregion (IPageTimer) Members

		#region (IDeviceError) Members

		/// <summary>
		/// Checks to see if any errors were found when the page was constructed.
		/// </summary>
		/// <returns>An error string.</returns>
		public string RetrieveError()
		{
			// Null means the last load finished with no pending error, including the case where
			// the supplies page answered 404.
			return _error;
		}

		#endregion (IDeviceError) Members

        #region enumerators

            /// <summary>
            /// Selects which color's labels a handler writes. These values are used only inside
            /// this class, so their numbers carry no meaning outside it.
            /// </summary>
            private enum CartridgeTypes
            {
                BlackCartridge,
                MagentaCartridge,
                YellowCartridge,
                CyanCartridge
            }

            /// <summary>
            /// Raw supply state numbers from the supplies page are cast to this enum, so member
            /// order is the mapping: the first member is 0, SupplyUnknown 5, Used 7, UsedEOL 8 and
            /// Incompatible 10. Reordering or inserting members changes how device values are read.
            /// </summary>
            private enum SuppliesStatusStates
            {
                AuthenticHPSupply,
                SupplyWrong,
                SupplyMissing,
                BadELabel,
                MissingELabel,
                /// <summary>
                /// Value 5; it shares its handler with every number that matches no other member.
                /// </summary>
                SupplyUnknown,
                NonHPSupply,
                /// <summary>
                /// Values 7 and 8 (Used and UsedEOL) share a handler and both give image index 1 at
                /// zero percent.
                /// </summary>
                Used,
                UsedEOL,
                NotDesignedFor,
                Incompatible
            }

        #endregion enumerators
    }
}
