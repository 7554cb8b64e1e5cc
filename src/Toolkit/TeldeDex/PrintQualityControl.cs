/*
 * Builds a device settings page. It reads two device objects, one with print-quality and
 * calibration values and one with optimize print modes. It fills a drop-down for each setting the
 * device reports and removes the row panels of settings it does not report. Changing any drop-down
 * enables Apply, which copies the selections back into those objects, writes them to the device
 * together with a separate name/value calibration request, and then re-reads everything through
 * RefreshSettings. The string field _error carries the latest device error code between these
 * steps and is parsed as an integer before it is shown. The page also mirrors itself for Arabic
 * and Hebrew, warns before leaving with unapplied changes, prints itself, opens help and sends an
 * immediate calibrate request.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Printing;
using Tools.Utilities;
using Toolkit.AppTools;
using Toolkit.FrameworkTools;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.FrameworkUI;
using Toolkit.ErrorHandling;
using Toolkit.DeviceEnumeration;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Summary description for PrintQualityControl.
	/// </summary>
	public class PrintQualityControl : System.Windows.Forms.UserControl, IToolBarItems, IPageSwitch, IDeviceError, INeedsHelp, IRefreshable, IPrintablePage
	{
		/// <summary>
		/// Set only by the device constructor. Every read and write to the printer goes through it,
		/// so a control built with the parameterless constructor cannot use any of the device
		/// methods below.
		/// </summary>
		private ClientDevice                 _theDevice;
		/// <summary>
		/// Null means the last device call succeeded; otherwise it holds an error code string. It
		/// is passed as an out argument to several device calls, so each call overwrites it. Before
		/// display it goes through Int32.Parse, so it must hold digits only.
		/// </summary>
		private string                       _error;

		/// <summary>
		/// Lookup from a displayed resolution item to its device value, built by
		/// ProcessComboBoxList. btnApply_Click looks up the selected item here and casts the result
		/// to sbyte.
		/// </summary>
		private System.Collections.Hashtable _ResolutionMapper;
		/// <summary>
		/// Lookup from a displayed calibration-timer item to its device value. In btnApply_Click
		/// the result is cast to short and sent in the name/value calibration request.
		/// </summary>
		private System.Collections.Hashtable _CalibrationTimerMapper;
		/// <summary>
		/// Lookup from a displayed power-on calibration item to its device value. It is used the
		/// same way as _CalibrationTimerMapper and also cast to short.
		/// </summary>
		private System.Collections.Hashtable _PowerOnCalibrationMapper;
		/// <summary>
		/// Holds the print-quality object from the last successful read. Apply writes the
		/// selections into this same instance and sends it back, so its unchanged fields go out as
		/// they were read. It stays null if the static tree could not be read when the page loaded.
		/// </summary>
		private PrintQuality                 _printQuality;
		/// <summary>
		/// Holds the print-mode object from the last read. Every optimize row is shown, hidden,
		/// filled and applied according to the list or Specified members of this object.
		/// </summary>
		private PrintModes                   _printModes;
		/// <summary>
		/// This field and the nine below hold the lookup tables that ProcessComboBoxList returns
		/// for the list-valued optimize settings. Each one is replaced whenever its setting is
		/// processed again on a refresh.
		/// </summary>
		private System.Collections.Hashtable _FuserTempMapper;
		private System.Collections.Hashtable _Tray1Mapper;
		private System.Collections.Hashtable _BeltContactMapper;
		private System.Collections.Hashtable _TransferBeltMapper;
		private System.Collections.Hashtable _TransferBeltCleaningMapper;
		private System.Collections.Hashtable _TransferBeltCleaningVoltageMapper;
		private System.Collections.Hashtable _TransferBeltVoltageYMapper;
		private System.Collections.Hashtable _TransferBeltVoltageMMapper;
		private System.Collections.Hashtable _TransferBeltVoltageCMapper;
		private System.Collections.Hashtable _TransferBeltVoltageKMapper;

		/// <summary>
		/// Builds combo items from device values and resource strings. It is created in the device
		/// constructor before either process method runs, because both of them depend on it.
		/// </summary>
		private ComboBoxEnumEntryMapper _mapper;
		/// <summary>
		/// Supplies the page's own "res_" strings, such as labels, the colon suffix, button text
		/// and message text. It comes from the device's ViewProcessor.
		/// </summary>
		private StringFactory			_resourceMgr;
		/// <summary>
		/// The device's resource mapper. It supplies the optimize row labels, looked up by setting
		/// name, and the one passed to _mapper is the same instance.
		/// </summary>
		private FrameworkUI.ResourceStringMapper _rsm;


		/// <summary>
		/// Becomes true as soon as any optimize row is filled. Apply builds and sends _printModes
		/// only when it is true.
		/// </summary>
		private bool _OptimizeEnabled = false;
		/// <summary>
		/// Becomes true when any of the resolution, RET, economode or density rows is filled. If it
		/// is still false after those four checks, the whole grayscale section is removed from
		/// mainPanel.
		/// </summary>
		private bool _GrayscaleEnabled = false;

		/// <summary>
		/// Its Document is printForm, so the printer the user picks here drives printForm when the
		/// page is printed.
		/// </summary>
		private System.Windows.Forms.PrintDialog printDialog;
		/// <summary>
		/// Its body container is mainPanel, so a printout shows the page as laid out on screen,
		/// including any sections and rows that were removed.
		/// </summary>
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		/// <summary>
		/// Holds the optimize, grayscale, calibration, bottom and header sections. Removing a
		/// section from it hides that section on screen and in print.
		/// </summary>
		private RTLPanel mainPanel;
		private RTLPanel panel_PQ_Header;
		private RTLPanel panel_Bottom;
		private RTLPanel panel_ColorCalibration;
		private RTLPanel panel_GrayscalePrinting;
		/// <summary>
		/// Its Enabled state is the page's record of unapplied changes. Selection handlers set it,
		/// a successful apply or refresh clears it, and SwitchToNextPage reads it.
		/// </summary>
		private Toolkit.FrameworkTools.OOVButton btnApply;
		private RTLPanel panel_Apply;
		private RTLPanel panel_OptimizeHead;
		private System.Windows.Forms.Label label_Optimize;
		private RTLPanel panel_Optimize;
		private RTLPanel panel_ExtraCleaning;
		private System.Windows.Forms.Label label_ExtraCleaning;
		private System.Windows.Forms.ComboBox comboBox_ExtraCleaning;
		private RTLPanel panel_BackgroundToner;
		private System.Windows.Forms.Label label_BackgroundToner;
		private System.Windows.Forms.ComboBox comboBox_BackgroundToner;
		private RTLPanel panel2;
		private System.Windows.Forms.Label label_OptimizeHeader;
		private RTLPanel panel_GrayscalePrintingHeader;
		private System.Windows.Forms.Label label_GrayscalePrintingHeader;
		private RTLPanel panel_Economode;
		private System.Windows.Forms.ComboBox combobox_Economode;
		private System.Windows.Forms.Label label_Economode;
		private RTLPanel panel_Resolution;
		private System.Windows.Forms.Label label_Resolution;
		private System.Windows.Forms.ComboBox comboBox_Resolution;
		private RTLPanel panel_PrintDensity;
		private System.Windows.Forms.ComboBox comboBox_PrintDensity;
		private System.Windows.Forms.Label label_PrintDensity;
		private RTLPanel panel_RET;
		private System.Windows.Forms.ComboBox combobox_RET;
		private System.Windows.Forms.Label label_RET;
		private RTLPanel panel_ColorCalibrationHeader;
		private System.Windows.Forms.Label label_ColorCalibrationHeader;
		private RTLPanel panel_PowerOnCalibration;
		private System.Windows.Forms.ComboBox comboBox_PowerOnCalibration;
		private System.Windows.Forms.Label label_PowerOnCalibration;
		private RTLPanel panel_CalibrationTiming;
		private System.Windows.Forms.ComboBox comboBox_CalibrationTiming;
		private System.Windows.Forms.Label label_CalibrationTiming;
		private RTLPanel panel_CalibrateNow;
		private System.Windows.Forms.Label label_CalibrateNow;
		/// <summary>
		/// Sends a calibrate-all request at once instead of waiting for Apply, so no combo
		/// selection affects it.
		/// </summary>
		private Toolkit.FrameworkTools.OOVButton oovButton_CalibrateNow;
		private RTLPanel panel_DrumBanding;
		private System.Windows.Forms.Label label_DrumBanding;
		private System.Windows.Forms.ComboBox comboBox_DrumBanding;
		private RTLPanel panel_TransferBelt;
		private System.Windows.Forms.ComboBox comboBox_TransferBelt;
		private System.Windows.Forms.Label label_TransferBelt;
		private RTLPanel panel_Belt_Contact;
		private System.Windows.Forms.ComboBox comboBox_Belt_Contact;
		private System.Windows.Forms.Label label_Belt_Contact;
		private RTLPanel panel_Tray_1;
		private System.Windows.Forms.ComboBox comboBox_Tray_1;
		private System.Windows.Forms.Label label_Tray_1;
		private RTLPanel panel_Fuser_Temp;
		private System.Windows.Forms.ComboBox comboBox_Fuser_Temp;
		private System.Windows.Forms.Label label_Fuser_Temp;
		private RTLPanel panel_Re_transfer;
		private System.Windows.Forms.ComboBox comboBox_Re_transfer;
		private System.Windows.Forms.Label label_Re_transfer;
		private RTLPanel panel_Pre_rotation;
		private System.Windows.Forms.ComboBox comboBox_Pre_rotation;
		private System.Windows.Forms.Label label_Pre_rotation;
		private RTLPanel panel_Long_Paper;
		private System.Windows.Forms.ComboBox comboBox_Long_Paper;
		private System.Windows.Forms.Label label_Long_Paper;
		private RTLPanel panel_Registration;
		private System.Windows.Forms.ComboBox comboBox_Registration;
		private System.Windows.Forms.Label label_Registration;
		private RTLPanel panel_Optimize_Transparency;
		private System.Windows.Forms.ComboBox comboBox_Optimize_Transparency;
		private System.Windows.Forms.Label label_Optimize_Transparency;
		private RTLPanel panel_Background_2;
		private System.Windows.Forms.ComboBox comboBox_Background_2;
		private System.Windows.Forms.Label label_Background_2;
		private RTLPanel panel_Background_1;
		private System.Windows.Forms.ComboBox comboBox_Background_1;
		private System.Windows.Forms.Label label_Background_1;
		private RTLPanel panel_Talc_Paper;
		private System.Windows.Forms.ComboBox comboBox_Talc_Paper;
		private System.Windows.Forms.Label label_Talc_Paper;
		private RTLPanel panel_CaCO3_Paper;
		private System.Windows.Forms.ComboBox comboBox_CaCO3_Paper;
		private System.Windows.Forms.Label label_CaCO3_Paper;
		private RTLPanel panel_Mottle_Prevention;
		private System.Windows.Forms.ComboBox comboBox_Mottle_Prevention;
		private System.Windows.Forms.Label label_Mottle_Prevention;
		private RTLPanel panel_TrailingEdgeHalf;
		private System.Windows.Forms.Label label_TrailingEdgeHalf;
		private System.Windows.Forms.ComboBox comboBox_TrailingEdgeHalf;
		private RTLPanel panel_TrailingEdgeFull;
		private System.Windows.Forms.Label label_TrailingEdgeFull;
		private System.Windows.Forms.ComboBox comboBox_TrailingEdgeFull;
		private RTLPanel panel_TransferBeltCleaning;
		private System.Windows.Forms.ComboBox comboBox_TransferBeltCleaning;
		private System.Windows.Forms.Label label_TransferBeltCleaning;
		private RTLPanel panel_TransferBeltCleaningVoltage;
		private System.Windows.Forms.ComboBox comboBox_TransferBeltCleaningVoltage;
		private System.Windows.Forms.Label label_TransferBeltCleaningVoltage;
		private RTLPanel panel_TransferBeltVoltageY;
		private System.Windows.Forms.ComboBox comboBox_TransferBeltVoltageY;
		private System.Windows.Forms.Label label_TransferBeltVoltageY;
		private RTLPanel panel_TransferBeltVoltageM;
		private System.Windows.Forms.ComboBox comboBox_TransferBeltVoltageM;
		private System.Windows.Forms.Label label_TransferBeltVoltageM;
		private RTLPanel panel_TransferBeltVoltageC;
		private System.Windows.Forms.ComboBox comboBox_TransferBeltVoltageC;
		private System.Windows.Forms.Label label_TransferBeltVoltageC;
		private RTLPanel panel_TransferBeltVoltageK;
		private System.Windows.Forms.ComboBox comboBox_TransferBeltVoltageK;
		private System.Windows.Forms.Label label_TransferBeltVoltageK;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Only creates and lays out the controls. Device fields stay null, so real use needs the
		/// overload that takes a ClientDevice.
		/// </summary>
		public PrintQualityControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Wires the page to one device in a fixed order: string sources first, then right-to-left
		/// layout, then the mapper, then reading the device, and finally button setup. The process
		/// calls need _resourceMgr, _rsm and _mapper to be set already.
		/// </summary>
		public PrintQualityControl(ClientDevice device) : this()
		{	
			_theDevice = device;
			// The device is indexed by name, and the value stored under "ViewProcessor" must be a
			// ViewProcessor, or the explicit cast throws InvalidCastException.
			ViewProcessor proc = (ViewProcessor)device[ "ViewProcessor" ];
			_resourceMgr = proc.StringFactory;
			_rsm = device.ResourceMapper;
			// Starts clean so that RetrieveError reports only errors from the reads that follow.
			_error = null;

			// The current thread's UI culture is read once, at construction. Changing the culture
			// later does not re-mirror a page that already exists.
			System.Globalization.CultureInfo currCult = System.Threading.Thread.CurrentThread.CurrentUICulture;

			// Only the two-letter codes "ar" and "he" switch on right-to-left layout; any other
			// culture keeps the left-to-right layout from InitializeComponent.
			if( currCult.TwoLetterISOLanguageName.Equals( "ar") || currCult.TwoLetterISOLanguageName.Equals( "he") )
			{
				// Mirrored is an RTLPanel property. It is set on the main panel and on each
				// section and row panel so that rows read from the right.
				mainPanel.Mirrored = true;
				panel_Apply.Mirrored = true;
				panel_Background_1.Mirrored = true;
				panel_Background_2.Mirrored = true;
				panel_BackgroundToner.Mirrored = true;
				panel_Belt_Contact.Mirrored = true;
				panel_Bottom.Mirrored = true;
				panel_CaCO3_Paper.Mirrored = true;
				panel_CalibrateNow.Mirrored = true;
				panel_CalibrationTiming.Mirrored = true;
				panel_ColorCalibration.Mirrored = true;
				panel_ColorCalibrationHeader.Mirrored = true;
				panel_DrumBanding.Mirrored = true;
				panel_Economode.Mirrored = true;
				panel_ExtraCleaning.Mirrored = true;
				panel_Fuser_Temp.Mirrored = true;
				panel_GrayscalePrinting.Mirrored = true;
				panel_GrayscalePrintingHeader.Mirrored = true;
				panel_Long_Paper.Mirrored = true;
				panel_Mottle_Prevention.Mirrored = true;
				panel_Optimize.Mirrored = true;
				panel_Optimize_Transparency.Mirrored = true;
				panel_OptimizeHead.Mirrored = true;
				panel_PowerOnCalibration.Mirrored = true;
				panel_PQ_Header.Mirrored = true;
				panel_Pre_rotation.Mirrored = true;
				panel_PrintDensity.Mirrored = true;
				panel_Re_transfer.Mirrored = true;
				panel_Registration.Mirrored = true;
				panel_Resolution.Mirrored = true;
				panel_RET.Mirrored = true;
				panel_Talc_Paper.Mirrored = true;
				panel_TrailingEdgeFull.Mirrored = true;
				panel_TrailingEdgeHalf.Mirrored = true;
				panel_TransferBelt.Mirrored = true;
				panel_TransferBeltCleaning.Mirrored = true;
				panel_TransferBeltCleaningVoltage.Mirrored = true;
				panel_TransferBeltVoltageC.Mirrored = true;
				panel_TransferBeltVoltageK.Mirrored = true;
				panel_TransferBeltVoltageM.Mirrored = true;
				panel_TransferBeltVoltageY.Mirrored = true;
				panel_Tray_1.Mirrored = true;

				// Labels do not mirror with their panels, so each one also gets RightToLeft to set
				// its text direction.
				label_Background_1.RightToLeft = RightToLeft.Yes;
				label_Background_2.RightToLeft = RightToLeft.Yes;
				label_BackgroundToner.RightToLeft = RightToLeft.Yes;
				label_Belt_Contact.RightToLeft = RightToLeft.Yes;
				label_CaCO3_Paper.RightToLeft = RightToLeft.Yes;
				label_CalibrateNow.RightToLeft = RightToLeft.Yes;
				label_CalibrationTiming.RightToLeft = RightToLeft.Yes;
				label_ColorCalibrationHeader.RightToLeft = RightToLeft.Yes;
				label_DrumBanding.RightToLeft = RightToLeft.Yes;
				label_Economode.RightToLeft = RightToLeft.Yes;
				label_ExtraCleaning.RightToLeft = RightToLeft.Yes;
				label_Fuser_Temp.RightToLeft = RightToLeft.Yes;
				label_GrayscalePrintingHeader.RightToLeft = RightToLeft.Yes;
				label_Long_Paper.RightToLeft = RightToLeft.Yes;
				label_Mottle_Prevention.RightToLeft = RightToLeft.Yes;
				label_Optimize.RightToLeft = RightToLeft.Yes;
				label_Optimize_Transparency.RightToLeft = RightToLeft.Yes;
				label_OptimizeHeader.RightToLeft = RightToLeft.Yes;
				label_PowerOnCalibration.RightToLeft = RightToLeft.Yes;
				label_Pre_rotation.RightToLeft = RightToLeft.Yes;
				label_PrintDensity.RightToLeft = RightToLeft.Yes;
				label_Re_transfer.RightToLeft = RightToLeft.Yes;
				label_Registration.RightToLeft = RightToLeft.Yes;
				label_Resolution.RightToLeft = RightToLeft.Yes;
				label_RET.RightToLeft = RightToLeft.Yes;
				label_Talc_Paper.RightToLeft = RightToLeft.Yes;
				label_TrailingEdgeFull.RightToLeft = RightToLeft.Yes;
				label_TrailingEdgeHalf.RightToLeft = RightToLeft.Yes;
				label_TransferBelt.RightToLeft = RightToLeft.Yes;
				label_TransferBeltCleaning.RightToLeft = RightToLeft.Yes;
				label_TransferBeltCleaningVoltage.RightToLeft = RightToLeft.Yes;
				label_TransferBeltVoltageC.RightToLeft = RightToLeft.Yes;
				label_TransferBeltVoltageK.RightToLeft = RightToLeft.Yes;
				label_TransferBeltVoltageM.RightToLeft = RightToLeft.Yes;
				label_TransferBeltVoltageY.RightToLeft = RightToLeft.Yes;
				label_Tray_1.RightToLeft = RightToLeft.Yes;

				// The drop-downs get the same setting so their item text reads from the right as
				// well.
				comboBox_Background_1.RightToLeft = RightToLeft.Yes;
				comboBox_Background_2.RightToLeft = RightToLeft.Yes;
				comboBox_BackgroundToner.RightToLeft = RightToLeft.Yes;
				comboBox_Belt_Contact.RightToLeft = RightToLeft.Yes;
				comboBox_CaCO3_Paper.RightToLeft = RightToLeft.Yes;
				comboBox_CalibrationTiming.RightToLeft = RightToLeft.Yes;
				comboBox_DrumBanding.RightToLeft = RightToLeft.Yes;
				combobox_Economode.RightToLeft = RightToLeft.Yes;
				comboBox_ExtraCleaning.RightToLeft = RightToLeft.Yes;
				comboBox_Fuser_Temp.RightToLeft = RightToLeft.Yes;
				comboBox_Long_Paper.RightToLeft = RightToLeft.Yes;
				comboBox_Mottle_Prevention.RightToLeft = RightToLeft.Yes;
				comboBox_Optimize_Transparency.RightToLeft = RightToLeft.Yes;
				comboBox_PowerOnCalibration.RightToLeft = RightToLeft.Yes;
				comboBox_Pre_rotation.RightToLeft = RightToLeft.Yes;
				comboBox_PrintDensity.RightToLeft = RightToLeft.Yes;
				comboBox_Re_transfer.RightToLeft = RightToLeft.Yes;
				comboBox_Registration.RightToLeft = RightToLeft.Yes;
				comboBox_Resolution.RightToLeft = RightToLeft.Yes;
				combobox_RET.RightToLeft = RightToLeft.Yes;
				comboBox_Talc_Paper.RightToLeft = RightToLeft.Yes;
				comboBox_TrailingEdgeFull.RightToLeft = RightToLeft.Yes;
				comboBox_TrailingEdgeHalf.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBelt.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBeltCleaning.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBeltCleaningVoltage.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBeltVoltageC.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBeltVoltageK.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBeltVoltageM.RightToLeft = RightToLeft.Yes;
				comboBox_TransferBeltVoltageY.RightToLeft = RightToLeft.Yes;
				comboBox_Tray_1.RightToLeft = RightToLeft.Yes;

				// The two buttons are included so their captions match the rest of the page.
				btnApply.RightToLeft = RightToLeft.Yes;
				oovButton_CalibrateNow.RightToLeft = RightToLeft.Yes;
			}

			// Built from the same device resource mapper as _rsm, so combo item text and optimize
			// labels come from one source.
			_mapper = new ComboBoxEnumEntryMapper(device.ResourceMapper);

			// Passing false marks the first pass: each removed row also shrinks its section panel.
			// RefreshSettings later passes true so the shrink is not repeated.
			processQualityElements(false);
			processOptimizeElements(false);

			// Configure the apply button
			btnApply.Text = _resourceMgr.GetString("res_Apply");
			// Set after both process calls, so the page always opens with Apply disabled, whatever
			// the combo filling did to it.
			btnApply.Enabled = false;
		}

		/// <summary>
		/// Reads the device's static tree and then its current print-quality object. If either read
		/// fails, the method returns with _error set and no control touched. When the object has no
		/// calibration part, both the calibration and grayscale sections are removed. Otherwise the
		/// calibration combos are filled, each grayscale row is filled or removed according to its
		/// Specified flag, and the grayscale section is dropped if no row remains. With refresh
		/// true, rows that are missing still get removed, but their section height is not reduced
		/// again.
		/// </summary>
		private void processQualityElements(bool refresh)
		{		
			// Cleared first so that a code left by an earlier call cannot survive a read that
			// succeeds.
			_error = null;
			// The static tree supplies the supported values: the timer and power-on lists, the
			// resolution list, the colour flag and the density range. Without it nothing on this
			// page changes, and _printQuality keeps whatever it held before.
			StaticTree sTree = _theDevice.StaticTree(out _error);
			if(sTree != null)
			{
				// Reads the current values. On failure _error stays set and the inner block is
				// skipped, so the two sections keep the contents they already had.
				_printQuality = (PrintQuality)AppUtilities.GetDynamicObject(_theDevice, "PrintQuality", out _error);

				if(_error == null)
				{
					//
					// Calibration
					//
					if(_printQuality.Calibration != null)
					{
						// This block runs only when the object has a calibration part. Besides the
						// calibration rows, the grayscale section is set up only here.
						label_ColorCalibrationHeader.Text = _resourceMgr.GetString("res_color_cal");
						label_ColorCalibrationHeader.AccessibleName = _resourceMgr.GetString("res_color_cal");
						// Cleared before refilling so that a refresh does not append a second copy
						// of every entry.
						comboBox_CalibrationTiming.Items.Clear();
						label_CalibrationTiming.Text = _resourceMgr.GetString("res_Calibration_Timing") + _resourceMgr.GetString("res_colon");
						// The "_508" strings give screen readers a separate name for the row,
						// without the colon that the visible text carries.
						label_CalibrationTiming.AccessibleName = _resourceMgr.GetString("res_Calibration_Timing_508");
						// The returned table maps each added item back to its timer value.
						// btnApply_Click needs it to turn the selection into a number.
						_CalibrationTimerMapper = _mapper.ProcessComboBoxList(comboBox_CalibrationTiming, _printQuality.Calibration.CalibrateTimer, sTree.CalibrateTimerSupport, true);

						comboBox_PowerOnCalibration.Items.Clear();
						label_PowerOnCalibration.Text = _resourceMgr.GetString("res_Power_On_Calibration") + _resourceMgr.GetString("res_colon");
						label_PowerOnCalibration.AccessibleName = _resourceMgr.GetString("res_Power_On_Calibration_508");
						// Power-on calibration uses the same pattern, with its own supported list
						// from the static tree and its own lookup table.
						_PowerOnCalibrationMapper = _mapper.ProcessComboBoxList(comboBox_PowerOnCalibration, _printQuality.Calibration.CalibratePowerOn, sTree.CalibratePowerOnSupport, true);

						label_CalibrateNow.Text = _resourceMgr.GetString("res_Calibrate_Now") + _resourceMgr.GetString("res_colon");
						label_CalibrateNow.AccessibleName = _resourceMgr.GetString("res_Calibrate_Now_508");
                        // Only the button caption is set here; the button sends its request
                        // through oovButton_CalibrateNow_Click.
                        oovButton_CalibrateNow.Text = _resourceMgr.GetString("res_Calibrate");



						//
						// Grayscale Printing
						//
						label_GrayscalePrintingHeader.Text = _resourceMgr.GetString("res_Grayscale_Printing");
						// Header text and accessible name are the same string, so a screen reader
						// announces the section by its visible title.
						label_GrayscalePrintingHeader.AccessibleName = _resourceMgr.GetString("res_Grayscale_Printing");

						// Each grayscale row appears only when the device object marks its value
						// as Specified. A row without it is taken out of the section.
						if (_printQuality.ResolutionSpecified)
						{
							// One present row is enough to keep the grayscale section on the page.
							_GrayscaleEnabled = true;
							comboBox_Resolution.Items.Clear();
							label_Resolution.Text = _resourceMgr.GetString("res_Resolution") + _resourceMgr.GetString("res_colon");
							// Built from the current resolution and the static tree's supported
							// list. The returned table is what Apply uses to map the selected item
							// back to a resolution value.
							_ResolutionMapper = _mapper.ProcessComboBoxList(comboBox_Resolution, _printQuality.Resolution, sTree.ResolutionSupport, false);
						}
						else
						{
							// The section is shrunk only on the first pass. For example, with a
							// section 150 high and a 30-high row, the first pass leaves 120. A
							// refresh skips the subtraction and keeps 120, where subtracting again
							// would give 90.
							if(!refresh)
								panel_GrayscalePrinting.Height -= panel_Resolution.Size.Height;
							// The removal runs on every pass. On a refresh the row is usually gone
							// already, so this line changes nothing.
							panel_GrayscalePrinting.Controls.Remove(panel_Resolution);
						}
						if (_printQuality.RetSpecified)
						{
							_GrayscaleEnabled = true;
							combobox_RET.Items.Clear();
							// Devices that report colour support get the mono-specific RET label;
							// all others, including those that leave the flag unspecified, get the
							// plain one.
							if (sTree.ColorFunctionalitySpecified && sTree.ColorFunctionality)
							{
								label_RET.Text = _resourceMgr.GetString("res_configuration_mono_RET") + _resourceMgr.GetString("res_colon");
							}
							else
							{
								label_RET.Text = _resourceMgr.GetString("res_RET") + _resourceMgr.GetString("res_colon");
							}
							// Apply reads index 1 of an "OffOn" box as on and any other index as
							// off, so the first entry stands for off.
							_mapper.ProcessComboBoxBoolean(combobox_RET, _printQuality.Ret, "OffOn");
						}
						else
						{
							if(!refresh)
								panel_GrayscalePrinting.Height -= panel_RET.Size.Height;
							panel_GrayscalePrinting.Controls.Remove(panel_RET);
						}

						if (_printQuality.EconomodeSpecified)
						{
							_GrayscaleEnabled = true;
							combobox_Economode.Items.Clear();
							label_Economode.Text = _resourceMgr.GetString("res_Economode") + _resourceMgr.GetString("res_colon");
							// Economode uses the same off/on box and index rule as RET.
							_mapper.ProcessComboBoxBoolean(combobox_Economode, _printQuality.Economode, "OffOn");
						}
						else
						{
							if(!refresh)
								panel_GrayscalePrinting.Height -= panel_Economode.Size.Height;
							panel_GrayscalePrinting.Controls.Remove(panel_Economode);
						}

						if (_printQuality.BlackPrintDensitySpecified)
						{
							_GrayscaleEnabled = true;
							comboBox_PrintDensity.Items.Clear();
							label_PrintDensity.Text = _resourceMgr.GetString("res_Print_Density") + _resourceMgr.GetString("res_colon");
							// The entries come from the density range on the static tree's
							// configuration page. Apply parses the selected entry text with
							// SByte.Parse, so the entries must be plain numbers between -128 and
							// 127.
							_mapper.ProcessComboBoxRange(comboBox_PrintDensity, _printQuality.BlackPrintDensity, sTree.Status.ConfigurationPage.PrintSettings.BlackPrintDensity);
						}
						else
						{
							if(!refresh)
								panel_GrayscalePrinting.Height -= panel_PrintDensity.Size.Height;
							panel_GrayscalePrinting.Controls.Remove(panel_PrintDensity);
						}

						// The flag is only ever set true, never reset here. On a refresh the
						// section stays if any row was found on an earlier pass.
						if (!_GrayscaleEnabled)
						{
							mainPanel.Controls.Remove(panel_GrayscalePrinting);
						}
					}
                    else
                    {
                        // Without a calibration part, both sections go. Apply still sends the
                        // print-quality object, but it copies no combo values into it.
                        mainPanel.Controls.Remove(panel_ColorCalibration);
                        mainPanel.Controls.Remove(panel_GrayscalePrinting);
                    }
				}
			}
        }

		/// <summary>
		/// Reads the print-mode object and sets up every optimize row. Six settings are detected by
		/// a non-null list and shown as off/on from a 0 or 1 value. Nine are detected by a
		/// Specified flag and shown the same way. Ten are detected by a Specified flag and filled
		/// from the object's own value list. A missing row is removed, and on the first pass the
		/// optimize section shrinks by that row's height.
		/// </summary>
		private void processOptimizeElements(bool refresh)
		{
			// This call overwrites whatever processQualityElements left in _error. After
			// RefreshSettings, _error therefore reflects this read alone.
			_printModes = (PrintModes)AppUtilities.GetDynamicObject(_theDevice, "PrintModes", out _error);

			// If the read fails, no optimize row is touched. On the first pass the section then
			// keeps every designer row, none of them filled.
			if(_error == null)
			{
				// Header text and accessible name share one string, as in the other section
				// headers.
				label_OptimizeHeader.Text = _resourceMgr.GetString("res_Optimize"); 
				label_OptimizeHeader.AccessibleName = _resourceMgr.GetString("res_Optimize");

				if(_printModes.BackgroundTonerList != null)
				{
					// Optimize labels come from the device resource mapper, keyed by setting name,
					// with the page's own colon appended.
					label_BackgroundToner.Text = _rsm.GetString("BackgroundToner") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					// Only 0 and 1 match a case. Any other value fills nothing, so the box keeps
					// whatever it already held.
					switch( _printModes.BackgroundToner )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_BackgroundToner, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_BackgroundToner, true, "OffOn"); 
							break;
					}
				}
				else
				{
					// The same first-pass-only shrink as in the grayscale section. Here it applies
					// to panel_Optimize.
					if(!refresh)
						panel_Optimize.Height -= panel_BackgroundToner.Size.Height;
					panel_Optimize.Controls.Remove(panel_BackgroundToner);
				}

				if(_printModes.ExtraCleaningList != null)
				{

					label_ExtraCleaning.Text = _rsm.GetString("ExtraCleaning") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					switch( _printModes.ExtraCleaning )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_ExtraCleaning, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_ExtraCleaning, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_ExtraCleaning.Size.Height;
					panel_Optimize.Controls.Remove(panel_ExtraCleaning);
				}

				if(_printModes.DrumBandingList != null)
				{

					label_DrumBanding.Text = _rsm.GetString("DrumBanding") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					switch( _printModes.DrumBanding )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_DrumBanding, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_DrumBanding, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_DrumBanding.Size.Height;
					panel_Optimize.Controls.Remove(panel_DrumBanding);
				}

				if(_printModes.TrailingEdgeFullList != null)
				{

					label_TrailingEdgeFull.Text = _rsm.GetString("TrailingEdgeFull") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					switch( _printModes.TrailingEdgeFull )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_TrailingEdgeFull, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_TrailingEdgeFull, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TrailingEdgeFull.Size.Height;
					panel_Optimize.Controls.Remove(panel_TrailingEdgeFull);
				}

				if(_printModes.TrailingEdgeHalfList != null)
				{

					label_TrailingEdgeHalf.Text = _rsm.GetString("TrailingEdgeHalf") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					// Items and Text are cleared before the switch. If the value is neither 0 nor
					// 1, this row is left empty instead of showing its earlier entries. The five
					// rows above do not clear first.
					comboBox_TrailingEdgeHalf.Items.Clear();
					comboBox_TrailingEdgeHalf.Text = String.Empty;
					switch( _printModes.TrailingEdgeHalf )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_TrailingEdgeHalf, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_TrailingEdgeHalf, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TrailingEdgeHalf.Size.Height;
					panel_Optimize.Controls.Remove(panel_TrailingEdgeHalf);
				}

				if(_printModes.MottlePreventionList != null)
				{

					label_Mottle_Prevention.Text = _rsm.GetString("Mottle_Prevention") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Mottle_Prevention.Items.Clear();
					comboBox_Mottle_Prevention.Text = String.Empty;
					switch( _printModes.MottlePrevention )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Mottle_Prevention, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Mottle_Prevention, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Mottle_Prevention.Size.Height;
					panel_Optimize.Controls.Remove(panel_Mottle_Prevention);
				}
				// From here on, a row is detected by its Specified flag instead of a list. The
				// shown value still goes through the same 0-or-1 switch.
				if(_printModes.CaCO3PaperOptimizeSpecified)
				{
					label_CaCO3_Paper.Text = _rsm.GetString("CaCO3PaperOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_CaCO3_Paper.Items.Clear();
					comboBox_CaCO3_Paper.Text = String.Empty;
					switch( _printModes.CaCO3PaperOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_CaCO3_Paper, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_CaCO3_Paper, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_CaCO3_Paper.Size.Height;
					panel_Optimize.Controls.Remove(panel_CaCO3_Paper);
				}
				if(_printModes.TalcPaperOptimizeSpecified)
				{
					label_Talc_Paper.Text = _rsm.GetString("TalcPaperOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Talc_Paper.Items.Clear();
					comboBox_Talc_Paper.Text = String.Empty;
					switch( _printModes.TalcPaperOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Talc_Paper, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Talc_Paper, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Talc_Paper.Size.Height;
					panel_Optimize.Controls.Remove(panel_Talc_Paper);
				}
				if(_printModes.Background1OptimizeSpecified)
				{
					label_Background_1.Text = _rsm.GetString("Background1Optimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Background_1.Items.Clear();
					comboBox_Background_1.Text = String.Empty;
					switch( _printModes.Background1Optimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Background_1, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Background_1, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Background_1.Size.Height;
					panel_Optimize.Controls.Remove(panel_Background_1);
				}
				if(_printModes.Background2OptimizeSpecified)
				{
					label_Background_2.Text = _rsm.GetString("Background2Optimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Background_2.Items.Clear();
					comboBox_Background_2.Text = String.Empty;
					switch( _printModes.Background2Optimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Background_2, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Background_2, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Background_2.Size.Height;
					panel_Optimize.Controls.Remove(panel_Background_2);
				}
				if(_printModes.TransparencyOptimizeSpecified)
				{
					label_Optimize_Transparency.Text = _rsm.GetString("TransparencyOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Optimize_Transparency.Items.Clear();
					comboBox_Optimize_Transparency.Text = String.Empty;
					switch( _printModes.TransparencyOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Optimize_Transparency, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Optimize_Transparency, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Optimize_Transparency.Size.Height;
					panel_Optimize.Controls.Remove(panel_Optimize_Transparency);
				}
				if(_printModes.RegistrationOptimizeSpecified)
				{
					label_Registration.Text = _rsm.GetString("RegistrationOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Registration.Items.Clear();
					comboBox_Registration.Text = String.Empty;
					switch( _printModes.RegistrationOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Registration, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Registration, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Registration.Size.Height;
					panel_Optimize.Controls.Remove(panel_Registration);
				}
				if(_printModes.LongPaperOptimizeSpecified)
				{
					label_Long_Paper.Text = _rsm.GetString("LongPaperOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Long_Paper.Items.Clear();
					comboBox_Long_Paper.Text = String.Empty;
					switch( _printModes.LongPaperOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Long_Paper, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Long_Paper, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Long_Paper.Size.Height;
					panel_Optimize.Controls.Remove(panel_Long_Paper);
				}
				if(_printModes.PreRotationOptimizeSpecified)
				{
					label_Pre_rotation.Text = _rsm.GetString("PreRotationOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Pre_rotation.Items.Clear();
					comboBox_Pre_rotation.Text = String.Empty;
					switch( _printModes.PreRotationOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Pre_rotation, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Pre_rotation, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Pre_rotation.Size.Height;
					panel_Optimize.Controls.Remove(panel_Pre_rotation);
				}
				if(_printModes.ReTransferOptimizeSpecified)
				{
					label_Re_transfer.Text = _rsm.GetString("ReTransferOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					comboBox_Re_transfer.Items.Clear();
					comboBox_Re_transfer.Text = String.Empty;
					switch( _printModes.ReTransferOptimize )
					{
						case 0:
							_mapper.ProcessComboBoxBoolean(comboBox_Re_transfer, false, "OffOn"); 
							break;
						case 1:
							_mapper.ProcessComboBoxBoolean(comboBox_Re_transfer, true, "OffOn"); 
							break;
					}
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Re_transfer.Size.Height;
					panel_Optimize.Controls.Remove(panel_Re_transfer);
				}
				if(_printModes.FuserTempOptimizeSpecified)
				{
					label_Fuser_Temp.Text = _rsm.GetString("FuserTempOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					// The value and its list both come from the print-mode object, not from the
					// static tree. The returned lookup table is kept in _FuserTempMapper.
					_FuserTempMapper = _mapper.ProcessComboBoxList(
						comboBox_Fuser_Temp,
						_printModes.FuserTempOptimize,
						_printModes.FuserTempOptimizeList,
						false);
				}
				else
				{
					// Height here is the same number as Size.Height used in the rows above.
					if(!refresh)
						panel_Optimize.Height -= panel_Fuser_Temp.Height;
					panel_Optimize.Controls.Remove(panel_Fuser_Temp);
				}
				if(_printModes.Tray1OptimizeSpecified)
				{
					label_Tray_1.Text = _rsm.GetString("Tray1Optimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_Tray1Mapper = _mapper.ProcessComboBoxList(
						comboBox_Tray_1,
						_printModes.Tray1Optimize,
						_printModes.Tray1OptimizeList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Tray_1.Height;
					panel_Optimize.Controls.Remove(panel_Tray_1);
				}
				if(_printModes.BeltContactOptimizeSpecified)
				{
					label_Belt_Contact.Text = _rsm.GetString("BeltContactOptimize") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_BeltContactMapper = _mapper.ProcessComboBoxList(
						comboBox_Belt_Contact,
						_printModes.BeltContactOptimize,
						_printModes.BeltContactOptimizeList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_Belt_Contact.Height;
					panel_Optimize.Controls.Remove(panel_Belt_Contact);
				}
				if(_printModes.TransferBeltSpecified)
				{
					label_TransferBelt.Text = _rsm.GetString("TransferBelt") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_TransferBeltMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBelt,
						_printModes.TransferBelt,
						_printModes.TransferBeltList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBelt.Height;
					panel_Optimize.Controls.Remove(panel_TransferBelt);
				}
				if(_printModes.TransferBeltCleaningSpecified)
				{
					label_TransferBeltCleaning.Text = _rsm.GetString("TransferBeltCleaning") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_TransferBeltCleaningMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBeltCleaning,
						_printModes.TransferBeltCleaning,
						_printModes.TransferBeltCleaningList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBeltCleaning.Height;
					panel_Optimize.Controls.Remove(panel_TransferBeltCleaning);
				}
				if(_printModes.TransferBeltCleaningVoltageSpecified)
				{
					label_TransferBeltCleaningVoltage.Text = _rsm.GetString("TransferBeltCleaningVoltage") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					// The list passed here is TransferBeltVoltageCleaningList, which is a
					// different member name from the Specified and value members of this row.
					_TransferBeltCleaningVoltageMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBeltCleaningVoltage,
						_printModes.TransferBeltCleaningVoltage,
						_printModes.TransferBeltVoltageCleaningList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBeltCleaningVoltage.Height;
					panel_Optimize.Controls.Remove(panel_TransferBeltCleaningVoltage);
				}
				if(_printModes.TransferBeltVoltageYSpecified)
				{
					label_TransferBeltVoltageY.Text = _rsm.GetString("TransferBeltVoltageY") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					// The four per-colour voltage rows (Y, M, C, K) all follow the same list
					// pattern as the belt cleaning voltage row.
					_TransferBeltVoltageYMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBeltVoltageY,
						_printModes.TransferBeltVoltageY,
						_printModes.TransferBeltVoltageYList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBeltVoltageY.Height;
					panel_Optimize.Controls.Remove(panel_TransferBeltVoltageY);
				}
				if(_printModes.TransferBeltVoltageMSpecified)
				{
					label_TransferBeltVoltageM.Text = _rsm.GetString("TransferBeltVoltageM") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_TransferBeltVoltageMMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBeltVoltageM,
						_printModes.TransferBeltVoltageM,
						_printModes.TransferBeltVoltageMList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBeltVoltageM.Height;
					panel_Optimize.Controls.Remove(panel_TransferBeltVoltageM);
				}
				if(_printModes.TransferBeltVoltageCSpecified)
				{
					label_TransferBeltVoltageC.Text = _rsm.GetString("TransferBeltVoltageC") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_TransferBeltVoltageCMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBeltVoltageC,
						_printModes.TransferBeltVoltageC,
						_printModes.TransferBeltVoltageCList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBeltVoltageC.Height;
					panel_Optimize.Controls.Remove(panel_TransferBeltVoltageC);
				}
				if(_printModes.TransferBeltVoltageKSpecified)
				{
					label_TransferBeltVoltageK.Text = _rsm.GetString("TransferBeltVoltageK") + _resourceMgr.GetString("res_colon"); 
					_OptimizeEnabled = true;
					_TransferBeltVoltageKMapper = _mapper.ProcessComboBoxList(
						comboBox_TransferBeltVoltageK,
						_printModes.TransferBeltVoltageK,
						_printModes.TransferBeltVoltageKList,
						false);
				}
				else
				{
					if(!refresh)
						panel_Optimize.Height -= panel_TransferBeltVoltageK.Height;
					panel_Optimize.Controls.Remove(panel_TransferBeltVoltageK);
				}



			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// printForm was created with components passed in, so disposing the container here
			// also covers it, along with anything else registered there.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			// Always runs, whether or not disposing is true, so the UserControl base releases its
			// own handles.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintQualityControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_Optimize = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_TransferBeltVoltageK = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBeltVoltageK = new System.Windows.Forms.ComboBox();
			this.label_TransferBeltVoltageK = new System.Windows.Forms.Label();
			this.panel_TransferBeltVoltageC = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBeltVoltageC = new System.Windows.Forms.ComboBox();
			this.label_TransferBeltVoltageC = new System.Windows.Forms.Label();
			this.panel_TransferBeltVoltageM = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBeltVoltageM = new System.Windows.Forms.ComboBox();
			this.label_TransferBeltVoltageM = new System.Windows.Forms.Label();
			this.panel_TransferBeltVoltageY = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBeltVoltageY = new System.Windows.Forms.ComboBox();
			this.label_TransferBeltVoltageY = new System.Windows.Forms.Label();
			this.panel_TransferBeltCleaningVoltage = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBeltCleaningVoltage = new System.Windows.Forms.ComboBox();
			this.label_TransferBeltCleaningVoltage = new System.Windows.Forms.Label();
			this.panel_TransferBeltCleaning = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBeltCleaning = new System.Windows.Forms.ComboBox();
			this.label_TransferBeltCleaning = new System.Windows.Forms.Label();
			this.panel_TransferBelt = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_TransferBelt = new System.Windows.Forms.ComboBox();
			this.label_TransferBelt = new System.Windows.Forms.Label();
			this.panel_Belt_Contact = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Belt_Contact = new System.Windows.Forms.ComboBox();
			this.label_Belt_Contact = new System.Windows.Forms.Label();
			this.panel_Tray_1 = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Tray_1 = new System.Windows.Forms.ComboBox();
			this.label_Tray_1 = new System.Windows.Forms.Label();
			this.panel_Fuser_Temp = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Fuser_Temp = new System.Windows.Forms.ComboBox();
			this.label_Fuser_Temp = new System.Windows.Forms.Label();
			this.panel_Re_transfer = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Re_transfer = new System.Windows.Forms.ComboBox();
			this.label_Re_transfer = new System.Windows.Forms.Label();
			this.panel_Pre_rotation = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Pre_rotation = new System.Windows.Forms.ComboBox();
			this.label_Pre_rotation = new System.Windows.Forms.Label();
			this.panel_Long_Paper = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Long_Paper = new System.Windows.Forms.ComboBox();
			this.label_Long_Paper = new System.Windows.Forms.Label();
			this.panel_Registration = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Registration = new System.Windows.Forms.ComboBox();
			this.label_Registration = new System.Windows.Forms.Label();
			this.panel_Optimize_Transparency = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Optimize_Transparency = new System.Windows.Forms.ComboBox();
			this.label_Optimize_Transparency = new System.Windows.Forms.Label();
			this.panel_Background_2 = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Background_2 = new System.Windows.Forms.ComboBox();
			this.label_Background_2 = new System.Windows.Forms.Label();
			this.panel_Background_1 = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Background_1 = new System.Windows.Forms.ComboBox();
			this.label_Background_1 = new System.Windows.Forms.Label();
			this.panel_Talc_Paper = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Talc_Paper = new System.Windows.Forms.ComboBox();
			this.label_Talc_Paper = new System.Windows.Forms.Label();
			this.panel_CaCO3_Paper = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_CaCO3_Paper = new System.Windows.Forms.ComboBox();
			this.label_CaCO3_Paper = new System.Windows.Forms.Label();
			this.panel_Mottle_Prevention = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Mottle_Prevention = new System.Windows.Forms.ComboBox();
			this.label_Mottle_Prevention = new System.Windows.Forms.Label();
			this.panel_TrailingEdgeHalf = new Toolkit.FrameworkTools.RTLPanel();
			this.label_TrailingEdgeHalf = new System.Windows.Forms.Label();
			this.comboBox_TrailingEdgeHalf = new System.Windows.Forms.ComboBox();
			this.panel_TrailingEdgeFull = new Toolkit.FrameworkTools.RTLPanel();
			this.label_TrailingEdgeFull = new System.Windows.Forms.Label();
			this.comboBox_TrailingEdgeFull = new System.Windows.Forms.ComboBox();
			this.panel_DrumBanding = new Toolkit.FrameworkTools.RTLPanel();
			this.label_DrumBanding = new System.Windows.Forms.Label();
			this.comboBox_DrumBanding = new System.Windows.Forms.ComboBox();
			this.panel_ExtraCleaning = new Toolkit.FrameworkTools.RTLPanel();
			this.label_ExtraCleaning = new System.Windows.Forms.Label();
			this.comboBox_ExtraCleaning = new System.Windows.Forms.ComboBox();
			this.panel_BackgroundToner = new Toolkit.FrameworkTools.RTLPanel();
			this.label_BackgroundToner = new System.Windows.Forms.Label();
			this.comboBox_BackgroundToner = new System.Windows.Forms.ComboBox();
			this.panel2 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_OptimizeHeader = new System.Windows.Forms.Label();
			this.panel_GrayscalePrinting = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_RET = new Toolkit.FrameworkTools.RTLPanel();
			this.combobox_RET = new System.Windows.Forms.ComboBox();
			this.label_RET = new System.Windows.Forms.Label();
			this.panel_PrintDensity = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_PrintDensity = new System.Windows.Forms.ComboBox();
			this.label_PrintDensity = new System.Windows.Forms.Label();
			this.panel_Resolution = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Resolution = new System.Windows.Forms.Label();
			this.comboBox_Resolution = new System.Windows.Forms.ComboBox();
			this.panel_Economode = new Toolkit.FrameworkTools.RTLPanel();
			this.combobox_Economode = new System.Windows.Forms.ComboBox();
			this.label_Economode = new System.Windows.Forms.Label();
			this.panel_GrayscalePrintingHeader = new Toolkit.FrameworkTools.RTLPanel();
			this.label_GrayscalePrintingHeader = new System.Windows.Forms.Label();
			this.panel_ColorCalibration = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_CalibrateNow = new Toolkit.FrameworkTools.RTLPanel();
			this.oovButton_CalibrateNow = new Toolkit.FrameworkTools.OOVButton();
			this.label_CalibrateNow = new System.Windows.Forms.Label();
			this.panel_CalibrationTiming = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_CalibrationTiming = new System.Windows.Forms.ComboBox();
			this.label_CalibrationTiming = new System.Windows.Forms.Label();
			this.panel_PowerOnCalibration = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_PowerOnCalibration = new System.Windows.Forms.ComboBox();
			this.label_PowerOnCalibration = new System.Windows.Forms.Label();
			this.panel_ColorCalibrationHeader = new Toolkit.FrameworkTools.RTLPanel();
			this.label_ColorCalibrationHeader = new System.Windows.Forms.Label();
			this.panel_Bottom = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_Apply = new Toolkit.FrameworkTools.RTLPanel();
			this.btnApply = new Toolkit.FrameworkTools.OOVButton();
			this.panel_PQ_Header = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_OptimizeHead = new Toolkit.FrameworkTools.RTLPanel();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.label_Optimize = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.panel_Optimize.SuspendLayout();
			this.panel_TransferBeltVoltageK.SuspendLayout();
			this.panel_TransferBeltVoltageC.SuspendLayout();
			this.panel_TransferBeltVoltageM.SuspendLayout();
			this.panel_TransferBeltVoltageY.SuspendLayout();
			this.panel_TransferBeltCleaningVoltage.SuspendLayout();
			this.panel_TransferBeltCleaning.SuspendLayout();
			this.panel_TransferBelt.SuspendLayout();
			this.panel_Belt_Contact.SuspendLayout();
			this.panel_Tray_1.SuspendLayout();
			this.panel_Fuser_Temp.SuspendLayout();
			this.panel_Re_transfer.SuspendLayout();
			this.panel_Pre_rotation.SuspendLayout();
			this.panel_Long_Paper.SuspendLayout();
			this.panel_Registration.SuspendLayout();
			this.panel_Optimize_Transparency.SuspendLayout();
			this.panel_Background_2.SuspendLayout();
			this.panel_Background_1.SuspendLayout();
			this.panel_Talc_Paper.SuspendLayout();
			this.panel_CaCO3_Paper.SuspendLayout();
			this.panel_Mottle_Prevention.SuspendLayout();
			this.panel_TrailingEdgeHalf.SuspendLayout();
			this.panel_TrailingEdgeFull.SuspendLayout();
			this.panel_DrumBanding.SuspendLayout();
			this.panel_ExtraCleaning.SuspendLayout();
			this.panel_BackgroundToner.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel_GrayscalePrinting.SuspendLayout();
			this.panel_RET.SuspendLayout();
			this.panel_PrintDensity.SuspendLayout();
			this.panel_Resolution.SuspendLayout();
			this.panel_Economode.SuspendLayout();
			this.panel_GrayscalePrintingHeader.SuspendLayout();
			this.panel_ColorCalibration.SuspendLayout();
			this.panel_CalibrateNow.SuspendLayout();
			this.panel_CalibrationTiming.SuspendLayout();
			this.panel_PowerOnCalibration.SuspendLayout();
			this.panel_ColorCalibrationHeader.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Apply.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.panel_Optimize);
			this.mainPanel.Controls.Add(this.panel_GrayscalePrinting);
			this.mainPanel.Controls.Add(this.panel_ColorCalibration);
			this.mainPanel.Controls.Add(this.panel_Bottom);
			this.mainPanel.Controls.Add(this.panel_PQ_Header);
			this.mainPanel.Name = "mainPanel";
			// 
			// panel_Optimize
			// 
			this.panel_Optimize.Controls.Add(this.panel_TransferBeltVoltageK);
			this.panel_Optimize.Controls.Add(this.panel_TransferBeltVoltageC);
			this.panel_Optimize.Controls.Add(this.panel_TransferBeltVoltageM);
			this.panel_Optimize.Controls.Add(this.panel_TransferBeltVoltageY);
			this.panel_Optimize.Controls.Add(this.panel_TransferBeltCleaningVoltage);
			this.panel_Optimize.Controls.Add(this.panel_TransferBeltCleaning);
			this.panel_Optimize.Controls.Add(this.panel_TransferBelt);
			this.panel_Optimize.Controls.Add(this.panel_Belt_Contact);
			this.panel_Optimize.Controls.Add(this.panel_Tray_1);
			this.panel_Optimize.Controls.Add(this.panel_Fuser_Temp);
			this.panel_Optimize.Controls.Add(this.panel_Re_transfer);
			this.panel_Optimize.Controls.Add(this.panel_Pre_rotation);
			this.panel_Optimize.Controls.Add(this.panel_Long_Paper);
			this.panel_Optimize.Controls.Add(this.panel_Registration);
			this.panel_Optimize.Controls.Add(this.panel_Optimize_Transparency);
			this.panel_Optimize.Controls.Add(this.panel_Background_2);
			this.panel_Optimize.Controls.Add(this.panel_Background_1);
			this.panel_Optimize.Controls.Add(this.panel_Talc_Paper);
			this.panel_Optimize.Controls.Add(this.panel_CaCO3_Paper);
			this.panel_Optimize.Controls.Add(this.panel_Mottle_Prevention);
			this.panel_Optimize.Controls.Add(this.panel_TrailingEdgeHalf);
			this.panel_Optimize.Controls.Add(this.panel_TrailingEdgeFull);
			this.panel_Optimize.Controls.Add(this.panel_DrumBanding);
			this.panel_Optimize.Controls.Add(this.panel_ExtraCleaning);
			this.panel_Optimize.Controls.Add(this.panel_BackgroundToner);
			this.panel_Optimize.Controls.Add(this.panel2);
			resources.ApplyResources(this.panel_Optimize, "panel_Optimize");
			this.panel_Optimize.Name = "panel_Optimize";
			// 
			// panel_TransferBeltVoltageK
			// 
			this.panel_TransferBeltVoltageK.Controls.Add(this.comboBox_TransferBeltVoltageK);
			this.panel_TransferBeltVoltageK.Controls.Add(this.label_TransferBeltVoltageK);
			resources.ApplyResources(this.panel_TransferBeltVoltageK, "panel_TransferBeltVoltageK");
			this.panel_TransferBeltVoltageK.Name = "panel_TransferBeltVoltageK";
			// 
			// comboBox_TransferBeltVoltageK
			// 
			this.comboBox_TransferBeltVoltageK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBeltVoltageK, "comboBox_TransferBeltVoltageK");
			this.comboBox_TransferBeltVoltageK.Name = "comboBox_TransferBeltVoltageK";
			this.comboBox_TransferBeltVoltageK.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBeltVoltageK_SelectedIndexChanged);
			// 
			// label_TransferBeltVoltageK
			// 
			resources.ApplyResources(this.label_TransferBeltVoltageK, "label_TransferBeltVoltageK");
			this.label_TransferBeltVoltageK.Name = "label_TransferBeltVoltageK";
			// 
			// panel_TransferBeltVoltageC
			// 
			this.panel_TransferBeltVoltageC.Controls.Add(this.comboBox_TransferBeltVoltageC);
			this.panel_TransferBeltVoltageC.Controls.Add(this.label_TransferBeltVoltageC);
			resources.ApplyResources(this.panel_TransferBeltVoltageC, "panel_TransferBeltVoltageC");
			this.panel_TransferBeltVoltageC.Name = "panel_TransferBeltVoltageC";
			// 
			// comboBox_TransferBeltVoltageC
			// 
			this.comboBox_TransferBeltVoltageC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBeltVoltageC, "comboBox_TransferBeltVoltageC");
			this.comboBox_TransferBeltVoltageC.Name = "comboBox_TransferBeltVoltageC";
			this.comboBox_TransferBeltVoltageC.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBeltVoltageC_SelectedIndexChanged);
			// 
			// label_TransferBeltVoltageC
			// 
			resources.ApplyResources(this.label_TransferBeltVoltageC, "label_TransferBeltVoltageC");
			this.label_TransferBeltVoltageC.Name = "label_TransferBeltVoltageC";
			// 
			// panel_TransferBeltVoltageM
			// 
			this.panel_TransferBeltVoltageM.Controls.Add(this.comboBox_TransferBeltVoltageM);
			this.panel_TransferBeltVoltageM.Controls.Add(this.label_TransferBeltVoltageM);
			resources.ApplyResources(this.panel_TransferBeltVoltageM, "panel_TransferBeltVoltageM");
			this.panel_TransferBeltVoltageM.Name = "panel_TransferBeltVoltageM";
			// 
			// comboBox_TransferBeltVoltageM
			// 
			this.comboBox_TransferBeltVoltageM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBeltVoltageM, "comboBox_TransferBeltVoltageM");
			this.comboBox_TransferBeltVoltageM.Name = "comboBox_TransferBeltVoltageM";
			this.comboBox_TransferBeltVoltageM.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBeltVoltageM_SelectedIndexChanged);
			// 
			// label_TransferBeltVoltageM
			// 
			resources.ApplyResources(this.label_TransferBeltVoltageM, "label_TransferBeltVoltageM");
			this.label_TransferBeltVoltageM.Name = "label_TransferBeltVoltageM";
			// 
			// panel_TransferBeltVoltageY
			// 
			this.panel_TransferBeltVoltageY.Controls.Add(this.comboBox_TransferBeltVoltageY);
			this.panel_TransferBeltVoltageY.Controls.Add(this.label_TransferBeltVoltageY);
			resources.ApplyResources(this.panel_TransferBeltVoltageY, "panel_TransferBeltVoltageY");
			this.panel_TransferBeltVoltageY.Name = "panel_TransferBeltVoltageY";
			// 
			// comboBox_TransferBeltVoltageY
			// 
			this.comboBox_TransferBeltVoltageY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBeltVoltageY, "comboBox_TransferBeltVoltageY");
			this.comboBox_TransferBeltVoltageY.Name = "comboBox_TransferBeltVoltageY";
			this.comboBox_TransferBeltVoltageY.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBeltVoltageY_SelectedIndexChanged);
			// 
			// label_TransferBeltVoltageY
			// 
			resources.ApplyResources(this.label_TransferBeltVoltageY, "label_TransferBeltVoltageY");
			this.label_TransferBeltVoltageY.Name = "label_TransferBeltVoltageY";
			// 
			// panel_TransferBeltCleaningVoltage
			// 
			this.panel_TransferBeltCleaningVoltage.Controls.Add(this.comboBox_TransferBeltCleaningVoltage);
			this.panel_TransferBeltCleaningVoltage.Controls.Add(this.label_TransferBeltCleaningVoltage);
			resources.ApplyResources(this.panel_TransferBeltCleaningVoltage, "panel_TransferBeltCleaningVoltage");
			this.panel_TransferBeltCleaningVoltage.Name = "panel_TransferBeltCleaningVoltage";
			// 
			// comboBox_TransferBeltCleaningVoltage
			// 
			this.comboBox_TransferBeltCleaningVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBeltCleaningVoltage, "comboBox_TransferBeltCleaningVoltage");
			this.comboBox_TransferBeltCleaningVoltage.Name = "comboBox_TransferBeltCleaningVoltage";
			this.comboBox_TransferBeltCleaningVoltage.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBeltCleaningVoltage_SelectedIndexChanged);
			// 
			// label_TransferBeltCleaningVoltage
			// 
			resources.ApplyResources(this.label_TransferBeltCleaningVoltage, "label_TransferBeltCleaningVoltage");
			this.label_TransferBeltCleaningVoltage.Name = "label_TransferBeltCleaningVoltage";
			// 
			// panel_TransferBeltCleaning
			// 
			this.panel_TransferBeltCleaning.Controls.Add(this.comboBox_TransferBeltCleaning);
			this.panel_TransferBeltCleaning.Controls.Add(this.label_TransferBeltCleaning);
			resources.ApplyResources(this.panel_TransferBeltCleaning, "panel_TransferBeltCleaning");
			this.panel_TransferBeltCleaning.Name = "panel_TransferBeltCleaning";
			// 
			// comboBox_TransferBeltCleaning
			// 
			this.comboBox_TransferBeltCleaning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBeltCleaning, "comboBox_TransferBeltCleaning");
			this.comboBox_TransferBeltCleaning.Name = "comboBox_TransferBeltCleaning";
			this.comboBox_TransferBeltCleaning.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBeltCleaning_SelectedIndexChanged);
			// 
			// label_TransferBeltCleaning
			// 
			resources.ApplyResources(this.label_TransferBeltCleaning, "label_TransferBeltCleaning");
			this.label_TransferBeltCleaning.Name = "label_TransferBeltCleaning";
			// 
			// panel_TransferBelt
			// 
			this.panel_TransferBelt.Controls.Add(this.comboBox_TransferBelt);
			this.panel_TransferBelt.Controls.Add(this.label_TransferBelt);
			resources.ApplyResources(this.panel_TransferBelt, "panel_TransferBelt");
			this.panel_TransferBelt.Name = "panel_TransferBelt";
			// 
			// comboBox_TransferBelt
			// 
			this.comboBox_TransferBelt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TransferBelt, "comboBox_TransferBelt");
			this.comboBox_TransferBelt.Name = "comboBox_TransferBelt";
			this.comboBox_TransferBelt.SelectedIndexChanged += new System.EventHandler(this.comboBox_TransferBelt_SelectedIndexChanged);
			// 
			// label_TransferBelt
			// 
			resources.ApplyResources(this.label_TransferBelt, "label_TransferBelt");
			this.label_TransferBelt.Name = "label_TransferBelt";
			// 
			// panel_Belt_Contact
			// 
			this.panel_Belt_Contact.Controls.Add(this.comboBox_Belt_Contact);
			this.panel_Belt_Contact.Controls.Add(this.label_Belt_Contact);
			resources.ApplyResources(this.panel_Belt_Contact, "panel_Belt_Contact");
			this.panel_Belt_Contact.Name = "panel_Belt_Contact";
			// 
			// comboBox_Belt_Contact
			// 
			this.comboBox_Belt_Contact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Belt_Contact, "comboBox_Belt_Contact");
			this.comboBox_Belt_Contact.Name = "comboBox_Belt_Contact";
			this.comboBox_Belt_Contact.SelectedIndexChanged += new System.EventHandler(this.comboBox_Belt_Contact_SelectedIndexChanged);
			// 
			// label_Belt_Contact
			// 
			resources.ApplyResources(this.label_Belt_Contact, "label_Belt_Contact");
			this.label_Belt_Contact.Name = "label_Belt_Contact";
			// 
			// panel_Tray_1
			// 
			this.panel_Tray_1.Controls.Add(this.comboBox_Tray_1);
			this.panel_Tray_1.Controls.Add(this.label_Tray_1);
			resources.ApplyResources(this.panel_Tray_1, "panel_Tray_1");
			this.panel_Tray_1.Name = "panel_Tray_1";
			// 
			// comboBox_Tray_1
			// 
			this.comboBox_Tray_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Tray_1, "comboBox_Tray_1");
			this.comboBox_Tray_1.Name = "comboBox_Tray_1";
			this.comboBox_Tray_1.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tray_1_SelectedIndexChanged);
			// 
			// label_Tray_1
			// 
			resources.ApplyResources(this.label_Tray_1, "label_Tray_1");
			this.label_Tray_1.Name = "label_Tray_1";
			// 
			// panel_Fuser_Temp
			// 
			this.panel_Fuser_Temp.Controls.Add(this.comboBox_Fuser_Temp);
			this.panel_Fuser_Temp.Controls.Add(this.label_Fuser_Temp);
			resources.ApplyResources(this.panel_Fuser_Temp, "panel_Fuser_Temp");
			this.panel_Fuser_Temp.Name = "panel_Fuser_Temp";
			// 
			// comboBox_Fuser_Temp
			// 
			this.comboBox_Fuser_Temp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fuser_Temp, "comboBox_Fuser_Temp");
			this.comboBox_Fuser_Temp.Name = "comboBox_Fuser_Temp";
			this.comboBox_Fuser_Temp.SelectedIndexChanged += new System.EventHandler(this.comboBox_Fuser_Temp_SelectedIndexChanged);
			// 
			// label_Fuser_Temp
			// 
			resources.ApplyResources(this.label_Fuser_Temp, "label_Fuser_Temp");
			this.label_Fuser_Temp.Name = "label_Fuser_Temp";
			// 
			// panel_Re_transfer
			// 
			this.panel_Re_transfer.Controls.Add(this.comboBox_Re_transfer);
			this.panel_Re_transfer.Controls.Add(this.label_Re_transfer);
			resources.ApplyResources(this.panel_Re_transfer, "panel_Re_transfer");
			this.panel_Re_transfer.Name = "panel_Re_transfer";
			// 
			// comboBox_Re_transfer
			// 
			this.comboBox_Re_transfer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Re_transfer, "comboBox_Re_transfer");
			this.comboBox_Re_transfer.Name = "comboBox_Re_transfer";
			this.comboBox_Re_transfer.SelectedIndexChanged += new System.EventHandler(this.comboBox_Re_transfer_SelectedIndexChanged);
			// 
			// label_Re_transfer
			// 
			resources.ApplyResources(this.label_Re_transfer, "label_Re_transfer");
			this.label_Re_transfer.Name = "label_Re_transfer";
			// 
			// panel_Pre_rotation
			// 
			this.panel_Pre_rotation.Controls.Add(this.comboBox_Pre_rotation);
			this.panel_Pre_rotation.Controls.Add(this.label_Pre_rotation);
			resources.ApplyResources(this.panel_Pre_rotation, "panel_Pre_rotation");
			this.panel_Pre_rotation.Name = "panel_Pre_rotation";
			// 
			// comboBox_Pre_rotation
			// 
			this.comboBox_Pre_rotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Pre_rotation, "comboBox_Pre_rotation");
			this.comboBox_Pre_rotation.Name = "comboBox_Pre_rotation";
			this.comboBox_Pre_rotation.SelectedIndexChanged += new System.EventHandler(this.comboBox_Pre_rotation_SelectedIndexChanged);
			// 
			// label_Pre_rotation
			// 
			resources.ApplyResources(this.label_Pre_rotation, "label_Pre_rotation");
			this.label_Pre_rotation.Name = "label_Pre_rotation";
			// 
			// panel_Long_Paper
			// 
			this.panel_Long_Paper.Controls.Add(this.comboBox_Long_Paper);
			this.panel_Long_Paper.Controls.Add(this.label_Long_Paper);
			resources.ApplyResources(this.panel_Long_Paper, "panel_Long_Paper");
			this.panel_Long_Paper.Name = "panel_Long_Paper";
			// 
			// comboBox_Long_Paper
			// 
			this.comboBox_Long_Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Long_Paper, "comboBox_Long_Paper");
			this.comboBox_Long_Paper.Name = "comboBox_Long_Paper";
			this.comboBox_Long_Paper.SelectedIndexChanged += new System.EventHandler(this.comboBox_Long_Paper_SelectedIndexChanged);
			// 
			// label_Long_Paper
			// 
			resources.ApplyResources(this.label_Long_Paper, "label_Long_Paper");
			this.label_Long_Paper.Name = "label_Long_Paper";
			// 
			// panel_Registration
			// 
			this.panel_Registration.Controls.Add(this.comboBox_Registration);
			this.panel_Registration.Controls.Add(this.label_Registration);
			resources.ApplyResources(this.panel_Registration, "panel_Registration");
			this.panel_Registration.Name = "panel_Registration";
			// 
			// comboBox_Registration
			// 
			this.comboBox_Registration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Registration, "comboBox_Registration");
			this.comboBox_Registration.Name = "comboBox_Registration";
			this.comboBox_Registration.SelectedIndexChanged += new System.EventHandler(this.comboBox_Registration_SelectedIndexChanged);
			// 
			// label_Registration
			// 
			resources.ApplyResources(this.label_Registration, "label_Registration");
			this.label_Registration.Name = "label_Registration";
			// 
			// panel_Optimize_Transparency
			// 
			this.panel_Optimize_Transparency.Controls.Add(this.comboBox_Optimize_Transparency);
			this.panel_Optimize_Transparency.Controls.Add(this.label_Optimize_Transparency);
			resources.ApplyResources(this.panel_Optimize_Transparency, "panel_Optimize_Transparency");
			this.panel_Optimize_Transparency.Name = "panel_Optimize_Transparency";
			// 
			// comboBox_Optimize_Transparency
			// 
			this.comboBox_Optimize_Transparency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Optimize_Transparency, "comboBox_Optimize_Transparency");
			this.comboBox_Optimize_Transparency.Name = "comboBox_Optimize_Transparency";
			this.comboBox_Optimize_Transparency.SelectedIndexChanged += new System.EventHandler(this.comboBox_Optimize_Transparency_SelectedIndexChanged);
			// 
			// label_Optimize_Transparency
			// 
			resources.ApplyResources(this.label_Optimize_Transparency, "label_Optimize_Transparency");
			this.label_Optimize_Transparency.Name = "label_Optimize_Transparency";
			// 
			// panel_Background_2
			// 
			this.panel_Background_2.Controls.Add(this.comboBox_Background_2);
			this.panel_Background_2.Controls.Add(this.label_Background_2);
			resources.ApplyResources(this.panel_Background_2, "panel_Background_2");
			this.panel_Background_2.Name = "panel_Background_2";
			// 
			// comboBox_Background_2
			// 
			this.comboBox_Background_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Background_2, "comboBox_Background_2");
			this.comboBox_Background_2.Name = "comboBox_Background_2";
			this.comboBox_Background_2.SelectedIndexChanged += new System.EventHandler(this.comboBox_Background_2_SelectedIndexChanged);
			// 
			// label_Background_2
			// 
			resources.ApplyResources(this.label_Background_2, "label_Background_2");
			this.label_Background_2.Name = "label_Background_2";
			// 
			// panel_Background_1
			// 
			this.panel_Background_1.Controls.Add(this.comboBox_Background_1);
			this.panel_Background_1.Controls.Add(this.label_Background_1);
			resources.ApplyResources(this.panel_Background_1, "panel_Background_1");
			this.panel_Background_1.Name = "panel_Background_1";
			// 
			// comboBox_Background_1
			// 
			this.comboBox_Background_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Background_1, "comboBox_Background_1");
			this.comboBox_Background_1.Name = "comboBox_Background_1";
			this.comboBox_Background_1.SelectedIndexChanged += new System.EventHandler(this.comboBox_Background_1_SelectedIndexChanged);
			// 
			// label_Background_1
			// 
			resources.ApplyResources(this.label_Background_1, "label_Background_1");
			this.label_Background_1.Name = "label_Background_1";
			// 
			// panel_Talc_Paper
			// 
			this.panel_Talc_Paper.Controls.Add(this.comboBox_Talc_Paper);
			this.panel_Talc_Paper.Controls.Add(this.label_Talc_Paper);
			resources.ApplyResources(this.panel_Talc_Paper, "panel_Talc_Paper");
			this.panel_Talc_Paper.Name = "panel_Talc_Paper";
			// 
			// comboBox_Talc_Paper
			// 
			this.comboBox_Talc_Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Talc_Paper, "comboBox_Talc_Paper");
			this.comboBox_Talc_Paper.Name = "comboBox_Talc_Paper";
			this.comboBox_Talc_Paper.SelectedIndexChanged += new System.EventHandler(this.comboBox_Talc_Paper_SelectedIndexChanged);
			// 
			// label_Talc_Paper
			// 
			resources.ApplyResources(this.label_Talc_Paper, "label_Talc_Paper");
			this.label_Talc_Paper.Name = "label_Talc_Paper";
			// 
			// panel_CaCO3_Paper
			// 
			this.panel_CaCO3_Paper.Controls.Add(this.comboBox_CaCO3_Paper);
			this.panel_CaCO3_Paper.Controls.Add(this.label_CaCO3_Paper);
			resources.ApplyResources(this.panel_CaCO3_Paper, "panel_CaCO3_Paper");
			this.panel_CaCO3_Paper.Name = "panel_CaCO3_Paper";
			// 
			// comboBox_CaCO3_Paper
			// 
			this.comboBox_CaCO3_Paper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_CaCO3_Paper, "comboBox_CaCO3_Paper");
			this.comboBox_CaCO3_Paper.Name = "comboBox_CaCO3_Paper";
			this.comboBox_CaCO3_Paper.SelectedIndexChanged += new System.EventHandler(this.comboBox_CaCO3_Paper_SelectedIndexChanged);
			// 
			// label_CaCO3_Paper
			// 
			resources.ApplyResources(this.label_CaCO3_Paper, "label_CaCO3_Paper");
			this.label_CaCO3_Paper.Name = "label_CaCO3_Paper";
			// 
			// panel_Mottle_Prevention
			// 
			this.panel_Mottle_Prevention.Controls.Add(this.comboBox_Mottle_Prevention);
			this.panel_Mottle_Prevention.Controls.Add(this.label_Mottle_Prevention);
			resources.ApplyResources(this.panel_Mottle_Prevention, "panel_Mottle_Prevention");
			this.panel_Mottle_Prevention.Name = "panel_Mottle_Prevention";
			// 
			// comboBox_Mottle_Prevention
			// 
			this.comboBox_Mottle_Prevention.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Mottle_Prevention, "comboBox_Mottle_Prevention");
			this.comboBox_Mottle_Prevention.Name = "comboBox_Mottle_Prevention";
			this.comboBox_Mottle_Prevention.SelectedIndexChanged += new System.EventHandler(this.comboBox_Mottle_Prevention_SelectedIndexChanged);
			// 
			// label_Mottle_Prevention
			// 
			resources.ApplyResources(this.label_Mottle_Prevention, "label_Mottle_Prevention");
			this.label_Mottle_Prevention.Name = "label_Mottle_Prevention";
			// 
			// panel_TrailingEdgeHalf
			// 
			this.panel_TrailingEdgeHalf.Controls.Add(this.label_TrailingEdgeHalf);
			this.panel_TrailingEdgeHalf.Controls.Add(this.comboBox_TrailingEdgeHalf);
			resources.ApplyResources(this.panel_TrailingEdgeHalf, "panel_TrailingEdgeHalf");
			this.panel_TrailingEdgeHalf.Name = "panel_TrailingEdgeHalf";
			// 
			// label_TrailingEdgeHalf
			// 
			resources.ApplyResources(this.label_TrailingEdgeHalf, "label_TrailingEdgeHalf");
			this.label_TrailingEdgeHalf.Name = "label_TrailingEdgeHalf";
			// 
			// comboBox_TrailingEdgeHalf
			// 
			this.comboBox_TrailingEdgeHalf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TrailingEdgeHalf, "comboBox_TrailingEdgeHalf");
			this.comboBox_TrailingEdgeHalf.Name = "comboBox_TrailingEdgeHalf";
			this.comboBox_TrailingEdgeHalf.SelectedIndexChanged += new System.EventHandler(this.comboBox_TrailingEdgeHalf_SelectedIndexChanged);
			// 
			// panel_TrailingEdgeFull
			// 
			this.panel_TrailingEdgeFull.Controls.Add(this.label_TrailingEdgeFull);
			this.panel_TrailingEdgeFull.Controls.Add(this.comboBox_TrailingEdgeFull);
			resources.ApplyResources(this.panel_TrailingEdgeFull, "panel_TrailingEdgeFull");
			this.panel_TrailingEdgeFull.Name = "panel_TrailingEdgeFull";
			// 
			// label_TrailingEdgeFull
			// 
			resources.ApplyResources(this.label_TrailingEdgeFull, "label_TrailingEdgeFull");
			this.label_TrailingEdgeFull.Name = "label_TrailingEdgeFull";
			// 
			// comboBox_TrailingEdgeFull
			// 
			this.comboBox_TrailingEdgeFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_TrailingEdgeFull, "comboBox_TrailingEdgeFull");
			this.comboBox_TrailingEdgeFull.Name = "comboBox_TrailingEdgeFull";
			this.comboBox_TrailingEdgeFull.SelectedIndexChanged += new System.EventHandler(this.comboBox_TrailingEdgeFull_SelectedIndexChanged);
			// 
			// panel_DrumBanding
			// 
			this.panel_DrumBanding.Controls.Add(this.label_DrumBanding);
			this.panel_DrumBanding.Controls.Add(this.comboBox_DrumBanding);
			resources.ApplyResources(this.panel_DrumBanding, "panel_DrumBanding");
			this.panel_DrumBanding.Name = "panel_DrumBanding";
			// 
			// label_DrumBanding
			// 
			resources.ApplyResources(this.label_DrumBanding, "label_DrumBanding");
			this.label_DrumBanding.Name = "label_DrumBanding";
			// 
			// comboBox_DrumBanding
			// 
			this.comboBox_DrumBanding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DrumBanding, "comboBox_DrumBanding");
			this.comboBox_DrumBanding.Name = "comboBox_DrumBanding";
			this.comboBox_DrumBanding.SelectedIndexChanged += new System.EventHandler(this.comboBox_DrumBanding_SelectedIndexChanged);
			// 
			// panel_ExtraCleaning
			// 
			this.panel_ExtraCleaning.Controls.Add(this.label_ExtraCleaning);
			this.panel_ExtraCleaning.Controls.Add(this.comboBox_ExtraCleaning);
			resources.ApplyResources(this.panel_ExtraCleaning, "panel_ExtraCleaning");
			this.panel_ExtraCleaning.Name = "panel_ExtraCleaning";
			// 
			// label_ExtraCleaning
			// 
			resources.ApplyResources(this.label_ExtraCleaning, "label_ExtraCleaning");
			this.label_ExtraCleaning.Name = "label_ExtraCleaning";
			// 
			// comboBox_ExtraCleaning
			// 
			this.comboBox_ExtraCleaning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_ExtraCleaning, "comboBox_ExtraCleaning");
			this.comboBox_ExtraCleaning.Name = "comboBox_ExtraCleaning";
			this.comboBox_ExtraCleaning.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraCleaning_SelectedIndexChanged);
			// 
			// panel_BackgroundToner
			// 
			this.panel_BackgroundToner.Controls.Add(this.label_BackgroundToner);
			this.panel_BackgroundToner.Controls.Add(this.comboBox_BackgroundToner);
			resources.ApplyResources(this.panel_BackgroundToner, "panel_BackgroundToner");
			this.panel_BackgroundToner.Name = "panel_BackgroundToner";
			// 
			// label_BackgroundToner
			// 
			resources.ApplyResources(this.label_BackgroundToner, "label_BackgroundToner");
			this.label_BackgroundToner.Name = "label_BackgroundToner";
			// 
			// comboBox_BackgroundToner
			// 
			this.comboBox_BackgroundToner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_BackgroundToner, "comboBox_BackgroundToner");
			this.comboBox_BackgroundToner.Name = "comboBox_BackgroundToner";
			this.comboBox_BackgroundToner.SelectedIndexChanged += new System.EventHandler(this.comboBox_BackgroundToner_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label_OptimizeHeader);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// label_OptimizeHeader
			// 
			this.label_OptimizeHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_OptimizeHeader, "label_OptimizeHeader");
			this.label_OptimizeHeader.ForeColor = System.Drawing.Color.White;
			this.label_OptimizeHeader.Name = "label_OptimizeHeader";
			// 
			// panel_GrayscalePrinting
			// 
			this.panel_GrayscalePrinting.Controls.Add(this.panel_RET);
			this.panel_GrayscalePrinting.Controls.Add(this.panel_PrintDensity);
			this.panel_GrayscalePrinting.Controls.Add(this.panel_Resolution);
			this.panel_GrayscalePrinting.Controls.Add(this.panel_Economode);
			this.panel_GrayscalePrinting.Controls.Add(this.panel_GrayscalePrintingHeader);
			resources.ApplyResources(this.panel_GrayscalePrinting, "panel_GrayscalePrinting");
			this.panel_GrayscalePrinting.Name = "panel_GrayscalePrinting";
			// 
			// panel_RET
			// 
			this.panel_RET.BackColor = System.Drawing.Color.White;
			this.panel_RET.Controls.Add(this.combobox_RET);
			this.panel_RET.Controls.Add(this.label_RET);
			resources.ApplyResources(this.panel_RET, "panel_RET");
			this.panel_RET.Name = "panel_RET";
			// 
			// combobox_RET
			// 
			this.combobox_RET.AllowDrop = true;
			this.combobox_RET.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combobox_RET, "combobox_RET");
			this.combobox_RET.Name = "combobox_RET";
			this.combobox_RET.SelectedIndexChanged += new System.EventHandler(this.combobox_RET_SelectedIndexChanged);
			// 
			// label_RET
			// 
			resources.ApplyResources(this.label_RET, "label_RET");
			this.label_RET.Name = "label_RET";
			// 
			// panel_PrintDensity
			// 
			this.panel_PrintDensity.BackColor = System.Drawing.Color.White;
			this.panel_PrintDensity.Controls.Add(this.comboBox_PrintDensity);
			this.panel_PrintDensity.Controls.Add(this.label_PrintDensity);
			resources.ApplyResources(this.panel_PrintDensity, "panel_PrintDensity");
			this.panel_PrintDensity.Name = "panel_PrintDensity";
			// 
			// comboBox_PrintDensity
			// 
			this.comboBox_PrintDensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_PrintDensity, "comboBox_PrintDensity");
			this.comboBox_PrintDensity.Name = "comboBox_PrintDensity";
			this.comboBox_PrintDensity.SelectedIndexChanged += new System.EventHandler(this.comboBox_PrintDensity_SelectedIndexChanged);
			// 
			// label_PrintDensity
			// 
			resources.ApplyResources(this.label_PrintDensity, "label_PrintDensity");
			this.label_PrintDensity.Name = "label_PrintDensity";
			// 
			// panel_Resolution
			// 
			this.panel_Resolution.BackColor = System.Drawing.Color.White;
			this.panel_Resolution.Controls.Add(this.label_Resolution);
			this.panel_Resolution.Controls.Add(this.comboBox_Resolution);
			resources.ApplyResources(this.panel_Resolution, "panel_Resolution");
			this.panel_Resolution.Name = "panel_Resolution";
			// 
			// label_Resolution
			// 
			resources.ApplyResources(this.label_Resolution, "label_Resolution");
			this.label_Resolution.Name = "label_Resolution";
			// 
			// comboBox_Resolution
			// 
			this.comboBox_Resolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Resolution, "comboBox_Resolution");
			this.comboBox_Resolution.Name = "comboBox_Resolution";
			this.comboBox_Resolution.SelectedIndexChanged += new System.EventHandler(this.comboBox_Resolution_SelectedIndexChanged);
			// 
			// panel_Economode
			// 
			this.panel_Economode.BackColor = System.Drawing.Color.White;
			this.panel_Economode.Controls.Add(this.combobox_Economode);
			this.panel_Economode.Controls.Add(this.label_Economode);
			resources.ApplyResources(this.panel_Economode, "panel_Economode");
			this.panel_Economode.Name = "panel_Economode";
			// 
			// combobox_Economode
			// 
			this.combobox_Economode.AllowDrop = true;
			this.combobox_Economode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.combobox_Economode, "combobox_Economode");
			this.combobox_Economode.Name = "combobox_Economode";
			this.combobox_Economode.SelectedIndexChanged += new System.EventHandler(this.combobox_Economode_SelectedIndexChanged);
			// 
			// label_Economode
			// 
			resources.ApplyResources(this.label_Economode, "label_Economode");
			this.label_Economode.Name = "label_Economode";
			// 
			// panel_GrayscalePrintingHeader
			// 
			this.panel_GrayscalePrintingHeader.Controls.Add(this.label_GrayscalePrintingHeader);
			resources.ApplyResources(this.panel_GrayscalePrintingHeader, "panel_GrayscalePrintingHeader");
			this.panel_GrayscalePrintingHeader.Name = "panel_GrayscalePrintingHeader";
			// 
			// label_GrayscalePrintingHeader
			// 
			this.label_GrayscalePrintingHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.label_GrayscalePrintingHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_GrayscalePrintingHeader, "label_GrayscalePrintingHeader");
			this.label_GrayscalePrintingHeader.ForeColor = System.Drawing.Color.White;
			this.label_GrayscalePrintingHeader.Name = "label_GrayscalePrintingHeader";
			// 
			// panel_ColorCalibration
			// 
			this.panel_ColorCalibration.Controls.Add(this.panel_CalibrateNow);
			this.panel_ColorCalibration.Controls.Add(this.panel_CalibrationTiming);
			this.panel_ColorCalibration.Controls.Add(this.panel_PowerOnCalibration);
			this.panel_ColorCalibration.Controls.Add(this.panel_ColorCalibrationHeader);
			resources.ApplyResources(this.panel_ColorCalibration, "panel_ColorCalibration");
			this.panel_ColorCalibration.Name = "panel_ColorCalibration";
			// 
			// panel_CalibrateNow
			// 
			this.panel_CalibrateNow.BackColor = System.Drawing.Color.White;
			this.panel_CalibrateNow.Controls.Add(this.oovButton_CalibrateNow);
			this.panel_CalibrateNow.Controls.Add(this.label_CalibrateNow);
			resources.ApplyResources(this.panel_CalibrateNow, "panel_CalibrateNow");
			this.panel_CalibrateNow.Name = "panel_CalibrateNow";
			// 
			// oovButton_CalibrateNow
			// 
			this.oovButton_CalibrateNow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.oovButton_CalibrateNow.BackColor = System.Drawing.Color.White;
			this.oovButton_CalibrateNow.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.oovButton_CalibrateNow, "oovButton_CalibrateNow");
			this.oovButton_CalibrateNow.ForeColor = System.Drawing.Color.White;
			this.oovButton_CalibrateNow.Name = "oovButton_CalibrateNow";
			this.oovButton_CalibrateNow.UseVisualStyleBackColor = false;
			this.oovButton_CalibrateNow.Click += new System.EventHandler(this.oovButton_CalibrateNow_Click);
			// 
			// label_CalibrateNow
			// 
			this.label_CalibrateNow.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_CalibrateNow, "label_CalibrateNow");
			this.label_CalibrateNow.Name = "label_CalibrateNow";
			// 
			// panel_CalibrationTiming
			// 
			this.panel_CalibrationTiming.BackColor = System.Drawing.Color.White;
			this.panel_CalibrationTiming.Controls.Add(this.comboBox_CalibrationTiming);
			this.panel_CalibrationTiming.Controls.Add(this.label_CalibrationTiming);
			resources.ApplyResources(this.panel_CalibrationTiming, "panel_CalibrationTiming");
			this.panel_CalibrationTiming.Name = "panel_CalibrationTiming";
			// 
			// comboBox_CalibrationTiming
			// 
			this.comboBox_CalibrationTiming.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_CalibrationTiming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_CalibrationTiming, "comboBox_CalibrationTiming");
			this.comboBox_CalibrationTiming.Name = "comboBox_CalibrationTiming";
			this.comboBox_CalibrationTiming.SelectedIndexChanged += new System.EventHandler(this.comboBox_CalibrationTiming_SelectedIndexChanged);
			// 
			// label_CalibrationTiming
			// 
			this.label_CalibrationTiming.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_CalibrationTiming, "label_CalibrationTiming");
			this.label_CalibrationTiming.Name = "label_CalibrationTiming";
			// 
			// panel_PowerOnCalibration
			// 
			this.panel_PowerOnCalibration.BackColor = System.Drawing.Color.White;
			this.panel_PowerOnCalibration.Controls.Add(this.comboBox_PowerOnCalibration);
			this.panel_PowerOnCalibration.Controls.Add(this.label_PowerOnCalibration);
			resources.ApplyResources(this.panel_PowerOnCalibration, "panel_PowerOnCalibration");
			this.panel_PowerOnCalibration.Name = "panel_PowerOnCalibration";
			// 
			// comboBox_PowerOnCalibration
			// 
			this.comboBox_PowerOnCalibration.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			this.comboBox_PowerOnCalibration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_PowerOnCalibration, "comboBox_PowerOnCalibration");
			this.comboBox_PowerOnCalibration.Name = "comboBox_PowerOnCalibration";
			this.comboBox_PowerOnCalibration.SelectedIndexChanged += new System.EventHandler(this.comboBox_PowerOnCalibration_SelectedIndexChanged);
			// 
			// label_PowerOnCalibration
			// 
			this.label_PowerOnCalibration.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_PowerOnCalibration, "label_PowerOnCalibration");
			this.label_PowerOnCalibration.Name = "label_PowerOnCalibration";
			// 
			// panel_ColorCalibrationHeader
			// 
			this.panel_ColorCalibrationHeader.Controls.Add(this.label_ColorCalibrationHeader);
			resources.ApplyResources(this.panel_ColorCalibrationHeader, "panel_ColorCalibrationHeader");
			this.panel_ColorCalibrationHeader.Name = "panel_ColorCalibrationHeader";
			// 
			// label_ColorCalibrationHeader
			// 
			this.label_ColorCalibrationHeader.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.label_ColorCalibrationHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_ColorCalibrationHeader, "label_ColorCalibrationHeader");
			this.label_ColorCalibrationHeader.ForeColor = System.Drawing.Color.White;
			this.label_ColorCalibrationHeader.Name = "label_ColorCalibrationHeader";
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.BackColor = System.Drawing.Color.White;
			this.panel_Bottom.Controls.Add(this.panel_Apply);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			this.panel_Bottom.Name = "panel_Bottom";
			// 
			// panel_Apply
			// 
			this.panel_Apply.Controls.Add(this.btnApply);
			resources.ApplyResources(this.panel_Apply, "panel_Apply");
			this.panel_Apply.Name = "panel_Apply";
			// 
			// btnApply
			// 
			this.btnApply.BackColor = System.Drawing.Color.White;
			this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.ForeColor = System.Drawing.Color.White;
			this.btnApply.Name = "btnApply";
			this.btnApply.UseVisualStyleBackColor = false;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// panel_PQ_Header
			// 
			this.panel_PQ_Header.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			resources.ApplyResources(this.panel_PQ_Header, "panel_PQ_Header");
			this.panel_PQ_Header.Name = "panel_PQ_Header";
			// 
			// panel_OptimizeHead
			// 
			resources.ApplyResources(this.panel_OptimizeHead, "panel_OptimizeHead");
			this.panel_OptimizeHead.Name = "panel_OptimizeHead";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// label_Optimize
			// 
			resources.ApplyResources(this.label_Optimize, "label_Optimize");
			this.label_Optimize.Name = "label_Optimize";
			// 
			// PrintQualityControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "PrintQualityControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.panel_Optimize.ResumeLayout(false);
			this.panel_TransferBeltVoltageK.ResumeLayout(false);
			this.panel_TransferBeltVoltageC.ResumeLayout(false);
			this.panel_TransferBeltVoltageM.ResumeLayout(false);
			this.panel_TransferBeltVoltageY.ResumeLayout(false);
			this.panel_TransferBeltCleaningVoltage.ResumeLayout(false);
			this.panel_TransferBeltCleaning.ResumeLayout(false);
			this.panel_TransferBelt.ResumeLayout(false);
			this.panel_Belt_Contact.ResumeLayout(false);
			this.panel_Tray_1.ResumeLayout(false);
			this.panel_Fuser_Temp.ResumeLayout(false);
			this.panel_Re_transfer.ResumeLayout(false);
			this.panel_Pre_rotation.ResumeLayout(false);
			this.panel_Long_Paper.ResumeLayout(false);
			this.panel_Registration.ResumeLayout(false);
			this.panel_Optimize_Transparency.ResumeLayout(false);
			this.panel_Background_2.ResumeLayout(false);
			this.panel_Background_1.ResumeLayout(false);
			this.panel_Talc_Paper.ResumeLayout(false);
			this.panel_CaCO3_Paper.ResumeLayout(false);
			this.panel_Mottle_Prevention.ResumeLayout(false);
			this.panel_TrailingEdgeHalf.ResumeLayout(false);
			this.panel_TrailingEdgeFull.ResumeLayout(false);
			this.panel_DrumBanding.ResumeLayout(false);
			this.panel_ExtraCleaning.ResumeLayout(false);
			this.panel_BackgroundToner.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel_GrayscalePrinting.ResumeLayout(false);
			this.panel_RET.ResumeLayout(false);
			this.panel_PrintDensity.ResumeLayout(false);
			this.panel_Resolution.ResumeLayout(false);
			this.panel_Economode.ResumeLayout(false);
			this.panel_GrayscalePrintingHeader.ResumeLayout(false);
			this.panel_ColorCalibration.ResumeLayout(false);
			this.panel_CalibrateNow.ResumeLayout(false);
			this.panel_CalibrationTiming.ResumeLayout(false);
			this.panel_PowerOnCalibration.ResumeLayout(false);
			this.panel_ColorCalibrationHeader.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Apply.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region User Methods

		/// <summary>
		/// Every selection handler does only this. Because WinForms raises SelectedIndexChanged for
		/// selections set by code too, filling the boxes can enable Apply as well.
		/// </summary>
		private void comboBox_Resolution_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}


		private void combobox_RET_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_PrintDensity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void combobox_Economode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// Copies the current selections into _printQuality and sends it as XML. Sends timer and
		/// power-on choices as name/value pairs, then copies the optimize selections into
		/// _printModes and sends that as XML. Each call keeps the earlier error if there is one.
		/// With no error the page reloads from the device; otherwise the error code is shown.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Cleared so that only failures from this apply are reported.
			_error = null;

			// _printQuality is null if the static tree could not be read at load time. In that
			// case only the optimize part below can run.
			if(_printQuality != null)
			{
			if(_printQuality.Calibration != null)
			{
			// RET
			int selIndex_Ret = combobox_RET.SelectedIndex;
			// Only index 1 counts as on. Index 0, or -1 when nothing is selected, gives off and is
			// written as 0.
			bool isRetEnabled = (selIndex_Ret == 1) ? true : false;
			_printQuality.Ret = (sbyte) ((isRetEnabled == true) ? 1 : 0);

			// Economode
			if(_printQuality.EconomodeSpecified)
			{
				// Economode is written only when the device reported it, using the same
				// index-1-means-on rule.
				int selIndex = combobox_Economode.SelectedIndex;
				bool isEconomodeEnabled = (selIndex == 1) ? true : false;
				_printQuality.Economode = (sbyte) ((isEconomodeEnabled == true) ? 1 : 0);
			}

			// Resolution
			if (_printQuality.ResolutionSpecified)
			{
				// The selected item object itself is the key. It must match an entry placed in
				// _ResolutionMapper when the box was filled.
				object key3 = comboBox_Resolution.SelectedItem;
				if (_ResolutionMapper.Contains(key3))
				{
					// An item that is not in the table leaves Resolution as it was read from the
					// device.
					_printQuality.Resolution = (sbyte)_ResolutionMapper[key3];
				}
			}

			// Print Density
			if(_printQuality.BlackPrintDensitySpecified)
				_printQuality.BlackPrintDensity = SByte.Parse( comboBox_PrintDensity.SelectedItem.ToString());
			}

			// The print-quality object goes out as XML with the flag set to true, and the
			// print-mode object below goes out with the flag set to false. The first call that
			// fails is the one reported.
			AppUtilities.SetDynamicXMLElements(_theDevice, _printQuality, true, out _error);

			//
			// The calibration status needs to be applied using URL encoding and not XML
			//
			if(_printQuality.Calibration != null)
			{
				// Gathers only the calibration values whose selection maps to a known entry. If
				// neither maps, the empty collection is still sent below.
				NameValueCollection nvc = new NameValueCollection();
				
				// number of pages
				object key1 = comboBox_CalibrationTiming.SelectedItem;
				// The selected item must be a key in the table built for this box; if it is not,
				// CalibrateTimer is neither changed nor sent.
				if(_CalibrationTimerMapper.Contains(key1))
				{
					// The value goes back into the object and is then sent in text form. For
					// example, a table value of 50 is sent as "50" under "CalibrateTimer".
					_printQuality.Calibration.CalibrateTimer = (short)_CalibrationTimerMapper[key1];
					nvc["CalibrateTimer"] = _printQuality.Calibration.CalibrateTimer.ToString();
				}

				// power on calibration
				object key2 = comboBox_PowerOnCalibration.SelectedItem;
				// Power-on calibration uses the same table check, and its mapped value goes out
				// under "CalibratePowerOn".
				if(_PowerOnCalibrationMapper.Contains(key2))
				{
					_printQuality.Calibration.CalibratePowerOn = (short)_PowerOnCalibrationMapper[key2];
					nvc["CalibratePowerOn"] = _printQuality.Calibration.CalibratePowerOn.ToString();
				}


				// Sent separately from the XML write above. A failure here is kept only if the
				// XML write left no error in _error.
				string calError;
				// Uses its own out variable so that a failure here cannot overwrite an error
				// already recorded by the XML write.
				AppUtilities.SetDynamicElements(_theDevice, nvc, out calError);
				if(_error == null)
					_error = calError;
			}
			}

			// Skipped when no optimize row was found, so a failed or empty print-mode read sends
			// nothing.
			if(_OptimizeEnabled)
			{
				// For list-detected rows, index 1 is written as 1 and every other index as 0.
				if(_printModes.BackgroundTonerList != null)
				{
					int selIndex4 = comboBox_BackgroundToner.SelectedIndex;
					bool isPrint = selIndex4 == 1 ? true : false;

					if (isPrint)
						_printModes.BackgroundToner = 1;
					else
						_printModes.BackgroundToner = 0;
				}
				else
				{
					// On this path the row is removed again without changing the section height.
					panel_Optimize.Controls.Remove(panel_BackgroundToner);
				}

				if(_printModes.ExtraCleaningList != null)
				{
					int selIndex4 = comboBox_ExtraCleaning.SelectedIndex;
					bool isPrint = selIndex4 == 1 ? true : false;

					if (isPrint)
						_printModes.ExtraCleaning = 1;
					else
						_printModes.ExtraCleaning = 0;
				}
				else
				{
					panel_Optimize.Controls.Remove(panel_ExtraCleaning);
				}

				if(_printModes.DrumBandingList != null)
				{
					int selIndex4 = comboBox_DrumBanding.SelectedIndex;
					bool isPrint = selIndex4 == 1 ? true : false;

					if (isPrint)
						_printModes.DrumBanding = 1;
					else
						_printModes.DrumBanding = 0;
				}
				else
				{
					panel_Optimize.Controls.Remove(panel_DrumBanding);
				}

				if(_printModes.TrailingEdgeFullList != null)
				{
					int selIndex4 = comboBox_TrailingEdgeFull.SelectedIndex;
					bool isPrint = selIndex4 == 1 ? true : false;

					if (isPrint)
						_printModes.TrailingEdgeFull = 1;
					else
						_printModes.TrailingEdgeFull = 0;
				}
				else
				{
					panel_Optimize.Controls.Remove(panel_TrailingEdgeFull);
				}

				if(_printModes.TrailingEdgeHalfList != null)
				{
					int selIndex4 = comboBox_TrailingEdgeHalf.SelectedIndex;
					bool isPrint = selIndex4 == 1 ? true : false;

					if (isPrint)
						_printModes.TrailingEdgeHalf = 1;
					else
						_printModes.TrailingEdgeHalf = 0;
				}
				else
				{
					panel_Optimize.Controls.Remove(panel_TrailingEdgeHalf);
				}

				if(_printModes.MottlePreventionList != null)
				{
					int selIndex4 = comboBox_Mottle_Prevention.SelectedIndex;
					bool isPrint = selIndex4 == 1 ? true : false;

					if (isPrint)
						_printModes.MottlePrevention = 1;
					else
						_printModes.MottlePrevention = 0;
				}
				else
				{
					panel_Optimize.Controls.Remove(panel_Mottle_Prevention);
				}

				if(_printModes.CaCO3PaperOptimizeSpecified)
				{
					// Specified rows send the box position itself as the value. The first entry
					// sends 0 and the second sends 1.
					_printModes.CaCO3PaperOptimize = (sbyte)comboBox_CaCO3_Paper.SelectedIndex;
				}

				if(_printModes.TalcPaperOptimizeSpecified)
				{
					_printModes.TalcPaperOptimize = (sbyte)comboBox_Talc_Paper.SelectedIndex;
				}

				if(_printModes.Background1OptimizeSpecified)
				{
					_printModes.Background1Optimize = (sbyte)comboBox_Background_1.SelectedIndex;
				}

				if(_printModes.Background2OptimizeSpecified)
				{
					_printModes.Background2Optimize = (sbyte)comboBox_Background_2.SelectedIndex;
				}

				if(_printModes.TransparencyOptimizeSpecified)
				{
					_printModes.TransparencyOptimize = (sbyte)comboBox_Optimize_Transparency.SelectedIndex;
				}

				if(_printModes.RegistrationOptimizeSpecified)
				{
					_printModes.RegistrationOptimize = (sbyte)comboBox_Registration.SelectedIndex;
				}

				if(_printModes.LongPaperOptimizeSpecified)
				{
					_printModes.LongPaperOptimize = (sbyte)comboBox_Long_Paper.SelectedIndex;
				}

				if(_printModes.PreRotationOptimizeSpecified)
				{
					_printModes.PreRotationOptimize = (sbyte)comboBox_Pre_rotation.SelectedIndex;
				}

				if(_printModes.ReTransferOptimizeSpecified)
				{
					_printModes.ReTransferOptimize = (sbyte)comboBox_Re_transfer.SelectedIndex;
				}

				if(_printModes.FuserTempOptimizeSpecified)
				{
					// List-valued rows also send the position, not a value from their lookup
					// table. For example, selecting the third entry sends 2.
					_printModes.FuserTempOptimize = (sbyte)comboBox_Fuser_Temp.SelectedIndex;
				}

				if(_printModes.Tray1OptimizeSpecified)
				{
					_printModes.Tray1Optimize = (sbyte)comboBox_Tray_1.SelectedIndex;
				}

				if(_printModes.BeltContactOptimizeSpecified)
				{
					_printModes.BeltContactOptimize = (sbyte)comboBox_Belt_Contact.SelectedIndex;
				}

				if(_printModes.TransferBeltSpecified)
				{
					_printModes.TransferBelt = (sbyte)comboBox_TransferBelt.SelectedIndex;
				}

				if(_printModes.TransferBeltCleaningSpecified)
				{
					_printModes.TransferBeltCleaning = (sbyte)comboBox_TransferBeltCleaning.SelectedIndex;
				}

				if(_printModes.TransferBeltCleaningVoltageSpecified)
				{
					_printModes.TransferBeltCleaningVoltage = (sbyte)comboBox_TransferBeltCleaningVoltage.SelectedIndex;
				}

				if(_printModes.TransferBeltVoltageYSpecified)
				{
					_printModes.TransferBeltVoltageY = (sbyte)comboBox_TransferBeltVoltageY.SelectedIndex;
				}

				if(_printModes.TransferBeltVoltageMSpecified)
				{
					_printModes.TransferBeltVoltageM = (sbyte)comboBox_TransferBeltVoltageM.SelectedIndex;
				}

				if(_printModes.TransferBeltVoltageCSpecified)
				{
					_printModes.TransferBeltVoltageC = (sbyte)comboBox_TransferBeltVoltageC.SelectedIndex;
				}

				if(_printModes.TransferBeltVoltageKSpecified)
				{
					// The last per-colour voltage; after it the whole print-mode object is sent in
					// one call.
					_printModes.TransferBeltVoltageK = (sbyte)comboBox_TransferBeltVoltageK.SelectedIndex;
				}

				string modesError;
				// Sent with the flag set to false, the other value from the print-quality write.
				// Its error is kept only when no earlier step failed.
				AppUtilities.SetDynamicXMLElements(_theDevice, _printModes, false, out modesError);
				if(_error == null)
					_error = modesError;
			}

			// All or nothing.	
			if(_error == null)
			{
				// Disabled before the reload so the page counts as saved. RefreshSettings then
				// re-reads both objects so the boxes show what the device now holds.
				btnApply.Enabled = false;
				RefreshSettings();
			}
			else
			{
				// Int32.Parse throws FormatException unless _error holds a numeric code, so any
				// device error must arrive as digits.
				ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			}			
		}

		/// <summary>
		/// Shows the printer dialog and prints mainPanel through printForm only when the user
		/// confirms. Cancelling leaves printForm unchanged.
		/// </summary>
		private void PrintPrintQualityControl()
		{
			// Asks for the newer Windows print dialog style instead of the older one.
			printDialog.UseEXDialog = true;
			if( printDialog.ShowDialog() == DialogResult.OK ) 
			{ 
				// Setup printController
				printForm.PrintController = new StandardPrintController();
				// A new header is created for each print, titled with the page's localised name.
				printForm.HeaderContainer = new PrintHeader( _resourceMgr.GetString( "res_Print_Quality" ) );
				// Copies the chosen printer and options, so what the user picked in the dialog
				// decides where the page prints.
				printForm.PrinterSettings = printDialog.PrinterSettings;
			
				// Print Page
				try
				{
					// StandardPrintController, set above, prints without the status dialog, so
					// nothing is shown while printing runs.
					printForm.Print();
				}
				catch( Exception e )
				{
					// Print failures go only to debug output at level 3, and the user gets no
					// message.
					DebugOutput.WriteLine( "PrintQualityControl.PrintPrintQualityControl(): {0}", (byte)3, e.Message );
				}
			}
		}

		#endregion UserMethods

		#region IRefreshable

		/// <summary>
		/// Re-reads both objects with refresh set to true, so rows are refilled without shrinking
		/// their sections again. Apply's success path calls it, and so can any holder of the
		/// IRefreshable interface.
		/// </summary>
		public void RefreshSettings() 
		{		
			processQualityElements(true);
			processOptimizeElements(true);

			// Only the error left by processOptimizeElements is tested, since that call's read
			// overwrites _error last.
			if(_error == null)
			{
				btnApply.Enabled = false;
			}
			else
			{
				// Same numeric-code rule as in btnApply_Click.
				ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			}		
		}

		#endregion IRefreshable

		#region INeedsHelp Members

		/// <summary>
		/// Opens the help topic for this page. It needs both the help file name and the
		/// "PrintQuality" topic link; if either is null, nothing happens.
		/// </summary>
		public void DisplayHelp()
		{
			DocumentationList docs = new DocumentationList(_theDevice);
			string commsDevTopics = docs.GetDocumentFileName();
			string supply_Url = docs.GetTopicLink( "PrintQuality" );

			if( commsDevTopics != null && supply_Url != null)
			{
				// Opens the help file at the topic named by the link, which is passed as the
				// TopicId parameter.
				Help.ShowHelp(this, commsDevTopics, HelpNavigator.TopicId, supply_Url);		
			}
		}

		#endregion

		#region IPrintablePage Members

		/// <summary>
		/// IPrintablePage entry point; it runs the same dialog-and-print sequence used by the page
		/// itself.
		/// </summary>
		public void PrintPage()
		{
			PrintPrintQualityControl();
		}

		#endregion

		#region IPageSwitch Members

		/// <summary>
		/// Returns false to keep the user on this page. For example, with Apply enabled and the
		/// user answering No, the switch is refused; answering Yes, or having no unapplied changes,
		/// allows it. The unapplied selections are not saved in either case.
		/// </summary>
		public bool SwitchToNextPage()
		{
			if( btnApply.Enabled == true )
			{
				DialogResult confirm = OOVMessageBox.Show( _resourceMgr.GetString( "res_HP_ToolboxMX" ), _resourceMgr.GetString( "res_page_changes_not_saved" ), OOVMessageBoxButtons.YesNo,OOVMessageBoxImageType.Warning );      
				if( confirm == DialogResult.No ) 
					return false;
			}	
			return true;
		}

		#endregion

		#region IDeviceError Members

		/// <summary>
		/// Returns the code from the most recent device call that wrote _error, or null after a
		/// success.
		/// </summary>
		public string RetrieveError()
		{
			return _error;
		}

		#endregion

		/// <summary>
		/// Sends "CalibrateAll" set to "1" at once as a name/value pair, without using Apply. It
		/// overwrites _error and leaves the Apply button's state unchanged.
		/// </summary>
		private void oovButton_CalibrateNow_Click(object sender, System.EventArgs e)
		{
			NameValueCollection nvc = new NameValueCollection();
			nvc["CalibrateAll"] = "1";

			// Make the calibration request
			AppUtilities.SetDynamicElements( _theDevice, nvc, out _error );
			// Shows the error code if the request failed; otherwise it confirms that the request
			// was sent.
			checkForError( _error, _theDevice.Model, _resourceMgr.GetString( "res_Request_sent" ) );
		}

		/// <summary>
		/// Shows and logs the error when error is set, parsing it as an integer, so it must hold
		/// digits. Otherwise it shows successMessage with the model name as the title.
		/// </summary>
		private void checkForError( string error, string modelName, string successMessage )
		{
			if( error != null )
			{
				ErrorManager.ShowAndLogError( Int32.Parse( error ), modelName );
			} 
			else 
			{
				OOVMessageBox.Show( modelName, successMessage, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Information );
			}
		}

		/// <summary>
		/// The timer and power-on boxes only mark the page as changed; their values are mapped and
		/// sent when Apply runs.
		/// </summary>
		private void comboBox_PowerOnCalibration_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_CalibrationTiming_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// Changes in the optimize boxes from here on also only enable Apply. Apply reads each
		/// box's SelectedIndex at that point.
		/// </summary>
		private void comboBox_BackgroundToner_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_ExtraCleaning_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_DrumBanding_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TrailingEdgeFull_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TrailingEdgeHalf_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// Enables Apply the same way as the other handlers. No control in InitializeComponent
		/// attaches this handler or the next one.
		/// </summary>
		private void comboBox_LessDuplex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_MoreDuplex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Mottle_Prevention_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_CaCO3_Paper_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Talc_Paper_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Background_1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Background_2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Optimize_Transparency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Registration_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Long_Paper_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Pre_rotation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Re_transfer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// The list-valued rows from here on enable Apply the same way. Apply sends each box's
		/// position, not a value from its lookup table.
		/// </summary>
		private void comboBox_Fuser_Temp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Tray_1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_Belt_Contact_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TransferBelt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TransferBeltCleaning_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TransferBeltCleaningVoltage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		/// <summary>
		/// The four per-colour voltage handlers (Y, M, C, K) share this behaviour; each change is
		/// sent when Apply runs.
		/// </summary>
		private void comboBox_TransferBeltVoltageY_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TransferBeltVoltageM_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void comboBox_TransferBeltVoltageC_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			btnApply.Enabled = true;
		}

		private void comboBox_TransferBeltVoltageK_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}
	}
}
