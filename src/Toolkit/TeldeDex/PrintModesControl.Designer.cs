using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;
using Toolkit.ErrorHandling;
using Toolkit.EWS.Xml;
using Toolkit.FrameworkTools;
using Toolkit.FrameworkUI;

namespace Toolkit.TeldeDex
{
	/// <summary>
	/// The rest of the print-modes page: its controls, constructors, Dispose and Apply. Each media
	/// type has a row (panel_MediaType_X) with a label and the Fusing, Transfer, Toner and
	/// DuplexTransfer combo boxes; the combo boxes of a row raise that type's handler, which sets
	/// its changed flag. Apply posts the modes of the changed types only, or, with Restore Modes
	/// checked, asks the device for its default print modes.
	/// </summary>
	public partial class PrintModesControl
	{
		private ClientDevice _theDevice;
		private string _error;
		private StringFactory _resourceMgr;
		private ResourceStringMapper _rsm;
		private ComboBoxEnumEntryMapper _mapper;
		private PrintModes _printModes;
		private bool _PlainChanged;
		private bool _LightChanged;
		private bool _IntermediateChanged;
		private bool _MidWeightChanged;
		private bool _HeavyChanged;
		private bool _ExtraHeavyChanged;
		private bool _MidWeightGlossyChanged;
		private bool _HeavyGlossyChanged;
		private bool _ExtraHeavyGlossyChanged;
		private bool _CardGlossyChanged;
		private bool _LetterheadChanged;
		private bool _PreprintedChanged;
		private bool _PrepunchedChanged;
		private bool _ColoredChanged;
		private bool _LabelsChanged;
		private bool _EnvelopeChanged;
		private bool _HeavyEnvelopeChanged;
		private bool _RoughChanged;
		private bool _HeavyRoughChanged;
		private bool _BondChanged;
		private bool _RecycledChanged;
		private bool _ToughChanged;
		private bool _TransparencyChanged;
		private bool _HPmatte90Changed;
		private bool _HPmatte105Changed;
		private bool _HPmatte120Changed;
		private bool _HPmatte160Changed;
		private bool _HPsupermatte160Changed;
		private bool _HPmatte200Changed;
		private bool _HPphotomatte200Changed;
		private bool _HPglossy130Changed;
		private bool _HPprofglossy130Changed;
		private bool _HPglossy160Changed;
		private bool _HPsuperglossy160Changed;
		private bool _HPtriglossy160Changed;
		private bool _HPglossy220Changed;
		private bool _HPphoto220Changed;

		private Hashtable _PlainFusingMapper, _PlainTransferMapper, _PlainTonerMapper, _PlainDuplexTransferMapper;
		private Hashtable _LightFusingMapper, _LightTransferMapper, _LightTonerMapper, _LightDuplexTransferMapper;
		private Hashtable _IntermediateFusingMapper, _IntermediateTransferMapper, _IntermediateTonerMapper, _IntermediateDuplexTransferMapper;
		private Hashtable _MidWeightFusingMapper, _MidWeightTransferMapper, _MidWeightTonerMapper, _MidWeightDuplexTransferMapper;
		private Hashtable _HeavyFusingMapper, _HeavyTransferMapper, _HeavyTonerMapper, _HeavyDuplexTransferMapper;
		private Hashtable _ExtraHeavyFusingMapper, _ExtraHeavyTransferMapper, _ExtraHeavyTonerMapper, _ExtraHeavyDuplexTransferMapper;
		private Hashtable _MidWeightGlossyFusingMapper, _MidWeightGlossyTransferMapper, _MidWeightGlossyTonerMapper, _MidWeightGlossyDuplexTransferMapper;
		private Hashtable _HeavyGlossyFusingMapper, _HeavyGlossyTransferMapper, _HeavyGlossyTonerMapper, _HeavyGlossyDuplexTransferMapper;
		private Hashtable _ExtraHeavyGlossyFusingMapper, _ExtraHeavyGlossyTransferMapper, _ExtraHeavyGlossyTonerMapper, _ExtraHeavyGlossyDuplexTransferMapper;
		private Hashtable _CardGlossyFusingMapper, _CardGlossyTransferMapper, _CardGlossyTonerMapper, _CardGlossyDuplexTransferMapper;
		private Hashtable _LetterheadFusingMapper, _LetterheadTransferMapper, _LetterheadTonerMapper, _LetterheadDuplexTransferMapper;
		private Hashtable _PreprintedFusingMapper, _PreprintedTransferMapper, _PreprintedTonerMapper, _PreprintedDuplexTransferMapper;
		private Hashtable _PrepunchedFusingMapper, _PrepunchedTransferMapper, _PrepunchedTonerMapper, _PrepunchedDuplexTransferMapper;
		private Hashtable _ColoredFusingMapper, _ColorTransferMapper, _ColorTonerMapper, _ColorDuplexTransferMapper;
		private Hashtable _LabelsFusingMapper, _LabelsTransferMapper, _LabelsTonerMapper, _LabelsDuplexTransferMapper;
		private Hashtable _EnvelopeFusingMapper, _EnvelopeTransferMapper, _EnvelopeTonerMapper, _EnvelopeDuplexTransferMapper;
		private Hashtable _HeavyEnvelopeFusingMapper, _HeavyEnvelopeTransferMapper, _HeavyEnvelopeTonerMapper, _HeavyEnvelopeDuplexTransferMapper;
		private Hashtable _RoughFusingMapper, _RoughTransferMapper, _RoughTonerMapper, _RoughDuplexTransferMapper;
		private Hashtable _HeavyRoughFusingMapper, _HeavyRoughTransferMapper, _HeavyRoughTonerMapper, _HeavyRoughDuplexTransferMapper;
		private Hashtable _BondFusingMapper, _BondTransferMapper, _BondTonerMapper, _BondDuplexTransferMapper;
		private Hashtable _RecycledFusingMapper, _RecycledTransferMapper, _RecycledTonerMapper, _RecycledDuplexTransferMapper;
		private Hashtable _ToughFusingMapper, _ToughTransferMapper, _ToughTonerMapper, _ToughDuplexTransferMapper;
		private Hashtable _TransparencyFusingMapper, _TransparencyTransferMapper, _TransparencyTonerMapper, _TransparencyDuplexTransferMapper;
		private Hashtable _HPmatte90FusingMapper, _HPmatte90TransferMapper, _HPmatte90TonerMapper, _HPmatte90DuplexTransferMapper;
		private Hashtable _HPmatte105FusingMapper, _HPmatte105TransferMapper, _HPmatte105TonerMapper, _HPmatte105DuplexTransferMapper;
		private Hashtable _HPmatte120FusingMapper, _HPmatte120TransferMapper, _HPmatte120TonerMapper, _HPmatte120DuplexTransferMapper;
		private Hashtable _HPmatte160FusingMapper, _HPmatte160TransferMapper, _HPmatte160TonerMapper, _HPmatte160DuplexTransferMapper;
		private Hashtable _HPsupermatte160FusingMapper, _HPsupermatte160TransferMapper, _HPsupermatte160TonerMapper, _HPsupermatte160DuplexTransferMapper;
		private Hashtable _HPmatte200FusingMapper, _HPmatte200TransferMapper, _HPmatte200TonerMapper, _HPmatte200DuplexTransferMapper;
		private Hashtable _HPphotomatte200FusingMapper, _HPphotomatte200TransferMapper, _HPphotomatte200TonerMapper, _HPphotomatte200DuplexTransferMapper;
		private Hashtable _HPglossy130FusingMapper, _HPglossy130TransferMapper, _HPglossy130TonerMapper, _HPglossy130DuplexTransferMapper;
		private Hashtable _HPprofglossy130FusingMapper, _HPprofglossy130TransferMapper, _HPprofglossy130TonerMapper, _HPprofglossy130DuplexTransferMapper;
		private Hashtable _HPglossy160FusingMapper, _HPglossy160TransferMapper, _HPglossy160TonerMapper, _HPglossy160DuplexTransferMapper;
		private Hashtable _HPsuperglossy160FusingMapper, _HPsuperglossy160TransferMapper, _HPsuperglossy160TonerMapper, _HPsuperglossy160DuplexTransferMapper;
		private Hashtable _HPtriglossy160FusingMapper, _HPtriglossy160TransferMapper, _HPtriglossy160TonerMapper, _HPtriglossy160DuplexTransferMapper;
		private Hashtable _HPglossy220FusingMapper, _HPglossy220TransferMapper, _HPglossy220TonerMapper, _HPglossy220DuplexTransferMapper;
		private Hashtable _HPphoto220FusingMapper, _HPphoto220TransferMapper, _HPphoto220TonerMapper, _HPphoto220DuplexTransferMapper;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PrintDialog printDialog;
		private TMGDevelopment.Windows.Forms.PrintForm printForm;
		private RTLPanel mainPanel;
		private System.Windows.Forms.Label label_WarningMessage;
		private RTLPanel panel_Header;
		private System.Windows.Forms.Label label_MediaTypes;
		private System.Windows.Forms.Label label_Fusing;
		private System.Windows.Forms.Label label_Transfer;
		private System.Windows.Forms.Label label_Toner;
		private System.Windows.Forms.Label label_DuplexTransfer;
		private RTLPanel panel_MediaType_Content;
		private RTLPanel panel_Apply;
		private System.Windows.Forms.CheckBox checkBox_Restore_Modes;
		private OOVButton btnApply;
		private RTLPanel panel_MediaType_Plain;
		private System.Windows.Forms.Label label_Plain;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Plain, comboBox_Transfer_Plain, comboBox_Toner_Plain, comboBox_DuplexTransfer_Plain;
		private RTLPanel panel_MediaType_Light;
		private System.Windows.Forms.Label label_Light;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Light, comboBox_Transfer_Light, comboBox_Toner_Light, comboBox_DuplexTransfer_Light;
		private RTLPanel panel_MediaType_Intermediate;
		private System.Windows.Forms.Label label_Intermediate;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Intermediate, comboBox_Transfer_Intermediate, comboBox_Toner_Intermediate, comboBox_DuplexTransfer_Intermediate;
		private RTLPanel panel_MediaType_MidWeight;
		private System.Windows.Forms.Label label_MidWeight;
		private System.Windows.Forms.ComboBox comboBox_Fusing_MidWeight, comboBox_Transfer_MidWeight, comboBox_Toner_MidWeight, comboBox_DuplexTransfer_MidWeight;
		private RTLPanel panel_MediaType_Heavy;
		private System.Windows.Forms.Label label_Heavy;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Heavy, comboBox_Transfer_Heavy, comboBox_Toner_Heavy, comboBox_DuplexTransfer_Heavy;
		private RTLPanel panel_MediaType_ExtraHeavy;
		private System.Windows.Forms.Label label_ExtraHeavy;
		private System.Windows.Forms.ComboBox comboBox_Fusing_ExtraHeavy, comboBox_Transfer_ExtraHeavy, comboBox_Toner_ExtraHeavy, comboBox_DuplexTransfer_ExtraHeavy;
		private RTLPanel panel_MediaType_MidWeightGlossy;
		private System.Windows.Forms.Label label_MidWeightGlossy;
		private System.Windows.Forms.ComboBox comboBox_Fusing_MidWeightGlossy, comboBox_Transfer_MidWeightGlossy, comboBox_Toner_MidWeightGlossy, comboBox_DuplexTransfer_MidWeightGlossy;
		private RTLPanel panel_MediaType_HeavyGlossy;
		private System.Windows.Forms.Label label_HeavyGlossy;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HeavyGlossy, comboBox_Transfer_HeavyGlossy, comboBox_Toner_HeavyGlossy, comboBox_DuplexTransfer_HeavyGlossy;
		private RTLPanel panel_MediaType_ExtraHeavyGlossy;
		private System.Windows.Forms.Label label_ExtraHeavyGlossy;
		private System.Windows.Forms.ComboBox comboBox_Fusing_ExtraHeavyGlossy, comboBox_Transfer_ExtraHeavyGlossy, comboBox_Toner_ExtraHeavyGlossy, comboBox_DuplexTransfer_ExtraHeavyGlossy;
		private RTLPanel panel_MediaType_CardGlossy;
		private System.Windows.Forms.Label label_CardGlossy;
		private System.Windows.Forms.ComboBox comboBox_Fusing_CardGlossy, comboBox_Transfer_CardGlossy, comboBox_Toner_CardGlossy, comboBox_DuplexTransfer_CardGlossy;
		private RTLPanel panel_MediaType_Letterhead;
		private System.Windows.Forms.Label label_Letterhead;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Letterhead, comboBox_Transfer_Letterhead, comboBox_Toner_Letterhead, comboBox_DuplexTransfer_Letterhead;
		private RTLPanel panel_MediaType_Preprinted;
		private System.Windows.Forms.Label label_Preprinted;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Preprinted, comboBox_Transfer_Preprinted, comboBox_Toner_Preprinted, comboBox_DuplexTransfer_Preprinted;
		private RTLPanel panel_MediaType_Prepunched;
		private System.Windows.Forms.Label label_Prepunched;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Prepunched, comboBox_Transfer_Prepunched, comboBox_Toner_Prepunched, comboBox_DuplexTransfer_Prepunched;
		private RTLPanel panel_MediaType_Colored;
		private System.Windows.Forms.Label label_Colored;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Colored, comboBox_Transfer_Colored, comboBox_Toner_Colored, comboBox_DuplexTransfer_Colored;
		private RTLPanel panel_MediaType_Labels;
		private System.Windows.Forms.Label label_Labels;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Labels, comboBox_Transfer_Labels, comboBox_Toner_Labels, comboBox_DuplexTransfer_Labels;
		private RTLPanel panel_MediaType_Envelope;
		private System.Windows.Forms.Label label_Envelope;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Envelope, comboBox_Transfer_Envelope, comboBox_Toner_Envelope, comboBox_DuplexTransfer_Envelope;
		private RTLPanel panel_MediaType_HeavyEnvelope;
		private System.Windows.Forms.Label label_HeavyEnvelope;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HeavyEnvelope, comboBox_Transfer_HeavyEnvelope, comboBox_Toner_HeavyEnvelope, comboBox_DuplexTransfer_HeavyEnvelope;
		private RTLPanel panel_MediaType_Rough;
		private System.Windows.Forms.Label label_Rough;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Rough, comboBox_Transfer_Rough, comboBox_Toner_Rough, comboBox_DuplexTransfer_Rough;
		private RTLPanel panel_MediaType_HeavyRough;
		private System.Windows.Forms.Label label_HeavyRough;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HeavyRough, comboBox_Transfer_HeavyRough, comboBox_Toner_HeavyRough, comboBox_DuplexTransfer_HeavyRough;
		private RTLPanel panel_MediaType_Bond;
		private System.Windows.Forms.Label label_Bond;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Bond, comboBox_Transfer_Bond, comboBox_Toner_Bond, comboBox_DuplexTransfer_Bond;
		private RTLPanel panel_MediaType_Recycled;
		private System.Windows.Forms.Label label_Recycled;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Recycled, comboBox_Transfer_Recycled, comboBox_Toner_Recycled, comboBox_DuplexTransfer_Recycled;
		private RTLPanel panel_MediaType_Tough;
		private System.Windows.Forms.Label label_Tough;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Tough, comboBox_Transfer_Tough, comboBox_Toner_Tough, comboBox_DuplexTransfer_Tough;
		private RTLPanel panel_MediaType_Transparency;
		private System.Windows.Forms.Label label_Transparency;
		private System.Windows.Forms.ComboBox comboBox_Fusing_Transparency, comboBox_Transfer_Transparency, comboBox_Toner_Transparency, comboBox_DuplexTransfer_Transparency;
		private RTLPanel panel_MediaType_HPmatte90;
		private System.Windows.Forms.Label label_HPmatte90;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPmatte90, comboBox_Transfer_HPmatte90, comboBox_Toner_HPmatte90, comboBox_DuplexTransfer_HPmatte90;
		private RTLPanel panel_MediaType_HPmatte105;
		private System.Windows.Forms.Label label_HPmatte105;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPmatte105, comboBox_Transfer_HPmatte105, comboBox_Toner_HPmatte105, comboBox_DuplexTransfer_HPmatte105;
		private RTLPanel panel_MediaType_HPmatte120;
		private System.Windows.Forms.Label label_HPmatte120;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPmatte120, comboBox_Transfer_HPmatte120, comboBox_Toner_HPmatte120, comboBox_DuplexTransfer_HPmatte120;
		private RTLPanel panel_MediaType_HPmatte160;
		private System.Windows.Forms.Label label_HPmatte160;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPmatte160, comboBox_Transfer_HPmatte160, comboBox_Toner_HPmatte160, comboBox_DuplexTransfer_HPmatte160;
		private RTLPanel panel_MediaType_HPsupermatte160;
		private System.Windows.Forms.Label label_HPsupermatte160;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPsupermatte160, comboBox_Transfer_HPsupermatte160, comboBox_Toner_HPsupermatte160, comboBox_DuplexTransfer_HPsupermatte160;
		private RTLPanel panel_MediaType_HPmatte200;
		private System.Windows.Forms.Label label_HPmatte200;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPmatte200, comboBox_Transfer_HPmatte200, comboBox_Toner_HPmatte200, comboBox_DuplexTransfer_HPmatte200;
		private RTLPanel panel_MediaType_HPphotomatte200;
		private System.Windows.Forms.Label label_HPphotomatte200;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPphotomatte200, comboBox_Transfer_HPphotomatte200, comboBox_Toner_HPphotomatte200, comboBox_DuplexTransfer_HPphotomatte200;
		private RTLPanel panel_MediaType_HPglossy130;
		private System.Windows.Forms.Label label_HPglossy130;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPglossy130, comboBox_Transfer_HPglossy130, comboBox_Toner_HPglossy130, comboBox_DuplexTransfer_HPglossy130;
		private RTLPanel panel_MediaType_HPprofglossy130;
		private System.Windows.Forms.Label label_HPprofglossy130;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPprofglossy130, comboBox_Transfer_HPprofglossy130, comboBox_Toner_HPprofglossy130, comboBox_DuplexTransfer_HPprofglossy130;
		private RTLPanel panel_MediaType_HPglossy160;
		private System.Windows.Forms.Label label_HPglossy160;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPglossy160, comboBox_Transfer_HPglossy160, comboBox_Toner_HPglossy160, comboBox_DuplexTransfer_HPglossy160;
		private RTLPanel panel_MediaType_HPsuperglossy160;
		private System.Windows.Forms.Label label_HPsuperglossy160;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPsuperglossy160, comboBox_Transfer_HPsuperglossy160, comboBox_Toner_HPsuperglossy160, comboBox_DuplexTransfer_HPsuperglossy160;
		private RTLPanel panel_MediaType_HPtriglossy160;
		private System.Windows.Forms.Label label_HPtriglossy160;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPtriglossy160, comboBox_Transfer_HPtriglossy160, comboBox_Toner_HPtriglossy160, comboBox_DuplexTransfer_HPtriglossy160;
		private RTLPanel panel_MediaType_HPglossy220;
		private System.Windows.Forms.Label label_HPglossy220;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPglossy220, comboBox_Transfer_HPglossy220, comboBox_Toner_HPglossy220, comboBox_DuplexTransfer_HPglossy220;
		private RTLPanel panel_MediaType_HPphoto220;
		private System.Windows.Forms.Label label_HPphoto220;
		private System.Windows.Forms.ComboBox comboBox_Fusing_HPphoto220, comboBox_Transfer_HPphoto220, comboBox_Toner_HPphoto220, comboBox_DuplexTransfer_HPphoto220;

