/*
 * A Windows Forms page for viewing and editing one device's alert settings, which it stores as
 * integer values in the registry. InitAlertsConfig binds the control to a device: it takes the
 * localized string source, mirrors the layout for Arabic and Hebrew, writes the captions, and
 * hides the "show alert when" and "show alert as" groups when the device does not report support
 * for them. The Load handler reads the values from the device's registry key plus its friendly
 * name, and the Apply button checks the choices and writes them back. Each checkbox or radio
 * change enables Apply and sets the dirty flag that SwitchToNextPage checks before the page is
 * left. InitAlertsConfig must run before Load, Apply, printing or help, because all of them use
 * the device and string fields it sets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.Globalization;
using System.Threading;

using Toolkit.AppTools;
using Toolkit.FrameworkUI;
using Toolkit.FrameworkTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Tools.Utilities;
using TMGDevelopment.Windows.Forms;
using Microsoft.Win32;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// Summary description for AlertsConfig.
    /// </summary>
    public class AlertsConfigControl : System.Windows.Forms.UserControl, 
        IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupShowAlerts;
        private System.Windows.Forms.RadioButton radioAlertsOff;
        private System.Windows.Forms.RadioButton radioAlertsOn;
        private RTLPanel panelAlerts;

        /// <summary>
        /// Device dictionary that supplies the feature flags, the registry key name, the model and
        /// the friendly name. Only InitAlertsConfig sets it, so the parameterless constructor
        /// leaves it null.
        /// </summary>
        private ClientDevice _theDevice = null;
        private System.Windows.Forms.PrintDialog printDialog;
        private TMGDevelopment.Windows.Forms.PrintForm printForm;
        /// <summary>
        /// Localized string source taken from the device's ViewProcessor. WriteStrings and every
        /// message box read from it.
        /// </summary>
        private StringFactory _resourceMgr = null;

        private RTLPanel mainPanel;
        private OOVButton btnApply;
        private CheckBox checkSupplyWarning;
        private CheckBox checkPrintingError;
        private GroupBox grpAlertsOnOff;
        private GroupBox groupAlertDisplay;
        private CheckBox checkAlertSysTray;
        private CheckBox checkAlertPopup;
        private CheckBox checkAlertDesktop;
        private RTLPanel panelBottom;
        private RTLPanel alertsWhilePrintingOnlyPanel;
        private Label lblAlertsWhilePrintingOnly;
        /// <summary>
        /// Dirty flag. A user edit sets it, and a successful Apply or a Load clears it.
        /// SwitchToNextPage reads it to decide whether to warn.
        /// </summary>
        private bool _isPageChanged = false;
        /// <summary>
        /// Stays false when the device has no such entry, which hides the print-error and cartridge
        /// checkboxes and skips their registry values.
        /// </summary>
        private bool supportsSuppliesWarningAlerts = false;
        /// <summary>
        /// Stays false when the device has no such entry, which hides the popup, tray and desktop
        /// checkboxes and skips their registry values.
        /// </summary>
        private bool supportsAlertsShow = false;
        private Panel panelApplyButton;

        public AlertsConfigControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public AlertsConfigControl(ClientDevice device) : 
            this()
        {
            this.InitAlertsConfig(device);
        }

        public AlertsConfigControl(ClientDevice device, Hashtable startupModules) : 
            this()
        {
            this.InitAlertsConfig(device);
        }

        /// <summary>
        /// Binds the control to a device and adapts the layout to it. Call it before the control
        /// loads, because the Load handler reads _theDevice.
        /// </summary>
        public void InitAlertsConfig(ClientDevice device)
        {
            _theDevice = device;
            _isPageChanged = false;

            // Get the resource string manager
            ViewProcessor viewProc = (ViewProcessor)device["ViewProcessor"];
            _resourceMgr = viewProc.StringFactory;

            // Set RightToLeft in Panels based on current language
            System.Globalization.CultureInfo cultInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Only Arabic and Hebrew UI cultures flip the layout. The panels mirror, and each text
            // control gets RightToLeft on its own.
            if( cultInfo.TwoLetterISOLanguageName.Equals( "ar" ) || cultInfo.TwoLetterISOLanguageName.Equals( "he" ) )
            {
                this.mainPanel.Mirrored = true;
                this.panelAlerts.Mirrored = true;
                this.panelBottom.Mirrored = true;
                this.lblAlertsWhilePrintingOnly.RightToLeft = RightToLeft.Yes;
                this.groupAlertDisplay.RightToLeft = RightToLeft.Yes;
                this.groupShowAlerts.RightToLeft = RightToLeft.Yes;
                this.grpAlertsOnOff.RightToLeft = RightToLeft.Yes;
                this.radioAlertsOff.RightToLeft = RightToLeft.Yes;
                this.radioAlertsOn.RightToLeft = RightToLeft.Yes;
                this.checkAlertDesktop.RightToLeft = RightToLeft.Yes;
                this.checkAlertPopup.RightToLeft = RightToLeft.Yes;
                this.checkAlertSysTray.RightToLeft = RightToLeft.Yes;
                this.btnApply.RightToLeft = RightToLeft.Yes;
            }

            // This call must come after _resourceMgr is assigned, because every caption is looked
            // up through it.
            WriteStrings();

            // Determine if Print/Cartridge warning alert is supported
            if (device.Contains("supportsSuppliesWarningAlerts"))
                supportsSuppliesWarningAlerts = (bool)device["supportsSuppliesWarningAlerts"];

            // Besides hiding the group, this shrinks panelAlerts by the group's height so no blank
            // gap is left. The checkboxes are also unchecked and disabled, and DisableCheckBoxes
            // never re-enables them because it checks the same flag.
            if (!supportsSuppliesWarningAlerts)
            {
                this.groupShowAlerts.Enabled = false;
                this.groupShowAlerts.Visible = false;
                this.panelAlerts.Height -= groupShowAlerts.Size.Height;

                this.checkPrintingError.Checked = false;
                this.checkPrintingError.Enabled = false;
                this.checkPrintingError.Visible = false;
                this.checkSupplyWarning.Checked = false;
                this.checkSupplyWarning.Enabled = false;
                this.checkSupplyWarning.Visible = false;
            }

            if (device.Contains("supportsAlertsShow"))
                supportsAlertsShow = (bool)device["supportsAlertsShow"];

            // This works like the supply-warning case. When both groups are unsupported,
            // panelAlerts shrinks by the sum of both group heights.
            if (!supportsAlertsShow)
            {
                this.groupAlertDisplay.Enabled = false;
                this.groupAlertDisplay.Visible = false;
                this.panelAlerts.Height -= groupAlertDisplay.Size.Height;

                this.checkAlertSysTray.Checked = false;
                this.checkAlertSysTray.Enabled = false;
                this.checkAlertSysTray.Visible = false;
                this.checkAlertPopup.Checked = false;
                this.checkAlertPopup.Enabled = false;
                this.checkAlertPopup.Visible = false;
                this.checkAlertDesktop.Checked = false;
                this.checkAlertDesktop.Enabled = false;
                this.checkAlertDesktop.Visible = false;
            }

			// Apply starts disabled until a checkbox or radio handler reports a change.
			btnApply.Enabled = false;
            btnApply.Text = _resourceMgr.GetString("res_Apply");
            btnApply.AccessibleName = _resourceMgr.GetString("res_Apply");
        }

        // Write Strings to page
        protected void WriteStrings()
        {			
			// Fills every caption and accessible name from the string source. For the group boxes,
			// the visible caption gets a colon resource appended, while the accessible name leaves
			// it out.
			lblAlertsWhilePrintingOnly.Text = _resourceMgr.GetString("res_Alerts_While_Printing");
            lblAlertsWhilePrintingOnly.AccessibleName = _resourceMgr.GetString("res_Alerts_While_Printing");

            // Alerts On/Off Alert
            this.grpAlertsOnOff.Text = _resourceMgr.GetString("res_Alerts_Switch") + _resourceMgr.GetString("res_colon");
            this.grpAlertsOnOff.AccessibleName = _resourceMgr.GetString("res_Alerts_Switch");

            this.radioAlertsOn.Text = _resourceMgr.GetString("res_Turn_On_Alerts_amp_N");
            this.radioAlertsOn.AccessibleName = _resourceMgr.GetString("res_Turn_On_Alerts");

            this.radioAlertsOff.Text = _resourceMgr.GetString("res_Turn_Off_Alerts_amp_F");
            this.radioAlertsOff.AccessibleName = _resourceMgr.GetString("res_Turn_Off_Alerts");


            this.groupShowAlerts.Text = _resourceMgr.GetString("res_Show_Alert_When_Colon");
            this.groupShowAlerts.AccessibleName = _resourceMgr.GetString("res_Show_Alert_When_Colon");

            this.checkPrintingError.Text = _resourceMgr.GetString("res_Printer_Cannot_Print_amp_P");
            this.checkPrintingError.AccessibleName = _resourceMgr.GetString("res_Printer_Cannot_Print_amp_P");

            this.checkSupplyWarning.Text = _resourceMgr.GetString("res_Print_Cartridge_Is_Low_Or_Non_HP_Detected_amp_C");
            this.checkSupplyWarning.AccessibleName = _resourceMgr.GetString("res_Print_Cartridge_Is_Low_Or_Non_HP_Detected_amp_C");


            this.groupAlertDisplay.Text = _resourceMgr.GetString("res_Show_Alert_As_Colon");
            this.groupAlertDisplay.AccessibleName = _resourceMgr.GetString("res_Show_Alert_As_Colon");

            this.checkAlertPopup.Text = _resourceMgr.GetString("res_Pop_Up_Message_amp_U");
            this.checkAlertPopup.AccessibleName = _resourceMgr.GetString("res_Pop_Up_Message_amp_U");

            this.checkAlertSysTray.Text = _resourceMgr.GetString("res_Sys_Tray_Icon_amp_I");
            this.checkAlertSysTray.AccessibleName = _resourceMgr.GetString("res_Sys_Tray_Icon_amp_I");

            this.checkAlertDesktop.Text = _resourceMgr.GetString("res_As_A_Desktop_Alert_amp_D");
            this.checkAlertDesktop.AccessibleName = _resourceMgr.GetString("res_As_A_Desktop_Alert_amp_D");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. Its components include printForm.
            if( disposing )
            {
                if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertsConfigControl));
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.panelBottom = new Toolkit.FrameworkTools.RTLPanel();
            this.panelApplyButton = new System.Windows.Forms.Panel();
            this.btnApply = new Toolkit.FrameworkTools.OOVButton();
            this.panelAlerts = new Toolkit.FrameworkTools.RTLPanel();
            this.groupAlertDisplay = new System.Windows.Forms.GroupBox();
            this.checkAlertDesktop = new System.Windows.Forms.CheckBox();
            this.checkAlertSysTray = new System.Windows.Forms.CheckBox();
            this.checkAlertPopup = new System.Windows.Forms.CheckBox();
            this.groupShowAlerts = new System.Windows.Forms.GroupBox();
            this.checkSupplyWarning = new System.Windows.Forms.CheckBox();
            this.checkPrintingError = new System.Windows.Forms.CheckBox();
            this.grpAlertsOnOff = new System.Windows.Forms.GroupBox();
            this.radioAlertsOff = new System.Windows.Forms.RadioButton();
            this.radioAlertsOn = new System.Windows.Forms.RadioButton();
            this.alertsWhilePrintingOnlyPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.lblAlertsWhilePrintingOnly = new System.Windows.Forms.Label();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm( this.components );
            this.mainPanel.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelApplyButton.SuspendLayout();
            this.panelAlerts.SuspendLayout();
            this.groupAlertDisplay.SuspendLayout();
            this.groupShowAlerts.SuspendLayout();
            this.grpAlertsOnOff.SuspendLayout();
            this.alertsWhilePrintingOnlyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panelBottom);
            this.mainPanel.Controls.Add(this.panelAlerts);
            this.mainPanel.Controls.Add(this.alertsWhilePrintingOnlyPanel);
            this.mainPanel.Name = "mainPanel";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelApplyButton);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // panelApplyButton
            // 
            this.panelApplyButton.Controls.Add(this.btnApply);
            resources.ApplyResources(this.panelApplyButton, "panelApplyButton");
            this.panelApplyButton.Name = "panelApplyButton";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panelAlerts
            // 
            this.panelAlerts.BackColor = System.Drawing.Color.White;
            this.panelAlerts.Controls.Add(this.groupAlertDisplay);
            this.panelAlerts.Controls.Add(this.groupShowAlerts);
            this.panelAlerts.Controls.Add(this.grpAlertsOnOff);
            resources.ApplyResources(this.panelAlerts, "panelAlerts");
            this.panelAlerts.Name = "panelAlerts";
            // 
            // groupAlertDisplay
            // 
            this.groupAlertDisplay.BackColor = System.Drawing.Color.White;
            this.groupAlertDisplay.Controls.Add(this.checkAlertDesktop);
            this.groupAlertDisplay.Controls.Add(this.checkAlertSysTray);
            this.groupAlertDisplay.Controls.Add(this.checkAlertPopup);
            resources.ApplyResources(this.groupAlertDisplay, "groupAlertDisplay");
            this.groupAlertDisplay.Name = "groupAlertDisplay";
            this.groupAlertDisplay.TabStop = false;
            // 
            // checkAlertDesktop
            // 
            this.checkAlertDesktop.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.checkAlertDesktop.Checked = true;
            this.checkAlertDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkAlertDesktop, "checkAlertDesktop");
            this.checkAlertDesktop.Name = "checkAlertDesktop";
            this.checkAlertDesktop.CheckedChanged += new System.EventHandler(this.checkAlertDesktop_CheckedChanged);
            // 
            // checkAlertSysTray
            // 
            this.checkAlertSysTray.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.checkAlertSysTray.Checked = true;
            this.checkAlertSysTray.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkAlertSysTray, "checkAlertSysTray");
            this.checkAlertSysTray.Name = "checkAlertSysTray";
            this.checkAlertSysTray.CheckedChanged += new System.EventHandler(this.checkAlertSysTray_CheckedChanged);
            // 
            // checkAlertPopup
            // 
            this.checkAlertPopup.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.checkAlertPopup.Checked = true;
            this.checkAlertPopup.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkAlertPopup, "checkAlertPopup");
            this.checkAlertPopup.Name = "checkAlertPopup";
            this.checkAlertPopup.CheckedChanged += new System.EventHandler(this.checkAlertPopup_CheckedChanged);
            // 
            // groupShowAlerts
            // 
            this.groupShowAlerts.BackColor = System.Drawing.Color.White;
            this.groupShowAlerts.Controls.Add(this.checkSupplyWarning);
            this.groupShowAlerts.Controls.Add(this.checkPrintingError);
            resources.ApplyResources(this.groupShowAlerts, "groupShowAlerts");
            this.groupShowAlerts.Name = "groupShowAlerts";
            this.groupShowAlerts.TabStop = false;
            // 
            // checkSupplyWarning
            // 
            this.checkSupplyWarning.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.checkSupplyWarning.Checked = true;
            this.checkSupplyWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkSupplyWarning, "checkSupplyWarning");
            this.checkSupplyWarning.Name = "checkSupplyWarning";
            this.checkSupplyWarning.CheckedChanged += new System.EventHandler(this.checkSupplyWarning_CheckedChanged);
            // 
            // checkPrintingError
            // 
            this.checkPrintingError.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.checkPrintingError.Checked = true;
            this.checkPrintingError.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkPrintingError, "checkPrintingError");
            this.checkPrintingError.Name = "checkPrintingError";
            this.checkPrintingError.CheckedChanged += new System.EventHandler(this.checkPrintingError_CheckedChanged);
            // 
            // grpAlertsOnOff
            // 
            this.grpAlertsOnOff.BackColor = System.Drawing.Color.White;
            this.grpAlertsOnOff.Controls.Add(this.radioAlertsOff);
            this.grpAlertsOnOff.Controls.Add(this.radioAlertsOn);
            resources.ApplyResources(this.grpAlertsOnOff, "grpAlertsOnOff");
            this.grpAlertsOnOff.Name = "grpAlertsOnOff";
            this.grpAlertsOnOff.TabStop = false;
            // 
            // radioAlertsOff
            // 
            this.radioAlertsOff.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            resources.ApplyResources(this.radioAlertsOff, "radioAlertsOff");
            this.radioAlertsOff.Name = "radioAlertsOff";
            this.radioAlertsOff.CheckedChanged += new System.EventHandler(this.radioAlertsOff_CheckedChanged);
            // 
            // radioAlertsOn
            // 
            this.radioAlertsOn.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.radioAlertsOn.Checked = true;
            resources.ApplyResources(this.radioAlertsOn, "radioAlertsOn");
            this.radioAlertsOn.Name = "radioAlertsOn";
            this.radioAlertsOn.TabStop = true;
            this.radioAlertsOn.CheckedChanged += new System.EventHandler(this.radioAlertsOn_CheckedChanged);
            // 
            // alertsWhilePrintingOnlyPanel
            // 
            this.alertsWhilePrintingOnlyPanel.Controls.Add(this.lblAlertsWhilePrintingOnly);
            resources.ApplyResources(this.alertsWhilePrintingOnlyPanel, "alertsWhilePrintingOnlyPanel");
            this.alertsWhilePrintingOnlyPanel.Name = "alertsWhilePrintingOnlyPanel";
            // 
            // lblAlertsWhilePrintingOnly
            // 
            this.lblAlertsWhilePrintingOnly.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.lblAlertsWhilePrintingOnly.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
            resources.ApplyResources(this.lblAlertsWhilePrintingOnly, "lblAlertsWhilePrintingOnly");
            this.lblAlertsWhilePrintingOnly.ForeColor = System.Drawing.Color.White;
            this.lblAlertsWhilePrintingOnly.Name = "lblAlertsWhilePrintingOnly";
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // AlertsConfigControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
            this.Controls.Add(this.mainPanel);
            this.Name = "AlertsConfigControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.AlertsConfigControl_Load);
            this.mainPanel.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelApplyButton.ResumeLayout(false);
            this.panelAlerts.ResumeLayout(false);
            this.groupAlertDisplay.ResumeLayout(false);
            this.groupShowAlerts.ResumeLayout(false);
            this.grpAlertsOnOff.ResumeLayout(false);
            this.alertsWhilePrintingOnlyPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Asks for a printer and prints mainPanel, which is the PrintForm body, under a localized
        /// header. StandardPrintController prints without the progress status dialog.
        /// </summary>
        private void PrintAlertsConfigControl()
        {
            printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
            printDialog.UseEXDialog = true;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // The header and printer settings are set only after the user confirms the dialog.
                // Cancelling prints nothing.
                this.printForm.HeaderContainer = 
                    new PrintHeader(this._resourceMgr.GetString("res_Setup_Status_Alerts"));

                //	Set the required PrintForm properties and print.
                this.printForm.PrinterSettings = printDialog.PrinterSettings;
                // A print failure is only written to debug output, and the user sees no message.
                try
                {
                    this.printForm.Print();
                }
                catch (Exception e)
                {
                    DebugOutput.WriteLine("AlertsConfigControl.PrintAlertsConfigControl(): {0}",
                        3, e.Message );
                }
            }
        }

        /// <summary>
        /// Entry point for IPrintablePage.
        /// </summary>
        public void PrintPage()
        {
            this.PrintAlertsConfigControl();
        }

        /// <summary>
        /// Re-reads every value from the registry by running the Load handler again. This discards
        /// unsaved edits and clears the dirty flag.
        /// </summary>
        public void RefreshSettings()
        {
            this.AlertsConfigControl_Load(this, new EventArgs());
        }

        public void RefreshMemory()
        {
            AppUtilities.RefreshMemory();
        }

        /// <summary>
        /// Writes the page to the registry in this order: All_Alerts first, then the supply-warning
        /// pair, then the display trio. Each group has its own try block, so a failing write is
        /// logged and the remaining writes still run.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            DebugOutput.WriteLine("btnApply_Click >>", 3);

            // Determine registry location
            string regPath = _theDevice.Contains("suppliesWarningAlertREG") ? (string)_theDevice["suppliesWarningAlertREG"] : null;

            // With no key name from the device, an error dialog is shown and nothing is written.
            if (regPath== null)
            {
                ErrorManager.ShowAndLogError(Convert.ToInt32("912"),_theDevice.Model);
                DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): No registry key name", 3);
                return;
            }

            string appName = _theDevice.FriendlyName;
            // The full key is the device's base key with the friendly name appended.
            // Registry.SetValue needs this to start with a registry root name such as
            // HKEY_CURRENT_USER, or it throws, and the catch blocks below log that.
            regPath = regPath + "\\" + appName;

            // All alerts on/off
            if (!radioAlertsOn.Checked)
            {
                DialogResult choice;
    
                choice = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"),
                    _resourceMgr.GetString("res_popup_alert_turn_off_confirm"),
                    OOVMessageBoxButtons.YesNo,
                    OOVMessageBoxImageType.Warning
                    );

                if (choice == DialogResult.No)
                {
                    DebugOutput.WriteLine("btnApply_Click <<", 3);
                    return;
                }
                else
                {   
                    DisableCheckBoxes(true);
                }
            }

            try
            {
                // Stored as an int, which Registry.SetValue writes as a DWORD: 1 for on, 0 for
                // off.
                int alertValue = radioAlertsOn.Checked ? 1: 0;
                Registry.SetValue(regPath, "All_Alerts", alertValue);
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): {0}",
                    3, ex.Message );
            }
            
            // All_Alerts is already written at this point. If a check below fails and returns,
            // that value stays saved while the later values keep their old contents.
            if (supportsSuppliesWarningAlerts)
            {
                bool printErrorChecked = checkPrintingError.Checked;
                bool cartridgeChecked = checkSupplyWarning.Checked;

                // The check applies only when alerts are on. With alerts off, having both boxes
                // unchecked is accepted and saved as 0 and 0.
                if( radioAlertsOn.Checked && (!printErrorChecked && !cartridgeChecked))
                {
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"),
                        _resourceMgr.GetString("res_No_Alerts_Selected"),
                        OOVMessageBoxButtons.Ok,
                        OOVMessageBoxImageType.Error
                        );  

				    // After the error, the method returns without disabling Apply, so the user can
				    // fix the choice and press it again.
				    this.RefreshMemory();
                    DebugOutput.WriteLine("btnApply_Click <<", 3);
                    return;
                }
                
                try
                {
                    int printAlertValue = printErrorChecked ? 1 :0;
                    Registry.SetValue(regPath, "Print_Alerts", printAlertValue);

                    int cartridgeAlertValue = cartridgeChecked ? 1 :0;
                    Registry.SetValue(regPath, "Cartridge_Alerts", cartridgeAlertValue);
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): {0}",
                        3, ex.Message );
                }
            }               

            if (this.supportsAlertsShow)
            {
                bool alertPopupChecked = checkAlertPopup.Checked;
                bool alertSysTrayChecked = checkAlertSysTray.Checked;
                bool alertDesktopChecked = checkAlertDesktop.Checked;

                DebugOutput.WriteLine("Current settings - PopUp = {0} - Systray = {1} - Deskotp = {2}", 
                    3,alertPopupChecked.ToString(),alertSysTrayChecked.ToString(),alertDesktopChecked.ToString());

                // With alerts on, at least one display style must be chosen. For example, popup
                // off, tray off and desktop off shows this error and writes none of the three
                // values.
                if(radioAlertsOn.Checked && !(alertPopupChecked ||
                    alertSysTrayChecked ||alertDesktopChecked))
                {
                    OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"),
                        _resourceMgr.GetString("res_Select_Show_Alert_As"),
                        OOVMessageBoxButtons.Ok,
                        OOVMessageBoxImageType.Error
                        );

                    this.RefreshMemory();
                    DebugOutput.WriteLine("btnApply_Click <<", 3);
                    return;
                }

                try
                {
                    Registry.SetValue(regPath, "Popup_Alerts", alertPopupChecked ? 1 : 0);
                    Registry.SetValue(regPath, "Systray_Alerts", alertSysTrayChecked ? 1 : 0);
                    Registry.SetValue(regPath, "Desktop_Alerts", alertDesktopChecked ? 1 : 0);
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): {0}",
                        3, ex.Message );
                }
            }
            
            // Disable apply button
            this.btnApply.Enabled = false;
            this._isPageChanged = false;

            DebugOutput.WriteLine("btnApply_Click <<", 3);
        }

        /// <summary>
        /// Fires on both check and uncheck. Checking "on" enables the supported checkboxes, and
        /// unchecking it disables them. Clicking "off" therefore reaches this handler too, through
        /// the unchecked "on" button.
        /// </summary>
        private void radioAlertsOn_CheckedChanged(object sender, System.EventArgs e) 
        {
            if (sender is RadioButton) 
            {
                RadioButton radioButton = (RadioButton)sender;

                if (radioButton.Checked)
                {
                    DisableCheckBoxes(false);
                }
                else
                {
                    DisableCheckBoxes(true);
                }

                btnApply.Enabled = true;
                this._isPageChanged = true;
            }
        }

        /// <summary>
        /// Loads the saved state into the controls. Setting Checked here fires the change handlers,
        /// which mark the page dirty, so the flag is cleared again at the end.
        /// </summary>
        private void AlertsConfigControl_Load(object sender, System.EventArgs e)
        {
            // Determine registry location
            string regPath = _theDevice.Contains("suppliesWarningAlertREG") ? 
                (string)_theDevice["suppliesWarningAlertREG"] : null;

            // The log text names btnApply_Click although it is written from this method.
            if (regPath== null)
            {
                DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): Unable to retrieve registry key name", 3);
                return;
            }

            string appName = _theDevice.FriendlyName;
            regPath = regPath + "\\" + appName;

            // Cleared first, so alerts show as off if the read below throws.
            radioAlertsOn.Checked = false;
            try
            {
                bool alertsEnabled = false;
                // Registry.GetValue returns the default 0 when the value is missing under an
                // existing key, and null when the key itself is missing. Casting null to int
                // throws, and the catch logs it. The nested conditionals reduce to "value is not
                // 0": for example, 5 maps to 1 and then to true.
                alertsEnabled = (((int)Registry.GetValue(regPath, "All_Alerts", 0) == 0)?0:1) == 0? false:true;
                radioAlertsOn.Checked = alertsEnabled;
            }
            catch (Exception ex)
            {
                DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): {0}",
                    3, ex.Message );
            }
            // This keeps the pair consistent even when the read failed and radioAlertsOn stayed
            // unchecked.
            radioAlertsOff.Checked = !radioAlertsOn.Checked;
            
            if (supportsSuppliesWarningAlerts)
            {
                // Cleared first, so both boxes read as off when the key or a value cannot be read.
                checkPrintingError.Checked = false;
                checkSupplyWarning.Checked = false;

                try
                {
                    bool printErrorChecked = false; 
                    // A missing value counts as 0, so these two alerts default to off.
                    printErrorChecked = (((int)Registry.GetValue(regPath, "Print_Alerts", 0) == 0)?0:1) == 0? false:true;

                    bool cartridgeChecked = false;
                    cartridgeChecked = (((int)Registry.GetValue(regPath, "Cartridge_Alerts", 0) == 0)?0:1) == 0? false:true;

                    checkPrintingError.Checked = printErrorChecked;
                    checkSupplyWarning.Checked = cartridgeChecked;
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): {0}",
                        3, ex.Message );
                }
            }               

            if (supportsAlertsShow)
            {
                try
                {
                    // These use a default of 1, so missing display values show as checked, unlike
                    // the values above. If a read throws partway through, the boxes already set
                    // keep their new state and the rest keep their previous one.
                    checkAlertPopup.Checked = (int)Registry.GetValue(regPath, "Popup_Alerts", 1) != 0;
                    checkAlertSysTray.Checked = (int)Registry.GetValue(regPath, "Systray_Alerts", 1) != 0;
                    checkAlertDesktop.Checked = (int)Registry.GetValue(regPath, "Desktop_Alerts", 1) != 0;
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("AlertsConfigControl.btnApply_Click(): {0}",
                        3, ex.Message );
                }
            }

            // This resets the dirty state that the programmatic Checked changes above set through
            // their handlers.
            btnApply.Enabled = false;
            this._isPageChanged = false;
        }

        /// <summary>
        /// Returns true to allow leaving the page. With unsaved edits, the user must confirm.
        /// Answering Yes leaves without writing anything, and No keeps the user on the page.
        /// </summary>
        public bool SwitchToNextPage()
        {
            if (!_isPageChanged) 
            {
                return true;
            }

            System.Windows.Forms.DialogResult choice = DialogResult.None;

            choice = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"),
                _resourceMgr.GetString("res_page_changes_not_saved"),
                OOVMessageBoxButtons.YesNo, 
                OOVMessageBoxImageType.Warning );

            if (choice == DialogResult.Yes) 
            {
                return true;
            } 

            return false;
        }

        /// <summary>
        /// True disables the option checkboxes and false enables them. Only the groups the device
        /// supports are touched, so unsupported checkboxes stay disabled whichever way it is
        /// called.
        /// </summary>
        private void DisableCheckBoxes(bool onOff)
        {
            if (onOff)
            {
                if (this.supportsSuppliesWarningAlerts)
                {
                    this.checkPrintingError.Enabled = false;
                    this.checkSupplyWarning.Enabled = false;
                }

                if (this.supportsAlertsShow)
                {
                    this.checkAlertSysTray.Enabled = false;
                    this.checkAlertPopup.Enabled = false;
                    this.checkAlertDesktop.Enabled = false;
                }
            }
            else
            {
                if (this.supportsSuppliesWarningAlerts)
                {
                    this.checkPrintingError.Enabled = true;
                    this.checkSupplyWarning.Enabled = true;
                }

                if (this.supportsAlertsShow)
                {
                    this.checkAlertSysTray.Enabled = true;
                    this.checkAlertPopup.Enabled = true;
                    this.checkAlertDesktop.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Opens the help file at the "SetupAlerts" topic for this device. If either the file name
        /// or the topic cannot be resolved, nothing is shown.
        /// </summary>
        public void DisplayHelp()
        {
            DocumentationList docList = new DocumentationList(_theDevice);

            string helpPath = docList.GetDocumentFileName();
            string topicID = docList.GetTopicLink("SetupAlerts");

            if (helpPath != null && topicID != null)
            {			
                Help.ShowHelp(this, helpPath, HelpNavigator.TopicId,topicID);
            }
        }

        /// <summary>
        /// Like the other checkbox handlers below, this only enables Apply and marks the page
        /// dirty. Nothing is written until Apply is pressed.
        /// </summary>
        private void checkPrintingError_CheckedChanged(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true;
            this._isPageChanged = true;      
        }

        private void checkSupplyWarning_CheckedChanged(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true;
            this._isPageChanged = true;
        }

        private void checkAlertPopup_CheckedChanged(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true; 
            this._isPageChanged = true;
        }

        private void checkAlertSysTray_CheckedChanged(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true; 
            this._isPageChanged = true;
        }

        private void checkAlertDesktop_CheckedChanged(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true;
            this._isPageChanged = true;        
        }

        /// <summary>
        /// Only marks the page changed. Enabling and disabling the checkboxes happens in
        /// radioAlertsOn_CheckedChanged, which fires when "on" becomes unchecked.
        /// </summary>
        private void radioAlertsOff_CheckedChanged(object sender, System.EventArgs e)
        {
            btnApply.Enabled = true; 
            this._isPageChanged = true;
        }
    }
}
