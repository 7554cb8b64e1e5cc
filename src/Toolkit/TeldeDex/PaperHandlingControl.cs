/*
 * Builds a Windows Forms page that shows a device's paper handling settings and writes edits back
 * to the device. The device constructor adapts the layout for Arabic and Hebrew UI cultures.
 * ProcessUIElements then reads the device's static capability tree and its current PaperHandling
 * object. It fills each combo box through ComboBoxEnumEntryMapper and removes the panel of any
 * setting the device does not report. Every edit handler enables the Apply button, and
 * SwitchToNextPage reads that state as "unsaved changes". Apply validates the paper-out time,
 * copies the selections into the shared PaperHandling object through per-setting Hashtables, sends
 * it to the device and, on success, reloads the page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;
using System.Globalization;

using Tools.Utilities;
using Toolkit.DeviceEnumeration;
using Toolkit.AppTools;
using Toolkit.ErrorHandling;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;

namespace Toolkit.TeldeDex
{
	/// <summary>
	///  Page for the paper handling settings of a device.
	/// </summary>
	public class PaperHandlingControl : System.Windows.Forms.UserControl, IToolBarItems, IPageSwitch, IDeviceError, INeedsHelp, IRefreshable, IPrintablePage
	{
		#region members
        private Label Label_PH_Header;
        private RTLPanel panel_Header_POH;
		private Label label_Header_POH;
		/// <summary>
		/// Device this page reads from and writes to; it also supplies every localized string
		/// through GetString.
		/// </summary>
		private ClientDevice _theDevice;
        /// <summary>
        /// Last error code as a string, or null on success. It is parsed with Int32.Parse before
        /// being passed to ErrorManager, so a non-null value is expected to be numeric.
        /// RetrieveError exposes it.
        /// </summary>
        private string _error;
        /// <summary>
        /// Current settings object read from the device. The Apply handler edits it in place and
        /// sends it back.
        /// </summary>
        private PaperHandling _paperHandling;

		//Alert Configuration
        private Hashtable _DefaultPaperSizeMapper = null;
        /// <summary>
        /// Each Hashtable in this group is returned by ProcessComboBoxList. The Apply handler uses
        /// it as a lookup from the selected combo item to the sbyte value written back to
        /// _paperHandling. A table stays null when its setting was never shown.
        /// </summary>
        private Hashtable _DefaultPaperTypeMapper = null;
        private Hashtable _BindMapper = null;
        private Hashtable _Tray1PaperSizeMapper = null;
        private Hashtable _Tray1PaperTypeMapper = null;
        private Hashtable _Tray2PaperSizeMapper = null;
        private Hashtable _Tray2PaperTypeMapper = null;
        private Hashtable _Tray3PaperSizeMapper = null;
        private Hashtable _Tray3PaperTypeMapper = null;
        private Hashtable _PaperOutActionMapper = null;
        /// <summary>
        /// String factory taken from the device's ViewProcessor in the constructor; label texts in
        /// this class come from _theDevice.GetString instead.
        /// </summary>
        private StringFactory _resourceMgr;
        /// <summary>
        /// Capability tree fetched on each ProcessUIElements call. It supplies the allowed values
        /// for each list and the paper-out time range used both in the label and in validation.
        /// </summary>
        private StaticTree _staticTree;
		/// <summary>
		/// Fills combo boxes from device values and support lists, using the device's resource
		/// mapper for display text.
		/// </summary>
		private ComboBoxEnumEntryMapper _mapper;
		//===========================================
		//Paper Handling 
        private System.Windows.Forms.ComboBox comboBox_PaperOutAction;
        private System.Windows.Forms.Label label_POTRange;
        private System.Windows.Forms.TextBox textBox_PaperOutTime;
        private System.Windows.Forms.Label label_PaperOutAction;
        private System.Windows.Forms.Label label_PaperOutTime;
        private System.Windows.Forms.RadioButton radioButton_SpecifyTime;
        private System.Windows.Forms.RadioButton radioButton_WaitForPaper;
        private System.Windows.Forms.ComboBox comboBox_Tray1Type;
        private System.Windows.Forms.Label label_Tray1Type;
        private System.Windows.Forms.ComboBox comboBox_Tray1Size;
        private System.Windows.Forms.Label label_Tray1Size;
        private System.Windows.Forms.ComboBox comboBox_ManualFeed;
        private System.Windows.Forms.Label label_ManualFeed;
        private System.Windows.Forms.ComboBox comboBox_DefaultPaperType;
        private System.Windows.Forms.Label label_DefaultPaperType;
        private System.Windows.Forms.ComboBox comboBox_DefaultPaperSize;
        private System.Windows.Forms.Label label_DefaultPaperSize;
        private System.Windows.Forms.Label label_Duplex;
        private System.Windows.Forms.ComboBox comboBox_Duplex;
        private System.Windows.Forms.Label label_Bind;
        private System.Windows.Forms.ComboBox comboBox_Bind;
		//===========================================
        private PrintDialog printDialog;
		/// <summary>
		/// Prints the contents of mainPanel (see BodyContainer in InitializeComponent), so panels
		/// removed from mainPanel do not appear on paper.
		/// </summary>
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private RTLPanel mainPanel;
        private System.Windows.Forms.ComboBox comboBox_Tray2Type;
        private System.Windows.Forms.Label label_Tray2Type;
        private System.Windows.Forms.ComboBox comboBox_Tray2Size;
        private System.Windows.Forms.Label label_Tray2Size;
        /// <summary>
        /// Its Enabled state is the page's dirty flag: edit handlers set it, and successful load,
        /// refresh or apply clear it.
        /// </summary>
        private Toolkit.FrameworkTools.OOVButton btnApply;
        private RTLPanel pnlBottom;
        private RTLPanel pnlApplyButton;
        private RTLPanel pnlPaperOutSettings;
        private System.Windows.Forms.Label lblSeconds;
        private RTLPanel panel_DefaultPaperSize;
        private RTLPanel panel_DefaultPaperType;
        private RTLPanel panel_ManualFeed;
        private RTLPanel panel_Duplex;
        private RTLPanel panel_Bind;
        private RTLPanel panel_Tray1;
        private RTLPanel panel_Tray2;
        private RTLPanel panel_Tray3;
        private System.Windows.Forms.Label label_Tray3_Size;
        private System.Windows.Forms.Label label_Tray3_Type;
        private System.Windows.Forms.ComboBox comboBox_Tray3_Size;
        private System.Windows.Forms.ComboBox comboBox_Tray3_Type;
        private RTLPanel panel_PH_Header;
        /// <summary>
        /// Holds one panel per setting. Its height is reduced by each removed panel's row height so
        /// the sections below move up.
        /// </summary>
        private RTLPanel pnlPaperHandlingSettings;
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor
		/// <summary>
		///  Constructor
		/// </summary>
		public PaperHandlingControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Main constructor. The device must expose a ViewProcessor under the "ViewProcessor" key,
		/// because the cast on the next line assumes it. Right-to-left settings are applied before
		/// the controls are filled.
		/// </summary>
		public PaperHandlingControl(ClientDevice device):this()
		{

			//*********** Globalization **************
			this._theDevice = device;
			ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];
			this._resourceMgr = vp.StringFactory;
			this._error = null;

			// Only the two-letter language of the UI culture is checked, so every regional variant
			// of Arabic or Hebrew gets the mirrored layout.
			CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;

			if(currentCulture.TwoLetterISOLanguageName.Equals("ar") || currentCulture.TwoLetterISOLanguageName.Equals("he"))
			{
			   // turn all panel mirrored
			   mainPanel.Mirrored = true;
			   // Every panel in the page is mirrored, including the ones ProcessUIElements may
			   // later remove.
			   panel_Bind.Mirrored = true;
			   panel_DefaultPaperSize.Mirrored = true;
			   panel_DefaultPaperType.Mirrored = true;
			   panel_Duplex.Mirrored = true;
			   panel_Header_POH.Mirrored = true;
			   panel_ManualFeed.Mirrored = true;
			   panel_PH_Header.Mirrored = true;
			   panel_Tray1.Mirrored = true;
			   panel_Tray2.Mirrored = true;
			   panel_Tray3.Mirrored = true;
			   pnlApplyButton.Mirrored = true;
			   pnlBottom.Mirrored = true;
			   pnlPaperHandlingSettings.Mirrored = true;
			   pnlPaperOutSettings.Mirrored = true;

			   //set RightToLeft for all labels
			   label_Bind.RightToLeft = RightToLeft.Yes;
			   label_DefaultPaperSize.RightToLeft = RightToLeft.Yes;
			   label_DefaultPaperType.RightToLeft = RightToLeft.Yes;
			   label_Duplex.RightToLeft = RightToLeft.Yes;
			   label_Header_POH.RightToLeft = RightToLeft.Yes;
			   label_ManualFeed.RightToLeft = RightToLeft.Yes;
			   label_PaperOutAction.RightToLeft = RightToLeft.Yes;
			   label_PaperOutTime.RightToLeft = RightToLeft.Yes;
			   Label_PH_Header.RightToLeft = RightToLeft.Yes;
			   label_POTRange.RightToLeft = RightToLeft.Yes;
			   label_Tray1Size.RightToLeft = RightToLeft.Yes;
			   label_Tray1Type.RightToLeft = RightToLeft.Yes;
			   label_Tray2Size.RightToLeft = RightToLeft.Yes;
			   label_Tray2Type.RightToLeft = RightToLeft.Yes;
			   label_Tray3_Size.RightToLeft = RightToLeft.Yes;
			   label_Tray3_Type.RightToLeft = RightToLeft.Yes;
			   lblSeconds.RightToLeft = RightToLeft.Yes;

			   //set RightToLeft for all comboBox
			   comboBox_Bind.RightToLeft = RightToLeft.Yes;
			   comboBox_DefaultPaperSize.RightToLeft = RightToLeft.Yes;
			   comboBox_DefaultPaperType.RightToLeft = RightToLeft.Yes;
			   comboBox_Duplex.RightToLeft = RightToLeft.Yes;
			   comboBox_ManualFeed.RightToLeft = RightToLeft.Yes;
			   comboBox_PaperOutAction.RightToLeft = RightToLeft.Yes;
			   comboBox_Tray1Size.RightToLeft = RightToLeft.Yes;
			   comboBox_Tray1Type.RightToLeft = RightToLeft.Yes;
			   comboBox_Tray2Size.RightToLeft = RightToLeft.Yes;
			   comboBox_Tray2Type.RightToLeft = RightToLeft.Yes;
			   comboBox_Tray3_Size.RightToLeft = RightToLeft.Yes;
			   comboBox_Tray3_Type.RightToLeft = RightToLeft.Yes;

			   //set RightToLeft for all RadioButton
			   radioButton_SpecifyTime.RightToLeft = RightToLeft.Yes;
			   radioButton_WaitForPaper.RightToLeft = RightToLeft.Yes;

			   //set RightToLeft for all textBox
			   textBox_PaperOutTime.RightToLeft = RightToLeft.Yes;
	
			   //set RightToLeft for btnApply
			   btnApply.RightToLeft = RightToLeft.Yes;
			}
			//*********** End Globalization **************
			this._mapper = new ComboBoxEnumEntryMapper(device.ResourceMapper);
			// Loads the device data and fills the page. Any failure is left in _error rather than
			// thrown.
			ProcessUIElements(false);
		}
		#endregion

		/// <summary>
		/// Loads the static tree and the PaperHandling object, then configures each setting block:
		/// localized labels, a filled combo box, or removal of the block. If the static tree is
		/// null, or the PaperHandling fetch reports an error, no control is filled and Apply keeps
		/// whatever state it had. Called from the constructor and from RefreshSettings.
		/// </summary>
		private void ProcessUIElements(bool refresh)
		{

			
			// Culture used only to format the paper-out range numbers in the range label.
			CultureInfo cultureInfo = new CultureInfo(CultureInfo.CurrentCulture.ToString());

			_error = null;
			// The out parameter overwrites _error, so a failure here is what RetrieveError and
			// RefreshSettings report.
			_staticTree = this._theDevice.StaticTree(out _error);
			if (_staticTree != null)
			{
				// Only runs when the static tree was obtained. _error is overwritten again, so
				// only the last failure survives.
				this._paperHandling = (PaperHandling) AppUtilities.GetDynamicObject(this._theDevice, "PaperHandling", out _error);
				if (_error == null)
				{
					bool controlsActivated = false; // We need to check if there is any control activated so we can turn off the whole view if not
					
					Label_PH_Header.Text = _theDevice.GetString("res_Paper_Handling") + _theDevice.GetString("res_colon");
					Label_PH_Header.AccessibleName  = _theDevice.GetString("res_Paper_Handling");
                    // Pattern for each block: when the device reports the value, set the label
                    // text (with a colon) and the accessible name, fill the combo, and mark the
                    // page as having content.
                    if (_paperHandling.DefaultPaperSizeSpecified == true)
					{
                        label_DefaultPaperSize.Text = _theDevice.GetString("res_Default_Paper_Size") + _theDevice.GetString("res_colon");
                        label_DefaultPaperSize.AccessibleName = _theDevice.GetString("res_Default_Paper_Size");
                        _DefaultPaperSizeMapper = _mapper.ProcessComboBoxList(comboBox_DefaultPaperSize, this._paperHandling.DefaultPaperSize, _staticTree.DefaultPaperSizeSupport, true);
                        comboBox_DefaultPaperSize.AccessibleName = _theDevice.GetString("res_Default_Paper_Size");
						controlsActivated = true;
					}
					else
					{
                        // DefaultPaperSize not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_DefaultPaperSize ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_DefaultPaperSize );
							// Each single-row block is 35 pixels tall. The Contains check ensures
							// a block is removed and subtracted only once, even over repeated
							// refreshes.
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 35;
						}
                    }

                    if (_paperHandling.DefaultPaperTypeSpecified == true)
                    {
                        label_DefaultPaperType.Text = _theDevice.GetString("res_Default_Paper_Type") + _theDevice.GetString("res_colon");
                        label_DefaultPaperType.AccessibleName = _theDevice.GetString("res_Default_Paper_Type");
                        _DefaultPaperTypeMapper = _mapper.ProcessComboBoxList(comboBox_DefaultPaperType, this._paperHandling.DefaultPaperType, _staticTree.DefaultPaperTypeSupport, true);
                        comboBox_DefaultPaperType.AccessibleName = _theDevice.GetString("res_Default_Paper_Type");
						controlsActivated = true;
                    }
					else
					{
                        // DefaultPaperType not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_DefaultPaperType ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_DefaultPaperType );
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 35;
						}
                    }

                    if (_paperHandling.ManualFeedSpecified == true)
                    {
                        label_ManualFeed.Text = _theDevice.GetString("res_Manual_Feed") + _theDevice.GetString("res_colon");
                        label_ManualFeed.AccessibleName = _theDevice.GetString("res_Manual_Feed");
                        _mapper.ProcessComboBoxBoolean(comboBox_ManualFeed, _paperHandling.ManualFeed, "OffOn");
                        comboBox_ManualFeed.AccessibleName = _theDevice.GetString("res_Manual_Feed");
						controlsActivated = true;
                    }
					else
					{
                        // ManualFeed not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_ManualFeed ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_ManualFeed );
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 35;
						}
                    }

                    if (_paperHandling.DuplexSpecified == true)
                    {
                        label_Duplex.Text = _theDevice.GetString("res_Print_Both_Sides_colon");
                        label_Duplex.AccessibleName = _theDevice.GetString("res_Print_Both_Sides_colon");
                        comboBox_Duplex.AccessibleName = _theDevice.GetString("res_Print_Both_Sides_colon");
						// Only the OFF and ON values fill the duplex combo here; the stored sbyte
						// is compared against the AccessoryControl.DuplexMode values.
						switch (_paperHandling.Duplex)
						{
							case (sbyte)AccessoryControl.DuplexMode.OFF:
								_mapper.ProcessComboBoxBoolean(comboBox_Duplex, false, "OffOn");
                                // Binding only applies to two-sided printing, so the bind list
                                // starts disabled when duplex is off.
                                // comboBox_Duplex_SelectedIndexChanged toggles it afterwards.
                                DisableBind();
								break;
							case (sbyte)AccessoryControl.DuplexMode.ON:
								_mapper.ProcessComboBoxBoolean(comboBox_Duplex, true, "OffOn");
								break;
						}
						controlsActivated = true;
                    }
					else
					{
                        // Duplex not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_Duplex ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_Duplex );
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 35;
						}
                    }

                    if (_paperHandling.BindSpecified == true)
                    {
                        label_Bind.Text = _theDevice.GetString("res_Bind_colon");
                        label_Bind.AccessibleName = _theDevice.GetString("res_Bind_colon");
                        _BindMapper = _mapper.ProcessComboBoxList(comboBox_Bind, this._paperHandling.Bind, _staticTree.DuplexBindSupport, true);
                        comboBox_Bind.AccessibleName = _theDevice.GetString("res_Bind_colon");
						controlsActivated = true;
                    }
					else
					{
                        // Bind not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_Bind ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_Bind );
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 35;
						}
                    }

                    // Tray 1 is shown based on the static tree's support list, not on
                    // Tray1SizeSpecified as trays 2 and 3 are. The Apply handler therefore checks
                    // both.
                    if (_staticTree.Tray1SizeSupport != null)
                    {
                        label_Tray1Size.Text = _theDevice.GetString("res_Tray_1_Size") + _theDevice.GetString("res_colon");
                        label_Tray1Size.AccessibleName = _theDevice.GetString("res_Tray_1_Size");
                        _Tray1PaperSizeMapper = _mapper.ProcessComboBoxList(comboBox_Tray1Size, this._paperHandling.Tray1Size, _staticTree.Tray1SizeSupport, true);
                        comboBox_Tray1Size.AccessibleName = _theDevice.GetString("res_Tray_1_Size");

                        label_Tray1Type.Text = _theDevice.GetString("res_Tray_1_Type") + _theDevice.GetString("res_colon");
                        label_Tray1Type.AccessibleName = _theDevice.GetString("res_Tray_1_Type");
                        _Tray1PaperTypeMapper = _mapper.ProcessComboBoxList(comboBox_Tray1Type, this._paperHandling.Tray1Type, _staticTree.Tray1TypeSupport, true);
                        comboBox_Tray1Type.AccessibleName = _theDevice.GetString("res_Tray_1_Type");
						controlsActivated = true;
                    }
					else
					{
                        // Tray1Size not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_Tray1 ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_Tray1 );
							// Tray blocks hold two rows (size and type), so their panels account
							// for 70 pixels.
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 70;
						}
                    }

                    if (_paperHandling.Tray2SizeSpecified == true)
                    {
                        label_Tray2Size.Text = _theDevice.GetString("res_Tray_2_Size") + _theDevice.GetString("res_colon");
                        label_Tray2Size.AccessibleName = _theDevice.GetString("res_Tray_2_Size");
                        _Tray2PaperSizeMapper = _mapper.ProcessComboBoxList(comboBox_Tray2Size, this._paperHandling.Tray2Size, _staticTree.Tray2SizeSupport, true);
                        comboBox_Tray2Size.AccessibleName = _theDevice.GetString("res_Tray_2_Size");

                        label_Tray2Type.Text = _theDevice.GetString("res_Tray_2_Type") + _theDevice.GetString("res_colon");
                        label_Tray2Type.AccessibleName = _theDevice.GetString("res_Tray_2_Type");
                        _Tray2PaperTypeMapper = _mapper.ProcessComboBoxList(comboBox_Tray2Type, this._paperHandling.Tray2Type, _staticTree.Tray2TypeSupport, true);
                        comboBox_Tray2Type.AccessibleName = _theDevice.GetString("res_Tray_2_Type");
						controlsActivated = true;
                    }
					else
					{
                        // Tray2Size not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_Tray2 ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_Tray2 );
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 70;
						}
                    }

                    if (_paperHandling.Tray3SizeSpecified == true)
                    {
                        label_Tray3_Size.Text = _theDevice.GetString("res_Tray_3_Size") + _theDevice.GetString("res_colon");
                        // The accessible names of the tray 3 labels use separate "_508" resource
                        // keys, unlike the combos beside them.
                        label_Tray3_Size.AccessibleName = _theDevice.GetString("res_Tray_3_Size_508");
                        _Tray3PaperSizeMapper = _mapper.ProcessComboBoxList(comboBox_Tray3_Size, this._paperHandling.Tray3Size, _staticTree.Tray3SizeSupport, true);
                        comboBox_Tray3_Size.AccessibleName = _theDevice.GetString("res_Tray_3_Size");

                        label_Tray3_Type.Text = _theDevice.GetString("res_Tray_3_Type") + _theDevice.GetString("res_colon");
                        label_Tray3_Type.AccessibleName = _theDevice.GetString("res_Tray_3_Type_508");
                        _Tray3PaperTypeMapper = _mapper.ProcessComboBoxList(comboBox_Tray3_Type, this._paperHandling.Tray3Type, _staticTree.Tray3TypeSupport, true);
                        comboBox_Tray3_Type.AccessibleName = _theDevice.GetString("res_Tray_3_Type");
						controlsActivated = true;
                    }
					else
					{
                        // Tray3Size not supported --> Remove/hide that block
						if (pnlPaperHandlingSettings.Controls.Contains( panel_Tray3 ))
						{
							pnlPaperHandlingSettings.Controls.Remove( panel_Tray3 );
							pnlPaperHandlingSettings.Height = pnlPaperHandlingSettings.Height - 70;
						}
					}

					//If we haven't activated any controls
					if( controlsActivated == false )
					{
						// Turn the whole screen off since there's nothing to display
                        mainPanel.Controls.Remove( pnlPaperHandlingSettings );
						// With neither the settings list nor its header, only the paper-out
						// section and the Apply button remain.
						mainPanel.Controls.Remove( panel_PH_Header );
					}

					//
					// Paper Out Handling
					//
                    
					if (this._paperHandling.PaperOutActionSpecified == true || this._paperHandling.PaperOutTimeSpecified == true)//If one of these two settings is specified, POH is supported
					{
						label_Header_POH.Text = _theDevice.GetString("res_Paper_Out_Handling");
						label_Header_POH.AccessibleName = _theDevice.GetString("res_Paper_Out_Handling");
						radioButton_WaitForPaper.Text = this._theDevice.GetString("res_Paper_Out_v1");
						radioButton_WaitForPaper.AccessibleName = this._theDevice.GetString("res_Paper_Out_v1");
						radioButton_SpecifyTime.Text = this._theDevice.GetString("res_Paper_Out_v2");
						radioButton_SpecifyTime.AccessibleName = this._theDevice.GetString("res_Paper_Out_v2");
						label_PaperOutTime.Text = _theDevice.GetString("res_Paper_Out_Time") + _theDevice.GetString("res_colon");
						label_PaperOutTime.AccessibleName = _theDevice.GetString("res_Paper_Out_Time");
						textBox_PaperOutTime.AccessibleName = _theDevice.GetString("res_Paper_Out_Time");
						
						// Wait-for-paper is chosen only when the device both reports the flag and
						// has it set; any other case selects the specify-time option.
						if (this._paperHandling.WaitForPaperSpecified == true && this._paperHandling.WaitForPaper == true)
						{
							this.radioButton_WaitForPaper.Checked = true;
						}
						else
						{
							this.radioButton_SpecifyTime.Checked = true;
						}
                        
						// The device's stored time is shown as is. It is only checked against the
						// range when Apply is pressed.
						this.textBox_PaperOutTime.Text = this._paperHandling.PaperOutTime.ToString();
						decimal rangeStart = 0;
						// The displayed range always starts at 0, while the end comes from the
						// static tree. For example, a dataRangeEnd of 300 gives the label "(0 -
						// 300)".
						decimal rangeEnd = this._staticTree.SystemSettings.PaperHandling.PaperOutTime.dataRangeEnd;
						
						lblSeconds.Text = _theDevice.GetString("res_seconds");
						lblSeconds.AccessibleName = _theDevice.GetString("res_seconds");

						// The "G" format with the current culture prints the decimals without
						// trailing zeros, using local digit conventions.
						string RangeStart = rangeStart.ToString("G", cultureInfo);
                        string RangeEnd = rangeEnd.ToString("G", cultureInfo);
						string POTRangeDisplay = "(" + RangeStart + " - " + RangeEnd + ")";
						label_PaperOutAction.Text = _theDevice.GetString("res_Paper_Out_Action") + _theDevice.GetString("res_colon");
						label_PaperOutAction.AccessibleName = _theDevice.GetString("res_Paper_Out_Action");
						_PaperOutActionMapper = this._mapper.ProcessComboBoxList(comboBox_PaperOutAction, this._paperHandling.PaperOutAction, this._staticTree.PaperOutActionSupport, true);
						comboBox_PaperOutAction.AccessibleName = _theDevice.GetString("res_Paper_Out_Action");

						this.label_POTRange.Text = POTRangeDisplay;
						label_POTRange.AccessibleName = POTRangeDisplay;
					}
                    else 
					{
						// PaperOutTime and PaperOutAction not supported --> Remove/hide that block
						this.mainPanel.Controls.Remove( panel_Header_POH );
						this.mainPanel.Controls.Remove( pnlPaperOutSettings );
					}

					this.btnApply.Text = _theDevice.GetString("res_Apply");
					this.btnApply.AccessibleName = _theDevice.GetString("res_Apply");
					// Filling combos, setting text and checking radio buttons above all fire
					// handlers that enable Apply. Disabling it last marks the freshly loaded page
					// as having no unsaved changes.
					this.btnApply.Enabled = false;

				}
			}
			// On Devicestation 1 and 2, when you set it to roll paper, sets it to size as blank.
			// These fix it.
			this.comboBox_Tray3_Size.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_Tray3_Type.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		#region Dispose
		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components registered in the designer container are released; the base
			// class handles the rest.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer-generated layout. It creates the controls, nests the panels, applies the
		/// localized resources and wires each edit event to the handlers below. The print dialog is
		/// tied to printForm, and printForm to mainPanel. The tray 3 combos get no DropDownStyle
		/// here; ProcessUIElements sets it.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaperHandlingControl));
			this.mainPanel = new RTLPanel();
			this.pnlBottom = new RTLPanel();
			this.pnlApplyButton = new RTLPanel();
			this.btnApply = new Toolkit.FrameworkTools.OOVButton();
			this.pnlPaperOutSettings = new RTLPanel();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.comboBox_PaperOutAction = new System.Windows.Forms.ComboBox();
			this.label_POTRange = new System.Windows.Forms.Label();
			this.textBox_PaperOutTime = new System.Windows.Forms.TextBox();
			this.label_PaperOutAction = new System.Windows.Forms.Label();
			this.label_PaperOutTime = new System.Windows.Forms.Label();
			this.radioButton_SpecifyTime = new System.Windows.Forms.RadioButton();
			this.radioButton_WaitForPaper = new System.Windows.Forms.RadioButton();
			this.panel_Header_POH = new RTLPanel();
			this.label_Header_POH = new System.Windows.Forms.Label();
			this.pnlPaperHandlingSettings = new RTLPanel();
			this.panel_Tray3 = new RTLPanel();
			this.comboBox_Tray3_Type = new System.Windows.Forms.ComboBox();
			this.comboBox_Tray3_Size = new System.Windows.Forms.ComboBox();
			this.label_Tray3_Type = new System.Windows.Forms.Label();
			this.label_Tray3_Size = new System.Windows.Forms.Label();
			this.panel_Tray2 = new RTLPanel();
			this.comboBox_Tray2Type = new System.Windows.Forms.ComboBox();
			this.label_Tray2Type = new System.Windows.Forms.Label();
			this.comboBox_Tray2Size = new System.Windows.Forms.ComboBox();
			this.label_Tray2Size = new System.Windows.Forms.Label();
			this.panel_Tray1 = new RTLPanel();
			this.label_Tray1Size = new System.Windows.Forms.Label();
			this.comboBox_Tray1Size = new System.Windows.Forms.ComboBox();
			this.label_Tray1Type = new System.Windows.Forms.Label();
			this.comboBox_Tray1Type = new System.Windows.Forms.ComboBox();
			this.panel_Bind = new RTLPanel();
			this.label_Bind = new System.Windows.Forms.Label();
			this.comboBox_Bind = new System.Windows.Forms.ComboBox();
			this.panel_Duplex = new RTLPanel();
			this.label_Duplex = new System.Windows.Forms.Label();
			this.comboBox_Duplex = new System.Windows.Forms.ComboBox();
			this.panel_ManualFeed = new RTLPanel();
			this.label_ManualFeed = new System.Windows.Forms.Label();
			this.comboBox_ManualFeed = new System.Windows.Forms.ComboBox();
			this.panel_DefaultPaperType = new RTLPanel();
			this.label_DefaultPaperType = new System.Windows.Forms.Label();
			this.comboBox_DefaultPaperType = new System.Windows.Forms.ComboBox();
			this.panel_DefaultPaperSize = new RTLPanel();
			this.label_DefaultPaperSize = new System.Windows.Forms.Label();
			this.comboBox_DefaultPaperSize = new System.Windows.Forms.ComboBox();
			this.panel_PH_Header = new RTLPanel();
			this.Label_PH_Header = new System.Windows.Forms.Label();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlApplyButton.SuspendLayout();
			this.pnlPaperOutSettings.SuspendLayout();
			this.panel_Header_POH.SuspendLayout();
			this.pnlPaperHandlingSettings.SuspendLayout();
			this.panel_Tray3.SuspendLayout();
			this.panel_Tray2.SuspendLayout();
			this.panel_Tray1.SuspendLayout();
			this.panel_Bind.SuspendLayout();
			this.panel_Duplex.SuspendLayout();
			this.panel_ManualFeed.SuspendLayout();
			this.panel_DefaultPaperType.SuspendLayout();
			this.panel_DefaultPaperSize.SuspendLayout();
			this.panel_PH_Header.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.pnlBottom);
			this.mainPanel.Controls.Add(this.pnlPaperOutSettings);
			this.mainPanel.Controls.Add(this.panel_Header_POH);
			this.mainPanel.Controls.Add(this.pnlPaperHandlingSettings);
			this.mainPanel.Controls.Add(this.panel_PH_Header);
			this.mainPanel.Name = "mainPanel";
			// 
			// pnlBottom
			// 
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
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// pnlPaperOutSettings
			// 
			this.pnlPaperOutSettings.Controls.Add(this.lblSeconds);
			this.pnlPaperOutSettings.Controls.Add(this.comboBox_PaperOutAction);
			this.pnlPaperOutSettings.Controls.Add(this.label_POTRange);
			this.pnlPaperOutSettings.Controls.Add(this.textBox_PaperOutTime);
			this.pnlPaperOutSettings.Controls.Add(this.label_PaperOutAction);
			this.pnlPaperOutSettings.Controls.Add(this.label_PaperOutTime);
			this.pnlPaperOutSettings.Controls.Add(this.radioButton_SpecifyTime);
			this.pnlPaperOutSettings.Controls.Add(this.radioButton_WaitForPaper);
			resources.ApplyResources(this.pnlPaperOutSettings, "pnlPaperOutSettings");
			this.pnlPaperOutSettings.Name = "pnlPaperOutSettings";
			// 
			// lblSeconds
			// 
			resources.ApplyResources(this.lblSeconds, "lblSeconds");
			this.lblSeconds.Name = "lblSeconds";
			// 
			// comboBox_PaperOutAction
			// 
			this.comboBox_PaperOutAction.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_PaperOutAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_PaperOutAction, "comboBox_PaperOutAction");
			this.comboBox_PaperOutAction.Name = "comboBox_PaperOutAction";
			this.comboBox_PaperOutAction.SelectedIndexChanged += new System.EventHandler(this.comboBox_PaperOutAction_SelectedIndexChanged);
			// 
			// label_POTRange
			// 
			this.label_POTRange.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_POTRange, "label_POTRange");
			this.label_POTRange.Name = "label_POTRange";
			// 
			// textBox_PaperOutTime
			// 
			this.textBox_PaperOutTime.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			resources.ApplyResources(this.textBox_PaperOutTime, "textBox_PaperOutTime");
			this.textBox_PaperOutTime.Name = "textBox_PaperOutTime";
			this.textBox_PaperOutTime.TextChanged += new System.EventHandler(this.textBox_PaperOutTime_TextChanged);
			// 
			// label_PaperOutAction
			// 
			this.label_PaperOutAction.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_PaperOutAction, "label_PaperOutAction");
			this.label_PaperOutAction.Name = "label_PaperOutAction";
			// 
			// label_PaperOutTime
			// 
			this.label_PaperOutTime.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_PaperOutTime, "label_PaperOutTime");
			this.label_PaperOutTime.Name = "label_PaperOutTime";
			// 
			// radioButton_SpecifyTime
			// 
			this.radioButton_SpecifyTime.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.radioButton_SpecifyTime, "radioButton_SpecifyTime");
			this.radioButton_SpecifyTime.Name = "radioButton_SpecifyTime";
			this.radioButton_SpecifyTime.CheckedChanged += new System.EventHandler(this.radioButton_SpecifyTime_CheckedChanged);
			// 
			// radioButton_WaitForPaper
			// 
			this.radioButton_WaitForPaper.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			resources.ApplyResources(this.radioButton_WaitForPaper, "radioButton_WaitForPaper");
			this.radioButton_WaitForPaper.Name = "radioButton_WaitForPaper";
			this.radioButton_WaitForPaper.CheckedChanged += new System.EventHandler(this.radioButton_WaitForPaper_CheckedChanged);
			// 
			// panel_Header_POH
			// 
			this.panel_Header_POH.Controls.Add(this.label_Header_POH);
			resources.ApplyResources(this.panel_Header_POH, "panel_Header_POH");
			this.panel_Header_POH.Name = "panel_Header_POH";
			// 
			// label_Header_POH
			// 
			this.label_Header_POH.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.label_Header_POH.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_Header_POH, "label_Header_POH");
			this.label_Header_POH.ForeColor = System.Drawing.Color.White;
			this.label_Header_POH.Name = "label_Header_POH";
			// 
			// pnlPaperHandlingSettings
			// 
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_Tray3);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_Tray2);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_Tray1);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_Bind);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_Duplex);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_ManualFeed);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_DefaultPaperType);
			this.pnlPaperHandlingSettings.Controls.Add(this.panel_DefaultPaperSize);
			resources.ApplyResources(this.pnlPaperHandlingSettings, "pnlPaperHandlingSettings");
			this.pnlPaperHandlingSettings.Name = "pnlPaperHandlingSettings";
			// 
			// panel_Tray3
			// 
			this.panel_Tray3.Controls.Add(this.comboBox_Tray3_Type);
			this.panel_Tray3.Controls.Add(this.comboBox_Tray3_Size);
			this.panel_Tray3.Controls.Add(this.label_Tray3_Type);
			this.panel_Tray3.Controls.Add(this.label_Tray3_Size);
			resources.ApplyResources(this.panel_Tray3, "panel_Tray3");
			this.panel_Tray3.Name = "panel_Tray3";
			// 
			// comboBox_Tray3_Type
			// 
			this.comboBox_Tray3_Type.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Tray3_Type, "comboBox_Tray3_Type");
			this.comboBox_Tray3_Type.Name = "comboBox_Tray3_Type";
			this.comboBox_Tray3_Type.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray3_Type_SelectedIndexChanged);
			// 
			// comboBox_Tray3_Size
			// 
			this.comboBox_Tray3_Size.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Tray3_Size, "comboBox_Tray3_Size");
			this.comboBox_Tray3_Size.Name = "comboBox_Tray3_Size";
			this.comboBox_Tray3_Size.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray3_Size_SelectedIndexChanged);
			// 
			// label_Tray3_Type
			// 
			this.label_Tray3_Type.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Tray3_Type, "label_Tray3_Type");
			this.label_Tray3_Type.Name = "label_Tray3_Type";
			// 
			// label_Tray3_Size
			// 
			this.label_Tray3_Size.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Tray3_Size, "label_Tray3_Size");
			this.label_Tray3_Size.Name = "label_Tray3_Size";
			// 
			// panel_Tray2
			// 
			this.panel_Tray2.Controls.Add(this.comboBox_Tray2Type);
			this.panel_Tray2.Controls.Add(this.label_Tray2Type);
			this.panel_Tray2.Controls.Add(this.comboBox_Tray2Size);
			this.panel_Tray2.Controls.Add(this.label_Tray2Size);
			resources.ApplyResources(this.panel_Tray2, "panel_Tray2");
			this.panel_Tray2.Name = "panel_Tray2";
			// 
			// comboBox_Tray2Type
			// 
			this.comboBox_Tray2Type.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_Tray2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Tray2Type, "comboBox_Tray2Type");
			this.comboBox_Tray2Type.Name = "comboBox_Tray2Type";
			this.comboBox_Tray2Type.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray2Type_SelectedIndexChanged);
			// 
			// label_Tray2Type
			// 
			this.label_Tray2Type.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Tray2Type, "label_Tray2Type");
			this.label_Tray2Type.Name = "label_Tray2Type";
			// 
			// comboBox_Tray2Size
			// 
			this.comboBox_Tray2Size.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_Tray2Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Tray2Size, "comboBox_Tray2Size");
			this.comboBox_Tray2Size.Name = "comboBox_Tray2Size";
			this.comboBox_Tray2Size.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray2Size_SelectedIndexChanged);
			// 
			// label_Tray2Size
			// 
			this.label_Tray2Size.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Tray2Size, "label_Tray2Size");
			this.label_Tray2Size.Name = "label_Tray2Size";
			// 
			// panel_Tray1
			// 
			this.panel_Tray1.Controls.Add(this.label_Tray1Size);
			this.panel_Tray1.Controls.Add(this.comboBox_Tray1Size);
			this.panel_Tray1.Controls.Add(this.label_Tray1Type);
			this.panel_Tray1.Controls.Add(this.comboBox_Tray1Type);
			resources.ApplyResources(this.panel_Tray1, "panel_Tray1");
			this.panel_Tray1.Name = "panel_Tray1";
			// 
			// label_Tray1Size
			// 
			this.label_Tray1Size.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Tray1Size, "label_Tray1Size");
			this.label_Tray1Size.Name = "label_Tray1Size";
			// 
			// comboBox_Tray1Size
			// 
			this.comboBox_Tray1Size.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_Tray1Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Tray1Size, "comboBox_Tray1Size");
			this.comboBox_Tray1Size.Name = "comboBox_Tray1Size";
			this.comboBox_Tray1Size.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray1Size_SelectedIndexChanged);
			// 
			// label_Tray1Type
			// 
			this.label_Tray1Type.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Tray1Type, "label_Tray1Type");
			this.label_Tray1Type.Name = "label_Tray1Type";
			// 
			// comboBox_Tray1Type
			// 
			this.comboBox_Tray1Type.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_Tray1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Tray1Type, "comboBox_Tray1Type");
			this.comboBox_Tray1Type.Name = "comboBox_Tray1Type";
			this.comboBox_Tray1Type.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray1Type_SelectedIndexChanged);
			// 
			// panel_Bind
			// 
			this.panel_Bind.Controls.Add(this.label_Bind);
			this.panel_Bind.Controls.Add(this.comboBox_Bind);
			resources.ApplyResources(this.panel_Bind, "panel_Bind");
			this.panel_Bind.Name = "panel_Bind";
			// 
			// label_Bind
			// 
			this.label_Bind.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Bind, "label_Bind");
			this.label_Bind.Name = "label_Bind";
			// 
			// comboBox_Bind
			// 
			this.comboBox_Bind.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_Bind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Bind, "comboBox_Bind");
			this.comboBox_Bind.Name = "comboBox_Bind";
			this.comboBox_Bind.SelectedIndexChanged += new System.EventHandler(this.comboBox_Bind_SelectedIndexChanged);
			// 
			// panel_Duplex
			// 
			this.panel_Duplex.Controls.Add(this.label_Duplex);
			this.panel_Duplex.Controls.Add(this.comboBox_Duplex);
			resources.ApplyResources(this.panel_Duplex, "panel_Duplex");
			this.panel_Duplex.Name = "panel_Duplex";
			// 
			// label_Duplex
			// 
			this.label_Duplex.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Duplex, "label_Duplex");
			this.label_Duplex.Name = "label_Duplex";
			// 
			// comboBox_Duplex
			// 
			this.comboBox_Duplex.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_Duplex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Duplex, "comboBox_Duplex");
			this.comboBox_Duplex.Name = "comboBox_Duplex";
			this.comboBox_Duplex.SelectedIndexChanged += new System.EventHandler(this.comboBox_Duplex_SelectedIndexChanged);
			// 
			// panel_ManualFeed
			// 
			this.panel_ManualFeed.Controls.Add(this.label_ManualFeed);
			this.panel_ManualFeed.Controls.Add(this.comboBox_ManualFeed);
			resources.ApplyResources(this.panel_ManualFeed, "panel_ManualFeed");
			this.panel_ManualFeed.Name = "panel_ManualFeed";
			// 
			// label_ManualFeed
			// 
			this.label_ManualFeed.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_ManualFeed, "label_ManualFeed");
			this.label_ManualFeed.Name = "label_ManualFeed";
			// 
			// comboBox_ManualFeed
			// 
			this.comboBox_ManualFeed.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_ManualFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_ManualFeed, "comboBox_ManualFeed");
			this.comboBox_ManualFeed.Name = "comboBox_ManualFeed";
			this.comboBox_ManualFeed.SelectedIndexChanged += new System.EventHandler(this.comboBox_ManualFeed_SelectedIndexChanged);
			// 
			// panel_DefaultPaperType
			// 
			this.panel_DefaultPaperType.Controls.Add(this.label_DefaultPaperType);
			this.panel_DefaultPaperType.Controls.Add(this.comboBox_DefaultPaperType);
			resources.ApplyResources(this.panel_DefaultPaperType, "panel_DefaultPaperType");
			this.panel_DefaultPaperType.Name = "panel_DefaultPaperType";
			// 
			// label_DefaultPaperType
			// 
			this.label_DefaultPaperType.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_DefaultPaperType, "label_DefaultPaperType");
			this.label_DefaultPaperType.Name = "label_DefaultPaperType";
			// 
			// comboBox_DefaultPaperType
			// 
			this.comboBox_DefaultPaperType.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_DefaultPaperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DefaultPaperType, "comboBox_DefaultPaperType");
			this.comboBox_DefaultPaperType.Name = "comboBox_DefaultPaperType";
			this.comboBox_DefaultPaperType.SelectedIndexChanged += new System.EventHandler(this.comboBox_DefaultPaperType_SelectedIndexChanged);
			// 
			// panel_DefaultPaperSize
			// 
			this.panel_DefaultPaperSize.Controls.Add(this.label_DefaultPaperSize);
			this.panel_DefaultPaperSize.Controls.Add(this.comboBox_DefaultPaperSize);
			resources.ApplyResources(this.panel_DefaultPaperSize, "panel_DefaultPaperSize");
			this.panel_DefaultPaperSize.Name = "panel_DefaultPaperSize";
			// 
			// label_DefaultPaperSize
			// 
			this.label_DefaultPaperSize.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_DefaultPaperSize, "label_DefaultPaperSize");
			this.label_DefaultPaperSize.Name = "label_DefaultPaperSize";
			// 
			// comboBox_DefaultPaperSize
			// 
			this.comboBox_DefaultPaperSize.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_DefaultPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DefaultPaperSize, "comboBox_DefaultPaperSize");
			this.comboBox_DefaultPaperSize.Name = "comboBox_DefaultPaperSize";
			this.comboBox_DefaultPaperSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_DefaultPaperSize_SelectedIndexChanged);
			// 
			// panel_PH_Header
			// 
			this.panel_PH_Header.Controls.Add(this.Label_PH_Header);
			resources.ApplyResources(this.panel_PH_Header, "panel_PH_Header");
			this.panel_PH_Header.Name = "panel_PH_Header";
			// 
			// Label_PH_Header
			// 
			this.Label_PH_Header.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.Label_PH_Header.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.Label_PH_Header, "Label_PH_Header");
			this.Label_PH_Header.ForeColor = System.Drawing.Color.White;
			this.Label_PH_Header.Name = "Label_PH_Header";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// PrintForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// PaperHandlingControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "PaperHandlingControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlApplyButton.ResumeLayout(false);
			this.pnlPaperOutSettings.ResumeLayout(false);
			this.pnlPaperOutSettings.PerformLayout();
			this.panel_Header_POH.ResumeLayout(false);
			this.pnlPaperHandlingSettings.ResumeLayout(false);
			this.panel_Tray3.ResumeLayout(false);
			this.panel_Tray2.ResumeLayout(false);
			this.panel_Tray1.ResumeLayout(false);
			this.panel_Bind.ResumeLayout(false);
			this.panel_Duplex.ResumeLayout(false);
			this.panel_ManualFeed.ResumeLayout(false);
			this.panel_DefaultPaperType.ResumeLayout(false);
			this.panel_DefaultPaperSize.ResumeLayout(false);
			this.panel_PH_Header.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Greys out the time and action fields while the wait-for-paper option is chosen, since
		/// they do not apply then.
		/// </summary>
		private void DisableSpecifyTimeAndAction()
		{
			label_PaperOutTime.Enabled = false;
			textBox_PaperOutTime.Enabled = false;
			label_PaperOutAction.Enabled = false;
			comboBox_PaperOutAction.Enabled = false;

		}

		/// <summary>
		/// Re-enables the time and action fields when a specific time is chosen.
		/// </summary>
		private void EnableSpecifyTimeAndAction()
		{
			label_PaperOutTime.Enabled = true;
			textBox_PaperOutTime.Enabled = true;
			label_PaperOutAction.Enabled = true;
			comboBox_PaperOutAction.Enabled = true;

		}

        /// <summary>
        /// Used while loading, when the device reports duplex off.
        /// </summary>
        private void DisableBind()
        {
            comboBox_Bind.Enabled = false;
        }
		//============================================================
		#region All Event Handlers and Related Events
		//*************************************************************
		//****************EVENT HANDLERS***************************
		//*************************************************************
		private void comboBox_DefaultPaperSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This and the following handlers only mark the page as changed. The values are not
			// read until Apply.
			this.btnApply.Enabled = true;
		}
		private void comboBox_DefaultPaperType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}
		private void comboBox_ManualFeed_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		/// <summary>
		/// Keeps the bind list usable only while duplex is on, matching the rule applied during
		/// loading.
		/// </summary>
		private void comboBox_Duplex_SelectedIndexChanged(object sender, EventArgs e)
		{
			string currentMode = this.comboBox_Duplex.Text;
			// The item whose text equals the "offOnOne" string is treated as "on" here, and in the
			// Apply handler for both duplex and manual feed.
			if (currentMode.Equals(_theDevice.GetString("offOnOne")))
			{
				this.comboBox_Bind.Enabled = true;
			}
			else
			{
				this.comboBox_Bind.Enabled = false;
			}
			this.btnApply.Enabled = true;
		}

        private void comboBox_Bind_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnApply.Enabled = true;
        }	
		private void comboBox_Tray1Size_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void comboBox_Tray1Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		/// <summary>
		/// Runs on every change of this button's checked state, not only when it becomes checked.
		/// </summary>
		private void radioButton_WaitForPaper_CheckedChanged(object sender, EventArgs e)
		{
			this.DisableSpecifyTimeAndAction();
			this.btnApply.Enabled = true;
		}

		/// <summary>
		/// Enables the time and action fields and moves focus to the time box, so the user can type
		/// straight away.
		/// </summary>
		private void radioButton_SpecifyTime_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableSpecifyTimeAndAction();
			this.textBox_PaperOutTime.Focus();
			this.btnApply.Enabled = true;
		}

		/// <summary>
		/// Any keystroke, including one that leaves the text invalid, enables Apply. Validation
		/// happens only in btnApply_Click.
		/// </summary>
		private void textBox_PaperOutTime_TextChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void comboBox_PaperOutAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void comboBox_Tray2Size_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void comboBox_Tray2Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void comboBox_Tray3_Size_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}

		private void comboBox_Tray3_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnApply.Enabled = true;
		}
		/// <summary>
		/// Validates the paper-out wait time before anything is written, because it is the only
		/// free-text input; any parse failure or out-of-range value shows an error, refocuses the
		/// box and returns without applying any setting. The time is validated only when
		/// paper-out handling is supported.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			// Validate the input of the Paper-out wait time
			if (this._paperHandling == null || this._paperHandling.PaperOutActionSpecified == true || this._paperHandling.PaperOutTimeSpecified == true)
			try
			{
				// Int16.Parse throws for non-numeric text such as "abc" or for values beyond 32767
				// such as "40000". The catch below turns either into the same invalid-entry
				// message.
				short tempWaitTime = (short)Int16.Parse(this.textBox_PaperOutTime.Text);
				// The accepted range is [dataRangeBegin, dataRangeEnd] from the static tree. For
				// example, with 0 and 300, "301" is rejected and "120" passes.
				decimal valueStart = this._staticTree.SystemSettings.PaperHandling.PaperOutTime.dataRangeBegin;
				decimal valueEnd = this._staticTree.SystemSettings.PaperHandling.PaperOutTime.dataRangeEnd;
				
				//Check the input value and see if it is within the range of [valueStart, valueEnd]
				if ((tempWaitTime < valueStart) || (tempWaitTime > valueEnd))
				{
					// Out-of-range input shows the message, selects the text for retyping and
					// returns, so no setting is changed and Apply stays enabled.
					string invalidEntryIntro = _theDevice.GetString("res_FSW_Invalid_Entry_Intro");

					FrameworkTools.OOVMessageBox.Show(_theDevice.GetString("res_HP_ToolboxMX"), invalidEntryIntro, FrameworkTools.OOVMessageBoxButtons.Ok, FrameworkTools.OOVMessageBoxImageType.Error);
					this.textBox_PaperOutTime.Focus();
					this.textBox_PaperOutTime.SelectAll();
					return;
				}

				// The time is stored on the shared object now but only reaches the device after
				// SetDynamicXMLElements below.
				this._paperHandling.PaperOutTime = tempWaitTime;
			}				
			catch (Exception ex)
			{
				// The catch covers every exception in the try block, including failures reading
				// the static tree, and reports them all as invalid input.
				DebugOutput.WriteLine("PaperHandlingControl.btnApply_Click(), invalid characters: {0}", 1, ex.Message);
				
				string invalidEntryIntro = _theDevice.GetString("res_FSW_Invalid_Entry_Intro");

				FrameworkTools.OOVMessageBox.Show(_theDevice.GetString("res_HP_ToolboxMX"), invalidEntryIntro, FrameworkTools.OOVMessageBoxButtons.Ok, FrameworkTools.OOVMessageBoxImageType.Error);
				this.textBox_PaperOutTime.Focus();
				this.textBox_PaperOutTime.SelectAll();
				return;
			}

			// the Paper-out wait time input is verified and we can apply all the settings.
            if (_paperHandling.DefaultPaperSizeSpecified == true)
            {
                // Each mapped setting follows this pattern: look up the selected item in its
                // Hashtable and write the mapped sbyte. An item missing from the table leaves the
                // old value untouched.
                object selectedDefaultPaperSize = this.comboBox_DefaultPaperSize.SelectedItem;
                if (this._DefaultPaperSizeMapper.Contains(selectedDefaultPaperSize))
                {
                    this._paperHandling.DefaultPaperSize = (sbyte)this._DefaultPaperSizeMapper[selectedDefaultPaperSize];
                }
			}
			
			if (_paperHandling.DefaultPaperTypeSpecified == true)
			{
				object selectedDefaultPaperType = this.comboBox_DefaultPaperType.SelectedItem;
				if (this._DefaultPaperTypeMapper.Contains(selectedDefaultPaperType))
				{
					this._paperHandling.DefaultPaperType = (sbyte)this._DefaultPaperTypeMapper[selectedDefaultPaperType];
				}
			}

			if (_paperHandling.ManualFeedSpecified == true)
			{
                string selectedManualFeed = (string)this.comboBox_ManualFeed.SelectedItem;
				// Manual feed is stored as 1 for "on" and 0 otherwise.
				bool isSelectedManualFeedOn = selectedManualFeed.Equals(_theDevice.GetString("offOnOne"));

				_paperHandling.ManualFeed = (sbyte) (isSelectedManualFeedOn ? 1 : 0);
			}

			if (_paperHandling.DuplexSpecified == true)
			{
				string selectedDuplex = (string)this.comboBox_Duplex.SelectedItem;
				// The selected item is cast to string, as the boolean combos are filled with text
				// items.
				bool isSelectedDuplexOn = selectedDuplex.Equals(_theDevice.GetString("offOnOne"));

				if (isSelectedDuplexOn)
					_paperHandling.Duplex = (sbyte)AccessoryControl.DuplexMode.ON;
				else
					_paperHandling.Duplex = (sbyte)AccessoryControl.DuplexMode.OFF;
			}

			// This branch tests Tray1SizeSpecified and also Tray1SizeSupport, which is what
			// ProcessUIElements uses to show tray 1.
			if (_paperHandling.Tray1SizeSpecified == true && _staticTree.Tray1SizeSupport != null)
			{
				object selectedTray1Size = this.comboBox_Tray1Size.SelectedItem;
				if (this._Tray1PaperSizeMapper.Contains(selectedTray1Size))
				{
					this._paperHandling.Tray1Size = (sbyte)this._Tray1PaperSizeMapper[selectedTray1Size];
				}

				object selectedTray1Type = this.comboBox_Tray1Type.SelectedItem;
				if (this._Tray1PaperTypeMapper.Contains(selectedTray1Type))
				{
					this._paperHandling.Tray1Type = (sbyte)this._Tray1PaperTypeMapper[selectedTray1Type];
				}
			}

			if (_paperHandling.Tray2SizeSpecified == true)
			{

				object selectedTray2Size = this.comboBox_Tray2Size.SelectedItem;
				if (this._Tray2PaperSizeMapper.Contains(selectedTray2Size))
				{
					this._paperHandling.Tray2Size = (sbyte)this._Tray2PaperSizeMapper[selectedTray2Size];
				}

				object selectedTray2Type = this.comboBox_Tray2Type.SelectedItem;
				if (this._Tray2PaperTypeMapper.Contains(selectedTray2Type))
				{
					this._paperHandling.Tray2Type = (sbyte)this._Tray2PaperTypeMapper[selectedTray2Type];
				}
			}

			if (_paperHandling.Tray3SizeSpecified == true)
			{
				object selectedTray3Size = this.comboBox_Tray3_Size.SelectedItem;
				if (this._Tray3PaperSizeMapper.Contains(selectedTray3Size))
				{
					this._paperHandling.Tray3Size = (sbyte)this._Tray3PaperSizeMapper[selectedTray3Size];
				}

				object selectedTray3Type = this.comboBox_Tray3_Type.SelectedItem;
				if (this._Tray3PaperTypeMapper.Contains(selectedTray3Type))
				{
					this._paperHandling.Tray3Type = (sbyte)this._Tray3PaperTypeMapper[selectedTray3Type];
				}
			}

			if (_paperHandling.BindSpecified == true)
			{
				object selectedBind = this.comboBox_Bind.SelectedItem;
				if (this._BindMapper.Contains(selectedBind))
				{
					this._paperHandling.Bind = (sbyte)this._BindMapper[selectedBind];
				}
			} 
			// Mirrors the loading condition: the action and wait choice are written only when the
			// paper-out section was shown.
			if (this._paperHandling.PaperOutActionSpecified == true || this._paperHandling.PaperOutTimeSpecified == true)
			{
				object selectedAction = this.comboBox_PaperOutAction.SelectedItem;
				if (this._PaperOutActionMapper.Contains(selectedAction))
				{
					this._paperHandling.PaperOutAction = (sbyte)this._PaperOutActionMapper[selectedAction];
				}

				// The radio choice maps directly onto WaitForPaper. The time field is written
				// either way once validated.
				if (this.radioButton_WaitForPaper.Checked)
				{
					this._paperHandling.WaitForPaper = true;
				}
				else
				{
					this._paperHandling.WaitForPaper = false;
				}
			}



			_error = null;
			// Sends the whole PaperHandling object to the device; the error code, if any, lands in
			// _error.
			AppUtilities.SetDynamicXMLElements(_theDevice, _paperHandling, true, out _error);
			if (_error == null)
			{
				this.btnApply.Enabled = false;
			    // Reloads from the device so the page shows what the device actually kept. That in
			    // turn clears Apply again.
			    this.RefreshSettings();
			}
			else
			{
				// On failure Apply stays enabled, so the edits are still flagged as unsaved.
				ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			}
		}
		#endregion

        #region PrintablePage implementation
        private bool TextBoxContainsValidEntries(TextBox textBoxControl)
        {
			return true;
        }
		
		
		private void PrintPaperHandlingControl()
		{


			// Requests the extended print dialog style.
			printDialog.UseEXDialog = true;
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				// StandardPrintController prints without the progress dialog that the default
				// controller shows.
				this.printForm.PrintController = new StandardPrintController();
				// The printed header carries the localized page title.
				this.printForm.HeaderContainer = new PrintHeader(_theDevice.GetString("res_Paper_Handling"));
				this.printForm.PrinterSettings = printDialog.PrinterSettings;
				try
				{
					// Print failures are only written to debug output at level 3; the user sees no
					// message.
					this.printForm.Print();
				}
				catch ( Exception ex )
				{
					DebugOutput.WriteLine( "PaperHandlingControl.PrintPaperHandlingControl(): {0}", 3, ex.Message );
				}
			}

		}
		#endregion

		#region IRefreshable implementation
		/// <summary>
		/// Refresh the Paper Handling Control
		/// </summary>
		public void RefreshSettings()
		{

			 // Every combo is emptied before ProcessUIElements fills it again from the device.
			 this.comboBox_DefaultPaperSize.Items.Clear();
			 this.comboBox_DefaultPaperType.Items.Clear();
			 this.comboBox_ManualFeed.Items.Clear();			
			 this.comboBox_Duplex.Items.Clear();
			 this.comboBox_Bind.Items.Clear();
			 this.comboBox_Tray1Size.Items.Clear();
			 this.comboBox_Tray1Type.Items.Clear();	
			 this.comboBox_Tray2Size.Items.Clear();
			 this.comboBox_Tray2Type.Items.Clear();
             this.comboBox_Tray3_Size.Items.Clear();
             this.comboBox_Tray3_Type.Items.Clear();
			 this.comboBox_PaperOutAction.Items.Clear();

			 // Re-runs the full load. Panels removed earlier stay removed, because the removal
			 // code only ever takes blocks out.
			 this.ProcessUIElements(true);
			 // _error reflects the last step ProcessUIElements ran: the static tree fetch or the
			 // PaperHandling fetch.
			 if (_error == null)
			 {
				btnApply.Enabled = false;
			 }
			 else
			 { 
				 // Parses the error string as an integer code for the shared error manager, using
				 // the device model for context.
				 Toolkit.ErrorHandling.ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			 }
		}//end of RefreshSettings()

		#endregion

		#region INeedsHelp implementation.
		
		/// <summary>
		/// This method displays the help topic for Paper Handling Control.
		/// </summary>
		public void DisplayHelp()
		{
			
			// Looks up the help file and topic for this device. Help opens only when both are
			// found; otherwise the call does nothing.
			DocumentationList docList = new DocumentationList(this._theDevice);
			string docFile = docList.GetDocumentFileName();
			string helpTopicId = docList.GetTopicLink("PaperHandling");

			if (docFile != null && helpTopicId != null)
				Help.ShowHelp(this, docFile, HelpNavigator.TopicId, helpTopicId);
		}
		#endregion

        #region IPrintablePage implementation
        /// <summary>
        /// IPrintablePage entry point that opens the print dialog and prints the page.
        /// </summary>
        public void PrintPage()
        {
            PrintPaperHandlingControl();
        }
        #endregion

		#region IPageSwitch implementation
		/// <summary>
		/// This method asks the user if they want to cancel their changes and exit so we can switch
		/// out of the Paper Handling Control.
		/// </summary>
		public bool SwitchToNextPage()
		{
			// An enabled Apply button means edits have not been sent. The user is asked before
			// leaving, and with no pending edits the switch is always allowed.
			if (this.btnApply.Enabled == true)
			{                
				DialogResult resultQuit = FrameworkTools.OOVMessageBox.Show(this._theDevice.GetString("res_HP_ToolboxMX"), this._theDevice.GetString("res_page_changes_not_saved"), FrameworkTools.OOVMessageBoxButtons.YesNo, FrameworkTools.OOVMessageBoxImageType.Warning);
				// Answering No keeps the user on this page with the edits intact; any other result
				// allows the switch.
				if (resultQuit == DialogResult.No)
				{
					return false;
				}         
			}
			return true;
		}
		#endregion /* IPageSwitch */
        #region IDeviceError Members

        /// <summary>
        /// Returns the last error code recorded by loading, refresh or apply, or null if the most
        /// recent one succeeded.
        /// </summary>
        public string RetrieveError()
        {
            return _error;
        }

        #endregion
    }
}
