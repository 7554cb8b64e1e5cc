/*
 * Shows a device's paper type settings as one drop-down list per paper type, lets the user change
 * them or ask for the print modes to be restored, and writes the result back to the device.
 * ProcessUIElements reads the paper types and the static tree from the device, then fills each
 * list through the shared mapper. For each list the mapper returns a table from list item to
 * device value, and the row of any type the device does not report is removed. A change in any
 * list or in the restore box enables Apply, and SwitchToNextPage treats an enabled Apply as
 * unsaved changes. Apply either sends a restore request or copies the chosen values into the same
 * paper types object and sends it. _error carries a numeric error code between these steps and is
 * shown through ErrorManager when set.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.FrameworkUI;
using Toolkit.FrameworkTools;
using Toolkit.ErrorHandling;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// Summary description for PaperTypeControl.
	/// </summary>
	public class PaperTypeControl : UserControl, IToolBarItems, IPageSwitch, IDeviceError, INeedsHelp, IRefreshable, IPrintablePage
	{
		/// <summary>
		/// Device that every read, write and help lookup goes through; set only by the device
		/// constructor.
		/// </summary>
		private ClientDevice _theDevice;
		/// <summary>
		/// Error code text from the last device read or write, or null when it succeeded; it is
		/// parsed with Int32.Parse before it is shown, so it must hold a number whenever it is not
		/// null.
		/// </summary>
		private string _error;
		/// <summary>
		/// Source of every localized string on the page, taken from the device's ViewProcessor.
		/// </summary>
		private StringFactory _resourceMgr;
		/// <summary>
		/// Supplies PaperTypeModeSupport, which is passed to the mapper for each list; it is read
		/// only when the paper types read succeeded.
		/// </summary>
		private StaticTree _staticTree;
		/// <summary>
		/// Fills a combo box from a device value and returns the table that maps its items back to
		/// values.
		/// </summary>
		private ComboBoxEnumEntryMapper _mapper;
        /// <summary>
        /// Paper types as read from the device; Apply edits this same object in place and sends it
        /// back, so it must come from a successful read.
        /// </summary>
        private Toolkit.EWS.Xml.PaperTypes _paperTypes;
		/// <summary>
		/// Each table maps the items of one combo box to the Int16 value the device expects; it
		/// stays null for any type the device does not report.
		/// </summary>
		private System.Collections.Hashtable _plainTypeMapper;
		private System.Collections.Hashtable _bondTypeMapper;
		private System.Collections.Hashtable _colorTypeMapper;
		private System.Collections.Hashtable _letterheadTypeMapper;
		private System.Collections.Hashtable _preprintedTypeMapper;
		private System.Collections.Hashtable _prepunchedTypeMapper;
		private System.Collections.Hashtable _recycledTypeMapper;
		private System.Collections.Hashtable _LightTypeMapper;
		private System.Collections.Hashtable _HeavyTypeMapper;
		private System.Collections.Hashtable _ExtraHeavyTypeMapper;
		private System.Collections.Hashtable _EnvelopeTypeMapper;
		private System.Collections.Hashtable _LabelsTypeMapper;
		private System.Collections.Hashtable _RoughTypeMapper;
		private System.Collections.Hashtable _HeavyRoughTypeMapper;
		private System.Collections.Hashtable _TransparencyTypeMapper;
		private System.Collections.Hashtable _IntermediateTypeMapper;

		private RTLPanel mainPanel;
		private RTLPanel panel_Header;
		private RTLPanel panel_Bottom;
		private RTLPanel panel_Apply;
		private OOVButton oovButton_Apply;
		private System.Windows.Forms.PrintDialog printDialog;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private RTLPanel panel_Header_PTS;
		private RTLPanel panel_Top;
		private RTLPanel panel_Transparency;
		private System.Windows.Forms.ComboBox comboBox_Transparency;
		private System.Windows.Forms.Label label_Transparency;
		private RTLPanel panel_Recycled;
		private System.Windows.Forms.Label label_Recycled;
		private System.Windows.Forms.ComboBox comboBox_Recycled;
		private RTLPanel panel_Bond;
		private System.Windows.Forms.ComboBox comboBox_Bond;
		private System.Windows.Forms.Label label_Bond;
		private RTLPanel panel_HeavyRough;
		private System.Windows.Forms.Label label_HeavyRough;
		private System.Windows.Forms.ComboBox comboBox_HeavyRough;
		private RTLPanel panel_Rough;
		private System.Windows.Forms.Label label_Rough;
		private System.Windows.Forms.ComboBox comboBox_Rough;
		private RTLPanel panel_Envelope;
		private System.Windows.Forms.Label label_Envelope;
		private System.Windows.Forms.ComboBox comboBox_Envelope;
		private RTLPanel panel_Labels;
		private System.Windows.Forms.Label label_Labels;
		private System.Windows.Forms.ComboBox comboBox_Labels;
		private RTLPanel panel_Color;
		private System.Windows.Forms.ComboBox comboBox_Color;
		private System.Windows.Forms.Label label_Color;
		private RTLPanel panel_Prepunched;
		private System.Windows.Forms.ComboBox comboBox_Prepunched;
		private System.Windows.Forms.Label label_Prepunched;
		private RTLPanel panel_Preprinted;
		private System.Windows.Forms.Label label_Preprinted;
		private System.Windows.Forms.ComboBox comboBox_Preprinted;
		private RTLPanel panel_Letterhead;
		private System.Windows.Forms.Label label_Letterhead;
		private System.Windows.Forms.ComboBox comboBox_Letterhead;
		private RTLPanel panel_ExtraHeavy;
		private System.Windows.Forms.Label label_ExtraHeavy;
		private System.Windows.Forms.ComboBox comboBox_ExtraHeavy;
		private RTLPanel panel_Heavy;
		private System.Windows.Forms.Label label_Heavy;
		private System.Windows.Forms.ComboBox comboBox_Heavy;
		private RTLPanel panel_Intermediate;
		private System.Windows.Forms.Label label_Intermediate;
		private System.Windows.Forms.ComboBox comboBox_Intermediate;
		private RTLPanel panel_Light;
		private System.Windows.Forms.Label label_Light;
		private System.Windows.Forms.ComboBox comboBox_Light;
		private RTLPanel panel_Plain;
		private System.Windows.Forms.Label label_Plain;
		private System.Windows.Forms.ComboBox comboBox_Plain;
		private System.Windows.Forms.Label label_Header_PTS;
		private RTLPanel panel_Restore;
		private System.Windows.Forms.CheckBox checkBox_Restore;
		/// <summary>
		/// Designer container, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds the controls only, with no device; the fields that ProcessUIElements, Apply and
		/// help depend on stay null.
		/// </summary>
		public PaperTypeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Builds the controls, then binds them to the device and loads its current paper type
		/// settings.
		/// </summary>
		public PaperTypeControl(ClientDevice device) : this()
		{
			_error = null;
			_theDevice = device;
			// The device indexer returns an object, so the ViewProcessor is cast to reach its
			// string factory.
			ViewProcessor viewProcessor = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = viewProcessor.StringFactory;

			//Added for RightToLeft Forms and controls.
			CultureInfo cInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
			// Arabic and Hebrew UI cultures get mirrored panels and right-to-left text on every
			// label, list, the restore box and Apply.
			if(cInfo.TwoLetterISOLanguageName.Equals("ar") || cInfo.TwoLetterISOLanguageName.Equals("he"))
			{
				//The panel properties.
				mainPanel.Mirrored = true;
				panel_Apply.Mirrored = true;
				panel_Bottom.Mirrored = true;
				panel_Top.Mirrored = true;
				panel_Bond.Mirrored = true;
				panel_Color.Mirrored = true;
				panel_Envelope.Mirrored = true;
				panel_ExtraHeavy.Mirrored = true;
				panel_Header.Mirrored = true;
				panel_Header_PTS.Mirrored = true;
				panel_Heavy.Mirrored = true;
				panel_HeavyRough.Mirrored = true;
				panel_Intermediate.Mirrored = true;
				panel_Labels.Mirrored = true;
				panel_Letterhead.Mirrored = true;
				panel_Light.Mirrored = true;
				panel_Plain.Mirrored = true;
				panel_Preprinted.Mirrored = true;
				panel_Prepunched.Mirrored = true;
				panel_Recycled.Mirrored = true;
				panel_Restore.Mirrored = true;
				panel_Rough.Mirrored = true;
				panel_Transparency.Mirrored = true;

				//The label controls.
				label_Bond.RightToLeft = RightToLeft.Yes;
				label_Color.RightToLeft = RightToLeft.Yes;
				label_Envelope.RightToLeft = RightToLeft.Yes;
				label_ExtraHeavy.RightToLeft = RightToLeft.Yes;
				label_Header_PTS.RightToLeft = RightToLeft.Yes;
				label_Heavy.RightToLeft = RightToLeft.Yes;
				label_HeavyRough.RightToLeft = RightToLeft.Yes;
				label_Intermediate.RightToLeft = RightToLeft.Yes;
				label_Labels.RightToLeft = RightToLeft.Yes;
				label_Letterhead.RightToLeft = RightToLeft.Yes;
				label_Light.RightToLeft = RightToLeft.Yes;
				label_Plain.RightToLeft = RightToLeft.Yes;
				label_Preprinted.RightToLeft = RightToLeft.Yes;
				label_Prepunched.RightToLeft = RightToLeft.Yes;
				label_Recycled.RightToLeft = RightToLeft.Yes;
				label_Rough.RightToLeft = RightToLeft.Yes;
				label_Transparency.RightToLeft = RightToLeft.Yes;

				//The combo box controls.
				comboBox_Bond.RightToLeft = RightToLeft.Yes;
				comboBox_Color.RightToLeft = RightToLeft.Yes;
				comboBox_Envelope.RightToLeft = RightToLeft.Yes;
				comboBox_ExtraHeavy.RightToLeft = RightToLeft.Yes;
				comboBox_Heavy.RightToLeft = RightToLeft.Yes;
				comboBox_HeavyRough.RightToLeft = RightToLeft.Yes;
				comboBox_Intermediate.RightToLeft = RightToLeft.Yes;
				comboBox_Labels.RightToLeft = RightToLeft.Yes;
				comboBox_Letterhead.RightToLeft = RightToLeft.Yes;
				comboBox_Light.RightToLeft = RightToLeft.Yes;
				comboBox_Plain.RightToLeft = RightToLeft.Yes;
				comboBox_Preprinted.RightToLeft = RightToLeft.Yes;
				comboBox_Prepunched.RightToLeft = RightToLeft.Yes;
				comboBox_Recycled.RightToLeft = RightToLeft.Yes;
				comboBox_Rough.RightToLeft = RightToLeft.Yes;
				comboBox_Transparency.RightToLeft = RightToLeft.Yes;

				//The checkbox control.
				checkBox_Restore.RightToLeft = RightToLeft.Yes;

				//The button control.
				oovButton_Apply.RightToLeft = RightToLeft.Yes;
			}

			// The mapper has to exist before ProcessUIElements, which uses it for every list it
			// fills.
			_mapper = new ComboBoxEnumEntryMapper(device.ResourceMapper);
			
			// false marks the first load, so the top panel is shortened for the missing rows only
			// once.
			ProcessUIElements( false );

		}

		/// <summary>
		/// Loads the strings and the device data, then builds one row per reported paper type;
		/// refresh is true when it is called again from RefreshSettings.
		/// </summary>
		private void ProcessUIElements( bool refresh )
		{
            WriteStrings();
			// Sets _paperTypes, _staticTree and _error; everything below the error check depends
			// on both reads.
			GetObjects();

			// DropDownList stops the user from typing a value, so a selection is always one of the
			// items the mapper put in its table.
			comboBox_Plain.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Light.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Heavy.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_ExtraHeavy.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Bond.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Color.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Letterhead.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Preprinted.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Prepunched.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Recycled.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Labels.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Envelope.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Rough.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_HeavyRough.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Transparency.DropDownStyle = ComboBoxStyle.DropDownList;

			// On a read error no list is filled and Apply keeps its state; the caller decides how
			// to report the error.
			if (_error == null)
			{
				// A type the device leaves out loses its row; its mapper stays null, and Apply
				// skips it for the same Specified flag.
				if(_paperTypes.PlainPaperTypeSpecified)
				{
					_plainTypeMapper = _mapper.ProcessComboBoxList(comboBox_Plain, _paperTypes.PlainPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
					panel_Top.Controls.Remove(panel_Plain);
				
				if(_paperTypes.LightPaperTypeSpecified)
				{
					_LightTypeMapper = _mapper.ProcessComboBoxList(comboBox_Light, _paperTypes.LightPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					// For these types the top panel also shrinks by 35 pixels per removed row, and
					// only on the first load: if Light, Heavy and Labels are missing, the panel
					// loses 3 × 35 = 105 pixels once, and a refresh does not shrink it again.
					panel_Top.Controls.Remove(panel_Light);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.HeavyPaperTypeSpecified)
				{
					_HeavyTypeMapper = _mapper.ProcessComboBoxList(comboBox_Heavy, _paperTypes.HeavyPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_Heavy);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.ExtraHeavyPaperTypeSpecified)
				{
					_ExtraHeavyTypeMapper = _mapper.ProcessComboBoxList(comboBox_ExtraHeavy, _paperTypes.ExtraHeavyPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_ExtraHeavy);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.BondPaperTypeSpecified)
				{
					_bondTypeMapper = _mapper.ProcessComboBoxList(comboBox_Bond, _paperTypes.BondPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
					panel_Top.Controls.Remove(panel_Bond);
				
				if(_paperTypes.ColoredPaperTypeSpecified)
				{
					_colorTypeMapper = _mapper.ProcessComboBoxList(comboBox_Color, _paperTypes.ColoredPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
					panel_Top.Controls.Remove(panel_Color);
				
				if(_paperTypes.LetterheadPaperTypeSpecified)
				{
					_letterheadTypeMapper = _mapper.ProcessComboBoxList(comboBox_Letterhead, _paperTypes.LetterheadPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
					panel_Top.Controls.Remove(panel_Letterhead);
				
				if(_paperTypes.PrepunchedPaperTypeSpecified)
				{
					_prepunchedTypeMapper = _mapper.ProcessComboBoxList(comboBox_Prepunched, _paperTypes.PrepunchedPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
					panel_Top.Controls.Remove(panel_Prepunched);
				
				if(_paperTypes.PreprintedPaperTypeSpecified)
				{
					_preprintedTypeMapper = _mapper.ProcessComboBoxList(comboBox_Preprinted, _paperTypes.PreprintedPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
					panel_Top.Controls.Remove(panel_Preprinted);
				
				if(_paperTypes.RecycledPaperTypeSpecified)
				{
					_recycledTypeMapper = _mapper.ProcessComboBoxList(comboBox_Recycled, _paperTypes.RecycledPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_Recycled);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.LabelsPaperTypeSpecified)
				{
					_LabelsTypeMapper = _mapper.ProcessComboBoxList(comboBox_Labels, _paperTypes.LabelsPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_Labels);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.EnvelopePaperTypeSpecified)
				{
					_EnvelopeTypeMapper = _mapper.ProcessComboBoxList(comboBox_Envelope, _paperTypes.EnvelopePaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_Envelope);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.RoughPaperTypeSpecified)
				{
					_RoughTypeMapper = _mapper.ProcessComboBoxList(comboBox_Rough, _paperTypes.RoughPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_Rough);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.HeavyRoughPaperTypeSpecified)
				{
					_HeavyRoughTypeMapper = _mapper.ProcessComboBoxList(comboBox_HeavyRough, _paperTypes.HeavyRoughPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_HeavyRough);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.TransparencyPaperTypeSpecified)
				{
					_TransparencyTypeMapper = _mapper.ProcessComboBoxList(comboBox_Transparency, _paperTypes.TransparencyPaperType, _staticTree.PaperTypeModeSupport, true);
				}
				else
				{
					panel_Top.Controls.Remove(panel_Transparency);
					if(!refresh)
						panel_Top.Height -= 35;
				}
				if(_paperTypes.IntermediatePaperTypeSpecified)
				{
					_IntermediateTypeMapper = _mapper.ProcessComboBoxList(comboBox_Intermediate, _paperTypes.IntermediatePaperType, _staticTree.PaperTypeModeSupport, true);
				}	
				else
				{
					panel_Top.Controls.Remove(panel_Intermediate);
					if(!refresh)
						panel_Top.Height -= 35;
				}

				// The selection-changed handlers enable Apply, so any selection change made while
				// the lists were filled would otherwise look like an unsaved user change.
				oovButton_Apply.Enabled = false;

			}

		}

		/// <summary>
		/// Reads the paper types first; the static tree is fetched only if that read left _error
		/// null, so a failed read keeps its own error code.
		/// </summary>
		private void GetObjects()
		{
			_paperTypes = (PaperTypes)AppUtilities.GetDynamicObject(_theDevice, "PaperTypes", out _error );
			if (_error == null)
			{                
				_staticTree = _theDevice.StaticTree(out _error);
			}
		}

		/// <summary>
		/// Each label gets the localized name plus a localized colon for display, and the name
		/// without the colon as its accessible name; the restore box and Apply use separate
		/// accessible strings.
		/// </summary>
		private void WriteStrings()
		{
            label_Header_PTS.Text = _resourceMgr.GetString("res_paper_type_settings");
			label_Header_PTS.AccessibleName = _resourceMgr.GetString("res_paper_type_settings");
            label_Plain.Text = _resourceMgr.GetString("res_Plain") + _resourceMgr.GetString("res_colon");
			label_Plain.AccessibleName = _resourceMgr.GetString("res_Plain");
            label_Light.Text = _resourceMgr.GetString("res_papermode_Light") + _resourceMgr.GetString("res_colon");
			label_Light.AccessibleName = _resourceMgr.GetString("res_papermode_Light");
            label_ExtraHeavy.Text = _resourceMgr.GetString("res_papermode_ExtraHeavy") + _resourceMgr.GetString("res_colon");
			label_ExtraHeavy.AccessibleName = _resourceMgr.GetString("res_papermode_ExtraHeavy");
            label_Heavy.Text = _resourceMgr.GetString("res_HeavyType") + _resourceMgr.GetString("res_colon");
			label_Heavy.AccessibleName = _resourceMgr.GetString("res_HeavyType");
            label_Bond.Text = _resourceMgr.GetString("res_Bond") + _resourceMgr.GetString("res_colon");
			label_Bond.AccessibleName = _resourceMgr.GetString("res_Bond");
            label_Color.Text = _resourceMgr.GetString("res_Color") + _resourceMgr.GetString("res_colon");
			label_Color.AccessibleName = _resourceMgr.GetString("res_Color");
            label_Letterhead.Text = _resourceMgr.GetString("res_Letterhead") + _resourceMgr.GetString("res_colon");
			label_Letterhead.AccessibleName = _resourceMgr.GetString("res_Letterhead");
            label_Preprinted.Text = _resourceMgr.GetString("res_Preprinted") + _resourceMgr.GetString("res_colon");
			label_Preprinted.AccessibleName = _resourceMgr.GetString("res_Preprinted");
            label_Prepunched.Text = _resourceMgr.GetString("res_Prepunched") + _resourceMgr.GetString("res_colon");
			label_Prepunched.AccessibleName = _resourceMgr.GetString("res_Prepunched");
            label_Recycled.Text = _resourceMgr.GetString("res_Recycled") + _resourceMgr.GetString("res_colon");
			label_Recycled.AccessibleName = _resourceMgr.GetString("res_Recycled");
            label_Labels.Text = _resourceMgr.GetString("res_Labels") + _resourceMgr.GetString("res_colon");
			label_Labels.AccessibleName = _resourceMgr.GetString("res_Labels");
            label_Envelope.Text = _resourceMgr.GetString("res_Envelope") + _resourceMgr.GetString("res_colon");
			label_Envelope.AccessibleName = _resourceMgr.GetString("res_Envelope");
            label_Rough.Text = _resourceMgr.GetString("res_Rough") + _resourceMgr.GetString("res_colon");
			label_Rough.AccessibleName = _resourceMgr.GetString("res_Rough");
            label_HeavyRough.Text = _resourceMgr.GetString("res_HeavyRough") + _resourceMgr.GetString("res_colon");
			label_HeavyRough.AccessibleName = _resourceMgr.GetString("res_HeavyRough");
            label_Transparency.Text = _resourceMgr.GetString("res_Transparency") + _resourceMgr.GetString("res_colon");
			label_Transparency.AccessibleName = _resourceMgr.GetString("res_Transparency");
            label_Intermediate.Text = _resourceMgr.GetString("res_IntermediateType") + _resourceMgr.GetString("res_colon");
			label_Intermediate.AccessibleName = _resourceMgr.GetString("res_IntermediateType");
			
			checkBox_Restore.Text = _resourceMgr.GetString( "res_Restore_Modes" );
			checkBox_Restore.AccessibleName = _resourceMgr.GetString("res_Restore_Modes_508");
			oovButton_Apply.Text = _resourceMgr.GetString("res_Apply");
			oovButton_Apply.AccessibleName = _resourceMgr.GetString("res_Button_Apply_508");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container, which also holds the print
			// form.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaperTypeControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_Restore = new Toolkit.FrameworkTools.RTLPanel();
			this.checkBox_Restore = new System.Windows.Forms.CheckBox();
			this.panel_Top = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_Transparency = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Transparency = new System.Windows.Forms.ComboBox();
			this.label_Transparency = new System.Windows.Forms.Label();
			this.panel_Recycled = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Recycled = new System.Windows.Forms.Label();
			this.comboBox_Recycled = new System.Windows.Forms.ComboBox();
			this.panel_Bond = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Bond = new System.Windows.Forms.ComboBox();
			this.label_Bond = new System.Windows.Forms.Label();
			this.panel_HeavyRough = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HeavyRough = new System.Windows.Forms.Label();
			this.comboBox_HeavyRough = new System.Windows.Forms.ComboBox();
			this.panel_Rough = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Rough = new System.Windows.Forms.Label();
			this.comboBox_Rough = new System.Windows.Forms.ComboBox();
			this.panel_Envelope = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Envelope = new System.Windows.Forms.Label();
			this.comboBox_Envelope = new System.Windows.Forms.ComboBox();
			this.panel_Labels = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Labels = new System.Windows.Forms.Label();
			this.comboBox_Labels = new System.Windows.Forms.ComboBox();
			this.panel_Color = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Color = new System.Windows.Forms.ComboBox();
			this.label_Color = new System.Windows.Forms.Label();
			this.panel_Prepunched = new Toolkit.FrameworkTools.RTLPanel();
			this.comboBox_Prepunched = new System.Windows.Forms.ComboBox();
			this.label_Prepunched = new System.Windows.Forms.Label();
			this.panel_Preprinted = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Preprinted = new System.Windows.Forms.Label();
			this.comboBox_Preprinted = new System.Windows.Forms.ComboBox();
			this.panel_Letterhead = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Letterhead = new System.Windows.Forms.Label();
			this.comboBox_Letterhead = new System.Windows.Forms.ComboBox();
			this.panel_ExtraHeavy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_ExtraHeavy = new System.Windows.Forms.Label();
			this.comboBox_ExtraHeavy = new System.Windows.Forms.ComboBox();
			this.panel_Heavy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Heavy = new System.Windows.Forms.Label();
			this.comboBox_Heavy = new System.Windows.Forms.ComboBox();
			this.panel_Intermediate = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Intermediate = new System.Windows.Forms.Label();
			this.comboBox_Intermediate = new System.Windows.Forms.ComboBox();
			this.panel_Light = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Light = new System.Windows.Forms.Label();
			this.comboBox_Light = new System.Windows.Forms.ComboBox();
			this.panel_Plain = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Plain = new System.Windows.Forms.Label();
			this.comboBox_Plain = new System.Windows.Forms.ComboBox();
			this.panel_Header_PTS = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Header_PTS = new System.Windows.Forms.Label();
			this.panel_Bottom = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_Apply = new Toolkit.FrameworkTools.RTLPanel();
			this.oovButton_Apply = new Toolkit.FrameworkTools.OOVButton();
			this.panel_Header = new Toolkit.FrameworkTools.RTLPanel();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.panel_Restore.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Transparency.SuspendLayout();
			this.panel_Recycled.SuspendLayout();
			this.panel_Bond.SuspendLayout();
			this.panel_HeavyRough.SuspendLayout();
			this.panel_Rough.SuspendLayout();
			this.panel_Envelope.SuspendLayout();
			this.panel_Labels.SuspendLayout();
			this.panel_Color.SuspendLayout();
			this.panel_Prepunched.SuspendLayout();
			this.panel_Preprinted.SuspendLayout();
			this.panel_Letterhead.SuspendLayout();
			this.panel_ExtraHeavy.SuspendLayout();
			this.panel_Heavy.SuspendLayout();
			this.panel_Intermediate.SuspendLayout();
			this.panel_Light.SuspendLayout();
			this.panel_Plain.SuspendLayout();
			this.panel_Header_PTS.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Apply.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackColor = System.Drawing.Color.White;
			this.mainPanel.Controls.Add(this.panel_Restore);
			this.mainPanel.Controls.Add(this.panel_Top);
			this.mainPanel.Controls.Add(this.panel_Header_PTS);
			this.mainPanel.Controls.Add(this.panel_Bottom);
			this.mainPanel.Controls.Add(this.panel_Header);
			this.mainPanel.Name = "mainPanel";
			// 
			// panel_Restore
			// 
			this.panel_Restore.Controls.Add(this.checkBox_Restore);
			resources.ApplyResources(this.panel_Restore, "panel_Restore");
			this.panel_Restore.Name = "panel_Restore";
			// 
			// checkBox_Restore
			// 
			this.checkBox_Restore.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			resources.ApplyResources(this.checkBox_Restore, "checkBox_Restore");
			this.checkBox_Restore.Name = "checkBox_Restore";
			this.checkBox_Restore.CheckedChanged += new System.EventHandler(this.checkBox_Restore_CheckedChanged);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.panel_Transparency);
			this.panel_Top.Controls.Add(this.panel_Recycled);
			this.panel_Top.Controls.Add(this.panel_Bond);
			this.panel_Top.Controls.Add(this.panel_HeavyRough);
			this.panel_Top.Controls.Add(this.panel_Rough);
			this.panel_Top.Controls.Add(this.panel_Envelope);
			this.panel_Top.Controls.Add(this.panel_Labels);
			this.panel_Top.Controls.Add(this.panel_Color);
			this.panel_Top.Controls.Add(this.panel_Prepunched);
			this.panel_Top.Controls.Add(this.panel_Preprinted);
			this.panel_Top.Controls.Add(this.panel_Letterhead);
			this.panel_Top.Controls.Add(this.panel_ExtraHeavy);
			this.panel_Top.Controls.Add(this.panel_Heavy);
			this.panel_Top.Controls.Add(this.panel_Intermediate);
			this.panel_Top.Controls.Add(this.panel_Light);
			this.panel_Top.Controls.Add(this.panel_Plain);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			this.panel_Top.Name = "panel_Top";
			// 
			// panel_Transparency
			// 
			this.panel_Transparency.Controls.Add(this.comboBox_Transparency);
			this.panel_Transparency.Controls.Add(this.label_Transparency);
			resources.ApplyResources(this.panel_Transparency, "panel_Transparency");
			this.panel_Transparency.Name = "panel_Transparency";
			// 
			// comboBox_Transparency
			// 
			this.comboBox_Transparency.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Transparency, "comboBox_Transparency");
			this.comboBox_Transparency.Name = "comboBox_Transparency";
			this.comboBox_Transparency.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transparency_SelectedIndexChanged);
			// 
			// label_Transparency
			// 
			this.label_Transparency.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Transparency, "label_Transparency");
			this.label_Transparency.Name = "label_Transparency";
			// 
			// panel_Recycled
			// 
			this.panel_Recycled.Controls.Add(this.label_Recycled);
			this.panel_Recycled.Controls.Add(this.comboBox_Recycled);
			resources.ApplyResources(this.panel_Recycled, "panel_Recycled");
			this.panel_Recycled.Name = "panel_Recycled";
			// 
			// label_Recycled
			// 
			this.label_Recycled.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Recycled, "label_Recycled");
			this.label_Recycled.Name = "label_Recycled";
			// 
			// comboBox_Recycled
			// 
			this.comboBox_Recycled.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Recycled, "comboBox_Recycled");
			this.comboBox_Recycled.Name = "comboBox_Recycled";
			this.comboBox_Recycled.SelectedIndexChanged += new System.EventHandler(this.comboBox_Recycled_SelectedIndexChanged);
			// 
			// panel_Bond
			// 
			this.panel_Bond.Controls.Add(this.comboBox_Bond);
			this.panel_Bond.Controls.Add(this.label_Bond);
			resources.ApplyResources(this.panel_Bond, "panel_Bond");
			this.panel_Bond.Name = "panel_Bond";
			// 
			// comboBox_Bond
			// 
			this.comboBox_Bond.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Bond, "comboBox_Bond");
			this.comboBox_Bond.Name = "comboBox_Bond";
			this.comboBox_Bond.SelectedIndexChanged += new System.EventHandler(this.comboBox_Bond_SelectedIndexChanged);
			// 
			// label_Bond
			// 
			this.label_Bond.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Bond, "label_Bond");
			this.label_Bond.Name = "label_Bond";
			// 
			// panel_HeavyRough
			// 
			this.panel_HeavyRough.Controls.Add(this.label_HeavyRough);
			this.panel_HeavyRough.Controls.Add(this.comboBox_HeavyRough);
			resources.ApplyResources(this.panel_HeavyRough, "panel_HeavyRough");
			this.panel_HeavyRough.Name = "panel_HeavyRough";
			// 
			// label_HeavyRough
			// 
			this.label_HeavyRough.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_HeavyRough, "label_HeavyRough");
			this.label_HeavyRough.Name = "label_HeavyRough";
			// 
			// comboBox_HeavyRough
			// 
			this.comboBox_HeavyRough.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_HeavyRough, "comboBox_HeavyRough");
			this.comboBox_HeavyRough.Name = "comboBox_HeavyRough";
			this.comboBox_HeavyRough.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyRough_SelectedIndexChanged);
			// 
			// panel_Rough
			// 
			this.panel_Rough.Controls.Add(this.label_Rough);
			this.panel_Rough.Controls.Add(this.comboBox_Rough);
			resources.ApplyResources(this.panel_Rough, "panel_Rough");
			this.panel_Rough.Name = "panel_Rough";
			// 
			// label_Rough
			// 
			this.label_Rough.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Rough, "label_Rough");
			this.label_Rough.Name = "label_Rough";
			// 
			// comboBox_Rough
			// 
			this.comboBox_Rough.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Rough, "comboBox_Rough");
			this.comboBox_Rough.Name = "comboBox_Rough";
			this.comboBox_Rough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Rough_SelectedIndexChanged);
			// 
			// panel_Envelope
			// 
			this.panel_Envelope.Controls.Add(this.label_Envelope);
			this.panel_Envelope.Controls.Add(this.comboBox_Envelope);
			resources.ApplyResources(this.panel_Envelope, "panel_Envelope");
			this.panel_Envelope.Name = "panel_Envelope";
			// 
			// label_Envelope
			// 
			this.label_Envelope.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Envelope, "label_Envelope");
			this.label_Envelope.Name = "label_Envelope";
			// 
			// comboBox_Envelope
			// 
			this.comboBox_Envelope.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Envelope, "comboBox_Envelope");
			this.comboBox_Envelope.Name = "comboBox_Envelope";
			this.comboBox_Envelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_Envelope_SelectedIndexChanged);
			// 
			// panel_Labels
			// 
			this.panel_Labels.Controls.Add(this.label_Labels);
			this.panel_Labels.Controls.Add(this.comboBox_Labels);
			resources.ApplyResources(this.panel_Labels, "panel_Labels");
			this.panel_Labels.Name = "panel_Labels";
			// 
			// label_Labels
			// 
			this.label_Labels.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Labels, "label_Labels");
			this.label_Labels.Name = "label_Labels";
			// 
			// comboBox_Labels
			// 
			this.comboBox_Labels.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Labels, "comboBox_Labels");
			this.comboBox_Labels.Name = "comboBox_Labels";
			this.comboBox_Labels.SelectedIndexChanged += new System.EventHandler(this.comboBox_Labels_SelectedIndexChanged);
			// 
			// panel_Color
			// 
			this.panel_Color.Controls.Add(this.comboBox_Color);
			this.panel_Color.Controls.Add(this.label_Color);
			resources.ApplyResources(this.panel_Color, "panel_Color");
			this.panel_Color.Name = "panel_Color";
			// 
			// comboBox_Color
			// 
			this.comboBox_Color.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Color, "comboBox_Color");
			this.comboBox_Color.Name = "comboBox_Color";
			this.comboBox_Color.SelectedIndexChanged += new System.EventHandler(this.comboBox_Color_SelectedIndexChanged);
			// 
			// label_Color
			// 
			this.label_Color.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Color, "label_Color");
			this.label_Color.Name = "label_Color";
			// 
			// panel_Prepunched
			// 
			this.panel_Prepunched.Controls.Add(this.comboBox_Prepunched);
			this.panel_Prepunched.Controls.Add(this.label_Prepunched);
			resources.ApplyResources(this.panel_Prepunched, "panel_Prepunched");
			this.panel_Prepunched.Name = "panel_Prepunched";
			// 
			// comboBox_Prepunched
			// 
			this.comboBox_Prepunched.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Prepunched, "comboBox_Prepunched");
			this.comboBox_Prepunched.Name = "comboBox_Prepunched";
			this.comboBox_Prepunched.SelectedIndexChanged += new System.EventHandler(this.comboBox_Prepunched_SelectedIndexChanged);
			// 
			// label_Prepunched
			// 
			this.label_Prepunched.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Prepunched, "label_Prepunched");
			this.label_Prepunched.Name = "label_Prepunched";
			// 
			// panel_Preprinted
			// 
			this.panel_Preprinted.Controls.Add(this.label_Preprinted);
			this.panel_Preprinted.Controls.Add(this.comboBox_Preprinted);
			resources.ApplyResources(this.panel_Preprinted, "panel_Preprinted");
			this.panel_Preprinted.Name = "panel_Preprinted";
			// 
			// label_Preprinted
			// 
			this.label_Preprinted.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Preprinted, "label_Preprinted");
			this.label_Preprinted.Name = "label_Preprinted";
			// 
			// comboBox_Preprinted
			// 
			this.comboBox_Preprinted.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Preprinted, "comboBox_Preprinted");
			this.comboBox_Preprinted.Name = "comboBox_Preprinted";
			this.comboBox_Preprinted.SelectedIndexChanged += new System.EventHandler(this.comboBox_Preprinted_SelectedIndexChanged);
			// 
			// panel_Letterhead
			// 
			this.panel_Letterhead.Controls.Add(this.label_Letterhead);
			this.panel_Letterhead.Controls.Add(this.comboBox_Letterhead);
			resources.ApplyResources(this.panel_Letterhead, "panel_Letterhead");
			this.panel_Letterhead.Name = "panel_Letterhead";
			// 
			// label_Letterhead
			// 
			this.label_Letterhead.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Letterhead, "label_Letterhead");
			this.label_Letterhead.Name = "label_Letterhead";
			// 
			// comboBox_Letterhead
			// 
			this.comboBox_Letterhead.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Letterhead, "comboBox_Letterhead");
			this.comboBox_Letterhead.Name = "comboBox_Letterhead";
			this.comboBox_Letterhead.SelectedIndexChanged += new System.EventHandler(this.comboBox_Letterhead_SelectedIndexChanged);
			// 
			// panel_ExtraHeavy
			// 
			this.panel_ExtraHeavy.Controls.Add(this.label_ExtraHeavy);
			this.panel_ExtraHeavy.Controls.Add(this.comboBox_ExtraHeavy);
			resources.ApplyResources(this.panel_ExtraHeavy, "panel_ExtraHeavy");
			this.panel_ExtraHeavy.Name = "panel_ExtraHeavy";
			// 
			// label_ExtraHeavy
			// 
			this.label_ExtraHeavy.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_ExtraHeavy, "label_ExtraHeavy");
			this.label_ExtraHeavy.Name = "label_ExtraHeavy";
			// 
			// comboBox_ExtraHeavy
			// 
			this.comboBox_ExtraHeavy.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_ExtraHeavy, "comboBox_ExtraHeavy");
			this.comboBox_ExtraHeavy.Name = "comboBox_ExtraHeavy";
			this.comboBox_ExtraHeavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavy_SelectedIndexChanged);
			// 
			// panel_Heavy
			// 
			this.panel_Heavy.Controls.Add(this.label_Heavy);
			this.panel_Heavy.Controls.Add(this.comboBox_Heavy);
			resources.ApplyResources(this.panel_Heavy, "panel_Heavy");
			this.panel_Heavy.Name = "panel_Heavy";
			// 
			// label_Heavy
			// 
			this.label_Heavy.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Heavy, "label_Heavy");
			this.label_Heavy.Name = "label_Heavy";
			// 
			// comboBox_Heavy
			// 
			this.comboBox_Heavy.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Heavy, "comboBox_Heavy");
			this.comboBox_Heavy.Name = "comboBox_Heavy";
			this.comboBox_Heavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_Heavy_SelectedIndexChanged);
			// 
			// panel_Intermediate
			// 
			this.panel_Intermediate.Controls.Add(this.label_Intermediate);
			this.panel_Intermediate.Controls.Add(this.comboBox_Intermediate);
			resources.ApplyResources(this.panel_Intermediate, "panel_Intermediate");
			this.panel_Intermediate.Name = "panel_Intermediate";
			// 
			// label_Intermediate
			// 
			this.label_Intermediate.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Intermediate, "label_Intermediate");
			this.label_Intermediate.Name = "label_Intermediate";
			// 
			// comboBox_Intermediate
			// 
			this.comboBox_Intermediate.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Intermediate, "comboBox_Intermediate");
			this.comboBox_Intermediate.Name = "comboBox_Intermediate";
			this.comboBox_Intermediate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Intermediate_SelectedIndexChanged);
			// 
			// panel_Light
			// 
			this.panel_Light.Controls.Add(this.label_Light);
			this.panel_Light.Controls.Add(this.comboBox_Light);
			resources.ApplyResources(this.panel_Light, "panel_Light");
			this.panel_Light.Name = "panel_Light";
			// 
			// label_Light
			// 
			this.label_Light.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Light, "label_Light");
			this.label_Light.Name = "label_Light";
			// 
			// comboBox_Light
			// 
			this.comboBox_Light.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Light, "comboBox_Light");
			this.comboBox_Light.Name = "comboBox_Light";
			this.comboBox_Light.SelectedIndexChanged += new System.EventHandler(this.comboBox_Light_SelectedIndexChanged);
			// 
			// panel_Plain
			// 
			this.panel_Plain.Controls.Add(this.label_Plain);
			this.panel_Plain.Controls.Add(this.comboBox_Plain);
			resources.ApplyResources(this.panel_Plain, "panel_Plain");
			this.panel_Plain.Name = "panel_Plain";
			// 
			// label_Plain
			// 
			this.label_Plain.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.label_Plain, "label_Plain");
			this.label_Plain.Name = "label_Plain";
			// 
			// comboBox_Plain
			// 
			this.comboBox_Plain.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
			resources.ApplyResources(this.comboBox_Plain, "comboBox_Plain");
			this.comboBox_Plain.Name = "comboBox_Plain";
			this.comboBox_Plain.SelectedIndexChanged += new System.EventHandler(this.comboBox_Plain_SelectedIndexChanged);
			// 
			// panel_Header_PTS
			// 
			this.panel_Header_PTS.Controls.Add(this.label_Header_PTS);
			resources.ApplyResources(this.panel_Header_PTS, "panel_Header_PTS");
			this.panel_Header_PTS.Name = "panel_Header_PTS";
			// 
			// label_Header_PTS
			// 
			this.label_Header_PTS.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.label_Header_PTS.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(143)), ((System.Byte)(137)));
			resources.ApplyResources(this.label_Header_PTS, "label_Header_PTS");
			this.label_Header_PTS.ForeColor = System.Drawing.Color.White;
			this.label_Header_PTS.Name = "label_Header_PTS";
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.panel_Apply);
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			this.panel_Bottom.Name = "panel_Bottom";
			// 
			// panel_Apply
			// 
			this.panel_Apply.Controls.Add(this.oovButton_Apply);
			resources.ApplyResources(this.panel_Apply, "panel_Apply");
			this.panel_Apply.Name = "panel_Apply";
			// 
			// oovButton_Apply
			// 
			this.oovButton_Apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.oovButton_Apply.BackColor = System.Drawing.Color.White;
			this.oovButton_Apply.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.oovButton_Apply, "oovButton_Apply");
			this.oovButton_Apply.ForeColor = System.Drawing.Color.White;
			this.oovButton_Apply.Name = "oovButton_Apply";
			this.oovButton_Apply.UseVisualStyleBackColor = false;
			this.oovButton_Apply.Click += new System.EventHandler(this.oovButton_Apply_Click);
			// 
			// panel_Header
			// 
			resources.ApplyResources(this.panel_Header, "panel_Header");
			this.panel_Header.Name = "panel_Header";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// PaperTypeControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.Controls.Add(this.mainPanel);
			this.Name = "PaperTypeControl";
			resources.ApplyResources(this, "$this");
			this.mainPanel.ResumeLayout(false);
			this.panel_Restore.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Transparency.ResumeLayout(false);
			this.panel_Recycled.ResumeLayout(false);
			this.panel_Bond.ResumeLayout(false);
			this.panel_HeavyRough.ResumeLayout(false);
			this.panel_Rough.ResumeLayout(false);
			this.panel_Envelope.ResumeLayout(false);
			this.panel_Labels.ResumeLayout(false);
			this.panel_Color.ResumeLayout(false);
			this.panel_Prepunched.ResumeLayout(false);
			this.panel_Preprinted.ResumeLayout(false);
			this.panel_Letterhead.ResumeLayout(false);
			this.panel_ExtraHeavy.ResumeLayout(false);
			this.panel_Heavy.ResumeLayout(false);
			this.panel_Intermediate.ResumeLayout(false);
			this.panel_Light.ResumeLayout(false);
			this.panel_Plain.ResumeLayout(false);
			this.panel_Header_PTS.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Apply.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region IRefreshable members
		/// <summary>
		/// Re-reads the device and rebuilds the lists without shrinking the top panel again.
		/// </summary>
		public void RefreshSettings() 
		{
			ProcessUIElements(true);
			if (_error == null)
			{
				// Unchecking the box raises CheckedChanged if it was checked, which enables Apply,
				// so Apply is disabled after it.
				checkBox_Restore.Checked = false;
				oovButton_Apply.Enabled = false;
			}
			else
			{
				// _error holds a numeric code here; it is shown and logged together with the
				// device model.
				ErrorManager.ShowAndLogError(Int32.Parse(_error), this._theDevice.Model);
			}
		}
		#endregion 
		#region INeedsHelp members
		/// <summary>
		/// Opens the help topic for paper types in the device's documentation file; nothing happens
		/// when either the file name or the topic link is null.
		/// </summary>
		public void DisplayHelp()
		{
			DocumentationList document = new DocumentationList( _theDevice );
			string fileName = document.GetDocumentFileName();
			string szTopicID = document.GetTopicLink( "PaperTypes" );

			if ( fileName != null && szTopicID != null )
			{
				Help.ShowHelp( this, fileName, HelpNavigator.TopicId, szTopicID );
			}
		}
		#endregion
		#region IPrintablePage members
		/// <summary>
		/// Prints through the print dialog; no error is returned to the caller.
		/// </summary>
		public void PrintPage() 
		{ 
			PrintPaperTypesControl(); 
		}
		#endregion
 #region IPageSwitch members
		/// <summary>
		/// Returns false to keep the user on this page. An enabled Apply means unsaved edits, so
		/// the user is asked first; Yes leaves the page and drops the edits, No stays.
		/// </summary>
		public bool SwitchToNextPage() 
		{
			if(oovButton_Apply.Enabled)
			{
				// Set Up the message Information to Display
				DialogResult result = OOVMessageBox.Show(this._resourceMgr.GetString("res_HP_ToolboxMX"), this._resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Warning);
				if(result == DialogResult.No)
					return false;
			}
			return true;
		}
#endregion
		#region IDeviceError members
		/// <summary>
		/// Null when the last read or write succeeded, otherwise the numeric error code as text.
		/// </summary>
		public string RetrieveError() { return _error; }
		#endregion
		#region Printing
		/// <summary>
		/// Prints the main panel, which the designer set as the print form's body, under a
		/// localized header.
		/// </summary>
		private void PrintPaperTypesControl()
		{
			printDialog.UseEXDialog = true;
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				// StandardPrintController prints without the progress dialog that the default
				// controller shows.
				printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
				printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_Paper_Types"));
				printForm.PrinterSettings = printDialog.PrinterSettings;
				// A print failure is only written to debug output; the user sees no message, and
				// _error is left unchanged.
				try
				{
					printForm.Print();
				}
				catch( Exception exc )
				{
					Tools.Utilities.DebugOutput.WriteLine( "PaperTypeControl.PrintPaperTypesControl(): {0}", (byte)3, new object[] { exc.Message } );
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Sends either a restore request or the edited paper types, then clears the pending state
		/// or shows the error.
		/// </summary>
		private void oovButton_Apply_Click(object sender, System.EventArgs e)
		{
			// Cleared first so a stale error from an earlier step cannot be reported for this
			// write.
			_error = null;
			if (checkBox_Restore.Checked)
			{
				// The restore request carries only RestorePrintModes=1; the selections in the
				// lists are not sent on this path.
				NameValueCollection queries = new NameValueCollection();
				queries["RestorePrintModes"] = "1";
				AppUtilities.SetDynamicElements(_theDevice, queries, out _error);
				if (_error == null)
				{
					// Re-reads the device so the lists show the restored values.
					RefreshSettings();
				}
			}
			else if (_paperTypes == null)
			{
				// The device was not read, so there is nothing to send. Reading it again rebuilds
				// the lists, or shows and logs the read error.
				RefreshSettings();
				return;
			}
			else
			{
				// For each type the device reports, the selected item is looked up in that type's
				// table and its Int16 value is written into _paperTypes. A type with no selection,
				// or with an item missing from the table, keeps the value that was read.
				if(_paperTypes.PlainPaperTypeSpecified)
				{
					object key = comboBox_Plain.SelectedItem;
					if(key != null)
					{
						if(_plainTypeMapper.Contains(key))
						{
							_paperTypes.PlainPaperType = (Int16)_plainTypeMapper[key];
						}
					}
				}
				if(_paperTypes.LightPaperTypeSpecified)
				{
					object key = comboBox_Light.SelectedItem;
					if(key != null)
					{
						if(_LightTypeMapper.Contains(key))
						{
							_paperTypes.LightPaperType = (Int16)_LightTypeMapper[key];
						}
					}
				}
				if(_paperTypes.HeavyPaperTypeSpecified)
				{
					object key = comboBox_Heavy.SelectedItem;
					if(key != null)
					{
						if(_HeavyTypeMapper.Contains(key))
						{
							_paperTypes.HeavyPaperType = (Int16)_HeavyTypeMapper[key];
						}
					}
				}
				if(_paperTypes.ExtraHeavyPaperTypeSpecified)
				{
					object key = comboBox_ExtraHeavy.SelectedItem;
					if(key != null)
					{
						if(_ExtraHeavyTypeMapper.Contains(key))
						{
							_paperTypes.ExtraHeavyPaperType = (Int16)_ExtraHeavyTypeMapper[key];
						}
					}
				}
				if(_paperTypes.BondPaperTypeSpecified)
				{
					object key = comboBox_Bond.SelectedItem;
					if(key != null)
					{
						if(_bondTypeMapper.Contains(key))
						{
							_paperTypes.BondPaperType = (Int16)_bondTypeMapper[key];
						}
					}
				}
				if(_paperTypes.ColoredPaperTypeSpecified)
				{
					object key = comboBox_Color.SelectedItem;
					if(key != null)
					{
						if(_colorTypeMapper.Contains(key))
						{
							_paperTypes.ColoredPaperType = (Int16)_colorTypeMapper[key];
						}
					}
				}
				if(_paperTypes.LetterheadPaperTypeSpecified)
				{
					object key = comboBox_Letterhead.SelectedItem;
					if(key != null)
					{
						if(_letterheadTypeMapper.Contains(key))
						{
							_paperTypes.LetterheadPaperType = (Int16)_letterheadTypeMapper[key];
						}
					}
				}
				if(_paperTypes.PreprintedPaperTypeSpecified)
				{
					object key = comboBox_Preprinted.SelectedItem;
					if(key != null)
					{
						if(_preprintedTypeMapper.Contains(key))
						{
							_paperTypes.PreprintedPaperType = (Int16)_preprintedTypeMapper[key];
						}
					}
				}
				if(_paperTypes.PrepunchedPaperTypeSpecified)
				{
					object key = comboBox_Prepunched.SelectedItem;
					if(key != null)
					{
						if(_prepunchedTypeMapper.Contains(key))
						{
							_paperTypes.PrepunchedPaperType = (Int16)_prepunchedTypeMapper[key];
						}
					}
				}
				if(_paperTypes.RecycledPaperTypeSpecified)
				{
					object key = comboBox_Recycled.SelectedItem;
					if(key != null)
					{
						if(_recycledTypeMapper.Contains(key))
						{
							_paperTypes.RecycledPaperType = (Int16)_recycledTypeMapper[key];
						}
					}
				}
				if(_paperTypes.LabelsPaperTypeSpecified)
				{
					object key = comboBox_Labels.SelectedItem;
					if(key != null)
					{
						if(_LabelsTypeMapper.Contains(key))
						{
							_paperTypes.LabelsPaperType = (Int16)_LabelsTypeMapper[key];
						}
					}
				}
				if(_paperTypes.EnvelopePaperTypeSpecified)
				{
					object key = comboBox_Envelope.SelectedItem;
					if(key != null)
					{
						if(_EnvelopeTypeMapper.Contains(key))
						{
							_paperTypes.EnvelopePaperType = (Int16)_EnvelopeTypeMapper[key];
						}
					}
				}
				if(_paperTypes.RoughPaperTypeSpecified)
				{
					object key = comboBox_Rough.SelectedItem;
					if(key != null)
					{
						if(_RoughTypeMapper.Contains(key))
						{
							_paperTypes.RoughPaperType = (Int16)_RoughTypeMapper[key];
						}
					}
				}
				if(_paperTypes.HeavyRoughPaperTypeSpecified)
				{
					object key = comboBox_HeavyRough.SelectedItem;
					if(key != null)
					{
						if(_HeavyRoughTypeMapper.Contains(key))
						{
							_paperTypes.HeavyRoughPaperType = (Int16)_HeavyRoughTypeMapper[key];
						}
					}
				}
				if(_paperTypes.TransparencyPaperTypeSpecified)
				{
					object key = comboBox_Transparency.SelectedItem;
					if(key != null)
					{
						if(_TransparencyTypeMapper.Contains(key))
						{
							_paperTypes.TransparencyPaperType = (Int16)_TransparencyTypeMapper[key];
						}
					}
				}
				if(_paperTypes.IntermediatePaperTypeSpecified)
				{
					object key = comboBox_Intermediate.SelectedItem;
					if(key != null)
					{
						if(_IntermediateTypeMapper.Contains(key))
						{
							_paperTypes.IntermediatePaperType = (Int16)_IntermediateTypeMapper[key];
						}
					}
				}
				// Sends the whole paper types object, including the types that were not changed.
				AppUtilities.SetDynamicXMLElements(_theDevice,_paperTypes,true,out _error);
			}
			// Reached on every path except the early return: on success the page goes back to
			// having no pending changes.
			if (_error == null)
			{
				checkBox_Restore.Checked = false;
				oovButton_Apply.Enabled = false;
			}
			else
			{
				ErrorManager.ShowAndLogError(Int32.Parse(_error), this._theDevice.Model);
			}
		}
		#region UIChangeEvents
		/// <summary>
		/// Each list change marks the page as having unsaved edits by enabling Apply; this also
		/// happens when code changes a selection, which is why ProcessUIElements and
		/// RefreshSettings disable Apply again afterwards.
		/// </summary>
		private void comboBox_Plain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Bond_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Color_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Preprinted_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Prepunched_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Recycled_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Letterhead_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		/// <summary>
		/// Checking or unchecking the restore box both enable Apply; Apply then reads Checked to
		/// choose between a restore request and a normal write.
		/// </summary>
		private void checkBox_Restore_CheckedChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Labels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Envelope_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Rough_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_HeavyRough_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Transparency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Light_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Heavy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_ExtraHeavy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}

		private void comboBox_Intermediate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			oovButton_Apply.Enabled = true;
		}
		#endregion
	}
}