		/// <summary>
		/// Designer constructor: the controls only, no device.
		/// </summary>
		public PrintModesControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The page for a device: its strings come from the device's view processor and string
		/// map, and its rows from the device's print modes.
		/// </summary>
		public PrintModesControl(ClientDevice device) : this()
		{
			_theDevice = device;
			ViewProcessor proc = (ViewProcessor)device["ViewProcessor"];
			_resourceMgr = proc.StringFactory;
			_rsm = device.ResourceMapper;
			_mapper = new ComboBoxEnumEntryMapper(device.ResourceMapper);
			_error = null;

			ProcessUIElements(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the modes of one media type from its combo boxes: a combo box is read only when
		/// the device reported that mode and the selection is in the row's mapper.
		/// </summary>
		private static void ApplyModes(MediaTypeDefinitions modes, ComboBox fusing, Hashtable fusingMapper,
			ComboBox transfer, Hashtable transferMapper, ComboBox toner, Hashtable tonerMapper,
			ComboBox duplexTransfer, Hashtable duplexTransferMapper)
		{
			if (modes.FusingSpecified && fusing.SelectedItem != null && fusingMapper != null && fusingMapper.Contains(fusing.SelectedItem))
				modes.Fusing = (sbyte)fusingMapper[fusing.SelectedItem];
			if (modes.TransferSpecified && transfer.SelectedItem != null && transferMapper != null && transferMapper.Contains(transfer.SelectedItem))
				modes.Transfer = (sbyte)transferMapper[transfer.SelectedItem];
			if (modes.TonerSpecified && toner.SelectedItem != null && tonerMapper != null && tonerMapper.Contains(toner.SelectedItem))
				modes.Toner = (sbyte)tonerMapper[toner.SelectedItem];
			if (modes.DuplexTransferSpecified && duplexTransfer.SelectedItem != null && duplexTransferMapper != null && duplexTransferMapper.Contains(duplexTransfer.SelectedItem))
				modes.DuplexTransfer = (sbyte)duplexTransferMapper[duplexTransfer.SelectedItem];
		}

		/// <summary>
		/// Posts the modes of every changed media type, or the restore of the default print modes
		/// when Restore Modes is checked; then reads the device back.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			_error = null;
			if (checkBox_Restore_Modes.Checked)
			{
				NameValueCollection queries = new NameValueCollection();
				queries["RestorePrintModes"] = "1";
				AppUtilities.SetDynamicElements(_theDevice, queries, out _error);
			}
			else if (_printModes != null)
			{
				// Only the changed media types go out; the others stay null and are not posted.
				PrintModes changed = new PrintModes();
				if (_PlainChanged && _printModes.PlainMediaType != null)
				{
					ApplyModes(_printModes.PlainMediaType, comboBox_Fusing_Plain, _PlainFusingMapper, comboBox_Transfer_Plain, _PlainTransferMapper, comboBox_Toner_Plain, _PlainTonerMapper, comboBox_DuplexTransfer_Plain, _PlainDuplexTransferMapper);
					changed.PlainMediaType = _printModes.PlainMediaType;
				}
				if (_LightChanged && _printModes.LightMediaType != null)
				{
					ApplyModes(_printModes.LightMediaType, comboBox_Fusing_Light, _LightFusingMapper, comboBox_Transfer_Light, _LightTransferMapper, comboBox_Toner_Light, _LightTonerMapper, comboBox_DuplexTransfer_Light, _LightDuplexTransferMapper);
					changed.LightMediaType = _printModes.LightMediaType;
				}
				if (_IntermediateChanged && _printModes.IntermediateMediaType != null)
				{
					ApplyModes(_printModes.IntermediateMediaType, comboBox_Fusing_Intermediate, _IntermediateFusingMapper, comboBox_Transfer_Intermediate, _IntermediateTransferMapper, comboBox_Toner_Intermediate, _IntermediateTonerMapper, comboBox_DuplexTransfer_Intermediate, _IntermediateDuplexTransferMapper);
					changed.IntermediateMediaType = _printModes.IntermediateMediaType;
				}
				if (_MidWeightChanged && _printModes.MidWeightMediaType != null)
				{
					ApplyModes(_printModes.MidWeightMediaType, comboBox_Fusing_MidWeight, _MidWeightFusingMapper, comboBox_Transfer_MidWeight, _MidWeightTransferMapper, comboBox_Toner_MidWeight, _MidWeightTonerMapper, comboBox_DuplexTransfer_MidWeight, _MidWeightDuplexTransferMapper);
					changed.MidWeightMediaType = _printModes.MidWeightMediaType;
				}
				if (_HeavyChanged && _printModes.HeavyMediaType != null)
				{
					ApplyModes(_printModes.HeavyMediaType, comboBox_Fusing_Heavy, _HeavyFusingMapper, comboBox_Transfer_Heavy, _HeavyTransferMapper, comboBox_Toner_Heavy, _HeavyTonerMapper, comboBox_DuplexTransfer_Heavy, _HeavyDuplexTransferMapper);
					changed.HeavyMediaType = _printModes.HeavyMediaType;
				}
				if (_ExtraHeavyChanged && _printModes.ExtraHeavyMediaType != null)
				{
					ApplyModes(_printModes.ExtraHeavyMediaType, comboBox_Fusing_ExtraHeavy, _ExtraHeavyFusingMapper, comboBox_Transfer_ExtraHeavy, _ExtraHeavyTransferMapper, comboBox_Toner_ExtraHeavy, _ExtraHeavyTonerMapper, comboBox_DuplexTransfer_ExtraHeavy, _ExtraHeavyDuplexTransferMapper);
					changed.ExtraHeavyMediaType = _printModes.ExtraHeavyMediaType;
				}
				if (_MidWeightGlossyChanged && _printModes.MidWeightGlossyMediaType != null)
				{
					ApplyModes(_printModes.MidWeightGlossyMediaType, comboBox_Fusing_MidWeightGlossy, _MidWeightGlossyFusingMapper, comboBox_Transfer_MidWeightGlossy, _MidWeightGlossyTransferMapper, comboBox_Toner_MidWeightGlossy, _MidWeightGlossyTonerMapper, comboBox_DuplexTransfer_MidWeightGlossy, _MidWeightGlossyDuplexTransferMapper);
					changed.MidWeightGlossyMediaType = _printModes.MidWeightGlossyMediaType;
				}
				if (_HeavyGlossyChanged && _printModes.HeavyGlossyMediaType != null)
				{
					ApplyModes(_printModes.HeavyGlossyMediaType, comboBox_Fusing_HeavyGlossy, _HeavyGlossyFusingMapper, comboBox_Transfer_HeavyGlossy, _HeavyGlossyTransferMapper, comboBox_Toner_HeavyGlossy, _HeavyGlossyTonerMapper, comboBox_DuplexTransfer_HeavyGlossy, _HeavyGlossyDuplexTransferMapper);
					changed.HeavyGlossyMediaType = _printModes.HeavyGlossyMediaType;
				}
				if (_ExtraHeavyGlossyChanged && _printModes.ExtraHeavyGlossyMediaType != null)
				{
					ApplyModes(_printModes.ExtraHeavyGlossyMediaType, comboBox_Fusing_ExtraHeavyGlossy, _ExtraHeavyGlossyFusingMapper, comboBox_Transfer_ExtraHeavyGlossy, _ExtraHeavyGlossyTransferMapper, comboBox_Toner_ExtraHeavyGlossy, _ExtraHeavyGlossyTonerMapper, comboBox_DuplexTransfer_ExtraHeavyGlossy, _ExtraHeavyGlossyDuplexTransferMapper);
					changed.ExtraHeavyGlossyMediaType = _printModes.ExtraHeavyGlossyMediaType;
				}
				if (_CardGlossyChanged && _printModes.CardGlossyMediaType != null)
				{
					ApplyModes(_printModes.CardGlossyMediaType, comboBox_Fusing_CardGlossy, _CardGlossyFusingMapper, comboBox_Transfer_CardGlossy, _CardGlossyTransferMapper, comboBox_Toner_CardGlossy, _CardGlossyTonerMapper, comboBox_DuplexTransfer_CardGlossy, _CardGlossyDuplexTransferMapper);
					changed.CardGlossyMediaType = _printModes.CardGlossyMediaType;
				}
				if (_LetterheadChanged && _printModes.LetterheadMediaType != null)
				{
					ApplyModes(_printModes.LetterheadMediaType, comboBox_Fusing_Letterhead, _LetterheadFusingMapper, comboBox_Transfer_Letterhead, _LetterheadTransferMapper, comboBox_Toner_Letterhead, _LetterheadTonerMapper, comboBox_DuplexTransfer_Letterhead, _LetterheadDuplexTransferMapper);
					changed.LetterheadMediaType = _printModes.LetterheadMediaType;
				}
				if (_PreprintedChanged && _printModes.PreprintedMediaType != null)
				{
					ApplyModes(_printModes.PreprintedMediaType, comboBox_Fusing_Preprinted, _PreprintedFusingMapper, comboBox_Transfer_Preprinted, _PreprintedTransferMapper, comboBox_Toner_Preprinted, _PreprintedTonerMapper, comboBox_DuplexTransfer_Preprinted, _PreprintedDuplexTransferMapper);
					changed.PreprintedMediaType = _printModes.PreprintedMediaType;
				}
				if (_PrepunchedChanged && _printModes.PrepunchedMediaType != null)
				{
					ApplyModes(_printModes.PrepunchedMediaType, comboBox_Fusing_Prepunched, _PrepunchedFusingMapper, comboBox_Transfer_Prepunched, _PrepunchedTransferMapper, comboBox_Toner_Prepunched, _PrepunchedTonerMapper, comboBox_DuplexTransfer_Prepunched, _PrepunchedDuplexTransferMapper);
					changed.PrepunchedMediaType = _printModes.PrepunchedMediaType;
				}
				if (_ColoredChanged && _printModes.ColoredMediaType != null)
				{
					ApplyModes(_printModes.ColoredMediaType, comboBox_Fusing_Colored, _ColoredFusingMapper, comboBox_Transfer_Colored, _ColorTransferMapper, comboBox_Toner_Colored, _ColorTonerMapper, comboBox_DuplexTransfer_Colored, _ColorDuplexTransferMapper);
					changed.ColoredMediaType = _printModes.ColoredMediaType;
				}
				if (_LabelsChanged && _printModes.LabelsMediaType != null)
				{
					ApplyModes(_printModes.LabelsMediaType, comboBox_Fusing_Labels, _LabelsFusingMapper, comboBox_Transfer_Labels, _LabelsTransferMapper, comboBox_Toner_Labels, _LabelsTonerMapper, comboBox_DuplexTransfer_Labels, _LabelsDuplexTransferMapper);
					changed.LabelsMediaType = _printModes.LabelsMediaType;
				}
				if (_EnvelopeChanged && _printModes.EnvelopeMediaType != null)
				{
					ApplyModes(_printModes.EnvelopeMediaType, comboBox_Fusing_Envelope, _EnvelopeFusingMapper, comboBox_Transfer_Envelope, _EnvelopeTransferMapper, comboBox_Toner_Envelope, _EnvelopeTonerMapper, comboBox_DuplexTransfer_Envelope, _EnvelopeDuplexTransferMapper);
					changed.EnvelopeMediaType = _printModes.EnvelopeMediaType;
				}
				if (_HeavyEnvelopeChanged && _printModes.HeavyEnvelopeMediaType != null)
				{
					ApplyModes(_printModes.HeavyEnvelopeMediaType, comboBox_Fusing_HeavyEnvelope, _HeavyEnvelopeFusingMapper, comboBox_Transfer_HeavyEnvelope, _HeavyEnvelopeTransferMapper, comboBox_Toner_HeavyEnvelope, _HeavyEnvelopeTonerMapper, comboBox_DuplexTransfer_HeavyEnvelope, _HeavyEnvelopeDuplexTransferMapper);
					changed.HeavyEnvelopeMediaType = _printModes.HeavyEnvelopeMediaType;
				}
				if (_RoughChanged && _printModes.RoughMediaType != null)
				{
					ApplyModes(_printModes.RoughMediaType, comboBox_Fusing_Rough, _RoughFusingMapper, comboBox_Transfer_Rough, _RoughTransferMapper, comboBox_Toner_Rough, _RoughTonerMapper, comboBox_DuplexTransfer_Rough, _RoughDuplexTransferMapper);
					changed.RoughMediaType = _printModes.RoughMediaType;
				}
				if (_HeavyRoughChanged && _printModes.HeavyRoughMediaType != null)
				{
					ApplyModes(_printModes.HeavyRoughMediaType, comboBox_Fusing_HeavyRough, _HeavyRoughFusingMapper, comboBox_Transfer_HeavyRough, _HeavyRoughTransferMapper, comboBox_Toner_HeavyRough, _HeavyRoughTonerMapper, comboBox_DuplexTransfer_HeavyRough, _HeavyRoughDuplexTransferMapper);
					changed.HeavyRoughMediaType = _printModes.HeavyRoughMediaType;
				}
				if (_BondChanged && _printModes.BondMediaType != null)
				{
					ApplyModes(_printModes.BondMediaType, comboBox_Fusing_Bond, _BondFusingMapper, comboBox_Transfer_Bond, _BondTransferMapper, comboBox_Toner_Bond, _BondTonerMapper, comboBox_DuplexTransfer_Bond, _BondDuplexTransferMapper);
					changed.BondMediaType = _printModes.BondMediaType;
				}
				if (_RecycledChanged && _printModes.RecycledMediaType != null)
				{
					ApplyModes(_printModes.RecycledMediaType, comboBox_Fusing_Recycled, _RecycledFusingMapper, comboBox_Transfer_Recycled, _RecycledTransferMapper, comboBox_Toner_Recycled, _RecycledTonerMapper, comboBox_DuplexTransfer_Recycled, _RecycledDuplexTransferMapper);
					changed.RecycledMediaType = _printModes.RecycledMediaType;
				}
				if (_ToughChanged && _printModes.ToughMediaType != null)
				{
					ApplyModes(_printModes.ToughMediaType, comboBox_Fusing_Tough, _ToughFusingMapper, comboBox_Transfer_Tough, _ToughTransferMapper, comboBox_Toner_Tough, _ToughTonerMapper, comboBox_DuplexTransfer_Tough, _ToughDuplexTransferMapper);
					changed.ToughMediaType = _printModes.ToughMediaType;
				}
				if (_TransparencyChanged && _printModes.TransparencyMediaType != null)
				{
					ApplyModes(_printModes.TransparencyMediaType, comboBox_Fusing_Transparency, _TransparencyFusingMapper, comboBox_Transfer_Transparency, _TransparencyTransferMapper, comboBox_Toner_Transparency, _TransparencyTonerMapper, comboBox_DuplexTransfer_Transparency, _TransparencyDuplexTransferMapper);
					changed.TransparencyMediaType = _printModes.TransparencyMediaType;
				}
				if (_HPmatte90Changed && _printModes.HPmatte90MediaType != null)
				{
					ApplyModes(_printModes.HPmatte90MediaType, comboBox_Fusing_HPmatte90, _HPmatte90FusingMapper, comboBox_Transfer_HPmatte90, _HPmatte90TransferMapper, comboBox_Toner_HPmatte90, _HPmatte90TonerMapper, comboBox_DuplexTransfer_HPmatte90, _HPmatte90DuplexTransferMapper);
					changed.HPmatte90MediaType = _printModes.HPmatte90MediaType;
				}
				if (_HPmatte105Changed && _printModes.HPmatte105MediaType != null)
				{
					ApplyModes(_printModes.HPmatte105MediaType, comboBox_Fusing_HPmatte105, _HPmatte105FusingMapper, comboBox_Transfer_HPmatte105, _HPmatte105TransferMapper, comboBox_Toner_HPmatte105, _HPmatte105TonerMapper, comboBox_DuplexTransfer_HPmatte105, _HPmatte105DuplexTransferMapper);
					changed.HPmatte105MediaType = _printModes.HPmatte105MediaType;
				}
				if (_HPmatte120Changed && _printModes.HPmatte120MediaType != null)
				{
					ApplyModes(_printModes.HPmatte120MediaType, comboBox_Fusing_HPmatte120, _HPmatte120FusingMapper, comboBox_Transfer_HPmatte120, _HPmatte120TransferMapper, comboBox_Toner_HPmatte120, _HPmatte120TonerMapper, comboBox_DuplexTransfer_HPmatte120, _HPmatte120DuplexTransferMapper);
					changed.HPmatte120MediaType = _printModes.HPmatte120MediaType;
				}
				if (_HPmatte160Changed && _printModes.HPmatte160MediaType != null)
				{
					ApplyModes(_printModes.HPmatte160MediaType, comboBox_Fusing_HPmatte160, _HPmatte160FusingMapper, comboBox_Transfer_HPmatte160, _HPmatte160TransferMapper, comboBox_Toner_HPmatte160, _HPmatte160TonerMapper, comboBox_DuplexTransfer_HPmatte160, _HPmatte160DuplexTransferMapper);
					changed.HPmatte160MediaType = _printModes.HPmatte160MediaType;
				}
				if (_HPsupermatte160Changed && _printModes.HPsupermatte160MediaType != null)
				{
					ApplyModes(_printModes.HPsupermatte160MediaType, comboBox_Fusing_HPsupermatte160, _HPsupermatte160FusingMapper, comboBox_Transfer_HPsupermatte160, _HPsupermatte160TransferMapper, comboBox_Toner_HPsupermatte160, _HPsupermatte160TonerMapper, comboBox_DuplexTransfer_HPsupermatte160, _HPsupermatte160DuplexTransferMapper);
					changed.HPsupermatte160MediaType = _printModes.HPsupermatte160MediaType;
				}
				if (_HPmatte200Changed && _printModes.HPmatte200MediaType != null)
				{
					ApplyModes(_printModes.HPmatte200MediaType, comboBox_Fusing_HPmatte200, _HPmatte200FusingMapper, comboBox_Transfer_HPmatte200, _HPmatte200TransferMapper, comboBox_Toner_HPmatte200, _HPmatte200TonerMapper, comboBox_DuplexTransfer_HPmatte200, _HPmatte200DuplexTransferMapper);
					changed.HPmatte200MediaType = _printModes.HPmatte200MediaType;
				}
				if (_HPphotomatte200Changed && _printModes.HPphotomatte200MediaType != null)
				{
					ApplyModes(_printModes.HPphotomatte200MediaType, comboBox_Fusing_HPphotomatte200, _HPphotomatte200FusingMapper, comboBox_Transfer_HPphotomatte200, _HPphotomatte200TransferMapper, comboBox_Toner_HPphotomatte200, _HPphotomatte200TonerMapper, comboBox_DuplexTransfer_HPphotomatte200, _HPphotomatte200DuplexTransferMapper);
					changed.HPphotomatte200MediaType = _printModes.HPphotomatte200MediaType;
				}
				if (_HPglossy130Changed && _printModes.HPglossy130MediaType != null)
				{
					ApplyModes(_printModes.HPglossy130MediaType, comboBox_Fusing_HPglossy130, _HPglossy130FusingMapper, comboBox_Transfer_HPglossy130, _HPglossy130TransferMapper, comboBox_Toner_HPglossy130, _HPglossy130TonerMapper, comboBox_DuplexTransfer_HPglossy130, _HPglossy130DuplexTransferMapper);
					changed.HPglossy130MediaType = _printModes.HPglossy130MediaType;
				}
				if (_HPprofglossy130Changed && _printModes.HPprofglossy130MediaType != null)
				{
					ApplyModes(_printModes.HPprofglossy130MediaType, comboBox_Fusing_HPprofglossy130, _HPprofglossy130FusingMapper, comboBox_Transfer_HPprofglossy130, _HPprofglossy130TransferMapper, comboBox_Toner_HPprofglossy130, _HPprofglossy130TonerMapper, comboBox_DuplexTransfer_HPprofglossy130, _HPprofglossy130DuplexTransferMapper);
					changed.HPprofglossy130MediaType = _printModes.HPprofglossy130MediaType;
				}
				if (_HPglossy160Changed && _printModes.HPglossy160MediaType != null)
				{
					ApplyModes(_printModes.HPglossy160MediaType, comboBox_Fusing_HPglossy160, _HPglossy160FusingMapper, comboBox_Transfer_HPglossy160, _HPglossy160TransferMapper, comboBox_Toner_HPglossy160, _HPglossy160TonerMapper, comboBox_DuplexTransfer_HPglossy160, _HPglossy160DuplexTransferMapper);
					changed.HPglossy160MediaType = _printModes.HPglossy160MediaType;
				}
				if (_HPsuperglossy160Changed && _printModes.HPsuperglossy160MediaType != null)
				{
					ApplyModes(_printModes.HPsuperglossy160MediaType, comboBox_Fusing_HPsuperglossy160, _HPsuperglossy160FusingMapper, comboBox_Transfer_HPsuperglossy160, _HPsuperglossy160TransferMapper, comboBox_Toner_HPsuperglossy160, _HPsuperglossy160TonerMapper, comboBox_DuplexTransfer_HPsuperglossy160, _HPsuperglossy160DuplexTransferMapper);
					changed.HPsuperglossy160MediaType = _printModes.HPsuperglossy160MediaType;
				}
				if (_HPtriglossy160Changed && _printModes.HPtriglossy160MediaType != null)
				{
					ApplyModes(_printModes.HPtriglossy160MediaType, comboBox_Fusing_HPtriglossy160, _HPtriglossy160FusingMapper, comboBox_Transfer_HPtriglossy160, _HPtriglossy160TransferMapper, comboBox_Toner_HPtriglossy160, _HPtriglossy160TonerMapper, comboBox_DuplexTransfer_HPtriglossy160, _HPtriglossy160DuplexTransferMapper);
					changed.HPtriglossy160MediaType = _printModes.HPtriglossy160MediaType;
				}
				if (_HPglossy220Changed && _printModes.HPglossy220MediaType != null)
				{
					ApplyModes(_printModes.HPglossy220MediaType, comboBox_Fusing_HPglossy220, _HPglossy220FusingMapper, comboBox_Transfer_HPglossy220, _HPglossy220TransferMapper, comboBox_Toner_HPglossy220, _HPglossy220TonerMapper, comboBox_DuplexTransfer_HPglossy220, _HPglossy220DuplexTransferMapper);
					changed.HPglossy220MediaType = _printModes.HPglossy220MediaType;
				}
				if (_HPphoto220Changed && _printModes.HPphoto220MediaType != null)
				{
					ApplyModes(_printModes.HPphoto220MediaType, comboBox_Fusing_HPphoto220, _HPphoto220FusingMapper, comboBox_Transfer_HPphoto220, _HPphoto220TransferMapper, comboBox_Toner_HPphoto220, _HPphoto220TonerMapper, comboBox_DuplexTransfer_HPphoto220, _HPphoto220DuplexTransferMapper);
					changed.HPphoto220MediaType = _printModes.HPphoto220MediaType;
				}
				AppUtilities.SetDynamicXMLElementsByType(_theDevice, changed, "MediaTypeDefinitions", true, out _error);
			}

			if (_error == null)
			{
				RefreshSettings();
			}
			else
			{
				ErrorManager.ShowAndLogError(Int32.Parse(_error), _theDevice.Model);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintModesControl));
			this.mainPanel = new Toolkit.FrameworkTools.RTLPanel();
			this.label_WarningMessage = new System.Windows.Forms.Label();
			this.panel_Header = new Toolkit.FrameworkTools.RTLPanel();
			this.label_MediaTypes = new System.Windows.Forms.Label();
			this.label_Fusing = new System.Windows.Forms.Label();
			this.label_Transfer = new System.Windows.Forms.Label();
			this.label_Toner = new System.Windows.Forms.Label();
			this.label_DuplexTransfer = new System.Windows.Forms.Label();
			this.panel_MediaType_Content = new Toolkit.FrameworkTools.RTLPanel();
			this.panel_MediaType_Plain = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Plain = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Plain = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Plain = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Plain = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Plain = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Light = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Light = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Light = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Light = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Light = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Light = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Intermediate = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Intermediate = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Intermediate = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Intermediate = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Intermediate = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Intermediate = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_MidWeight = new Toolkit.FrameworkTools.RTLPanel();
			this.label_MidWeight = new System.Windows.Forms.Label();
			this.comboBox_Fusing_MidWeight = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_MidWeight = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_MidWeight = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_MidWeight = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Heavy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Heavy = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Heavy = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Heavy = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Heavy = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Heavy = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_ExtraHeavy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_ExtraHeavy = new System.Windows.Forms.Label();
			this.comboBox_Fusing_ExtraHeavy = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_ExtraHeavy = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_ExtraHeavy = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_ExtraHeavy = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_MidWeightGlossy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_MidWeightGlossy = new System.Windows.Forms.Label();
			this.comboBox_Fusing_MidWeightGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_MidWeightGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_MidWeightGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_MidWeightGlossy = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HeavyGlossy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HeavyGlossy = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HeavyGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HeavyGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HeavyGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HeavyGlossy = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_ExtraHeavyGlossy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_ExtraHeavyGlossy = new System.Windows.Forms.Label();
			this.comboBox_Fusing_ExtraHeavyGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_ExtraHeavyGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_ExtraHeavyGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_ExtraHeavyGlossy = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_CardGlossy = new Toolkit.FrameworkTools.RTLPanel();
			this.label_CardGlossy = new System.Windows.Forms.Label();
			this.comboBox_Fusing_CardGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_CardGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_CardGlossy = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_CardGlossy = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Letterhead = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Letterhead = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Letterhead = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Letterhead = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Letterhead = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Letterhead = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Preprinted = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Preprinted = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Preprinted = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Preprinted = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Preprinted = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Preprinted = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Prepunched = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Prepunched = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Prepunched = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Prepunched = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Prepunched = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Prepunched = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Colored = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Colored = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Colored = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Colored = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Colored = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Colored = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Labels = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Labels = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Labels = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Labels = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Labels = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Labels = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Envelope = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Envelope = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Envelope = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Envelope = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Envelope = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Envelope = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HeavyEnvelope = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HeavyEnvelope = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HeavyEnvelope = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HeavyEnvelope = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HeavyEnvelope = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HeavyEnvelope = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Rough = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Rough = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Rough = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Rough = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Rough = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Rough = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HeavyRough = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HeavyRough = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HeavyRough = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HeavyRough = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HeavyRough = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HeavyRough = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Bond = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Bond = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Bond = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Bond = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Bond = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Bond = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Recycled = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Recycled = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Recycled = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Recycled = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Recycled = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Recycled = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Tough = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Tough = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Tough = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Tough = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Tough = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Tough = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_Transparency = new Toolkit.FrameworkTools.RTLPanel();
			this.label_Transparency = new System.Windows.Forms.Label();
			this.comboBox_Fusing_Transparency = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_Transparency = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_Transparency = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_Transparency = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPmatte90 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPmatte90 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPmatte90 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPmatte90 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPmatte90 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPmatte90 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPmatte105 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPmatte105 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPmatte105 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPmatte105 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPmatte105 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPmatte105 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPmatte120 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPmatte120 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPmatte120 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPmatte120 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPmatte120 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPmatte120 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPmatte160 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPmatte160 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPmatte160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPmatte160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPmatte160 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPmatte160 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPsupermatte160 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPsupermatte160 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPsupermatte160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPsupermatte160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPsupermatte160 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPsupermatte160 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPmatte200 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPmatte200 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPmatte200 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPmatte200 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPmatte200 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPmatte200 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPphotomatte200 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPphotomatte200 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPphotomatte200 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPphotomatte200 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPphotomatte200 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPphotomatte200 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPglossy130 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPglossy130 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPglossy130 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPglossy130 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPglossy130 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPglossy130 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPprofglossy130 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPprofglossy130 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPprofglossy130 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPprofglossy130 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPprofglossy130 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPprofglossy130 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPglossy160 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPglossy160 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPglossy160 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPsuperglossy160 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPsuperglossy160 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPsuperglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPsuperglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPsuperglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPsuperglossy160 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPtriglossy160 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPtriglossy160 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPtriglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPtriglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPtriglossy160 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPtriglossy160 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPglossy220 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPglossy220 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPglossy220 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPglossy220 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPglossy220 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPglossy220 = new System.Windows.Forms.ComboBox();
			this.panel_MediaType_HPphoto220 = new Toolkit.FrameworkTools.RTLPanel();
			this.label_HPphoto220 = new System.Windows.Forms.Label();
			this.comboBox_Fusing_HPphoto220 = new System.Windows.Forms.ComboBox();
			this.comboBox_Transfer_HPphoto220 = new System.Windows.Forms.ComboBox();
			this.comboBox_Toner_HPphoto220 = new System.Windows.Forms.ComboBox();
			this.comboBox_DuplexTransfer_HPphoto220 = new System.Windows.Forms.ComboBox();
			this.panel_Apply = new Toolkit.FrameworkTools.RTLPanel();
			this.checkBox_Restore_Modes = new System.Windows.Forms.CheckBox();
			this.btnApply = new Toolkit.FrameworkTools.OOVButton();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printForm = new TMGDevelopment.Windows.Forms.PrintForm(this.components);
			this.mainPanel.SuspendLayout();
			this.panel_Header.SuspendLayout();
			this.panel_MediaType_Content.SuspendLayout();
			this.panel_MediaType_Plain.SuspendLayout();
			this.panel_MediaType_Light.SuspendLayout();
			this.panel_MediaType_Intermediate.SuspendLayout();
			this.panel_MediaType_MidWeight.SuspendLayout();
			this.panel_MediaType_Heavy.SuspendLayout();
			this.panel_MediaType_ExtraHeavy.SuspendLayout();
			this.panel_MediaType_MidWeightGlossy.SuspendLayout();
			this.panel_MediaType_HeavyGlossy.SuspendLayout();
			this.panel_MediaType_ExtraHeavyGlossy.SuspendLayout();
			this.panel_MediaType_CardGlossy.SuspendLayout();
			this.panel_MediaType_Letterhead.SuspendLayout();
			this.panel_MediaType_Preprinted.SuspendLayout();
			this.panel_MediaType_Prepunched.SuspendLayout();
			this.panel_MediaType_Colored.SuspendLayout();
			this.panel_MediaType_Labels.SuspendLayout();
			this.panel_MediaType_Envelope.SuspendLayout();
			this.panel_MediaType_HeavyEnvelope.SuspendLayout();
			this.panel_MediaType_Rough.SuspendLayout();
			this.panel_MediaType_HeavyRough.SuspendLayout();
			this.panel_MediaType_Bond.SuspendLayout();
			this.panel_MediaType_Recycled.SuspendLayout();
			this.panel_MediaType_Tough.SuspendLayout();
			this.panel_MediaType_Transparency.SuspendLayout();
			this.panel_MediaType_HPmatte90.SuspendLayout();
			this.panel_MediaType_HPmatte105.SuspendLayout();
			this.panel_MediaType_HPmatte120.SuspendLayout();
			this.panel_MediaType_HPmatte160.SuspendLayout();
			this.panel_MediaType_HPsupermatte160.SuspendLayout();
			this.panel_MediaType_HPmatte200.SuspendLayout();
			this.panel_MediaType_HPphotomatte200.SuspendLayout();
			this.panel_MediaType_HPglossy130.SuspendLayout();
			this.panel_MediaType_HPprofglossy130.SuspendLayout();
			this.panel_MediaType_HPglossy160.SuspendLayout();
			this.panel_MediaType_HPsuperglossy160.SuspendLayout();
			this.panel_MediaType_HPtriglossy160.SuspendLayout();
			this.panel_MediaType_HPglossy220.SuspendLayout();
			this.panel_MediaType_HPphoto220.SuspendLayout();
			this.panel_Apply.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Controls.Add(this.panel_MediaType_Content);
			this.mainPanel.Controls.Add(this.panel_Header);
			this.mainPanel.Controls.Add(this.label_WarningMessage);
			this.mainPanel.Name = "mainPanel";
			// 
			// label_WarningMessage
			// 
			resources.ApplyResources(this.label_WarningMessage, "label_WarningMessage");
			this.label_WarningMessage.Name = "label_WarningMessage";
			// 
			// panel_Header
			// 
			resources.ApplyResources(this.panel_Header, "panel_Header");
			this.panel_Header.Controls.Add(this.label_MediaTypes);
			this.panel_Header.Controls.Add(this.label_Fusing);
			this.panel_Header.Controls.Add(this.label_Transfer);
			this.panel_Header.Controls.Add(this.label_Toner);
			this.panel_Header.Controls.Add(this.label_DuplexTransfer);
			this.panel_Header.Name = "panel_Header";
			// 
			// label_MediaTypes
			// 
			resources.ApplyResources(this.label_MediaTypes, "label_MediaTypes");
			this.label_MediaTypes.Name = "label_MediaTypes";
			// 
			// label_Fusing
			// 
			resources.ApplyResources(this.label_Fusing, "label_Fusing");
			this.label_Fusing.Name = "label_Fusing";
			// 
			// label_Transfer
			// 
			resources.ApplyResources(this.label_Transfer, "label_Transfer");
			this.label_Transfer.Name = "label_Transfer";
			// 
			// label_Toner
			// 
			resources.ApplyResources(this.label_Toner, "label_Toner");
			this.label_Toner.Name = "label_Toner";
			// 
			// label_DuplexTransfer
			// 
			resources.ApplyResources(this.label_DuplexTransfer, "label_DuplexTransfer");
			this.label_DuplexTransfer.Name = "label_DuplexTransfer";
			// 
			// panel_MediaType_Content
			// 
			resources.ApplyResources(this.panel_MediaType_Content, "panel_MediaType_Content");
			this.panel_MediaType_Content.AutoScroll = true;
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPphoto220);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPglossy220);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPtriglossy160);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPsuperglossy160);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPglossy160);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPprofglossy130);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPglossy130);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPphotomatte200);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPmatte200);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPsupermatte160);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPmatte160);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPmatte120);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPmatte105);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HPmatte90);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Transparency);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Tough);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Recycled);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Bond);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HeavyRough);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Rough);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HeavyEnvelope);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Envelope);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Labels);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Colored);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Prepunched);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Preprinted);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Letterhead);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_CardGlossy);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_ExtraHeavyGlossy);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_HeavyGlossy);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_MidWeightGlossy);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_ExtraHeavy);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Heavy);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_MidWeight);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Intermediate);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Light);
			this.panel_MediaType_Content.Controls.Add(this.panel_MediaType_Plain);
			this.panel_MediaType_Content.Name = "panel_MediaType_Content";
			// 
			// panel_MediaType_Plain
			// 
			resources.ApplyResources(this.panel_MediaType_Plain, "panel_MediaType_Plain");
			this.panel_MediaType_Plain.Controls.Add(this.label_Plain);
			this.panel_MediaType_Plain.Controls.Add(this.comboBox_Fusing_Plain);
			this.panel_MediaType_Plain.Controls.Add(this.comboBox_Transfer_Plain);
			this.panel_MediaType_Plain.Controls.Add(this.comboBox_Toner_Plain);
			this.panel_MediaType_Plain.Controls.Add(this.comboBox_DuplexTransfer_Plain);
			this.panel_MediaType_Plain.Name = "panel_MediaType_Plain";
			// 
			// label_Plain
			// 
			resources.ApplyResources(this.label_Plain, "label_Plain");
			this.label_Plain.Name = "label_Plain";
			// 
			// comboBox_Fusing_Plain
			// 
			this.comboBox_Fusing_Plain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Plain, "comboBox_Fusing_Plain");
			this.comboBox_Fusing_Plain.Name = "comboBox_Fusing_Plain";
			this.comboBox_Fusing_Plain.SelectedIndexChanged += new System.EventHandler(this.comboBox_Plain_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Plain
			// 
			this.comboBox_Transfer_Plain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Plain, "comboBox_Transfer_Plain");
			this.comboBox_Transfer_Plain.Name = "comboBox_Transfer_Plain";
			this.comboBox_Transfer_Plain.SelectedIndexChanged += new System.EventHandler(this.comboBox_Plain_SelectedIndexChanged);
			// 
			// comboBox_Toner_Plain
			// 
			this.comboBox_Toner_Plain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Plain, "comboBox_Toner_Plain");
			this.comboBox_Toner_Plain.Name = "comboBox_Toner_Plain";
			this.comboBox_Toner_Plain.SelectedIndexChanged += new System.EventHandler(this.comboBox_Plain_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Plain
			// 
			this.comboBox_DuplexTransfer_Plain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Plain, "comboBox_DuplexTransfer_Plain");
			this.comboBox_DuplexTransfer_Plain.Name = "comboBox_DuplexTransfer_Plain";
			this.comboBox_DuplexTransfer_Plain.SelectedIndexChanged += new System.EventHandler(this.comboBox_Plain_SelectedIndexChanged);
			// 
			// panel_MediaType_Light
			// 
			resources.ApplyResources(this.panel_MediaType_Light, "panel_MediaType_Light");
			this.panel_MediaType_Light.Controls.Add(this.label_Light);
			this.panel_MediaType_Light.Controls.Add(this.comboBox_Fusing_Light);
			this.panel_MediaType_Light.Controls.Add(this.comboBox_Transfer_Light);
			this.panel_MediaType_Light.Controls.Add(this.comboBox_Toner_Light);
			this.panel_MediaType_Light.Controls.Add(this.comboBox_DuplexTransfer_Light);
			this.panel_MediaType_Light.Name = "panel_MediaType_Light";
			// 
			// label_Light
			// 
			resources.ApplyResources(this.label_Light, "label_Light");
			this.label_Light.Name = "label_Light";
			// 
			// comboBox_Fusing_Light
			// 
			this.comboBox_Fusing_Light.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Light, "comboBox_Fusing_Light");
			this.comboBox_Fusing_Light.Name = "comboBox_Fusing_Light";
			this.comboBox_Fusing_Light.SelectedIndexChanged += new System.EventHandler(this.comboBox_Light_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Light
			// 
			this.comboBox_Transfer_Light.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Light, "comboBox_Transfer_Light");
			this.comboBox_Transfer_Light.Name = "comboBox_Transfer_Light";
			this.comboBox_Transfer_Light.SelectedIndexChanged += new System.EventHandler(this.comboBox_Light_SelectedIndexChanged);
			// 
			// comboBox_Toner_Light
			// 
			this.comboBox_Toner_Light.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Light, "comboBox_Toner_Light");
			this.comboBox_Toner_Light.Name = "comboBox_Toner_Light";
			this.comboBox_Toner_Light.SelectedIndexChanged += new System.EventHandler(this.comboBox_Light_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Light
			// 
			this.comboBox_DuplexTransfer_Light.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Light, "comboBox_DuplexTransfer_Light");
			this.comboBox_DuplexTransfer_Light.Name = "comboBox_DuplexTransfer_Light";
			this.comboBox_DuplexTransfer_Light.SelectedIndexChanged += new System.EventHandler(this.comboBox_Light_SelectedIndexChanged);
			// 
			// panel_MediaType_Intermediate
			// 
			resources.ApplyResources(this.panel_MediaType_Intermediate, "panel_MediaType_Intermediate");
			this.panel_MediaType_Intermediate.Controls.Add(this.label_Intermediate);
			this.panel_MediaType_Intermediate.Controls.Add(this.comboBox_Fusing_Intermediate);
			this.panel_MediaType_Intermediate.Controls.Add(this.comboBox_Transfer_Intermediate);
			this.panel_MediaType_Intermediate.Controls.Add(this.comboBox_Toner_Intermediate);
			this.panel_MediaType_Intermediate.Controls.Add(this.comboBox_DuplexTransfer_Intermediate);
			this.panel_MediaType_Intermediate.Name = "panel_MediaType_Intermediate";
			// 
			// label_Intermediate
			// 
			resources.ApplyResources(this.label_Intermediate, "label_Intermediate");
			this.label_Intermediate.Name = "label_Intermediate";
			// 
			// comboBox_Fusing_Intermediate
			// 
			this.comboBox_Fusing_Intermediate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Intermediate, "comboBox_Fusing_Intermediate");
			this.comboBox_Fusing_Intermediate.Name = "comboBox_Fusing_Intermediate";
			this.comboBox_Fusing_Intermediate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Intermediate_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Intermediate
			// 
			this.comboBox_Transfer_Intermediate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Intermediate, "comboBox_Transfer_Intermediate");
			this.comboBox_Transfer_Intermediate.Name = "comboBox_Transfer_Intermediate";
			this.comboBox_Transfer_Intermediate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Intermediate_SelectedIndexChanged);
			// 
			// comboBox_Toner_Intermediate
			// 
			this.comboBox_Toner_Intermediate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Intermediate, "comboBox_Toner_Intermediate");
			this.comboBox_Toner_Intermediate.Name = "comboBox_Toner_Intermediate";
			this.comboBox_Toner_Intermediate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Intermediate_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Intermediate
			// 
			this.comboBox_DuplexTransfer_Intermediate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Intermediate, "comboBox_DuplexTransfer_Intermediate");
			this.comboBox_DuplexTransfer_Intermediate.Name = "comboBox_DuplexTransfer_Intermediate";
			this.comboBox_DuplexTransfer_Intermediate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Intermediate_SelectedIndexChanged);
			// 
			// panel_MediaType_MidWeight
			// 
			resources.ApplyResources(this.panel_MediaType_MidWeight, "panel_MediaType_MidWeight");
			this.panel_MediaType_MidWeight.Controls.Add(this.label_MidWeight);
			this.panel_MediaType_MidWeight.Controls.Add(this.comboBox_Fusing_MidWeight);
			this.panel_MediaType_MidWeight.Controls.Add(this.comboBox_Transfer_MidWeight);
			this.panel_MediaType_MidWeight.Controls.Add(this.comboBox_Toner_MidWeight);
			this.panel_MediaType_MidWeight.Controls.Add(this.comboBox_DuplexTransfer_MidWeight);
			this.panel_MediaType_MidWeight.Name = "panel_MediaType_MidWeight";
			// 
			// label_MidWeight
			// 
			resources.ApplyResources(this.label_MidWeight, "label_MidWeight");
			this.label_MidWeight.Name = "label_MidWeight";
			// 
			// comboBox_Fusing_MidWeight
			// 
			this.comboBox_Fusing_MidWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_MidWeight, "comboBox_Fusing_MidWeight");
			this.comboBox_Fusing_MidWeight.Name = "comboBox_Fusing_MidWeight";
			this.comboBox_Fusing_MidWeight.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeight_SelectedIndexChanged);
			// 
			// comboBox_Transfer_MidWeight
			// 
			this.comboBox_Transfer_MidWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_MidWeight, "comboBox_Transfer_MidWeight");
			this.comboBox_Transfer_MidWeight.Name = "comboBox_Transfer_MidWeight";
			this.comboBox_Transfer_MidWeight.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeight_SelectedIndexChanged);
			// 
			// comboBox_Toner_MidWeight
			// 
			this.comboBox_Toner_MidWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_MidWeight, "comboBox_Toner_MidWeight");
			this.comboBox_Toner_MidWeight.Name = "comboBox_Toner_MidWeight";
			this.comboBox_Toner_MidWeight.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeight_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_MidWeight
			// 
			this.comboBox_DuplexTransfer_MidWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_MidWeight, "comboBox_DuplexTransfer_MidWeight");
			this.comboBox_DuplexTransfer_MidWeight.Name = "comboBox_DuplexTransfer_MidWeight";
			this.comboBox_DuplexTransfer_MidWeight.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeight_SelectedIndexChanged);
			// 
			// panel_MediaType_Heavy
			// 
			resources.ApplyResources(this.panel_MediaType_Heavy, "panel_MediaType_Heavy");
			this.panel_MediaType_Heavy.Controls.Add(this.label_Heavy);
			this.panel_MediaType_Heavy.Controls.Add(this.comboBox_Fusing_Heavy);
			this.panel_MediaType_Heavy.Controls.Add(this.comboBox_Transfer_Heavy);
			this.panel_MediaType_Heavy.Controls.Add(this.comboBox_Toner_Heavy);
			this.panel_MediaType_Heavy.Controls.Add(this.comboBox_DuplexTransfer_Heavy);
			this.panel_MediaType_Heavy.Name = "panel_MediaType_Heavy";
			// 
			// label_Heavy
			// 
			resources.ApplyResources(this.label_Heavy, "label_Heavy");
			this.label_Heavy.Name = "label_Heavy";
			// 
			// comboBox_Fusing_Heavy
			// 
			this.comboBox_Fusing_Heavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Heavy, "comboBox_Fusing_Heavy");
			this.comboBox_Fusing_Heavy.Name = "comboBox_Fusing_Heavy";
			this.comboBox_Fusing_Heavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_Heavy_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Heavy
			// 
			this.comboBox_Transfer_Heavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Heavy, "comboBox_Transfer_Heavy");
			this.comboBox_Transfer_Heavy.Name = "comboBox_Transfer_Heavy";
			this.comboBox_Transfer_Heavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_Heavy_SelectedIndexChanged);
			// 
			// comboBox_Toner_Heavy
			// 
			this.comboBox_Toner_Heavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Heavy, "comboBox_Toner_Heavy");
			this.comboBox_Toner_Heavy.Name = "comboBox_Toner_Heavy";
			this.comboBox_Toner_Heavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_Heavy_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Heavy
			// 
			this.comboBox_DuplexTransfer_Heavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Heavy, "comboBox_DuplexTransfer_Heavy");
			this.comboBox_DuplexTransfer_Heavy.Name = "comboBox_DuplexTransfer_Heavy";
			this.comboBox_DuplexTransfer_Heavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_Heavy_SelectedIndexChanged);
			// 
			// panel_MediaType_ExtraHeavy
			// 
			resources.ApplyResources(this.panel_MediaType_ExtraHeavy, "panel_MediaType_ExtraHeavy");
			this.panel_MediaType_ExtraHeavy.Controls.Add(this.label_ExtraHeavy);
			this.panel_MediaType_ExtraHeavy.Controls.Add(this.comboBox_Fusing_ExtraHeavy);
			this.panel_MediaType_ExtraHeavy.Controls.Add(this.comboBox_Transfer_ExtraHeavy);
			this.panel_MediaType_ExtraHeavy.Controls.Add(this.comboBox_Toner_ExtraHeavy);
			this.panel_MediaType_ExtraHeavy.Controls.Add(this.comboBox_DuplexTransfer_ExtraHeavy);
			this.panel_MediaType_ExtraHeavy.Name = "panel_MediaType_ExtraHeavy";
			// 
			// label_ExtraHeavy
			// 
			resources.ApplyResources(this.label_ExtraHeavy, "label_ExtraHeavy");
			this.label_ExtraHeavy.Name = "label_ExtraHeavy";
			// 
			// comboBox_Fusing_ExtraHeavy
			// 
			this.comboBox_Fusing_ExtraHeavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_ExtraHeavy, "comboBox_Fusing_ExtraHeavy");
			this.comboBox_Fusing_ExtraHeavy.Name = "comboBox_Fusing_ExtraHeavy";
			this.comboBox_Fusing_ExtraHeavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavy_SelectedIndexChanged);
			// 
			// comboBox_Transfer_ExtraHeavy
			// 
			this.comboBox_Transfer_ExtraHeavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_ExtraHeavy, "comboBox_Transfer_ExtraHeavy");
			this.comboBox_Transfer_ExtraHeavy.Name = "comboBox_Transfer_ExtraHeavy";
			this.comboBox_Transfer_ExtraHeavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavy_SelectedIndexChanged);
			// 
			// comboBox_Toner_ExtraHeavy
			// 
			this.comboBox_Toner_ExtraHeavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_ExtraHeavy, "comboBox_Toner_ExtraHeavy");
			this.comboBox_Toner_ExtraHeavy.Name = "comboBox_Toner_ExtraHeavy";
			this.comboBox_Toner_ExtraHeavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavy_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_ExtraHeavy
			// 
			this.comboBox_DuplexTransfer_ExtraHeavy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_ExtraHeavy, "comboBox_DuplexTransfer_ExtraHeavy");
			this.comboBox_DuplexTransfer_ExtraHeavy.Name = "comboBox_DuplexTransfer_ExtraHeavy";
			this.comboBox_DuplexTransfer_ExtraHeavy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavy_SelectedIndexChanged);
			// 
			// panel_MediaType_MidWeightGlossy
			// 
			resources.ApplyResources(this.panel_MediaType_MidWeightGlossy, "panel_MediaType_MidWeightGlossy");
			this.panel_MediaType_MidWeightGlossy.Controls.Add(this.label_MidWeightGlossy);
			this.panel_MediaType_MidWeightGlossy.Controls.Add(this.comboBox_Fusing_MidWeightGlossy);
			this.panel_MediaType_MidWeightGlossy.Controls.Add(this.comboBox_Transfer_MidWeightGlossy);
			this.panel_MediaType_MidWeightGlossy.Controls.Add(this.comboBox_Toner_MidWeightGlossy);
			this.panel_MediaType_MidWeightGlossy.Controls.Add(this.comboBox_DuplexTransfer_MidWeightGlossy);
			this.panel_MediaType_MidWeightGlossy.Name = "panel_MediaType_MidWeightGlossy";
			// 
			// label_MidWeightGlossy
			// 
			resources.ApplyResources(this.label_MidWeightGlossy, "label_MidWeightGlossy");
			this.label_MidWeightGlossy.Name = "label_MidWeightGlossy";
			// 
			// comboBox_Fusing_MidWeightGlossy
			// 
			this.comboBox_Fusing_MidWeightGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_MidWeightGlossy, "comboBox_Fusing_MidWeightGlossy");
			this.comboBox_Fusing_MidWeightGlossy.Name = "comboBox_Fusing_MidWeightGlossy";
			this.comboBox_Fusing_MidWeightGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeightGlossy_SelectedIndexChanged);
			// 
			// comboBox_Transfer_MidWeightGlossy
			// 
			this.comboBox_Transfer_MidWeightGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_MidWeightGlossy, "comboBox_Transfer_MidWeightGlossy");
			this.comboBox_Transfer_MidWeightGlossy.Name = "comboBox_Transfer_MidWeightGlossy";
			this.comboBox_Transfer_MidWeightGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeightGlossy_SelectedIndexChanged);
			// 
			// comboBox_Toner_MidWeightGlossy
			// 
			this.comboBox_Toner_MidWeightGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_MidWeightGlossy, "comboBox_Toner_MidWeightGlossy");
			this.comboBox_Toner_MidWeightGlossy.Name = "comboBox_Toner_MidWeightGlossy";
			this.comboBox_Toner_MidWeightGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeightGlossy_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_MidWeightGlossy
			// 
			this.comboBox_DuplexTransfer_MidWeightGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_MidWeightGlossy, "comboBox_DuplexTransfer_MidWeightGlossy");
			this.comboBox_DuplexTransfer_MidWeightGlossy.Name = "comboBox_DuplexTransfer_MidWeightGlossy";
			this.comboBox_DuplexTransfer_MidWeightGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_MidWeightGlossy_SelectedIndexChanged);
			// 
			// panel_MediaType_HeavyGlossy
			// 
			resources.ApplyResources(this.panel_MediaType_HeavyGlossy, "panel_MediaType_HeavyGlossy");
			this.panel_MediaType_HeavyGlossy.Controls.Add(this.label_HeavyGlossy);
			this.panel_MediaType_HeavyGlossy.Controls.Add(this.comboBox_Fusing_HeavyGlossy);
			this.panel_MediaType_HeavyGlossy.Controls.Add(this.comboBox_Transfer_HeavyGlossy);
			this.panel_MediaType_HeavyGlossy.Controls.Add(this.comboBox_Toner_HeavyGlossy);
			this.panel_MediaType_HeavyGlossy.Controls.Add(this.comboBox_DuplexTransfer_HeavyGlossy);
			this.panel_MediaType_HeavyGlossy.Name = "panel_MediaType_HeavyGlossy";
			// 
			// label_HeavyGlossy
			// 
			resources.ApplyResources(this.label_HeavyGlossy, "label_HeavyGlossy");
			this.label_HeavyGlossy.Name = "label_HeavyGlossy";
			// 
			// comboBox_Fusing_HeavyGlossy
			// 
			this.comboBox_Fusing_HeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HeavyGlossy, "comboBox_Fusing_HeavyGlossy");
			this.comboBox_Fusing_HeavyGlossy.Name = "comboBox_Fusing_HeavyGlossy";
			this.comboBox_Fusing_HeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyGlossy_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HeavyGlossy
			// 
			this.comboBox_Transfer_HeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HeavyGlossy, "comboBox_Transfer_HeavyGlossy");
			this.comboBox_Transfer_HeavyGlossy.Name = "comboBox_Transfer_HeavyGlossy";
			this.comboBox_Transfer_HeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyGlossy_SelectedIndexChanged);
			// 
			// comboBox_Toner_HeavyGlossy
			// 
			this.comboBox_Toner_HeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HeavyGlossy, "comboBox_Toner_HeavyGlossy");
			this.comboBox_Toner_HeavyGlossy.Name = "comboBox_Toner_HeavyGlossy";
			this.comboBox_Toner_HeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyGlossy_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HeavyGlossy
			// 
			this.comboBox_DuplexTransfer_HeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HeavyGlossy, "comboBox_DuplexTransfer_HeavyGlossy");
			this.comboBox_DuplexTransfer_HeavyGlossy.Name = "comboBox_DuplexTransfer_HeavyGlossy";
			this.comboBox_DuplexTransfer_HeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyGlossy_SelectedIndexChanged);
			// 
			// panel_MediaType_ExtraHeavyGlossy
			// 
			resources.ApplyResources(this.panel_MediaType_ExtraHeavyGlossy, "panel_MediaType_ExtraHeavyGlossy");
			this.panel_MediaType_ExtraHeavyGlossy.Controls.Add(this.label_ExtraHeavyGlossy);
			this.panel_MediaType_ExtraHeavyGlossy.Controls.Add(this.comboBox_Fusing_ExtraHeavyGlossy);
			this.panel_MediaType_ExtraHeavyGlossy.Controls.Add(this.comboBox_Transfer_ExtraHeavyGlossy);
			this.panel_MediaType_ExtraHeavyGlossy.Controls.Add(this.comboBox_Toner_ExtraHeavyGlossy);
			this.panel_MediaType_ExtraHeavyGlossy.Controls.Add(this.comboBox_DuplexTransfer_ExtraHeavyGlossy);
			this.panel_MediaType_ExtraHeavyGlossy.Name = "panel_MediaType_ExtraHeavyGlossy";
			// 
			// label_ExtraHeavyGlossy
			// 
			resources.ApplyResources(this.label_ExtraHeavyGlossy, "label_ExtraHeavyGlossy");
			this.label_ExtraHeavyGlossy.Name = "label_ExtraHeavyGlossy";
			// 
			// comboBox_Fusing_ExtraHeavyGlossy
			// 
			this.comboBox_Fusing_ExtraHeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_ExtraHeavyGlossy, "comboBox_Fusing_ExtraHeavyGlossy");
			this.comboBox_Fusing_ExtraHeavyGlossy.Name = "comboBox_Fusing_ExtraHeavyGlossy";
			this.comboBox_Fusing_ExtraHeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavyGlossy_SelectedIndexChanged);
			// 
			// comboBox_Transfer_ExtraHeavyGlossy
			// 
			this.comboBox_Transfer_ExtraHeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_ExtraHeavyGlossy, "comboBox_Transfer_ExtraHeavyGlossy");
			this.comboBox_Transfer_ExtraHeavyGlossy.Name = "comboBox_Transfer_ExtraHeavyGlossy";
			this.comboBox_Transfer_ExtraHeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavyGlossy_SelectedIndexChanged);
			// 
			// comboBox_Toner_ExtraHeavyGlossy
			// 
			this.comboBox_Toner_ExtraHeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_ExtraHeavyGlossy, "comboBox_Toner_ExtraHeavyGlossy");
			this.comboBox_Toner_ExtraHeavyGlossy.Name = "comboBox_Toner_ExtraHeavyGlossy";
			this.comboBox_Toner_ExtraHeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavyGlossy_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_ExtraHeavyGlossy
			// 
			this.comboBox_DuplexTransfer_ExtraHeavyGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_ExtraHeavyGlossy, "comboBox_DuplexTransfer_ExtraHeavyGlossy");
			this.comboBox_DuplexTransfer_ExtraHeavyGlossy.Name = "comboBox_DuplexTransfer_ExtraHeavyGlossy";
			this.comboBox_DuplexTransfer_ExtraHeavyGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_ExtraHeavyGlossy_SelectedIndexChanged);
			// 
			// panel_MediaType_CardGlossy
			// 
			resources.ApplyResources(this.panel_MediaType_CardGlossy, "panel_MediaType_CardGlossy");
			this.panel_MediaType_CardGlossy.Controls.Add(this.label_CardGlossy);
			this.panel_MediaType_CardGlossy.Controls.Add(this.comboBox_Fusing_CardGlossy);
			this.panel_MediaType_CardGlossy.Controls.Add(this.comboBox_Transfer_CardGlossy);
			this.panel_MediaType_CardGlossy.Controls.Add(this.comboBox_Toner_CardGlossy);
			this.panel_MediaType_CardGlossy.Controls.Add(this.comboBox_DuplexTransfer_CardGlossy);
			this.panel_MediaType_CardGlossy.Name = "panel_MediaType_CardGlossy";
			// 
			// label_CardGlossy
			// 
			resources.ApplyResources(this.label_CardGlossy, "label_CardGlossy");
			this.label_CardGlossy.Name = "label_CardGlossy";
			// 
			// comboBox_Fusing_CardGlossy
			// 
			this.comboBox_Fusing_CardGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_CardGlossy, "comboBox_Fusing_CardGlossy");
			this.comboBox_Fusing_CardGlossy.Name = "comboBox_Fusing_CardGlossy";
			this.comboBox_Fusing_CardGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_CardGlossy_SelectedIndexChanged);
			// 
			// comboBox_Transfer_CardGlossy
			// 
			this.comboBox_Transfer_CardGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_CardGlossy, "comboBox_Transfer_CardGlossy");
			this.comboBox_Transfer_CardGlossy.Name = "comboBox_Transfer_CardGlossy";
			this.comboBox_Transfer_CardGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_CardGlossy_SelectedIndexChanged);
			// 
			// comboBox_Toner_CardGlossy
			// 
			this.comboBox_Toner_CardGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_CardGlossy, "comboBox_Toner_CardGlossy");
			this.comboBox_Toner_CardGlossy.Name = "comboBox_Toner_CardGlossy";
			this.comboBox_Toner_CardGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_CardGlossy_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_CardGlossy
			// 
			this.comboBox_DuplexTransfer_CardGlossy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_CardGlossy, "comboBox_DuplexTransfer_CardGlossy");
			this.comboBox_DuplexTransfer_CardGlossy.Name = "comboBox_DuplexTransfer_CardGlossy";
			this.comboBox_DuplexTransfer_CardGlossy.SelectedIndexChanged += new System.EventHandler(this.comboBox_CardGlossy_SelectedIndexChanged);
			// 
			// panel_MediaType_Letterhead
			// 
			resources.ApplyResources(this.panel_MediaType_Letterhead, "panel_MediaType_Letterhead");
			this.panel_MediaType_Letterhead.Controls.Add(this.label_Letterhead);
			this.panel_MediaType_Letterhead.Controls.Add(this.comboBox_Fusing_Letterhead);
			this.panel_MediaType_Letterhead.Controls.Add(this.comboBox_Transfer_Letterhead);
			this.panel_MediaType_Letterhead.Controls.Add(this.comboBox_Toner_Letterhead);
			this.panel_MediaType_Letterhead.Controls.Add(this.comboBox_DuplexTransfer_Letterhead);
			this.panel_MediaType_Letterhead.Name = "panel_MediaType_Letterhead";
			// 
			// label_Letterhead
			// 
			resources.ApplyResources(this.label_Letterhead, "label_Letterhead");
			this.label_Letterhead.Name = "label_Letterhead";
			// 
			// comboBox_Fusing_Letterhead
			// 
			this.comboBox_Fusing_Letterhead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Letterhead, "comboBox_Fusing_Letterhead");
			this.comboBox_Fusing_Letterhead.Name = "comboBox_Fusing_Letterhead";
			this.comboBox_Fusing_Letterhead.SelectedIndexChanged += new System.EventHandler(this.comboBox_Letterhead_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Letterhead
			// 
			this.comboBox_Transfer_Letterhead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Letterhead, "comboBox_Transfer_Letterhead");
			this.comboBox_Transfer_Letterhead.Name = "comboBox_Transfer_Letterhead";
			this.comboBox_Transfer_Letterhead.SelectedIndexChanged += new System.EventHandler(this.comboBox_Letterhead_SelectedIndexChanged);
			// 
			// comboBox_Toner_Letterhead
			// 
			this.comboBox_Toner_Letterhead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Letterhead, "comboBox_Toner_Letterhead");
			this.comboBox_Toner_Letterhead.Name = "comboBox_Toner_Letterhead";
			this.comboBox_Toner_Letterhead.SelectedIndexChanged += new System.EventHandler(this.comboBox_Letterhead_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Letterhead
			// 
			this.comboBox_DuplexTransfer_Letterhead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Letterhead, "comboBox_DuplexTransfer_Letterhead");
			this.comboBox_DuplexTransfer_Letterhead.Name = "comboBox_DuplexTransfer_Letterhead";
			this.comboBox_DuplexTransfer_Letterhead.SelectedIndexChanged += new System.EventHandler(this.comboBox_Letterhead_SelectedIndexChanged);
			// 
			// panel_MediaType_Preprinted
			// 
			resources.ApplyResources(this.panel_MediaType_Preprinted, "panel_MediaType_Preprinted");
			this.panel_MediaType_Preprinted.Controls.Add(this.label_Preprinted);
			this.panel_MediaType_Preprinted.Controls.Add(this.comboBox_Fusing_Preprinted);
			this.panel_MediaType_Preprinted.Controls.Add(this.comboBox_Transfer_Preprinted);
			this.panel_MediaType_Preprinted.Controls.Add(this.comboBox_Toner_Preprinted);
			this.panel_MediaType_Preprinted.Controls.Add(this.comboBox_DuplexTransfer_Preprinted);
			this.panel_MediaType_Preprinted.Name = "panel_MediaType_Preprinted";
			// 
			// label_Preprinted
			// 
			resources.ApplyResources(this.label_Preprinted, "label_Preprinted");
			this.label_Preprinted.Name = "label_Preprinted";
			// 
			// comboBox_Fusing_Preprinted
			// 
			this.comboBox_Fusing_Preprinted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Preprinted, "comboBox_Fusing_Preprinted");
			this.comboBox_Fusing_Preprinted.Name = "comboBox_Fusing_Preprinted";
			this.comboBox_Fusing_Preprinted.SelectedIndexChanged += new System.EventHandler(this.comboBox_Preprinted_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Preprinted
			// 
			this.comboBox_Transfer_Preprinted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Preprinted, "comboBox_Transfer_Preprinted");
			this.comboBox_Transfer_Preprinted.Name = "comboBox_Transfer_Preprinted";
			this.comboBox_Transfer_Preprinted.SelectedIndexChanged += new System.EventHandler(this.comboBox_Preprinted_SelectedIndexChanged);
			// 
			// comboBox_Toner_Preprinted
			// 
			this.comboBox_Toner_Preprinted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Preprinted, "comboBox_Toner_Preprinted");
			this.comboBox_Toner_Preprinted.Name = "comboBox_Toner_Preprinted";
			this.comboBox_Toner_Preprinted.SelectedIndexChanged += new System.EventHandler(this.comboBox_Preprinted_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Preprinted
			// 
			this.comboBox_DuplexTransfer_Preprinted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Preprinted, "comboBox_DuplexTransfer_Preprinted");
			this.comboBox_DuplexTransfer_Preprinted.Name = "comboBox_DuplexTransfer_Preprinted";
			this.comboBox_DuplexTransfer_Preprinted.SelectedIndexChanged += new System.EventHandler(this.comboBox_Preprinted_SelectedIndexChanged);
			// 
			// panel_MediaType_Prepunched
			// 
			resources.ApplyResources(this.panel_MediaType_Prepunched, "panel_MediaType_Prepunched");
			this.panel_MediaType_Prepunched.Controls.Add(this.label_Prepunched);
			this.panel_MediaType_Prepunched.Controls.Add(this.comboBox_Fusing_Prepunched);
			this.panel_MediaType_Prepunched.Controls.Add(this.comboBox_Transfer_Prepunched);
			this.panel_MediaType_Prepunched.Controls.Add(this.comboBox_Toner_Prepunched);
			this.panel_MediaType_Prepunched.Controls.Add(this.comboBox_DuplexTransfer_Prepunched);
			this.panel_MediaType_Prepunched.Name = "panel_MediaType_Prepunched";
			// 
			// label_Prepunched
			// 
			resources.ApplyResources(this.label_Prepunched, "label_Prepunched");
			this.label_Prepunched.Name = "label_Prepunched";
			// 
			// comboBox_Fusing_Prepunched
			// 
			this.comboBox_Fusing_Prepunched.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Prepunched, "comboBox_Fusing_Prepunched");
			this.comboBox_Fusing_Prepunched.Name = "comboBox_Fusing_Prepunched";
			this.comboBox_Fusing_Prepunched.SelectedIndexChanged += new System.EventHandler(this.comboBox_Prepunched_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Prepunched
			// 
			this.comboBox_Transfer_Prepunched.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Prepunched, "comboBox_Transfer_Prepunched");
			this.comboBox_Transfer_Prepunched.Name = "comboBox_Transfer_Prepunched";
			this.comboBox_Transfer_Prepunched.SelectedIndexChanged += new System.EventHandler(this.comboBox_Prepunched_SelectedIndexChanged);
			// 
			// comboBox_Toner_Prepunched
			// 
			this.comboBox_Toner_Prepunched.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Prepunched, "comboBox_Toner_Prepunched");
			this.comboBox_Toner_Prepunched.Name = "comboBox_Toner_Prepunched";
			this.comboBox_Toner_Prepunched.SelectedIndexChanged += new System.EventHandler(this.comboBox_Prepunched_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Prepunched
			// 
			this.comboBox_DuplexTransfer_Prepunched.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Prepunched, "comboBox_DuplexTransfer_Prepunched");
			this.comboBox_DuplexTransfer_Prepunched.Name = "comboBox_DuplexTransfer_Prepunched";
			this.comboBox_DuplexTransfer_Prepunched.SelectedIndexChanged += new System.EventHandler(this.comboBox_Prepunched_SelectedIndexChanged);
			// 
			// panel_MediaType_Colored
			// 
			resources.ApplyResources(this.panel_MediaType_Colored, "panel_MediaType_Colored");
			this.panel_MediaType_Colored.Controls.Add(this.label_Colored);
			this.panel_MediaType_Colored.Controls.Add(this.comboBox_Fusing_Colored);
			this.panel_MediaType_Colored.Controls.Add(this.comboBox_Transfer_Colored);
			this.panel_MediaType_Colored.Controls.Add(this.comboBox_Toner_Colored);
			this.panel_MediaType_Colored.Controls.Add(this.comboBox_DuplexTransfer_Colored);
			this.panel_MediaType_Colored.Name = "panel_MediaType_Colored";
			// 
			// label_Colored
			// 
			resources.ApplyResources(this.label_Colored, "label_Colored");
			this.label_Colored.Name = "label_Colored";
			// 
			// comboBox_Fusing_Colored
			// 
			this.comboBox_Fusing_Colored.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Colored, "comboBox_Fusing_Colored");
			this.comboBox_Fusing_Colored.Name = "comboBox_Fusing_Colored";
			this.comboBox_Fusing_Colored.SelectedIndexChanged += new System.EventHandler(this.comboBox_Colored_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Colored
			// 
			this.comboBox_Transfer_Colored.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Colored, "comboBox_Transfer_Colored");
			this.comboBox_Transfer_Colored.Name = "comboBox_Transfer_Colored";
			this.comboBox_Transfer_Colored.SelectedIndexChanged += new System.EventHandler(this.comboBox_Colored_SelectedIndexChanged);
			// 
			// comboBox_Toner_Colored
			// 
			this.comboBox_Toner_Colored.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Colored, "comboBox_Toner_Colored");
			this.comboBox_Toner_Colored.Name = "comboBox_Toner_Colored";
			this.comboBox_Toner_Colored.SelectedIndexChanged += new System.EventHandler(this.comboBox_Colored_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Colored
			// 
			this.comboBox_DuplexTransfer_Colored.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Colored, "comboBox_DuplexTransfer_Colored");
			this.comboBox_DuplexTransfer_Colored.Name = "comboBox_DuplexTransfer_Colored";
			this.comboBox_DuplexTransfer_Colored.SelectedIndexChanged += new System.EventHandler(this.comboBox_Colored_SelectedIndexChanged);
			// 
			// panel_MediaType_Labels
			// 
			resources.ApplyResources(this.panel_MediaType_Labels, "panel_MediaType_Labels");
			this.panel_MediaType_Labels.Controls.Add(this.label_Labels);
			this.panel_MediaType_Labels.Controls.Add(this.comboBox_Fusing_Labels);
			this.panel_MediaType_Labels.Controls.Add(this.comboBox_Transfer_Labels);
			this.panel_MediaType_Labels.Controls.Add(this.comboBox_Toner_Labels);
			this.panel_MediaType_Labels.Controls.Add(this.comboBox_DuplexTransfer_Labels);
			this.panel_MediaType_Labels.Name = "panel_MediaType_Labels";
			// 
			// label_Labels
			// 
			resources.ApplyResources(this.label_Labels, "label_Labels");
			this.label_Labels.Name = "label_Labels";
			// 
			// comboBox_Fusing_Labels
			// 
			this.comboBox_Fusing_Labels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Labels, "comboBox_Fusing_Labels");
			this.comboBox_Fusing_Labels.Name = "comboBox_Fusing_Labels";
			this.comboBox_Fusing_Labels.SelectedIndexChanged += new System.EventHandler(this.comboBox_Labels_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Labels
			// 
			this.comboBox_Transfer_Labels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Labels, "comboBox_Transfer_Labels");
			this.comboBox_Transfer_Labels.Name = "comboBox_Transfer_Labels";
			this.comboBox_Transfer_Labels.SelectedIndexChanged += new System.EventHandler(this.comboBox_Labels_SelectedIndexChanged);
			// 
			// comboBox_Toner_Labels
			// 
			this.comboBox_Toner_Labels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Labels, "comboBox_Toner_Labels");
			this.comboBox_Toner_Labels.Name = "comboBox_Toner_Labels";
			this.comboBox_Toner_Labels.SelectedIndexChanged += new System.EventHandler(this.comboBox_Labels_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Labels
			// 
			this.comboBox_DuplexTransfer_Labels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Labels, "comboBox_DuplexTransfer_Labels");
			this.comboBox_DuplexTransfer_Labels.Name = "comboBox_DuplexTransfer_Labels";
			this.comboBox_DuplexTransfer_Labels.SelectedIndexChanged += new System.EventHandler(this.comboBox_Labels_SelectedIndexChanged);
			// 
			// panel_MediaType_Envelope
			// 
			resources.ApplyResources(this.panel_MediaType_Envelope, "panel_MediaType_Envelope");
			this.panel_MediaType_Envelope.Controls.Add(this.label_Envelope);
			this.panel_MediaType_Envelope.Controls.Add(this.comboBox_Fusing_Envelope);
			this.panel_MediaType_Envelope.Controls.Add(this.comboBox_Transfer_Envelope);
			this.panel_MediaType_Envelope.Controls.Add(this.comboBox_Toner_Envelope);
			this.panel_MediaType_Envelope.Controls.Add(this.comboBox_DuplexTransfer_Envelope);
			this.panel_MediaType_Envelope.Name = "panel_MediaType_Envelope";
			// 
			// label_Envelope
			// 
			resources.ApplyResources(this.label_Envelope, "label_Envelope");
			this.label_Envelope.Name = "label_Envelope";
			// 
			// comboBox_Fusing_Envelope
			// 
			this.comboBox_Fusing_Envelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Envelope, "comboBox_Fusing_Envelope");
			this.comboBox_Fusing_Envelope.Name = "comboBox_Fusing_Envelope";
			this.comboBox_Fusing_Envelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_Envelope_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Envelope
			// 
			this.comboBox_Transfer_Envelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Envelope, "comboBox_Transfer_Envelope");
			this.comboBox_Transfer_Envelope.Name = "comboBox_Transfer_Envelope";
			this.comboBox_Transfer_Envelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_Envelope_SelectedIndexChanged);
			// 
			// comboBox_Toner_Envelope
			// 
			this.comboBox_Toner_Envelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Envelope, "comboBox_Toner_Envelope");
			this.comboBox_Toner_Envelope.Name = "comboBox_Toner_Envelope";
			this.comboBox_Toner_Envelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_Envelope_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Envelope
			// 
			this.comboBox_DuplexTransfer_Envelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Envelope, "comboBox_DuplexTransfer_Envelope");
			this.comboBox_DuplexTransfer_Envelope.Name = "comboBox_DuplexTransfer_Envelope";
			this.comboBox_DuplexTransfer_Envelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_Envelope_SelectedIndexChanged);
			// 
			// panel_MediaType_HeavyEnvelope
			// 
			resources.ApplyResources(this.panel_MediaType_HeavyEnvelope, "panel_MediaType_HeavyEnvelope");
			this.panel_MediaType_HeavyEnvelope.Controls.Add(this.label_HeavyEnvelope);
			this.panel_MediaType_HeavyEnvelope.Controls.Add(this.comboBox_Fusing_HeavyEnvelope);
			this.panel_MediaType_HeavyEnvelope.Controls.Add(this.comboBox_Transfer_HeavyEnvelope);
			this.panel_MediaType_HeavyEnvelope.Controls.Add(this.comboBox_Toner_HeavyEnvelope);
			this.panel_MediaType_HeavyEnvelope.Controls.Add(this.comboBox_DuplexTransfer_HeavyEnvelope);
			this.panel_MediaType_HeavyEnvelope.Name = "panel_MediaType_HeavyEnvelope";
			// 
			// label_HeavyEnvelope
			// 
			resources.ApplyResources(this.label_HeavyEnvelope, "label_HeavyEnvelope");
			this.label_HeavyEnvelope.Name = "label_HeavyEnvelope";
			// 
			// comboBox_Fusing_HeavyEnvelope
			// 
			this.comboBox_Fusing_HeavyEnvelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HeavyEnvelope, "comboBox_Fusing_HeavyEnvelope");
			this.comboBox_Fusing_HeavyEnvelope.Name = "comboBox_Fusing_HeavyEnvelope";
			this.comboBox_Fusing_HeavyEnvelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyEnvelope_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HeavyEnvelope
			// 
			this.comboBox_Transfer_HeavyEnvelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HeavyEnvelope, "comboBox_Transfer_HeavyEnvelope");
			this.comboBox_Transfer_HeavyEnvelope.Name = "comboBox_Transfer_HeavyEnvelope";
			this.comboBox_Transfer_HeavyEnvelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyEnvelope_SelectedIndexChanged);
			// 
			// comboBox_Toner_HeavyEnvelope
			// 
			this.comboBox_Toner_HeavyEnvelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HeavyEnvelope, "comboBox_Toner_HeavyEnvelope");
			this.comboBox_Toner_HeavyEnvelope.Name = "comboBox_Toner_HeavyEnvelope";
			this.comboBox_Toner_HeavyEnvelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyEnvelope_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HeavyEnvelope
			// 
			this.comboBox_DuplexTransfer_HeavyEnvelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HeavyEnvelope, "comboBox_DuplexTransfer_HeavyEnvelope");
			this.comboBox_DuplexTransfer_HeavyEnvelope.Name = "comboBox_DuplexTransfer_HeavyEnvelope";
			this.comboBox_DuplexTransfer_HeavyEnvelope.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyEnvelope_SelectedIndexChanged);
			// 
			// panel_MediaType_Rough
			// 
			resources.ApplyResources(this.panel_MediaType_Rough, "panel_MediaType_Rough");
			this.panel_MediaType_Rough.Controls.Add(this.label_Rough);
			this.panel_MediaType_Rough.Controls.Add(this.comboBox_Fusing_Rough);
			this.panel_MediaType_Rough.Controls.Add(this.comboBox_Transfer_Rough);
			this.panel_MediaType_Rough.Controls.Add(this.comboBox_Toner_Rough);
			this.panel_MediaType_Rough.Controls.Add(this.comboBox_DuplexTransfer_Rough);
			this.panel_MediaType_Rough.Name = "panel_MediaType_Rough";
			// 
			// label_Rough
			// 
			resources.ApplyResources(this.label_Rough, "label_Rough");
			this.label_Rough.Name = "label_Rough";
			// 
			// comboBox_Fusing_Rough
			// 
			this.comboBox_Fusing_Rough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Rough, "comboBox_Fusing_Rough");
			this.comboBox_Fusing_Rough.Name = "comboBox_Fusing_Rough";
			this.comboBox_Fusing_Rough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Rough_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Rough
			// 
			this.comboBox_Transfer_Rough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Rough, "comboBox_Transfer_Rough");
			this.comboBox_Transfer_Rough.Name = "comboBox_Transfer_Rough";
			this.comboBox_Transfer_Rough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Rough_SelectedIndexChanged);
			// 
			// comboBox_Toner_Rough
			// 
			this.comboBox_Toner_Rough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Rough, "comboBox_Toner_Rough");
			this.comboBox_Toner_Rough.Name = "comboBox_Toner_Rough";
			this.comboBox_Toner_Rough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Rough_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Rough
			// 
			this.comboBox_DuplexTransfer_Rough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Rough, "comboBox_DuplexTransfer_Rough");
			this.comboBox_DuplexTransfer_Rough.Name = "comboBox_DuplexTransfer_Rough";
			this.comboBox_DuplexTransfer_Rough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Rough_SelectedIndexChanged);
			// 
			// panel_MediaType_HeavyRough
			// 
			resources.ApplyResources(this.panel_MediaType_HeavyRough, "panel_MediaType_HeavyRough");
			this.panel_MediaType_HeavyRough.Controls.Add(this.label_HeavyRough);
			this.panel_MediaType_HeavyRough.Controls.Add(this.comboBox_Fusing_HeavyRough);
			this.panel_MediaType_HeavyRough.Controls.Add(this.comboBox_Transfer_HeavyRough);
			this.panel_MediaType_HeavyRough.Controls.Add(this.comboBox_Toner_HeavyRough);
			this.panel_MediaType_HeavyRough.Controls.Add(this.comboBox_DuplexTransfer_HeavyRough);
			this.panel_MediaType_HeavyRough.Name = "panel_MediaType_HeavyRough";
			// 
			// label_HeavyRough
			// 
			resources.ApplyResources(this.label_HeavyRough, "label_HeavyRough");
			this.label_HeavyRough.Name = "label_HeavyRough";
			// 
			// comboBox_Fusing_HeavyRough
			// 
			this.comboBox_Fusing_HeavyRough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HeavyRough, "comboBox_Fusing_HeavyRough");
			this.comboBox_Fusing_HeavyRough.Name = "comboBox_Fusing_HeavyRough";
			this.comboBox_Fusing_HeavyRough.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyRough_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HeavyRough
			// 
			this.comboBox_Transfer_HeavyRough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HeavyRough, "comboBox_Transfer_HeavyRough");
			this.comboBox_Transfer_HeavyRough.Name = "comboBox_Transfer_HeavyRough";
			this.comboBox_Transfer_HeavyRough.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyRough_SelectedIndexChanged);
			// 
			// comboBox_Toner_HeavyRough
			// 
			this.comboBox_Toner_HeavyRough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HeavyRough, "comboBox_Toner_HeavyRough");
			this.comboBox_Toner_HeavyRough.Name = "comboBox_Toner_HeavyRough";
			this.comboBox_Toner_HeavyRough.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyRough_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HeavyRough
			// 
			this.comboBox_DuplexTransfer_HeavyRough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HeavyRough, "comboBox_DuplexTransfer_HeavyRough");
			this.comboBox_DuplexTransfer_HeavyRough.Name = "comboBox_DuplexTransfer_HeavyRough";
			this.comboBox_DuplexTransfer_HeavyRough.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeavyRough_SelectedIndexChanged);
			// 
			// panel_MediaType_Bond
			// 
			resources.ApplyResources(this.panel_MediaType_Bond, "panel_MediaType_Bond");
			this.panel_MediaType_Bond.Controls.Add(this.label_Bond);
			this.panel_MediaType_Bond.Controls.Add(this.comboBox_Fusing_Bond);
			this.panel_MediaType_Bond.Controls.Add(this.comboBox_Transfer_Bond);
			this.panel_MediaType_Bond.Controls.Add(this.comboBox_Toner_Bond);
			this.panel_MediaType_Bond.Controls.Add(this.comboBox_DuplexTransfer_Bond);
			this.panel_MediaType_Bond.Name = "panel_MediaType_Bond";
			// 
			// label_Bond
			// 
			resources.ApplyResources(this.label_Bond, "label_Bond");
			this.label_Bond.Name = "label_Bond";
			// 
			// comboBox_Fusing_Bond
			// 
			this.comboBox_Fusing_Bond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Bond, "comboBox_Fusing_Bond");
			this.comboBox_Fusing_Bond.Name = "comboBox_Fusing_Bond";
			this.comboBox_Fusing_Bond.SelectedIndexChanged += new System.EventHandler(this.comboBox_Bond_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Bond
			// 
			this.comboBox_Transfer_Bond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Bond, "comboBox_Transfer_Bond");
			this.comboBox_Transfer_Bond.Name = "comboBox_Transfer_Bond";
			this.comboBox_Transfer_Bond.SelectedIndexChanged += new System.EventHandler(this.comboBox_Bond_SelectedIndexChanged);
			// 
			// comboBox_Toner_Bond
			// 
			this.comboBox_Toner_Bond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Bond, "comboBox_Toner_Bond");
			this.comboBox_Toner_Bond.Name = "comboBox_Toner_Bond";
			this.comboBox_Toner_Bond.SelectedIndexChanged += new System.EventHandler(this.comboBox_Bond_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Bond
			// 
			this.comboBox_DuplexTransfer_Bond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Bond, "comboBox_DuplexTransfer_Bond");
			this.comboBox_DuplexTransfer_Bond.Name = "comboBox_DuplexTransfer_Bond";
			this.comboBox_DuplexTransfer_Bond.SelectedIndexChanged += new System.EventHandler(this.comboBox_Bond_SelectedIndexChanged);
			// 
			// panel_MediaType_Recycled
			// 
			resources.ApplyResources(this.panel_MediaType_Recycled, "panel_MediaType_Recycled");
			this.panel_MediaType_Recycled.Controls.Add(this.label_Recycled);
			this.panel_MediaType_Recycled.Controls.Add(this.comboBox_Fusing_Recycled);
			this.panel_MediaType_Recycled.Controls.Add(this.comboBox_Transfer_Recycled);
			this.panel_MediaType_Recycled.Controls.Add(this.comboBox_Toner_Recycled);
			this.panel_MediaType_Recycled.Controls.Add(this.comboBox_DuplexTransfer_Recycled);
			this.panel_MediaType_Recycled.Name = "panel_MediaType_Recycled";
			// 
			// label_Recycled
			// 
			resources.ApplyResources(this.label_Recycled, "label_Recycled");
			this.label_Recycled.Name = "label_Recycled";
			// 
			// comboBox_Fusing_Recycled
			// 
			this.comboBox_Fusing_Recycled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Recycled, "comboBox_Fusing_Recycled");
			this.comboBox_Fusing_Recycled.Name = "comboBox_Fusing_Recycled";
			this.comboBox_Fusing_Recycled.SelectedIndexChanged += new System.EventHandler(this.comboBox_Recycled_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Recycled
			// 
			this.comboBox_Transfer_Recycled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Recycled, "comboBox_Transfer_Recycled");
			this.comboBox_Transfer_Recycled.Name = "comboBox_Transfer_Recycled";
			this.comboBox_Transfer_Recycled.SelectedIndexChanged += new System.EventHandler(this.comboBox_Recycled_SelectedIndexChanged);
			// 
			// comboBox_Toner_Recycled
			// 
			this.comboBox_Toner_Recycled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Recycled, "comboBox_Toner_Recycled");
			this.comboBox_Toner_Recycled.Name = "comboBox_Toner_Recycled";
			this.comboBox_Toner_Recycled.SelectedIndexChanged += new System.EventHandler(this.comboBox_Recycled_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Recycled
			// 
			this.comboBox_DuplexTransfer_Recycled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Recycled, "comboBox_DuplexTransfer_Recycled");
			this.comboBox_DuplexTransfer_Recycled.Name = "comboBox_DuplexTransfer_Recycled";
			this.comboBox_DuplexTransfer_Recycled.SelectedIndexChanged += new System.EventHandler(this.comboBox_Recycled_SelectedIndexChanged);
			// 
			// panel_MediaType_Tough
			// 
			resources.ApplyResources(this.panel_MediaType_Tough, "panel_MediaType_Tough");
			this.panel_MediaType_Tough.Controls.Add(this.label_Tough);
			this.panel_MediaType_Tough.Controls.Add(this.comboBox_Fusing_Tough);
			this.panel_MediaType_Tough.Controls.Add(this.comboBox_Transfer_Tough);
			this.panel_MediaType_Tough.Controls.Add(this.comboBox_Toner_Tough);
			this.panel_MediaType_Tough.Controls.Add(this.comboBox_DuplexTransfer_Tough);
			this.panel_MediaType_Tough.Name = "panel_MediaType_Tough";
			// 
			// label_Tough
			// 
			resources.ApplyResources(this.label_Tough, "label_Tough");
			this.label_Tough.Name = "label_Tough";
			// 
			// comboBox_Fusing_Tough
			// 
			this.comboBox_Fusing_Tough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Tough, "comboBox_Fusing_Tough");
			this.comboBox_Fusing_Tough.Name = "comboBox_Fusing_Tough";
			this.comboBox_Fusing_Tough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tough_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Tough
			// 
			this.comboBox_Transfer_Tough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Tough, "comboBox_Transfer_Tough");
			this.comboBox_Transfer_Tough.Name = "comboBox_Transfer_Tough";
			this.comboBox_Transfer_Tough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tough_SelectedIndexChanged);
			// 
			// comboBox_Toner_Tough
			// 
			this.comboBox_Toner_Tough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Tough, "comboBox_Toner_Tough");
			this.comboBox_Toner_Tough.Name = "comboBox_Toner_Tough";
			this.comboBox_Toner_Tough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tough_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Tough
			// 
			this.comboBox_DuplexTransfer_Tough.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Tough, "comboBox_DuplexTransfer_Tough");
			this.comboBox_DuplexTransfer_Tough.Name = "comboBox_DuplexTransfer_Tough";
			this.comboBox_DuplexTransfer_Tough.SelectedIndexChanged += new System.EventHandler(this.comboBox_Tough_SelectedIndexChanged);
			// 
			// panel_MediaType_Transparency
			// 
			resources.ApplyResources(this.panel_MediaType_Transparency, "panel_MediaType_Transparency");
			this.panel_MediaType_Transparency.Controls.Add(this.label_Transparency);
			this.panel_MediaType_Transparency.Controls.Add(this.comboBox_Fusing_Transparency);
			this.panel_MediaType_Transparency.Controls.Add(this.comboBox_Transfer_Transparency);
			this.panel_MediaType_Transparency.Controls.Add(this.comboBox_Toner_Transparency);
			this.panel_MediaType_Transparency.Controls.Add(this.comboBox_DuplexTransfer_Transparency);
			this.panel_MediaType_Transparency.Name = "panel_MediaType_Transparency";
			// 
			// label_Transparency
			// 
			resources.ApplyResources(this.label_Transparency, "label_Transparency");
			this.label_Transparency.Name = "label_Transparency";
			// 
			// comboBox_Fusing_Transparency
			// 
			this.comboBox_Fusing_Transparency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_Transparency, "comboBox_Fusing_Transparency");
			this.comboBox_Fusing_Transparency.Name = "comboBox_Fusing_Transparency";
			this.comboBox_Fusing_Transparency.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transparency_SelectedIndexChanged);
			// 
			// comboBox_Transfer_Transparency
			// 
			this.comboBox_Transfer_Transparency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_Transparency, "comboBox_Transfer_Transparency");
			this.comboBox_Transfer_Transparency.Name = "comboBox_Transfer_Transparency";
			this.comboBox_Transfer_Transparency.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transparency_SelectedIndexChanged);
			// 
			// comboBox_Toner_Transparency
			// 
			this.comboBox_Toner_Transparency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_Transparency, "comboBox_Toner_Transparency");
			this.comboBox_Toner_Transparency.Name = "comboBox_Toner_Transparency";
			this.comboBox_Toner_Transparency.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transparency_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_Transparency
			// 
			this.comboBox_DuplexTransfer_Transparency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_Transparency, "comboBox_DuplexTransfer_Transparency");
			this.comboBox_DuplexTransfer_Transparency.Name = "comboBox_DuplexTransfer_Transparency";
			this.comboBox_DuplexTransfer_Transparency.SelectedIndexChanged += new System.EventHandler(this.comboBox_Transparency_SelectedIndexChanged);
			// 
			// panel_MediaType_HPmatte90
			// 
			resources.ApplyResources(this.panel_MediaType_HPmatte90, "panel_MediaType_HPmatte90");
			this.panel_MediaType_HPmatte90.Controls.Add(this.label_HPmatte90);
			this.panel_MediaType_HPmatte90.Controls.Add(this.comboBox_Fusing_HPmatte90);
			this.panel_MediaType_HPmatte90.Controls.Add(this.comboBox_Transfer_HPmatte90);
			this.panel_MediaType_HPmatte90.Controls.Add(this.comboBox_Toner_HPmatte90);
			this.panel_MediaType_HPmatte90.Controls.Add(this.comboBox_DuplexTransfer_HPmatte90);
			this.panel_MediaType_HPmatte90.Name = "panel_MediaType_HPmatte90";
			// 
			// label_HPmatte90
			// 
			resources.ApplyResources(this.label_HPmatte90, "label_HPmatte90");
			this.label_HPmatte90.Name = "label_HPmatte90";
			// 
			// comboBox_Fusing_HPmatte90
			// 
			this.comboBox_Fusing_HPmatte90.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPmatte90, "comboBox_Fusing_HPmatte90");
			this.comboBox_Fusing_HPmatte90.Name = "comboBox_Fusing_HPmatte90";
			this.comboBox_Fusing_HPmatte90.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte90_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPmatte90
			// 
			this.comboBox_Transfer_HPmatte90.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPmatte90, "comboBox_Transfer_HPmatte90");
			this.comboBox_Transfer_HPmatte90.Name = "comboBox_Transfer_HPmatte90";
			this.comboBox_Transfer_HPmatte90.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte90_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPmatte90
			// 
			this.comboBox_Toner_HPmatte90.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPmatte90, "comboBox_Toner_HPmatte90");
			this.comboBox_Toner_HPmatte90.Name = "comboBox_Toner_HPmatte90";
			this.comboBox_Toner_HPmatte90.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte90_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPmatte90
			// 
			this.comboBox_DuplexTransfer_HPmatte90.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPmatte90, "comboBox_DuplexTransfer_HPmatte90");
			this.comboBox_DuplexTransfer_HPmatte90.Name = "comboBox_DuplexTransfer_HPmatte90";
			this.comboBox_DuplexTransfer_HPmatte90.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte90_SelectedIndexChanged);
			// 
			// panel_MediaType_HPmatte105
			// 
			resources.ApplyResources(this.panel_MediaType_HPmatte105, "panel_MediaType_HPmatte105");
			this.panel_MediaType_HPmatte105.Controls.Add(this.label_HPmatte105);
			this.panel_MediaType_HPmatte105.Controls.Add(this.comboBox_Fusing_HPmatte105);
			this.panel_MediaType_HPmatte105.Controls.Add(this.comboBox_Transfer_HPmatte105);
			this.panel_MediaType_HPmatte105.Controls.Add(this.comboBox_Toner_HPmatte105);
			this.panel_MediaType_HPmatte105.Controls.Add(this.comboBox_DuplexTransfer_HPmatte105);
			this.panel_MediaType_HPmatte105.Name = "panel_MediaType_HPmatte105";
			// 
			// label_HPmatte105
			// 
			resources.ApplyResources(this.label_HPmatte105, "label_HPmatte105");
			this.label_HPmatte105.Name = "label_HPmatte105";
			// 
			// comboBox_Fusing_HPmatte105
			// 
			this.comboBox_Fusing_HPmatte105.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPmatte105, "comboBox_Fusing_HPmatte105");
			this.comboBox_Fusing_HPmatte105.Name = "comboBox_Fusing_HPmatte105";
			this.comboBox_Fusing_HPmatte105.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte105_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPmatte105
			// 
			this.comboBox_Transfer_HPmatte105.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPmatte105, "comboBox_Transfer_HPmatte105");
			this.comboBox_Transfer_HPmatte105.Name = "comboBox_Transfer_HPmatte105";
			this.comboBox_Transfer_HPmatte105.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte105_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPmatte105
			// 
			this.comboBox_Toner_HPmatte105.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPmatte105, "comboBox_Toner_HPmatte105");
			this.comboBox_Toner_HPmatte105.Name = "comboBox_Toner_HPmatte105";
			this.comboBox_Toner_HPmatte105.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte105_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPmatte105
			// 
			this.comboBox_DuplexTransfer_HPmatte105.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPmatte105, "comboBox_DuplexTransfer_HPmatte105");
			this.comboBox_DuplexTransfer_HPmatte105.Name = "comboBox_DuplexTransfer_HPmatte105";
			this.comboBox_DuplexTransfer_HPmatte105.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte105_SelectedIndexChanged);
			// 
			// panel_MediaType_HPmatte120
			// 
			resources.ApplyResources(this.panel_MediaType_HPmatte120, "panel_MediaType_HPmatte120");
			this.panel_MediaType_HPmatte120.Controls.Add(this.label_HPmatte120);
			this.panel_MediaType_HPmatte120.Controls.Add(this.comboBox_Fusing_HPmatte120);
			this.panel_MediaType_HPmatte120.Controls.Add(this.comboBox_Transfer_HPmatte120);
			this.panel_MediaType_HPmatte120.Controls.Add(this.comboBox_Toner_HPmatte120);
			this.panel_MediaType_HPmatte120.Controls.Add(this.comboBox_DuplexTransfer_HPmatte120);
			this.panel_MediaType_HPmatte120.Name = "panel_MediaType_HPmatte120";
			// 
			// label_HPmatte120
			// 
			resources.ApplyResources(this.label_HPmatte120, "label_HPmatte120");
			this.label_HPmatte120.Name = "label_HPmatte120";
			// 
			// comboBox_Fusing_HPmatte120
			// 
			this.comboBox_Fusing_HPmatte120.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPmatte120, "comboBox_Fusing_HPmatte120");
			this.comboBox_Fusing_HPmatte120.Name = "comboBox_Fusing_HPmatte120";
			this.comboBox_Fusing_HPmatte120.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte120_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPmatte120
			// 
			this.comboBox_Transfer_HPmatte120.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPmatte120, "comboBox_Transfer_HPmatte120");
			this.comboBox_Transfer_HPmatte120.Name = "comboBox_Transfer_HPmatte120";
			this.comboBox_Transfer_HPmatte120.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte120_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPmatte120
			// 
			this.comboBox_Toner_HPmatte120.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPmatte120, "comboBox_Toner_HPmatte120");
			this.comboBox_Toner_HPmatte120.Name = "comboBox_Toner_HPmatte120";
			this.comboBox_Toner_HPmatte120.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte120_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPmatte120
			// 
			this.comboBox_DuplexTransfer_HPmatte120.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPmatte120, "comboBox_DuplexTransfer_HPmatte120");
			this.comboBox_DuplexTransfer_HPmatte120.Name = "comboBox_DuplexTransfer_HPmatte120";
			this.comboBox_DuplexTransfer_HPmatte120.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte120_SelectedIndexChanged);
			// 
			// panel_MediaType_HPmatte160
			// 
			resources.ApplyResources(this.panel_MediaType_HPmatte160, "panel_MediaType_HPmatte160");
			this.panel_MediaType_HPmatte160.Controls.Add(this.label_HPmatte160);
			this.panel_MediaType_HPmatte160.Controls.Add(this.comboBox_Fusing_HPmatte160);
			this.panel_MediaType_HPmatte160.Controls.Add(this.comboBox_Transfer_HPmatte160);
			this.panel_MediaType_HPmatte160.Controls.Add(this.comboBox_Toner_HPmatte160);
			this.panel_MediaType_HPmatte160.Controls.Add(this.comboBox_DuplexTransfer_HPmatte160);
			this.panel_MediaType_HPmatte160.Name = "panel_MediaType_HPmatte160";
			// 
			// label_HPmatte160
			// 
			resources.ApplyResources(this.label_HPmatte160, "label_HPmatte160");
			this.label_HPmatte160.Name = "label_HPmatte160";
			// 
			// comboBox_Fusing_HPmatte160
			// 
			this.comboBox_Fusing_HPmatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPmatte160, "comboBox_Fusing_HPmatte160");
			this.comboBox_Fusing_HPmatte160.Name = "comboBox_Fusing_HPmatte160";
			this.comboBox_Fusing_HPmatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte160_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPmatte160
			// 
			this.comboBox_Transfer_HPmatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPmatte160, "comboBox_Transfer_HPmatte160");
			this.comboBox_Transfer_HPmatte160.Name = "comboBox_Transfer_HPmatte160";
			this.comboBox_Transfer_HPmatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte160_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPmatte160
			// 
			this.comboBox_Toner_HPmatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPmatte160, "comboBox_Toner_HPmatte160");
			this.comboBox_Toner_HPmatte160.Name = "comboBox_Toner_HPmatte160";
			this.comboBox_Toner_HPmatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte160_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPmatte160
			// 
			this.comboBox_DuplexTransfer_HPmatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPmatte160, "comboBox_DuplexTransfer_HPmatte160");
			this.comboBox_DuplexTransfer_HPmatte160.Name = "comboBox_DuplexTransfer_HPmatte160";
			this.comboBox_DuplexTransfer_HPmatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte160_SelectedIndexChanged);
			// 
			// panel_MediaType_HPsupermatte160
			// 
			resources.ApplyResources(this.panel_MediaType_HPsupermatte160, "panel_MediaType_HPsupermatte160");
			this.panel_MediaType_HPsupermatte160.Controls.Add(this.label_HPsupermatte160);
			this.panel_MediaType_HPsupermatte160.Controls.Add(this.comboBox_Fusing_HPsupermatte160);
			this.panel_MediaType_HPsupermatte160.Controls.Add(this.comboBox_Transfer_HPsupermatte160);
			this.panel_MediaType_HPsupermatte160.Controls.Add(this.comboBox_Toner_HPsupermatte160);
			this.panel_MediaType_HPsupermatte160.Controls.Add(this.comboBox_DuplexTransfer_HPsupermatte160);
			this.panel_MediaType_HPsupermatte160.Name = "panel_MediaType_HPsupermatte160";
			// 
			// label_HPsupermatte160
			// 
			resources.ApplyResources(this.label_HPsupermatte160, "label_HPsupermatte160");
			this.label_HPsupermatte160.Name = "label_HPsupermatte160";
			// 
			// comboBox_Fusing_HPsupermatte160
			// 
			this.comboBox_Fusing_HPsupermatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPsupermatte160, "comboBox_Fusing_HPsupermatte160");
			this.comboBox_Fusing_HPsupermatte160.Name = "comboBox_Fusing_HPsupermatte160";
			this.comboBox_Fusing_HPsupermatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsupermatte160_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPsupermatte160
			// 
			this.comboBox_Transfer_HPsupermatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPsupermatte160, "comboBox_Transfer_HPsupermatte160");
			this.comboBox_Transfer_HPsupermatte160.Name = "comboBox_Transfer_HPsupermatte160";
			this.comboBox_Transfer_HPsupermatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsupermatte160_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPsupermatte160
			// 
			this.comboBox_Toner_HPsupermatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPsupermatte160, "comboBox_Toner_HPsupermatte160");
			this.comboBox_Toner_HPsupermatte160.Name = "comboBox_Toner_HPsupermatte160";
			this.comboBox_Toner_HPsupermatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsupermatte160_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPsupermatte160
			// 
			this.comboBox_DuplexTransfer_HPsupermatte160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPsupermatte160, "comboBox_DuplexTransfer_HPsupermatte160");
			this.comboBox_DuplexTransfer_HPsupermatte160.Name = "comboBox_DuplexTransfer_HPsupermatte160";
			this.comboBox_DuplexTransfer_HPsupermatte160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsupermatte160_SelectedIndexChanged);
			// 
			// panel_MediaType_HPmatte200
			// 
			resources.ApplyResources(this.panel_MediaType_HPmatte200, "panel_MediaType_HPmatte200");
			this.panel_MediaType_HPmatte200.Controls.Add(this.label_HPmatte200);
			this.panel_MediaType_HPmatte200.Controls.Add(this.comboBox_Fusing_HPmatte200);
			this.panel_MediaType_HPmatte200.Controls.Add(this.comboBox_Transfer_HPmatte200);
			this.panel_MediaType_HPmatte200.Controls.Add(this.comboBox_Toner_HPmatte200);
			this.panel_MediaType_HPmatte200.Controls.Add(this.comboBox_DuplexTransfer_HPmatte200);
			this.panel_MediaType_HPmatte200.Name = "panel_MediaType_HPmatte200";
			// 
			// label_HPmatte200
			// 
			resources.ApplyResources(this.label_HPmatte200, "label_HPmatte200");
			this.label_HPmatte200.Name = "label_HPmatte200";
			// 
			// comboBox_Fusing_HPmatte200
			// 
			this.comboBox_Fusing_HPmatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPmatte200, "comboBox_Fusing_HPmatte200");
			this.comboBox_Fusing_HPmatte200.Name = "comboBox_Fusing_HPmatte200";
			this.comboBox_Fusing_HPmatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte200_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPmatte200
			// 
			this.comboBox_Transfer_HPmatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPmatte200, "comboBox_Transfer_HPmatte200");
			this.comboBox_Transfer_HPmatte200.Name = "comboBox_Transfer_HPmatte200";
			this.comboBox_Transfer_HPmatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte200_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPmatte200
			// 
			this.comboBox_Toner_HPmatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPmatte200, "comboBox_Toner_HPmatte200");
			this.comboBox_Toner_HPmatte200.Name = "comboBox_Toner_HPmatte200";
			this.comboBox_Toner_HPmatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte200_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPmatte200
			// 
			this.comboBox_DuplexTransfer_HPmatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPmatte200, "comboBox_DuplexTransfer_HPmatte200");
			this.comboBox_DuplexTransfer_HPmatte200.Name = "comboBox_DuplexTransfer_HPmatte200";
			this.comboBox_DuplexTransfer_HPmatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPmatte200_SelectedIndexChanged);
			// 
			// panel_MediaType_HPphotomatte200
			// 
			resources.ApplyResources(this.panel_MediaType_HPphotomatte200, "panel_MediaType_HPphotomatte200");
			this.panel_MediaType_HPphotomatte200.Controls.Add(this.label_HPphotomatte200);
			this.panel_MediaType_HPphotomatte200.Controls.Add(this.comboBox_Fusing_HPphotomatte200);
			this.panel_MediaType_HPphotomatte200.Controls.Add(this.comboBox_Transfer_HPphotomatte200);
			this.panel_MediaType_HPphotomatte200.Controls.Add(this.comboBox_Toner_HPphotomatte200);
			this.panel_MediaType_HPphotomatte200.Controls.Add(this.comboBox_DuplexTransfer_HPphotomatte200);
			this.panel_MediaType_HPphotomatte200.Name = "panel_MediaType_HPphotomatte200";
			// 
			// label_HPphotomatte200
			// 
			resources.ApplyResources(this.label_HPphotomatte200, "label_HPphotomatte200");
			this.label_HPphotomatte200.Name = "label_HPphotomatte200";
			// 
			// comboBox_Fusing_HPphotomatte200
			// 
			this.comboBox_Fusing_HPphotomatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPphotomatte200, "comboBox_Fusing_HPphotomatte200");
			this.comboBox_Fusing_HPphotomatte200.Name = "comboBox_Fusing_HPphotomatte200";
			this.comboBox_Fusing_HPphotomatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphotomatte200_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPphotomatte200
			// 
			this.comboBox_Transfer_HPphotomatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPphotomatte200, "comboBox_Transfer_HPphotomatte200");
			this.comboBox_Transfer_HPphotomatte200.Name = "comboBox_Transfer_HPphotomatte200";
			this.comboBox_Transfer_HPphotomatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphotomatte200_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPphotomatte200
			// 
			this.comboBox_Toner_HPphotomatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPphotomatte200, "comboBox_Toner_HPphotomatte200");
			this.comboBox_Toner_HPphotomatte200.Name = "comboBox_Toner_HPphotomatte200";
			this.comboBox_Toner_HPphotomatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphotomatte200_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPphotomatte200
			// 
			this.comboBox_DuplexTransfer_HPphotomatte200.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPphotomatte200, "comboBox_DuplexTransfer_HPphotomatte200");
			this.comboBox_DuplexTransfer_HPphotomatte200.Name = "comboBox_DuplexTransfer_HPphotomatte200";
			this.comboBox_DuplexTransfer_HPphotomatte200.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphotomatte200_SelectedIndexChanged);
			// 
			// panel_MediaType_HPglossy130
			// 
			resources.ApplyResources(this.panel_MediaType_HPglossy130, "panel_MediaType_HPglossy130");
			this.panel_MediaType_HPglossy130.Controls.Add(this.label_HPglossy130);
			this.panel_MediaType_HPglossy130.Controls.Add(this.comboBox_Fusing_HPglossy130);
			this.panel_MediaType_HPglossy130.Controls.Add(this.comboBox_Transfer_HPglossy130);
			this.panel_MediaType_HPglossy130.Controls.Add(this.comboBox_Toner_HPglossy130);
			this.panel_MediaType_HPglossy130.Controls.Add(this.comboBox_DuplexTransfer_HPglossy130);
			this.panel_MediaType_HPglossy130.Name = "panel_MediaType_HPglossy130";
			// 
			// label_HPglossy130
			// 
			resources.ApplyResources(this.label_HPglossy130, "label_HPglossy130");
			this.label_HPglossy130.Name = "label_HPglossy130";
			// 
			// comboBox_Fusing_HPglossy130
			// 
			this.comboBox_Fusing_HPglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPglossy130, "comboBox_Fusing_HPglossy130");
			this.comboBox_Fusing_HPglossy130.Name = "comboBox_Fusing_HPglossy130";
			this.comboBox_Fusing_HPglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy130_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPglossy130
			// 
			this.comboBox_Transfer_HPglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPglossy130, "comboBox_Transfer_HPglossy130");
			this.comboBox_Transfer_HPglossy130.Name = "comboBox_Transfer_HPglossy130";
			this.comboBox_Transfer_HPglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy130_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPglossy130
			// 
			this.comboBox_Toner_HPglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPglossy130, "comboBox_Toner_HPglossy130");
			this.comboBox_Toner_HPglossy130.Name = "comboBox_Toner_HPglossy130";
			this.comboBox_Toner_HPglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy130_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPglossy130
			// 
			this.comboBox_DuplexTransfer_HPglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPglossy130, "comboBox_DuplexTransfer_HPglossy130");
			this.comboBox_DuplexTransfer_HPglossy130.Name = "comboBox_DuplexTransfer_HPglossy130";
			this.comboBox_DuplexTransfer_HPglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy130_SelectedIndexChanged);
			// 
			// panel_MediaType_HPprofglossy130
			// 
			resources.ApplyResources(this.panel_MediaType_HPprofglossy130, "panel_MediaType_HPprofglossy130");
			this.panel_MediaType_HPprofglossy130.Controls.Add(this.label_HPprofglossy130);
			this.panel_MediaType_HPprofglossy130.Controls.Add(this.comboBox_Fusing_HPprofglossy130);
			this.panel_MediaType_HPprofglossy130.Controls.Add(this.comboBox_Transfer_HPprofglossy130);
			this.panel_MediaType_HPprofglossy130.Controls.Add(this.comboBox_Toner_HPprofglossy130);
			this.panel_MediaType_HPprofglossy130.Controls.Add(this.comboBox_DuplexTransfer_HPprofglossy130);
			this.panel_MediaType_HPprofglossy130.Name = "panel_MediaType_HPprofglossy130";
			// 
			// label_HPprofglossy130
			// 
			resources.ApplyResources(this.label_HPprofglossy130, "label_HPprofglossy130");
			this.label_HPprofglossy130.Name = "label_HPprofglossy130";
			// 
			// comboBox_Fusing_HPprofglossy130
			// 
			this.comboBox_Fusing_HPprofglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPprofglossy130, "comboBox_Fusing_HPprofglossy130");
			this.comboBox_Fusing_HPprofglossy130.Name = "comboBox_Fusing_HPprofglossy130";
			this.comboBox_Fusing_HPprofglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPprofglossy130_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPprofglossy130
			// 
			this.comboBox_Transfer_HPprofglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPprofglossy130, "comboBox_Transfer_HPprofglossy130");
			this.comboBox_Transfer_HPprofglossy130.Name = "comboBox_Transfer_HPprofglossy130";
			this.comboBox_Transfer_HPprofglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPprofglossy130_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPprofglossy130
			// 
			this.comboBox_Toner_HPprofglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPprofglossy130, "comboBox_Toner_HPprofglossy130");
			this.comboBox_Toner_HPprofglossy130.Name = "comboBox_Toner_HPprofglossy130";
			this.comboBox_Toner_HPprofglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPprofglossy130_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPprofglossy130
			// 
			this.comboBox_DuplexTransfer_HPprofglossy130.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPprofglossy130, "comboBox_DuplexTransfer_HPprofglossy130");
			this.comboBox_DuplexTransfer_HPprofglossy130.Name = "comboBox_DuplexTransfer_HPprofglossy130";
			this.comboBox_DuplexTransfer_HPprofglossy130.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPprofglossy130_SelectedIndexChanged);
			// 
			// panel_MediaType_HPglossy160
			// 
			resources.ApplyResources(this.panel_MediaType_HPglossy160, "panel_MediaType_HPglossy160");
			this.panel_MediaType_HPglossy160.Controls.Add(this.label_HPglossy160);
			this.panel_MediaType_HPglossy160.Controls.Add(this.comboBox_Fusing_HPglossy160);
			this.panel_MediaType_HPglossy160.Controls.Add(this.comboBox_Transfer_HPglossy160);
			this.panel_MediaType_HPglossy160.Controls.Add(this.comboBox_Toner_HPglossy160);
			this.panel_MediaType_HPglossy160.Controls.Add(this.comboBox_DuplexTransfer_HPglossy160);
			this.panel_MediaType_HPglossy160.Name = "panel_MediaType_HPglossy160";
			// 
			// label_HPglossy160
			// 
			resources.ApplyResources(this.label_HPglossy160, "label_HPglossy160");
			this.label_HPglossy160.Name = "label_HPglossy160";
			// 
			// comboBox_Fusing_HPglossy160
			// 
			this.comboBox_Fusing_HPglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPglossy160, "comboBox_Fusing_HPglossy160");
			this.comboBox_Fusing_HPglossy160.Name = "comboBox_Fusing_HPglossy160";
			this.comboBox_Fusing_HPglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy160_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPglossy160
			// 
			this.comboBox_Transfer_HPglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPglossy160, "comboBox_Transfer_HPglossy160");
			this.comboBox_Transfer_HPglossy160.Name = "comboBox_Transfer_HPglossy160";
			this.comboBox_Transfer_HPglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy160_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPglossy160
			// 
			this.comboBox_Toner_HPglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPglossy160, "comboBox_Toner_HPglossy160");
			this.comboBox_Toner_HPglossy160.Name = "comboBox_Toner_HPglossy160";
			this.comboBox_Toner_HPglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy160_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPglossy160
			// 
			this.comboBox_DuplexTransfer_HPglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPglossy160, "comboBox_DuplexTransfer_HPglossy160");
			this.comboBox_DuplexTransfer_HPglossy160.Name = "comboBox_DuplexTransfer_HPglossy160";
			this.comboBox_DuplexTransfer_HPglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy160_SelectedIndexChanged);
			// 
			// panel_MediaType_HPsuperglossy160
			// 
			resources.ApplyResources(this.panel_MediaType_HPsuperglossy160, "panel_MediaType_HPsuperglossy160");
			this.panel_MediaType_HPsuperglossy160.Controls.Add(this.label_HPsuperglossy160);
			this.panel_MediaType_HPsuperglossy160.Controls.Add(this.comboBox_Fusing_HPsuperglossy160);
			this.panel_MediaType_HPsuperglossy160.Controls.Add(this.comboBox_Transfer_HPsuperglossy160);
			this.panel_MediaType_HPsuperglossy160.Controls.Add(this.comboBox_Toner_HPsuperglossy160);
			this.panel_MediaType_HPsuperglossy160.Controls.Add(this.comboBox_DuplexTransfer_HPsuperglossy160);
			this.panel_MediaType_HPsuperglossy160.Name = "panel_MediaType_HPsuperglossy160";
			// 
			// label_HPsuperglossy160
			// 
			resources.ApplyResources(this.label_HPsuperglossy160, "label_HPsuperglossy160");
			this.label_HPsuperglossy160.Name = "label_HPsuperglossy160";
			// 
			// comboBox_Fusing_HPsuperglossy160
			// 
			this.comboBox_Fusing_HPsuperglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPsuperglossy160, "comboBox_Fusing_HPsuperglossy160");
			this.comboBox_Fusing_HPsuperglossy160.Name = "comboBox_Fusing_HPsuperglossy160";
			this.comboBox_Fusing_HPsuperglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsuperglossy160_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPsuperglossy160
			// 
			this.comboBox_Transfer_HPsuperglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPsuperglossy160, "comboBox_Transfer_HPsuperglossy160");
			this.comboBox_Transfer_HPsuperglossy160.Name = "comboBox_Transfer_HPsuperglossy160";
			this.comboBox_Transfer_HPsuperglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsuperglossy160_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPsuperglossy160
			// 
			this.comboBox_Toner_HPsuperglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPsuperglossy160, "comboBox_Toner_HPsuperglossy160");
			this.comboBox_Toner_HPsuperglossy160.Name = "comboBox_Toner_HPsuperglossy160";
			this.comboBox_Toner_HPsuperglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsuperglossy160_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPsuperglossy160
			// 
			this.comboBox_DuplexTransfer_HPsuperglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPsuperglossy160, "comboBox_DuplexTransfer_HPsuperglossy160");
			this.comboBox_DuplexTransfer_HPsuperglossy160.Name = "comboBox_DuplexTransfer_HPsuperglossy160";
			this.comboBox_DuplexTransfer_HPsuperglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPsuperglossy160_SelectedIndexChanged);
			// 
			// panel_MediaType_HPtriglossy160
			// 
			resources.ApplyResources(this.panel_MediaType_HPtriglossy160, "panel_MediaType_HPtriglossy160");
			this.panel_MediaType_HPtriglossy160.Controls.Add(this.label_HPtriglossy160);
			this.panel_MediaType_HPtriglossy160.Controls.Add(this.comboBox_Fusing_HPtriglossy160);
			this.panel_MediaType_HPtriglossy160.Controls.Add(this.comboBox_Transfer_HPtriglossy160);
			this.panel_MediaType_HPtriglossy160.Controls.Add(this.comboBox_Toner_HPtriglossy160);
			this.panel_MediaType_HPtriglossy160.Controls.Add(this.comboBox_DuplexTransfer_HPtriglossy160);
			this.panel_MediaType_HPtriglossy160.Name = "panel_MediaType_HPtriglossy160";
			// 
			// label_HPtriglossy160
			// 
			resources.ApplyResources(this.label_HPtriglossy160, "label_HPtriglossy160");
			this.label_HPtriglossy160.Name = "label_HPtriglossy160";
			// 
			// comboBox_Fusing_HPtriglossy160
			// 
			this.comboBox_Fusing_HPtriglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPtriglossy160, "comboBox_Fusing_HPtriglossy160");
			this.comboBox_Fusing_HPtriglossy160.Name = "comboBox_Fusing_HPtriglossy160";
			this.comboBox_Fusing_HPtriglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPtriglossy160_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPtriglossy160
			// 
			this.comboBox_Transfer_HPtriglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPtriglossy160, "comboBox_Transfer_HPtriglossy160");
			this.comboBox_Transfer_HPtriglossy160.Name = "comboBox_Transfer_HPtriglossy160";
			this.comboBox_Transfer_HPtriglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPtriglossy160_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPtriglossy160
			// 
			this.comboBox_Toner_HPtriglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPtriglossy160, "comboBox_Toner_HPtriglossy160");
			this.comboBox_Toner_HPtriglossy160.Name = "comboBox_Toner_HPtriglossy160";
			this.comboBox_Toner_HPtriglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPtriglossy160_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPtriglossy160
			// 
			this.comboBox_DuplexTransfer_HPtriglossy160.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPtriglossy160, "comboBox_DuplexTransfer_HPtriglossy160");
			this.comboBox_DuplexTransfer_HPtriglossy160.Name = "comboBox_DuplexTransfer_HPtriglossy160";
			this.comboBox_DuplexTransfer_HPtriglossy160.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPtriglossy160_SelectedIndexChanged);
			// 
			// panel_MediaType_HPglossy220
			// 
			resources.ApplyResources(this.panel_MediaType_HPglossy220, "panel_MediaType_HPglossy220");
			this.panel_MediaType_HPglossy220.Controls.Add(this.label_HPglossy220);
			this.panel_MediaType_HPglossy220.Controls.Add(this.comboBox_Fusing_HPglossy220);
			this.panel_MediaType_HPglossy220.Controls.Add(this.comboBox_Transfer_HPglossy220);
			this.panel_MediaType_HPglossy220.Controls.Add(this.comboBox_Toner_HPglossy220);
			this.panel_MediaType_HPglossy220.Controls.Add(this.comboBox_DuplexTransfer_HPglossy220);
			this.panel_MediaType_HPglossy220.Name = "panel_MediaType_HPglossy220";
			// 
			// label_HPglossy220
			// 
			resources.ApplyResources(this.label_HPglossy220, "label_HPglossy220");
			this.label_HPglossy220.Name = "label_HPglossy220";
			// 
			// comboBox_Fusing_HPglossy220
			// 
			this.comboBox_Fusing_HPglossy220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPglossy220, "comboBox_Fusing_HPglossy220");
			this.comboBox_Fusing_HPglossy220.Name = "comboBox_Fusing_HPglossy220";
			this.comboBox_Fusing_HPglossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy220_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPglossy220
			// 
			this.comboBox_Transfer_HPglossy220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPglossy220, "comboBox_Transfer_HPglossy220");
			this.comboBox_Transfer_HPglossy220.Name = "comboBox_Transfer_HPglossy220";
			this.comboBox_Transfer_HPglossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy220_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPglossy220
			// 
			this.comboBox_Toner_HPglossy220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPglossy220, "comboBox_Toner_HPglossy220");
			this.comboBox_Toner_HPglossy220.Name = "comboBox_Toner_HPglossy220";
			this.comboBox_Toner_HPglossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy220_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPglossy220
			// 
			this.comboBox_DuplexTransfer_HPglossy220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPglossy220, "comboBox_DuplexTransfer_HPglossy220");
			this.comboBox_DuplexTransfer_HPglossy220.Name = "comboBox_DuplexTransfer_HPglossy220";
			this.comboBox_DuplexTransfer_HPglossy220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPglossy220_SelectedIndexChanged);
			// 
			// panel_MediaType_HPphoto220
			// 
			resources.ApplyResources(this.panel_MediaType_HPphoto220, "panel_MediaType_HPphoto220");
			this.panel_MediaType_HPphoto220.Controls.Add(this.label_HPphoto220);
			this.panel_MediaType_HPphoto220.Controls.Add(this.comboBox_Fusing_HPphoto220);
			this.panel_MediaType_HPphoto220.Controls.Add(this.comboBox_Transfer_HPphoto220);
			this.panel_MediaType_HPphoto220.Controls.Add(this.comboBox_Toner_HPphoto220);
			this.panel_MediaType_HPphoto220.Controls.Add(this.comboBox_DuplexTransfer_HPphoto220);
			this.panel_MediaType_HPphoto220.Name = "panel_MediaType_HPphoto220";
			// 
			// label_HPphoto220
			// 
			resources.ApplyResources(this.label_HPphoto220, "label_HPphoto220");
			this.label_HPphoto220.Name = "label_HPphoto220";
			// 
			// comboBox_Fusing_HPphoto220
			// 
			this.comboBox_Fusing_HPphoto220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Fusing_HPphoto220, "comboBox_Fusing_HPphoto220");
			this.comboBox_Fusing_HPphoto220.Name = "comboBox_Fusing_HPphoto220";
			this.comboBox_Fusing_HPphoto220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphoto220_SelectedIndexChanged);
			// 
			// comboBox_Transfer_HPphoto220
			// 
			this.comboBox_Transfer_HPphoto220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Transfer_HPphoto220, "comboBox_Transfer_HPphoto220");
			this.comboBox_Transfer_HPphoto220.Name = "comboBox_Transfer_HPphoto220";
			this.comboBox_Transfer_HPphoto220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphoto220_SelectedIndexChanged);
			// 
			// comboBox_Toner_HPphoto220
			// 
			this.comboBox_Toner_HPphoto220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Toner_HPphoto220, "comboBox_Toner_HPphoto220");
			this.comboBox_Toner_HPphoto220.Name = "comboBox_Toner_HPphoto220";
			this.comboBox_Toner_HPphoto220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphoto220_SelectedIndexChanged);
			// 
			// comboBox_DuplexTransfer_HPphoto220
			// 
			this.comboBox_DuplexTransfer_HPphoto220.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_DuplexTransfer_HPphoto220, "comboBox_DuplexTransfer_HPphoto220");
			this.comboBox_DuplexTransfer_HPphoto220.Name = "comboBox_DuplexTransfer_HPphoto220";
			this.comboBox_DuplexTransfer_HPphoto220.SelectedIndexChanged += new System.EventHandler(this.comboBox_HPphoto220_SelectedIndexChanged);
			// 
			// panel_Apply
			// 
			resources.ApplyResources(this.panel_Apply, "panel_Apply");
			this.panel_Apply.Controls.Add(this.checkBox_Restore_Modes);
			this.panel_Apply.Controls.Add(this.btnApply);
			this.panel_Apply.Name = "panel_Apply";
			// 
			// checkBox_Restore_Modes
			// 
			resources.ApplyResources(this.checkBox_Restore_Modes, "checkBox_Restore_Modes");
			this.checkBox_Restore_Modes.Name = "checkBox_Restore_Modes";
			this.checkBox_Restore_Modes.CheckedChanged += new System.EventHandler(this.checkBox_Restore_Modes_CheckedChanged);
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printForm;
			// 
			// printForm
			// 
			this.printForm.BodyContainer = this.mainPanel;
			// 
			// PrintModesControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.panel_Apply);
			this.Name = "PrintModesControl";
			this.panel_MediaType_Plain.ResumeLayout(false);
			this.panel_MediaType_Light.ResumeLayout(false);
			this.panel_MediaType_Intermediate.ResumeLayout(false);
			this.panel_MediaType_MidWeight.ResumeLayout(false);
			this.panel_MediaType_Heavy.ResumeLayout(false);
			this.panel_MediaType_ExtraHeavy.ResumeLayout(false);
			this.panel_MediaType_MidWeightGlossy.ResumeLayout(false);
			this.panel_MediaType_HeavyGlossy.ResumeLayout(false);
			this.panel_MediaType_ExtraHeavyGlossy.ResumeLayout(false);
			this.panel_MediaType_CardGlossy.ResumeLayout(false);
			this.panel_MediaType_Letterhead.ResumeLayout(false);
			this.panel_MediaType_Preprinted.ResumeLayout(false);
			this.panel_MediaType_Prepunched.ResumeLayout(false);
			this.panel_MediaType_Colored.ResumeLayout(false);
			this.panel_MediaType_Labels.ResumeLayout(false);
			this.panel_MediaType_Envelope.ResumeLayout(false);
			this.panel_MediaType_HeavyEnvelope.ResumeLayout(false);
			this.panel_MediaType_Rough.ResumeLayout(false);
			this.panel_MediaType_HeavyRough.ResumeLayout(false);
			this.panel_MediaType_Bond.ResumeLayout(false);
			this.panel_MediaType_Recycled.ResumeLayout(false);
			this.panel_MediaType_Tough.ResumeLayout(false);
			this.panel_MediaType_Transparency.ResumeLayout(false);
			this.panel_MediaType_HPmatte90.ResumeLayout(false);
			this.panel_MediaType_HPmatte105.ResumeLayout(false);
			this.panel_MediaType_HPmatte120.ResumeLayout(false);
			this.panel_MediaType_HPmatte160.ResumeLayout(false);
			this.panel_MediaType_HPsupermatte160.ResumeLayout(false);
			this.panel_MediaType_HPmatte200.ResumeLayout(false);
			this.panel_MediaType_HPphotomatte200.ResumeLayout(false);
			this.panel_MediaType_HPglossy130.ResumeLayout(false);
			this.panel_MediaType_HPprofglossy130.ResumeLayout(false);
			this.panel_MediaType_HPglossy160.ResumeLayout(false);
			this.panel_MediaType_HPsuperglossy160.ResumeLayout(false);
			this.panel_MediaType_HPtriglossy160.ResumeLayout(false);
			this.panel_MediaType_HPglossy220.ResumeLayout(false);
			this.panel_MediaType_HPphoto220.ResumeLayout(false);
			this.panel_MediaType_Content.ResumeLayout(false);
			this.panel_Header.ResumeLayout(false);
			this.mainPanel.ResumeLayout(false);
			this.panel_Apply.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
