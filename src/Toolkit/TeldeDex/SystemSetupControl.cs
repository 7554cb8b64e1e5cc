/*
 * Shows and edits a device's system settings in a Windows Forms page. The device constructor
 * mirrors the layout for Arabic and Hebrew UI cultures, writes the localized labels, then loads
 * the device's static tree and SystemSetup object. Each setting the device reports fills its
 * field; each setting it does not report has its panel removed. Edit handlers enable the Apply
 * button, which acts as the unsaved-changes flag for page switching. Apply checks the numeric
 * fields against ranges from the static tree, copies the control values into the shared _sysSetup
 * object and sends it to the device, with _error carrying any failure code.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.XPath;

using Toolkit.AppTools;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;

using Tools.Utilities;
using TMGDevelopment.Windows.Forms;


namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Summary description for SystemSetupControl.
	/// </summary>
	public class SystemSetupControl : System.Windows.Forms.UserControl, Toolkit.AppTools.IToolBarItems, Toolkit.AppTools.IPageSwitch, Toolkit.AppTools.IDeviceError, Toolkit.AppTools.INeedsHelp, Toolkit.AppTools.IRefreshable, Toolkit.AppTools.IPrintablePage
	{
		private RTLPanel panel_Header;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Private Data Members


		// Our Device
		private ClientDevice _theDevice = null;

		/// <summary>
		/// Error code text from the last device read or write, or null on success. Callers pass it
		/// through Int32.Parse before reporting it, so a non-null value must be numeric.
		/// </summary>
		private string _error;

		/// <summary>
		/// SystemSetup object read from the device. Its Specified flags decide which panels stay
		/// visible and which fields Apply writes back. Apply changes it in place and then sends the
		/// whole object.
		/// </summary>
		private SystemSetup _sysSetup;

		/// <summary>
		/// Maps each jam recovery combo item to its device value. It is built when the list is
		/// filled, and Apply looks up the selected item here and casts the result to sbyte.
		/// </summary>
		private Hashtable _JamRecoveryMapper = null;
		/// <summary>
		/// Maps each location combo item to its device value. It is filled and used the same way as
		/// the jam recovery table.
		/// </summary>
		private Hashtable _LocationMapper = null;
		/// <summary>
		/// Tracks whether cartridge out override is already on, so the warning dialog appears only
		/// when the choice goes from off to on.
		/// </summary>
		private bool _CartridgeOutOverridePreviouslySelected;

		/// <summary>
		/// Rebuilt on every load from the device's resource mapper and used to fill all the combo
		/// boxes.
		/// </summary>
		private Toolkit.FrameworkUI.ComboBoxEnumEntryMapper _mapper;
		/// <summary>
		/// Device capability data read from the device. It holds the fax and scan flags, the
		/// supported list values and the numeric ranges used both for display and for validation in
		/// Apply.
		/// </summary>
		private StaticTree _staticTree;
		/// <summary>
		/// Localized string source taken from the device's view processor.
		/// </summary>
		private StringFactory _resourceMgr;

		private System.Windows.Forms.PrintDialog printDialog;
		private RTLPanel mainPanel;
		private RTLPanel pnlBottom;
		private RTLPanel pnlApplyButton;
		private OOVButton btnApply;
		private RTLPanel pnlSystemSetup_Header;
		private Label lblNote;
		private RTLPanel pnlSettings;
		private Label lblHeaderSystemSettings;
		private System.Windows.Forms.ComboBox cboFFPO;
		private System.Windows.Forms.Label lblFFPO;
		private RTLPanel pnlConnectionTimeout;
		private System.Windows.Forms.Label lblConnectionTimeout;
		private System.Windows.Forms.TextBox tboConnectionTimeout;
		private System.Windows.Forms.Label lblConnectionTimeoutRange;
		private RTLPanel pnlAutoContinue;
		private System.Windows.Forms.ComboBox cboAutoContinue;
		private System.Windows.Forms.Label lblAutoContinue;
		private RTLPanel pnlJamRecovery;
		private System.Windows.Forms.ComboBox cboJamRecovery;
		private System.Windows.Forms.Label lblJamRecovery;
		private RTLPanel pnlFFPO;
		/// <summary>
		/// Per the designer setup, prints mainPanel as the page body.
		/// </summary>
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private RTLPanel pnlSleepTimeout;
		private Label lblSleepTimeout;
		private TextBox tboSleepTimeout;
		private Label lblSleepTimeoutRange;
		private RTLPanel pnlLocation;
		private ComboBox cboLocation;
		private Label lblLocation;
		private RTLPanel pnlAutoResolutionReduction;
		private ComboBox cboAutoResolutionReduction;
		private Label lblAutoResolutionReduction;
		private RTLPanel pnlCartridgeLowThreshold;
		private TextBox tboCartridgeLow;
		private Label lblCartridgeLowThreshold;
		private Label lblCartridgeLowPercentage;
		private RTLPanel pnlCartridgeOutOverride;
		private ComboBox cboCartridgeOutOverride;
		private Label lblCartridgeOutOverride;
		#endregion

		#region Construction
        /// <summary>
        /// Builds the controls only and loads no device data, so every field stays empty unless the
        /// device constructor runs after it.
        /// </summary>
        public SystemSetupControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		/// <summary>
		/// Chains to the default constructor so every control exists before it is mirrored,
		/// labelled or filled.
		/// </summary>
		public SystemSetupControl(ClientDevice device) : this()
		{
			_theDevice = device;
			// The device acts as a keyed container, and the string factory comes from its view
			// processor entry.
			ViewProcessor theViewProc = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = theViewProc.StringFactory;

			CultureInfo inf = System.Threading.Thread.CurrentThread.CurrentUICulture;

			// Arabic and Hebrew UI cultures get a right-to-left layout. Every panel is mirrored,
			// and every label, combo box, text box and the Apply button is set to RightToLeft.
			if(inf.TwoLetterISOLanguageName.Equals("ar") ||
				inf.TwoLetterISOLanguageName.Equals("he"))
			{
				mainPanel.Mirrored = true;
				panel_Header.Mirrored = true;
				pnlApplyButton.Mirrored = true;
				pnlAutoContinue.Mirrored = true;
				pnlAutoResolutionReduction.Mirrored = true;
				pnlBottom.Mirrored = true;
				pnlCartridgeLowThreshold.Mirrored = true;
				pnlCartridgeOutOverride.Mirrored = true;
				pnlConnectionTimeout.Mirrored = true;
				pnlFFPO.Mirrored = true;
				pnlJamRecovery.Mirrored = true;
				pnlLocation.Mirrored = true;
				pnlSettings.Mirrored = true;
				pnlSleepTimeout.Mirrored = true;
				pnlSystemSetup_Header.Mirrored = true;

				lblAutoContinue.RightToLeft = RightToLeft.Yes;
				lblAutoResolutionReduction.RightToLeft = RightToLeft.Yes;
				lblCartridgeLowPercentage.RightToLeft = RightToLeft.Yes;
				lblCartridgeLowThreshold.RightToLeft = RightToLeft.Yes;
				lblCartridgeOutOverride.RightToLeft = RightToLeft.Yes;
				lblConnectionTimeout.RightToLeft = RightToLeft.Yes;
				lblConnectionTimeoutRange.RightToLeft = RightToLeft.Yes;
				lblFFPO.RightToLeft = RightToLeft.Yes;
				lblHeaderSystemSettings.RightToLeft = RightToLeft.Yes;
				lblJamRecovery.RightToLeft = RightToLeft.Yes;
				lblLocation.RightToLeft = RightToLeft.Yes;
				lblNote.RightToLeft = RightToLeft.Yes;
				lblSleepTimeout.RightToLeft = RightToLeft.Yes;
				lblSleepTimeoutRange.RightToLeft = RightToLeft.Yes;

				cboAutoContinue.RightToLeft = RightToLeft.Yes;
				cboAutoResolutionReduction.RightToLeft = RightToLeft.Yes;
				cboCartridgeOutOverride.RightToLeft = RightToLeft.Yes;
				cboFFPO.RightToLeft = RightToLeft.Yes;
				cboJamRecovery.RightToLeft = RightToLeft.Yes;
				cboLocation.RightToLeft = RightToLeft.Yes;
				
				tboCartridgeLow.RightToLeft = RightToLeft.Yes;
				tboConnectionTimeout.RightToLeft = RightToLeft.Yes;
				tboSleepTimeout.RightToLeft = RightToLeft.Yes;

				btnApply.RightToLeft = RightToLeft.Yes;
			}
			
			// Runs before ProcessUIElements, which replaces the default print-only note with one
			// that matches the device's features.
			WriteStrings(_resourceMgr);
			// Cleared so the first load records the device's current override value.
			_CartridgeOutOverridePreviouslySelected = false;
			// False marks the first load, the only time removed panels also shrink a height by 35.
			// A later refresh passes true so heights do not keep shrinking.
			ProcessUIElements(false);
		}


		/// <summary>
		/// Fills the system setup controls from the device settings
		/// </summary>
		/// <param name="refresh">Data being refreshed?</param>
		private void ProcessUIElements(bool refresh) 
		{
			// Cleared first so a stale error is not reported. If the static tree is null, nothing
			// is filled and _error keeps whatever StaticTree reported.
			_error = null;
			_staticTree = _theDevice.StaticTree(out _error);
			if(_staticTree != null) 
			{
				// Fetch the XML object
				_sysSetup = (SystemSetup)AppUtilities.GetDynamicObject(_theDevice, "SystemSetup", out _error);
				// Only an error-free fetch fills the controls. Otherwise they keep their previous
				// contents and the caller sees the error code.
				if(_error == null) 
				{
					// A fresh mapper is made on each load.
					_mapper = new ComboBoxEnumEntryMapper(_theDevice.ResourceMapper);
	
					//add note about what functionality is enabled
					if(_staticTree.FaxFunctionalitySpecified && _staticTree.FaxFunctionality)
					{
						// Fax support takes precedence over scan, and a device with neither gets
						// the print-only note. A flag counts only when its Specified companion is
						// also set.
						lblNote.Text = _resourceMgr.GetString("res_sys_setup_note_all");
						lblNote.AccessibleName = _resourceMgr.GetString("res_sys_setup_note_all");
					}
					else if(_staticTree.ScanFunctionalitySpecified && _staticTree.ScanFunctionality)
					{
						lblNote.Text = _resourceMgr.GetString("res_sys_setup_note_nofax");
						lblNote.AccessibleName = _resourceMgr.GetString("res_sys_setup_note_nofax");
					}
					else
					{
						lblNote.Text = _resourceMgr.GetString("res_sys_setup_note_justprint");
						lblNote.AccessibleName = _resourceMgr.GetString("res_sys_setup_note_justprint");
					}

					sbyte jamSetting;
					// Every setting below follows the same pattern. If the device reports it, the
					// field is filled. If not, its panel is removed from pnlSettings.
					if(_sysSetup.JamRecoverySpecified) 
					{
						jamSetting = _sysSetup.JamRecovery;
						// Fills the combo from the static tree's supported values. The returned
						// item-to-value table is what Apply uses to turn the selection back into a
						// device value.
						_JamRecoveryMapper = _mapper.ProcessComboBoxList(cboJamRecovery, jamSetting, _staticTree.JamRecoverySupport, true);
						cboJamRecovery.AccessibleName = _resourceMgr.GetString("res_Jam_Recovery");
					}
					else
					{
						// On a refresh the panel may already be gone. Removing a control that is
						// not in the collection does nothing.
						pnlSettings.Controls.Remove(pnlJamRecovery);
						if(!refresh)
							pnlSettings.Height -= 35;
					}

					bool autoContinue;
					if(_sysSetup.AutoContinueSpecified) 
					{
						// The device stores on as 1, and any other value shows as off. The combo
						// is built from the "OffOn" set, and Apply treats index 1 as on.
						autoContinue = (_sysSetup.AutoContinue == 1) ? true : false;
						_mapper.ProcessComboBoxBoolean(cboAutoContinue, autoContinue, "OffOn");
						cboAutoContinue.AccessibleName = _resourceMgr.GetString("res_Auto_Continue");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlAutoContinue);
						if(!refresh)
							pnlAutoContinue.Height -= 35;
					}

					decimal sleepBegin, sleepEnd;
					short sleepSetting;
					
					if(_sysSetup.SleepTimeoutSpecified) 
					{
						// The range comes from the static tree and is shown next to the box. For
						// example, a range of 1 to 240 gives the label text "(1 - 240)" after the
						// minutes word. Apply enforces the same inclusive bounds.
						sleepBegin = _staticTree.SystemSettings.SystemSetup.SleepTimeout.dataRangeBegin;
						sleepEnd = _staticTree.SystemSettings.SystemSetup.SleepTimeout.dataRangeEnd;
						lblSleepTimeoutRange.Text = _resourceMgr.GetString("res_minutes") + " (" + sleepBegin +" - "+ sleepEnd + ")";
						sleepSetting = _sysSetup.SleepTimeout;
						// Setting Text raises TextChanged, which enables Apply. That is one reason
						// the button is disabled again at the end of this method.
						tboSleepTimeout.Text = sleepSetting.ToString();
						tboSleepTimeout.AccessibleName = _resourceMgr.GetString("res_sleep_timeout");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlSleepTimeout);
						if(!refresh)
							pnlSleepTimeout.Height -= 35;
					}

					decimal connectionBegin, connectionEnd;
					short connectionSetting;
					
					if(_sysSetup.ConnectionTimeoutSpecified) 
					{
						connectionBegin = _staticTree.SystemSettings.SystemSetup.ConnectionTimeout.dataRangeBegin;
						connectionEnd = _staticTree.SystemSettings.SystemSetup.ConnectionTimeout.dataRangeEnd;
						// Same scheme as sleep timeout, but the unit word is seconds.
						lblConnectionTimeoutRange.Text = _resourceMgr.GetString("res_seconds") + " (" + connectionBegin +" - "+ connectionEnd + ")";
						connectionSetting = _sysSetup.ConnectionTimeout;
						tboConnectionTimeout.Text = connectionSetting.ToString();
						tboConnectionTimeout.AccessibleName = _resourceMgr.GetString("res_conn_timeout");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlConnectionTimeout);
						if(!refresh)
							pnlConnectionTimeout.Height -= 35;
					}

					bool fastFirstPageOut;
					if(_sysSetup.FastFirstPageOutSpecified)
					{
						fastFirstPageOut = (_sysSetup.FastFirstPageOut == 1) ? true : false;
						_mapper.ProcessComboBoxBoolean(cboFFPO, fastFirstPageOut, "OffOn");
						cboFFPO.AccessibleName = _resourceMgr.GetString("res_Fast_First_Page");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlFFPO);
						if(!refresh)
							pnlFFPO.Height -= 35;
					}
					
					bool cartridgeOutOverride;
					if(_sysSetup.CartridgeOutOverrideSpecified)
					{
						cartridgeOutOverride = (_sysSetup.CartridgeOutOverride == 1) ? true : false;
						// Only the first load copies the device value into the flag. A refresh
						// keeps the value the change handler last recorded.
						if(!refresh)
						{
							_CartridgeOutOverridePreviouslySelected = cartridgeOutOverride;
						}
						// The flag is recorded before filling, so an initial on value that raises
						// the change handler finds the override already selected and shows no
						// warning.
						_mapper.ProcessComboBoxBoolean(cboCartridgeOutOverride, cartridgeOutOverride, "OffOn");
						cboCartridgeOutOverride.AccessibleName = _resourceMgr.GetString("res_Cartridge_Out_Override");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlCartridgeOutOverride);
						if(!refresh)
							pnlCartridgeOutOverride.Height -= 35;
					}

					decimal cartLowBegin, cartLowEnd;
					sbyte cartLowSetting;
					
					if(_sysSetup.CartridgeLowThresholdSpecified) 
					{
						cartLowBegin = _staticTree.SystemSettings.SystemSetup.CartridgeLowThreshold.dataRangeBegin;
						cartLowEnd = _staticTree.SystemSettings.SystemSetup.CartridgeLowThreshold.dataRangeEnd;
						// The percentage unit is a fixed "%" rather than a localized string.
						lblCartridgeLowPercentage.Text = "% (" + cartLowBegin +" - "+ cartLowEnd + ")";
						cartLowSetting = _sysSetup.CartridgeLowThreshold;
						tboCartridgeLow.Text = cartLowSetting.ToString();
						tboCartridgeLow.AccessibleName = _resourceMgr.GetString("res_Cart_Low_Threshold");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlCartridgeLowThreshold);
						if(!refresh)
							pnlCartridgeLowThreshold.Height -= 35;
					}

					bool autoResolutionReduction;
					if(_sysSetup.AutoResolutionReductionSpecified)
					{
						autoResolutionReduction = (_sysSetup.AutoResolutionReduction == 1) ? true : false;
						_mapper.ProcessComboBoxBoolean(cboAutoResolutionReduction, autoResolutionReduction, "OffOn");
						cboAutoResolutionReduction.AccessibleName = _resourceMgr.GetString("res_auto_resolution_reduction");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlAutoResolutionReduction);
						if(!refresh)
							pnlSettings.Height -= 35;
					}

					if(_sysSetup.LocationSpecified)
					{
						short locationSetting = _sysSetup.Location;
						
						// Filled from the device's supported location list. The returned table is
						// kept for Apply.
						_LocationMapper = _mapper.ProcessComboBoxList(cboLocation, locationSetting, _staticTree.DeviceLocationSupport, true);
						cboLocation.AccessibleName = _resourceMgr.GetString("res_location");
					}
					else
					{
						pnlSettings.Controls.Remove(pnlLocation);
						if(!refresh)
							pnlSettings.Height -= 35;
					}					
					
					// Comes last because filling the text boxes above has already raised handlers
					// that enabled the button.
					btnApply.Enabled = false; // Do not enable apply button until something has changed.
				}
			}
		}

		/// <summary>
		/// Use this to take strings from the language resource manager and write them to the form.
		/// </summary>
		/// <param name="resourceMgr">Source of the localized strings</param>
		private void WriteStrings(StringFactory resourceMgr) 
		{
			// Print-only is the default note until ProcessUIElements knows the device's features.
			// Visible labels get a localized colon appended, while accessible names omit it.
			lblNote.Text = resourceMgr.GetString("res_sys_setup_note_justprint");
			lblNote.AccessibleName = resourceMgr.GetString("res_sys_setup_note_justprint");
							
			lblHeaderSystemSettings.Text = resourceMgr.GetString("res_system_settings");
			lblHeaderSystemSettings.AccessibleName = resourceMgr.GetString("res_system_settings");

			// The colon comes from the _resourceMgr field, which the constructor set to the same
			// factory it passes in here.
			lblJamRecovery.Text = resourceMgr.GetString("res_Jam_Recovery") + _resourceMgr.GetString("res_colon");
			lblJamRecovery.AccessibleName = resourceMgr.GetString("res_Jam_Recovery"); // no colon
	
			lblAutoContinue.Text = resourceMgr.GetString("res_Auto_Continue") + _resourceMgr.GetString("res_colon");
			lblAutoContinue.AccessibleName = resourceMgr.GetString("res_Auto_Continue"); // no colon
			
			// Sleep timeout uses a resource that already includes the colon. The connection
			// timeout label below uses its plain string.
			lblSleepTimeout.Text = resourceMgr.GetString("res_sleep_timeout_colon");
			lblSleepTimeout.AccessibleName = resourceMgr.GetString("res_sleep_timeout");
			
			lblConnectionTimeout.Text = resourceMgr.GetString("res_conn_timeout");
			lblConnectionTimeout.AccessibleName = resourceMgr.GetString("res_conn_timeout");

			lblFFPO.Text = resourceMgr.GetString("res_Fast_First_Page") + _resourceMgr.GetString("res_colon");
			lblFFPO.AccessibleName = resourceMgr.GetString("res_Fast_First_Page");
			
			lblCartridgeOutOverride.Text = resourceMgr.GetString("res_Cartridge_Out_Override") + _resourceMgr.GetString("res_colon");
			lblCartridgeOutOverride.AccessibleName = resourceMgr.GetString("res_Cartridge_Out_Override");
			
			lblCartridgeLowThreshold.Text = resourceMgr.GetString("res_Cart_Low_Threshold") + _resourceMgr.GetString("res_colon");
			lblCartridgeLowThreshold.AccessibleName = resourceMgr.GetString("res_Cart_Low_Threshold");
			
			lblAutoResolutionReduction.Text = resourceMgr.GetString("res_auto_resolution_reduction") + _resourceMgr.GetString("res_colon");
			lblAutoResolutionReduction.AccessibleName = resourceMgr.GetString("res_auto_resolution_reduction");
			
			lblLocation.Text = resourceMgr.GetString("res_location") + _resourceMgr.GetString("res_colon");
			lblLocation.AccessibleName = resourceMgr.GetString("res_location");

			btnApply.Text = resourceMgr.GetString("res_Button_Apply");
			btnApply.AccessibleName = resourceMgr.GetString("res_Button_Apply");
		}
		#endregion

		#region Cleanup
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSetupControl));
            this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
            this.pnlSettings = new Toolkit.FrameworkTools.RTLPanel();
            this.pnlLocation = new Toolkit.FrameworkTools.RTLPanel();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.pnlAutoResolutionReduction = new Toolkit.FrameworkTools.RTLPanel();
            this.cboAutoResolutionReduction = new System.Windows.Forms.ComboBox();
            this.lblAutoResolutionReduction = new System.Windows.Forms.Label();
            this.pnlCartridgeLowThreshold = new Toolkit.FrameworkTools.RTLPanel();
            this.tboCartridgeLow = new System.Windows.Forms.TextBox();
            this.lblCartridgeLowThreshold = new System.Windows.Forms.Label();
            this.lblCartridgeLowPercentage = new System.Windows.Forms.Label();
            this.pnlCartridgeOutOverride = new Toolkit.FrameworkTools.RTLPanel();
            this.cboCartridgeOutOverride = new System.Windows.Forms.ComboBox();
            this.lblCartridgeOutOverride = new System.Windows.Forms.Label();
            this.pnlSleepTimeout = new Toolkit.FrameworkTools.RTLPanel();
            this.lblSleepTimeout = new System.Windows.Forms.Label();
            this.tboSleepTimeout = new System.Windows.Forms.TextBox();
            this.lblSleepTimeoutRange = new System.Windows.Forms.Label();
            this.pnlConnectionTimeout = new Toolkit.FrameworkTools.RTLPanel();
            this.lblConnectionTimeout = new System.Windows.Forms.Label();
            this.tboConnectionTimeout = new System.Windows.Forms.TextBox();
            this.lblConnectionTimeoutRange = new System.Windows.Forms.Label();
            this.pnlAutoContinue = new Toolkit.FrameworkTools.RTLPanel();
            this.cboAutoContinue = new System.Windows.Forms.ComboBox();
            this.lblAutoContinue = new System.Windows.Forms.Label();
            this.pnlJamRecovery = new Toolkit.FrameworkTools.RTLPanel();
            this.cboJamRecovery = new System.Windows.Forms.ComboBox();
            this.lblJamRecovery = new System.Windows.Forms.Label();
            this.lblHeaderSystemSettings = new System.Windows.Forms.Label();
            this.pnlSystemSetup_Header = new Toolkit.FrameworkTools.RTLPanel();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlBottom = new Toolkit.FrameworkTools.RTLPanel();
            this.pnlApplyButton = new Toolkit.FrameworkTools.RTLPanel();
            this.btnApply = new Toolkit.FrameworkTools.OOVButton();
            this.panel_Header = new Toolkit.FrameworkTools.RTLPanel();
            this.pnlFFPO = new Toolkit.FrameworkTools.RTLPanel();
            this.cboFFPO = new System.Windows.Forms.ComboBox();
            this.lblFFPO = new System.Windows.Forms.Label();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
            this.mainPanel.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlLocation.SuspendLayout();
            this.pnlAutoResolutionReduction.SuspendLayout();
            this.pnlCartridgeLowThreshold.SuspendLayout();
            this.pnlCartridgeOutOverride.SuspendLayout();
            this.pnlSleepTimeout.SuspendLayout();
            this.pnlConnectionTimeout.SuspendLayout();
            this.pnlAutoContinue.SuspendLayout();
            this.pnlJamRecovery.SuspendLayout();
            this.pnlSystemSetup_Header.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlApplyButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pnlSettings);
            this.mainPanel.Controls.Add(this.pnlSystemSetup_Header);
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.panel_Header);
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlSettings
            // 
            this.pnlSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.pnlSettings.BackColor = System.Drawing.Color.White;
            this.pnlSettings.Controls.Add(this.pnlLocation);
            this.pnlSettings.Controls.Add(this.pnlAutoResolutionReduction);
            this.pnlSettings.Controls.Add(this.pnlCartridgeLowThreshold);
            this.pnlSettings.Controls.Add(this.pnlCartridgeOutOverride);
            this.pnlSettings.Controls.Add(this.pnlSleepTimeout);
            this.pnlSettings.Controls.Add(this.pnlConnectionTimeout);
            this.pnlSettings.Controls.Add(this.pnlAutoContinue);
            this.pnlSettings.Controls.Add(this.pnlJamRecovery);
            this.pnlSettings.Controls.Add(this.lblHeaderSystemSettings);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // pnlLocation
            // 
            this.pnlLocation.Controls.Add(this.cboLocation);
            this.pnlLocation.Controls.Add(this.lblLocation);
            resources.ApplyResources(this.pnlLocation, "pnlLocation");
            this.pnlLocation.Name = "pnlLocation";
            // 
            // cboLocation
            // 
            this.cboLocation.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.cboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboLocation, "cboLocation");
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // pnlAutoResolutionReduction
            // 
            this.pnlAutoResolutionReduction.Controls.Add(this.cboAutoResolutionReduction);
            this.pnlAutoResolutionReduction.Controls.Add(this.lblAutoResolutionReduction);
            resources.ApplyResources(this.pnlAutoResolutionReduction, "pnlAutoResolutionReduction");
            this.pnlAutoResolutionReduction.Name = "pnlAutoResolutionReduction";
            // 
            // cboAutoResolutionReduction
            // 
            this.cboAutoResolutionReduction.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.cboAutoResolutionReduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboAutoResolutionReduction, "cboAutoResolutionReduction");
            this.cboAutoResolutionReduction.Name = "cboAutoResolutionReduction";
            this.cboAutoResolutionReduction.SelectedIndexChanged += new System.EventHandler(this.cboAutoResolutionReduction_SelectedIndexChanged);
            // 
            // lblAutoResolutionReduction
            // 
            this.lblAutoResolutionReduction.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblAutoResolutionReduction, "lblAutoResolutionReduction");
            this.lblAutoResolutionReduction.Name = "lblAutoResolutionReduction";
            // 
            // pnlCartridgeLowThreshold
            // 
            this.pnlCartridgeLowThreshold.Controls.Add(this.tboCartridgeLow);
            this.pnlCartridgeLowThreshold.Controls.Add(this.lblCartridgeLowThreshold);
            this.pnlCartridgeLowThreshold.Controls.Add(this.lblCartridgeLowPercentage);
            resources.ApplyResources(this.pnlCartridgeLowThreshold, "pnlCartridgeLowThreshold");
            this.pnlCartridgeLowThreshold.Name = "pnlCartridgeLowThreshold";
            // 
            // tboCartridgeLow
            // 
            this.tboCartridgeLow.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.tboCartridgeLow, "tboCartridgeLow");
            this.tboCartridgeLow.Name = "tboCartridgeLow";
            this.tboCartridgeLow.TextChanged += new System.EventHandler(this.tboCartridgeLow_TextChanged);
            // 
            // lblCartridgeLowThreshold
            // 
            this.lblCartridgeLowThreshold.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCartridgeLowThreshold, "lblCartridgeLowThreshold");
            this.lblCartridgeLowThreshold.Name = "lblCartridgeLowThreshold";
            // 
            // lblCartridgeLowPercentage
            // 
            this.lblCartridgeLowPercentage.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCartridgeLowPercentage, "lblCartridgeLowPercentage");
            this.lblCartridgeLowPercentage.Name = "lblCartridgeLowPercentage";
            // 
            // pnlCartridgeOutOverride
            // 
            this.pnlCartridgeOutOverride.Controls.Add(this.cboCartridgeOutOverride);
            this.pnlCartridgeOutOverride.Controls.Add(this.lblCartridgeOutOverride);
            resources.ApplyResources(this.pnlCartridgeOutOverride, "pnlCartridgeOutOverride");
            this.pnlCartridgeOutOverride.Name = "pnlCartridgeOutOverride";
            // 
            // cboCartridgeOutOverride
            // 
            this.cboCartridgeOutOverride.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.cboCartridgeOutOverride.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboCartridgeOutOverride, "cboCartridgeOutOverride");
            this.cboCartridgeOutOverride.Name = "cboCartridgeOutOverride";
            this.cboCartridgeOutOverride.SelectedIndexChanged += new System.EventHandler(this.cboCartridgeOutOverride_SelectedIndexChanged);
            // 
            // lblCartridgeOutOverride
            // 
            this.lblCartridgeOutOverride.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblCartridgeOutOverride, "lblCartridgeOutOverride");
            this.lblCartridgeOutOverride.Name = "lblCartridgeOutOverride";
            // 
            // pnlSleepTimeout
            // 
            this.pnlSleepTimeout.Controls.Add(this.lblSleepTimeout);
            this.pnlSleepTimeout.Controls.Add(this.tboSleepTimeout);
            this.pnlSleepTimeout.Controls.Add(this.lblSleepTimeoutRange);
            resources.ApplyResources(this.pnlSleepTimeout, "pnlSleepTimeout");
            this.pnlSleepTimeout.Name = "pnlSleepTimeout";
            // 
            // lblSleepTimeout
            // 
            this.lblSleepTimeout.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblSleepTimeout, "lblSleepTimeout");
            this.lblSleepTimeout.Name = "lblSleepTimeout";
            // 
            // tboSleepTimeout
            // 
            this.tboSleepTimeout.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.tboSleepTimeout, "tboSleepTimeout");
            this.tboSleepTimeout.Name = "tboSleepTimeout";
            this.tboSleepTimeout.TextChanged += new System.EventHandler(this.tboSleepTimeout_TextChanged);
            // 
            // lblSleepTimeoutRange
            // 
            this.lblSleepTimeoutRange.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblSleepTimeoutRange, "lblSleepTimeoutRange");
            this.lblSleepTimeoutRange.Name = "lblSleepTimeoutRange";
            // 
            // pnlConnectionTimeout
            // 
            this.pnlConnectionTimeout.Controls.Add(this.lblConnectionTimeout);
            this.pnlConnectionTimeout.Controls.Add(this.tboConnectionTimeout);
            this.pnlConnectionTimeout.Controls.Add(this.lblConnectionTimeoutRange);
            resources.ApplyResources(this.pnlConnectionTimeout, "pnlConnectionTimeout");
            this.pnlConnectionTimeout.Name = "pnlConnectionTimeout";
            // 
            // lblConnectionTimeout
            // 
            this.lblConnectionTimeout.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblConnectionTimeout, "lblConnectionTimeout");
            this.lblConnectionTimeout.Name = "lblConnectionTimeout";
            // 
            // tboConnectionTimeout
            // 
            this.tboConnectionTimeout.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.tboConnectionTimeout, "tboConnectionTimeout");
            this.tboConnectionTimeout.Name = "tboConnectionTimeout";
            this.tboConnectionTimeout.TextChanged += new System.EventHandler(this.tboConnectionTimeout_TextChanged);
            // 
            // lblConnectionTimeoutRange
            // 
            this.lblConnectionTimeoutRange.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblConnectionTimeoutRange, "lblConnectionTimeoutRange");
            this.lblConnectionTimeoutRange.Name = "lblConnectionTimeoutRange";
            // 
            // pnlAutoContinue
            // 
            this.pnlAutoContinue.Controls.Add(this.cboAutoContinue);
            this.pnlAutoContinue.Controls.Add(this.lblAutoContinue);
            resources.ApplyResources(this.pnlAutoContinue, "pnlAutoContinue");
            this.pnlAutoContinue.Name = "pnlAutoContinue";
            // 
            // cboAutoContinue
            // 
            this.cboAutoContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.cboAutoContinue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboAutoContinue, "cboAutoContinue");
            this.cboAutoContinue.Name = "cboAutoContinue";
            this.cboAutoContinue.SelectedIndexChanged += new System.EventHandler(this.cboAutoContinue_SelectedIndexChanged);
            // 
            // lblAutoContinue
            // 
            this.lblAutoContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblAutoContinue, "lblAutoContinue");
            this.lblAutoContinue.Name = "lblAutoContinue";
            // 
            // pnlJamRecovery
            // 
            this.pnlJamRecovery.Controls.Add(this.cboJamRecovery);
            this.pnlJamRecovery.Controls.Add(this.lblJamRecovery);
            resources.ApplyResources(this.pnlJamRecovery, "pnlJamRecovery");
            this.pnlJamRecovery.Name = "pnlJamRecovery";
            // 
            // cboJamRecovery
            // 
            this.cboJamRecovery.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.cboJamRecovery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboJamRecovery, "cboJamRecovery");
            this.cboJamRecovery.Name = "cboJamRecovery";
            this.cboJamRecovery.SelectedIndexChanged += new System.EventHandler(this.cboJamRecovery_SelectedIndexChanged);
            // 
            // lblJamRecovery
            // 
            this.lblJamRecovery.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblJamRecovery, "lblJamRecovery");
            this.lblJamRecovery.Name = "lblJamRecovery";
            // 
            // lblHeaderSystemSettings
            // 
            this.lblHeaderSystemSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.lblHeaderSystemSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(143)))), ((int)(((byte)(137)))));
            resources.ApplyResources(this.lblHeaderSystemSettings, "lblHeaderSystemSettings");
            this.lblHeaderSystemSettings.ForeColor = System.Drawing.Color.White;
            this.lblHeaderSystemSettings.Name = "lblHeaderSystemSettings";
            // 
            // pnlSystemSetup_Header
            // 
            this.pnlSystemSetup_Header.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.pnlSystemSetup_Header.Controls.Add(this.lblNote);
            resources.ApplyResources(this.pnlSystemSetup_Header, "pnlSystemSetup_Header");
            this.pnlSystemSetup_Header.Name = "pnlSystemSetup_Header";
            // 
            // lblNote
            // 
            this.lblNote.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.pnlApplyButton);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlApplyButton
            // 
            this.pnlApplyButton.Controls.Add(this.btnApply);
            resources.ApplyResources(this.pnlApplyButton, "pnlApplyButton");
            this.pnlApplyButton.Name = "pnlApplyButton";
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
            this.btnApply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // panel_Header
            // 
            this.panel_Header.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.panel_Header, "panel_Header");
            this.panel_Header.Name = "panel_Header";
            // 
            // pnlFFPO
            // 
            resources.ApplyResources(this.pnlFFPO, "pnlFFPO");
            this.pnlFFPO.Name = "pnlFFPO";
            // 
            // cboFFPO
            // 
            this.cboFFPO.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.cboFFPO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboFFPO, "cboFFPO");
            this.cboFFPO.Name = "cboFFPO";
            this.cboFFPO.SelectedIndexChanged += new System.EventHandler(this.cboFFPO_SelectedIndexChanged);
            // 
            // lblFFPO
            // 
            this.lblFFPO.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.lblFFPO, "lblFFPO");
            this.lblFFPO.Name = "lblFFPO";
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // SystemSetupControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.mainPanel);
            this.Name = "SystemSetupControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlLocation.ResumeLayout(false);
            this.pnlAutoResolutionReduction.ResumeLayout(false);
            this.pnlCartridgeLowThreshold.ResumeLayout(false);
            this.pnlCartridgeLowThreshold.PerformLayout();
            this.pnlCartridgeOutOverride.ResumeLayout(false);
            this.pnlSleepTimeout.ResumeLayout(false);
            this.pnlSleepTimeout.PerformLayout();
            this.pnlConnectionTimeout.ResumeLayout(false);
            this.pnlConnectionTimeout.PerformLayout();
            this.pnlAutoContinue.ResumeLayout(false);
            this.pnlJamRecovery.ResumeLayout(false);
            this.pnlSystemSetup_Header.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlApplyButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		#region ComboBox Event Handlers
		private void cboPersonality_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// Each edit handler here only enables Apply. SwitchToNextPage reads that enabled state as
		/// "there are unsaved changes".
		/// </summary>
		private void cboJamRecovery_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}
		
		private void cboAutoContinue_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// Also raised when ProcessUIElements writes the device value, not only by user typing.
		/// </summary>
		private void tboSleepTimeout_TextChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void tboConnectionTimeout_TextChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void cboFFPO_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}
		
		/// <summary>
		/// Index 1 is on, matching the "OffOn" order Apply uses. The warning shows only when the
		/// value goes from off to on.
		/// </summary>
		private void cboCartridgeOutOverride_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//check if Cartridge Out Override is being enabled
			bool enabled = (cboCartridgeOutOverride.SelectedIndex == 1) ? true : false;
			bool showMsg = false;
			
			if(enabled)
			{
				if(!_CartridgeOutOverridePreviouslySelected)
				{
					showMsg = true;
				}
			}
			if(showMsg)
			{
				// Builds a warning dialog with a custom confirm button and a Cancel button. Its
				// title and message come from the localized resources.
				OOVMessageBox msgBox = new OOVMessageBox();
				
				msgBox.Text = _resourceMgr.GetString("res_Overide_Warning");
				msgBox.AccessibleName = msgBox.Text;
				
				msgBox.lblMessage.Text = _resourceMgr.GetString("res_Overide_Warning_Note1")+"\n\n"
					+_resourceMgr.GetString("res_Overide_Warning_Note2");
				msgBox.lblMessage.AccessibleName = msgBox.lblMessage.Text;

				msgBox._msgButtons = OOVMessageBoxButtons.CustomCancel;
				msgBox._selectedImg = OOVMessageBoxImageType.Warning;
				msgBox._customOkMsg = _resourceMgr.GetString("res_Use_Override");
				msgBox._customOkMsgAccessible = _resourceMgr.GetString("res_Use_Override_508");
				
				CultureInfo inf = System.Threading.Thread.CurrentThread.CurrentUICulture;

				// Mirrors the dialog for Arabic and Hebrew UI cultures, as the constructor does
				// for the page.
				if(inf.TwoLetterISOLanguageName.Equals("ar") ||
				inf.TwoLetterISOLanguageName.Equals("he"))
				{
					msgBox.Mirrored = true;
					msgBox.lblMessage.RightToLeft = RightToLeft.Yes;
				}
				
				DialogResult result = msgBox.ShowDialog();
				// Cancel resets the combo to off. That assignment re-enters this handler with on
				// false, so no second dialog appears and the flag ends false.
				if(result == DialogResult.Cancel)
				{
					cboCartridgeOutOverride.SelectedIndex = 0;
				}
				//set focus to Connection Timeout
				tboConnectionTimeout.Focus();
				tboConnectionTimeout.SelectAll();
			}
			// Recorded after the dialog, so a cancelled choice is stored as off and the next
			// switch to on warns again.
			_CartridgeOutOverridePreviouslySelected = (cboCartridgeOutOverride.SelectedIndex == 1) ? true : false;
			// Apply is enabled even when the user cancelled.
			btnApply.Enabled = true;
		}
		
		private void tboCartridgeLow_TextChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void cboAutoResolutionReduction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void cboLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}
		#endregion

		#region Apply Button Code
		/// <summary>
		/// Works in two passes. First it validates the numeric fields, and any failure shows a
		/// message, focuses the bad box and returns before anything is sent. Values that pass are
		/// written into _sysSetup as they are checked, so they stay changed in the object even if a
		/// later field fails.
		/// </summary>
		private void button_Apply_Click(object sender, System.EventArgs e)
		{
			//validate some entry fields first
			if(_sysSetup.ConnectionTimeoutSpecified)
			{
				try
				{
					// Empty text, non-digits and values outside -32768 to 32767 all throw and land
					// in the catch with the same message. For example, with a range of 5 to 300,
					// "400" parses but fails the range check, while "abc" throws.
					short connectionSetting = Int16.Parse(tboConnectionTimeout.Text);
					decimal connectionBegin = _staticTree.SystemSettings.SystemSetup.ConnectionTimeout.dataRangeBegin;
					decimal connectionEnd = _staticTree.SystemSettings.SystemSetup.ConnectionTimeout.dataRangeEnd;
					// The short is promoted to decimal for the comparison, and both bounds are
					// inclusive.
					if(connectionSetting < connectionBegin || connectionSetting > connectionEnd)
					{
						string invalidTextMssgIntro = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");
						OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), invalidTextMssgIntro, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						tboConnectionTimeout.Focus();
						tboConnectionTimeout.SelectAll();
						return;
					}
					_sysSetup.ConnectionTimeout = connectionSetting;						
				}
				catch(Exception ex)
				{
					// Logs the parse failure at level 1 and then shows the same invalid-entry
					// message as the range check.
					DebugOutput.WriteLine("PaperHandlingControl.button1_Click(), invalid characters: {0}", 1, ex.Message);
					string invalidTextMssgIntro = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");
					OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), invalidTextMssgIntro, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					if(_sysSetup.ConnectionTimeoutSpecified)
					{
						tboConnectionTimeout.Focus();
						tboConnectionTimeout.SelectAll();
					}
					return;
				}
			}
			if(_sysSetup.SleepTimeoutSpecified)
			{
				try
				{
					// Same rules as connection timeout, with the sleep timeout range.
					short sleepSetting = Int16.Parse(tboSleepTimeout.Text);
					decimal sleepBegin = _staticTree.SystemSettings.SystemSetup.SleepTimeout.dataRangeBegin;
					decimal sleepEnd = _staticTree.SystemSettings.SystemSetup.SleepTimeout.dataRangeEnd;
					if(sleepSetting < sleepBegin || sleepSetting > sleepEnd)
					{
						string invalidTextMssgIntro = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");
						OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), invalidTextMssgIntro, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						tboSleepTimeout.Focus();
						tboSleepTimeout.SelectAll();
						return;
					}
					_sysSetup.SleepTimeout = sleepSetting;						
				}
				catch(Exception ex)
				{
					DebugOutput.WriteLine("PaperHandlingControl.button1_Click(), invalid characters: {0}", 1, ex.Message);
					string invalidTextMssgIntro = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");
					OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), invalidTextMssgIntro, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					if(_sysSetup.SleepTimeoutSpecified)
					{
						tboSleepTimeout.Focus();
						tboSleepTimeout.SelectAll();
					}
					return;
				}
			}
			// Combo index 1 means on. Any other index, including -1 for no selection, is written
			// as 0.
			if(_sysSetup.CartridgeOutOverrideSpecified)
			{
				int cartridgeOutOverride = cboCartridgeOutOverride.SelectedIndex;
				bool enabled = (cartridgeOutOverride == 1) ? true : false;
				_sysSetup.CartridgeOutOverride = (sbyte) (enabled ? 1 : 0);
			}
			if(_sysSetup.CartridgeLowThresholdSpecified)
			{
				try
				{
					// SByte.Parse accepts only -128 to 127, so "200" throws and gets the
					// invalid-entry message before the range check runs.
					sbyte cartLowSetting = SByte.Parse(tboCartridgeLow.Text);
					decimal cartLowBegin = _staticTree.SystemSettings.SystemSetup.CartridgeLowThreshold.dataRangeBegin;
					decimal cartLowEnd = _staticTree.SystemSettings.SystemSetup.CartridgeLowThreshold.dataRangeEnd;
					if(cartLowSetting < cartLowBegin || cartLowSetting > cartLowEnd)
					{
						string invalidTextMssgIntro = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");
						OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), invalidTextMssgIntro, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
						tboCartridgeLow.Focus();
						tboCartridgeLow.SelectAll();
						return;
					}
					_sysSetup.CartridgeLowThreshold = cartLowSetting;						
				}
				catch(Exception ex)
				{
					DebugOutput.WriteLine("PaperHandlingControl.button1_Click(), invalid characters: {0}", 1, ex.Message);
					string invalidTextMssgIntro = _resourceMgr.GetString("res_FSW_Invalid_Entry_Intro");
					OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), invalidTextMssgIntro, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);
					tboCartridgeLow.Focus();
					tboCartridgeLow.SelectAll();
					return;
				}
			}

			// Cleared so only the result of this send decides the outcome below.
			_error = null;

			if(_sysSetup.JamRecoverySpecified)
			{
				// No selection writes 0. A selected item missing from the table leaves the
				// previous value in place.
				object jam = cboJamRecovery.SelectedItem;
				if(jam != null) 
				{
					if(_JamRecoveryMapper.Contains(jam)) 
					{
						_sysSetup.JamRecovery = (sbyte)_JamRecoveryMapper[jam];
					}
				} 
				else 
				{
					_sysSetup.JamRecovery = 0;
				}
			}
		
			if(_sysSetup.AutoContinueSpecified)
			{
				int autoContinue = cboAutoContinue.SelectedIndex;
				bool enabled = (autoContinue == 1) ? true : false;
				_sysSetup.AutoContinue = (sbyte) (enabled ? 1 : 0);
			}

			if(_sysSetup.ConnectionTimeoutSpecified)
			{
				// Parses again text that the first pass already checked, so this yields the same
				// value.
				_sysSetup.ConnectionTimeout = Int16.Parse(tboConnectionTimeout.Text);
			}

			if(_sysSetup.FastFirstPageOutSpecified)
			{
				int fastFirstPageOut = cboFFPO.SelectedIndex;
				bool enabled = (fastFirstPageOut == 1) ? true : false;
				_sysSetup.FastFirstPageOut = (sbyte) (enabled ? 1 : 0);
			}
			
			if(_sysSetup.CartridgeLowThresholdSpecified)
			{
				// Same re-parse as above, for the cartridge low threshold text.
				_sysSetup.CartridgeLowThreshold = SByte.Parse(tboCartridgeLow.Text);
			}
			
			if(_sysSetup.AutoResolutionReductionSpecified)
			{
				int autoResolutionReduction = cboAutoResolutionReduction.SelectedIndex;
				bool enabled = (autoResolutionReduction == 1) ? true : false;
				_sysSetup.AutoResolutionReduction = (sbyte) (enabled ? 1 : 0);
			}
			
			if(_sysSetup.LocationSpecified)
			{
				// Same lookup as jam recovery. No selection writes 0, and an item missing from the
				// table leaves the old value.
				object loc = cboLocation.SelectedItem;
				if(loc != null) 
				{
					if(_LocationMapper.Contains(loc)) 
					{
						_sysSetup.Location = (sbyte)_LocationMapper[loc];
					}
				} 
				else 
				{
					_sysSetup.Location = 0;
				}
			}
			
			// Sends the whole object. On success, disabling Apply marks the page as saved. On
			// failure the error code is shown and Apply stays enabled so the user can retry.
			AppUtilities.SetDynamicXMLElements(_theDevice, _sysSetup, true, out _error);
			if(_error == null) 
			{
				btnApply.Enabled = false;
			} 
			else 
			{
				ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			}
		}
		#endregion

		#region Printing methods
		/// <summary>
		/// Used for general printing of the system setup page
		/// </summary>
		private void PrintSystemSetupControl() 
		{
			// Requests the newer-style print dialog. Nothing prints unless the user confirms with
			// OK.
			printDialog.UseEXDialog = true;
			if(printDialog.ShowDialog() == DialogResult.OK) 
			{
				// StandardPrintController prints without the progress dialog that the default
				// controller shows.
				printForm.PrintController = new StandardPrintController();
				printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_System_Setup"));
				
				
				printForm.PrinterSettings = printDialog.PrinterSettings;
				try 
				{
					// Uses the printer the user picked in the dialog.
					printForm.Print();

				}
				catch(Exception ex) 
				{
					// Print failures are only logged at level 3, and the user sees no message.
					DebugOutput.WriteLine(
						"SystemSetupControl.PrintSystemSetupControl(): {0}",
						3,
						ex.Message);
				}
			}
		}
		#endregion

		#region ToolBar Items

		public void RefreshSettings() 
		{
			// Passing true keeps panel heights and the recorded cartridge override state. It
			// reloads every shown field from the device and replaces any unsaved edits.
			ProcessUIElements(true);
			if(_error == null)
			{
				// After a clean reload the page has no unsaved changes.
				btnApply.Enabled = false;
			} 
			else
			{
				// Depends on _error being numeric text, because Int32.Parse converts it to the
				// code ErrorManager expects.
				ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			}
		}
		#endregion

		#region IdemModules
		public void DisplayHelp() 
		{
			DocumentationList docs = new DocumentationList(_theDevice);
			string fileName = docs.GetDocumentFileName();
			String HelpTopicURL = docs.GetTopicLink("SystemSetup");

			// If either the help file or the topic is missing, nothing is shown.
			if(fileName != null && HelpTopicURL != null) 
			{
                               // Opens the device's help file at the SystemSetup topic by topic
                               // id.
                               Help.ShowHelp(this, fileName, HelpNavigator.TopicId, HelpTopicURL);
			}
		}

		/// <summary>
		/// Printing is delegated to the dialog-based print routine above.
		/// </summary>
		public void PrintPage()
		{
			PrintSystemSetupControl();
		}
		
		/// <summary>
		/// Returns false only when there are unsaved edits and the user answers No. Answering Yes
		/// leaves the page and discards the edits.
		/// </summary>
		public bool SwitchToNextPage()
		{
			if(btnApply.Enabled)
			{
				DialogResult result = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxMX"), _resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning);
				
				if(result == DialogResult.No)
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Returns the last error code text, or null if the last load or apply succeeded.
		/// </summary>
		public string RetrieveError() 
		{
			return _error;
		}
		#endregion
        
    }
}
