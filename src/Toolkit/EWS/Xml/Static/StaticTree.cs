/*
 * Declares the XmlSerializer shape of the device's static tree. A StaticTree root holds feature
 * flags, nested setting blocks whose leaves are DataDefinitions carrying range and length
 * attributes, and one support-list object per choice setting. A code read on another page, such as
 * the print quality page's Resolution, corresponds to the field in the matching list that holds
 * the same value with its Specified flag true. Every field maps to an element or attribute of the
 * same name, so the names must match the device's XML exactly.
 */
namespace Toolkit.EWS.Xml.Static
{
	using System.Xml.Serialization;

	/// <summary>
	/// What the device offers: its functions, the range and length of its settings, and the
	/// "*Support" lists. A support list is a class whose public fields are named after the entries
	/// of the device string map; each value is the device's code for that entry, and an entry the
	/// device leaves out of its XML keeps its Specified flag false and is not offered.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class StaticTree
	{
		/// <summary>
		/// The color, fax and scan flags can be told absent through their Specified flags, but
		/// CopyFunctionality and PhotoCardFunctionality cannot. For those two, a missing element
		/// reads as false, the same as a device reporting false.
		/// </summary>
		public bool ColorFunctionality;
		[XmlIgnore] public bool ColorFunctionalitySpecified;
		public bool FaxFunctionality;
		[XmlIgnore] public bool FaxFunctionalitySpecified;
		public bool ScanFunctionality;
		[XmlIgnore] public bool ScanFunctionalitySpecified;
		public bool CopyFunctionality;
		public bool PhotoCardFunctionality;

		/// <summary>
		/// These three blocks are null when their elements are absent, and each nested level below
		/// them can be null too. A path such as SystemSettings.SystemSetup.SleepTimeout therefore
		/// needs a null check at every step.
		/// </summary>
		public StaticTreeStatus Status;
		public StaticTreeSystemSettings SystemSettings;
		public StaticTreeFaxSettings FaxSettings;

		/// <summary>
		/// Each support list is null when its element is absent. A list that is present but has no
		/// entries offers nothing.
		/// </summary>
		public DeviceStatusList DeviceStatusSupport;
		public InstalledPersonalitiesList InstalledPersonalitiesSupport;
		public DIMMTypeList DIMM1_TypeSupport;
		public ResolutionList ResolutionSupport;
		/// <summary>
		/// Three fields share ResolutionList: the resolution choices and the maximum mono and color
		/// resolutions. Each is read from its own element, so the same entry name can hold a
		/// different code or flag in each.
		/// </summary>
		public ResolutionList MaxPrintResolutionSupport;
		public ResolutionList MaxColorPrintResolutionSupport;
		public DeviceLanguageList DeviceLanguageSupport;
		public DeviceLocationList DeviceLocationSupport;
		public JamRecoveryList JamRecoverySupport;
		public PaperSizeList DefaultPaperSizeSupport;
		/// <summary>
		/// The default and each tray have separate size and type lists, so a size offered for one
		/// tray need not be offered for another.
		/// </summary>
		public PaperSizeList Tray1SizeSupport;
		public PaperSizeList Tray2SizeSupport;
		public PaperSizeList Tray3SizeSupport;
		public PaperTypeList DefaultPaperTypeSupport;
		public PaperTypeList Tray1TypeSupport;
		public PaperTypeList Tray2TypeSupport;
		public PaperTypeList Tray3TypeSupport;
		public PaperTypeModeList PaperTypeModeSupport;
		public DuplexBindList DuplexBindSupport;
		public PaperOutActionList PaperOutActionSupport;
		public CalibrateTimerList CalibrateTimerSupport;
		public CalibratePowerOnList CalibratePowerOnSupport;
		public CourierList CourierSupport;
		public OrientationList OrientationSupport;
		public SymbolSetList SymbolSetSupport;
		public PhotoImageSizeList PhotoImageSizeSupport;
		public PhotoOutputColorList PhotoOutputColorSupport;
		public CopyQualityList CopyQualitySupport;
		public ReduceEnlargeList DeviceReduceEnlargeSupport;
		public FaxResolutionList FaxResolutionSupport;
		public FaxGlassPageSizeList FaxGlassPageSizeSupport;
		public DialModeList DialModeSupport;
		public AnswerModeList AnswerModeSupport;
		public AnswerRingPatternList AnswerRingPatternSupport;
		/// <summary>
		/// LineMonitorVolumeSupport and OtherVolumesSupport share VolumeList but are read from
		/// different elements, so their entries are independent.
		/// </summary>
		public VolumeList LineMonitorVolumeSupport;
		public VolumeList OtherVolumesSupport;
		public FaxCallReportList FaxCallReportSupport;
		public T30TraceOptionsList T30TraceOptionsSupport;
		public FaxSessionTypeList FaxSessionTypeSupport;
		public FaxResultCodeList FaxResultCodeSupport;
		public FaxUploadStateList FaxUploadStateSupport;
	}

	/// <summary>
	/// Range and length of one setting, read from the attributes of its element, for example
	/// &lt;SleepTimeout dataRangeBegin="1" dataRangeEnd="240"/&gt;.
	/// </summary>
	public class DataDefinitions
	{
		/// <summary>
		/// Range bounds are decimal, so fractional limits read exactly, and each bound has a
		/// Specified flag set when the attribute is present. Tracing the SleepTimeout example gives
		/// begin 1 and end 240, both flags true, and dataLength 0.
		/// </summary>
		[XmlAttribute] public decimal dataRangeBegin;
		[XmlIgnore] public bool dataRangeBeginSpecified;
		[XmlAttribute] public decimal dataRangeEnd;
		[XmlIgnore] public bool dataRangeEndSpecified;
		/// <summary>
		/// dataLength has no Specified flag, so a missing attribute reads as 0 and cannot be told
		/// from a declared length of 0.
		/// </summary>
		[XmlAttribute] public int dataLength;
	}

	/// <summary>
	/// The device pages the device serves; a page it lacks is left out and stays null.
	/// </summary>
	public class StaticTreeStatus
	{
		public StaticPage DeviceStatusPage;
		public StaticPage SuppliesStatusPage;
		public StaticConfigurationPage ConfigurationPage;
	}

	/// <summary>
	/// StaticPage has no fields, so only whether its element is present is kept; anything inside
	/// the element is skipped.
	/// </summary>
	public class StaticPage
	{
	}

	public class StaticConfigurationPage
	{
		/// <summary>
		/// Only the BlackPrintDensity range is modelled here. It shares its name with the
		/// BlackPrintDensity values of the configuration and print quality pages.
		/// </summary>
		public StaticPrintSettings PrintSettings;
	}

	public class StaticPrintSettings
	{
		public DataDefinitions BlackPrintDensity;
	}

	public class StaticTreeSystemSettings
	{
		public StaticPaperHandling PaperHandling;
		public StaticSystemSetup SystemSetup;
	}

	public class StaticPaperHandling
	{
		/// <summary>
		/// PaperOutTime's range is read here, while the configuration page's PaperOutTime value is
		/// an sbyte, limited to -128 to 127.
		/// </summary>
		public DataDefinitions PaperOutTime;
	}

	public class StaticSystemSetup
	{
		public DataDefinitions SleepTimeout;
		public DataDefinitions ConnectionTimeout;
		public DataDefinitions CartridgeLowThreshold;
	}

	public class StaticTreeFaxSettings
	{
		public StaticFaxPhoneBook FaxPhoneBook;
		public StaticFaxTasks FaxTasks;
	}

	public class StaticFaxPhoneBook
	{
		/// <summary>
		/// MaximumPhoneBookEntries is a short with no Specified flag, so a missing element reads as
		/// 0 entries.
		/// </summary>
		public short MaximumPhoneBookEntries;
		public StaticSpeedDials SpeedDials;
	}

	public class StaticSpeedDials
	{
		/// <summary>
		/// This field is a single object, not a collection. Its Name and FaxNumber fields are
		/// DataDefinitions, so it describes the limits of an entry rather than holding entries.
		/// </summary>
		public StaticSpeedDialEntry SpeedDialEntry;
	}

	public class StaticSpeedDialEntry
	{
		public DataDefinitions Name;
		public DataDefinitions FaxNumber;
	}

	public class StaticFaxTasks
	{
		public StaticFaxForwarding FaxForwarding;
	}

	public class StaticFaxForwarding
	{
		public DataDefinitions FaxForwardNumber;
	}

	/// <summary>
	/// Status codes of the device status page, one field per message; the field name is the
	/// message's resource key.
	/// </summary>
	public class DeviceStatusList
	{
		/// <summary>
		/// Status codes are int, unlike the sbyte and short codes of the other lists, so they can
		/// go beyond 127.
		/// </summary>
		public int Ready;
		[XmlIgnore] public bool ReadySpecified;
		public int Printing;
		[XmlIgnore] public bool PrintingSpecified;
		public int PowerSave;
		[XmlIgnore] public bool PowerSaveSpecified;
		public int Calibrating;
		[XmlIgnore] public bool CalibratingSpecified;
		public int Cancelling;
		[XmlIgnore] public bool CancellingSpecified;
		public int PaperJam;
		[XmlIgnore] public bool PaperJamSpecified;
		public int PaperOut;
		[XmlIgnore] public bool PaperOutSpecified;
		public int DoorOpen;
		[XmlIgnore] public bool DoorOpenSpecified;
		public int ManualFeed;
		[XmlIgnore] public bool ManualFeedSpecified;
		public int TonerLow;
		[XmlIgnore] public bool TonerLowSpecified;
		public int TonerOut;
		[XmlIgnore] public bool TonerOutSpecified;
		public int FaxSending;
		[XmlIgnore] public bool FaxSendingSpecified;
		public int FaxReceiving;
		[XmlIgnore] public bool FaxReceivingSpecified;
	}

	public class InstalledPersonalitiesList
	{
		public sbyte PCL;
		[XmlIgnore] public bool PCLSpecified;
		public sbyte PCL5c;
		[XmlIgnore] public bool PCL5cSpecified;
		public sbyte PCLXL;
		[XmlIgnore] public bool PCLXLSpecified;
		public sbyte PS;
		[XmlIgnore] public bool PSSpecified;
	}

	public class DIMMTypeList
	{
		public sbyte DIMM_Font;
		[XmlIgnore] public bool DIMM_FontSpecified;
		public sbyte DIMM_Flash;
		[XmlIgnore] public bool DIMM_FlashSpecified;
		public sbyte DIMM_ROM;
		[XmlIgnore] public bool DIMM_ROMSpecified;
		public sbyte DIMM_SDRAM;
		[XmlIgnore] public bool DIMM_SDRAMSpecified;
	}

	public class ResolutionList
	{
		/// <summary>
		/// Names such as Resolution_600 are element names. The digits are only part of the name and
		/// are not read as a number.
		/// </summary>
		public sbyte Resolution_600;
		[XmlIgnore] public bool Resolution_600Specified;
		public sbyte Resolution_1200;
		[XmlIgnore] public bool Resolution_1200Specified;
		public sbyte Resolution_2400;
		[XmlIgnore] public bool Resolution_2400Specified;
	}

	public class DeviceLanguageList
	{
		public sbyte English;
		[XmlIgnore] public bool EnglishSpecified;
		public sbyte French;
		[XmlIgnore] public bool FrenchSpecified;
		public sbyte German;
		[XmlIgnore] public bool GermanSpecified;
		public sbyte Italian;
		[XmlIgnore] public bool ItalianSpecified;
		public sbyte Spanish;
		[XmlIgnore] public bool SpanishSpecified;
	}

	public class DeviceLocationList
	{
		public sbyte Location_America;
		[XmlIgnore] public bool Location_AmericaSpecified;
		public sbyte Location_Europe;
		[XmlIgnore] public bool Location_EuropeSpecified;
		public sbyte Location_Asia;
		[XmlIgnore] public bool Location_AsiaSpecified;
	}

	public class JamRecoveryList
	{
		/// <summary>
		/// The configuration page's JamRecovery value is an sbyte like these codes, and matches one
		/// of them when the device reports it.
		/// </summary>
		public sbyte JamRecovery_Auto;
		[XmlIgnore] public bool JamRecovery_AutoSpecified;
		public sbyte JamRecovery_Off;
		[XmlIgnore] public bool JamRecovery_OffSpecified;
		public sbyte JamRecovery_On;
		[XmlIgnore] public bool JamRecovery_OnSpecified;
	}

	public class PaperSizeList
	{
		public sbyte LetterPaper;
		[XmlIgnore] public bool LetterPaperSpecified;
		public sbyte LegalPaper;
		[XmlIgnore] public bool LegalPaperSpecified;
		public sbyte ExecutivePaper;
		[XmlIgnore] public bool ExecutivePaperSpecified;
		public sbyte A4Paper;
		[XmlIgnore] public bool A4PaperSpecified;
		public sbyte A5Paper;
		[XmlIgnore] public bool A5PaperSpecified;
		public sbyte B5Paper;
		[XmlIgnore] public bool B5PaperSpecified;
		public sbyte Envelope10;
		[XmlIgnore] public bool Envelope10Specified;
		public sbyte EnvelopeDL;
		[XmlIgnore] public bool EnvelopeDLSpecified;
	}

	/// <summary>
	/// AnyType has no counterpart among the configuration page's per-paper-type fields. Several
	/// paper kinds there, such as Rough or Letterhead, have no entry here to choose for a tray.
	/// </summary>
	public class PaperTypeList
	{
		public sbyte AnyType;
		[XmlIgnore] public bool AnyTypeSpecified;
		public sbyte PlainPaper;
		[XmlIgnore] public bool PlainPaperSpecified;
		public sbyte LightPaper;
		[XmlIgnore] public bool LightPaperSpecified;
		public sbyte HeavyPaper;
		[XmlIgnore] public bool HeavyPaperSpecified;
		public sbyte BondPaper;
		[XmlIgnore] public bool BondPaperSpecified;
		public sbyte RecycledPaper;
		[XmlIgnore] public bool RecycledPaperSpecified;
		public sbyte LabelsPaper;
		[XmlIgnore] public bool LabelsPaperSpecified;
		public sbyte TransparencyPaper;
		[XmlIgnore] public bool TransparencyPaperSpecified;
		public sbyte EnvelopePaper;
		[XmlIgnore] public bool EnvelopePaperSpecified;
	}

	/// <summary>
	/// Print modes a paper type can be given; short codes, as the paper type page reads them back.
	/// </summary>
	public class PaperTypeModeList
	{
		/// <summary>
		/// These are short, like the per-paper-type fields of the configuration page's paper
		/// settings. An sbyte field could not hold codes above 127.
		/// </summary>
		public short LightMode;
		[XmlIgnore] public bool LightModeSpecified;
		public short NormalMode;
		[XmlIgnore] public bool NormalModeSpecified;
		public short HeavyMode;
		[XmlIgnore] public bool HeavyModeSpecified;
		public short ExtraHeavyMode;
		[XmlIgnore] public bool ExtraHeavyModeSpecified;
		public short RoughMode;
		[XmlIgnore] public bool RoughModeSpecified;
		public short TransparencyMode;
		[XmlIgnore] public bool TransparencyModeSpecified;
		public short EnvelopeMode;
		[XmlIgnore] public bool EnvelopeModeSpecified;
	}

	public class DuplexBindList
	{
		public sbyte LongEdge;
		[XmlIgnore] public bool LongEdgeSpecified;
		public sbyte ShortEdge;
		[XmlIgnore] public bool ShortEdgeSpecified;
	}

	public class PaperOutActionList
	{
		public sbyte PaperOut_Cancel;
		[XmlIgnore] public bool PaperOut_CancelSpecified;
		public sbyte PaperOut_Override;
		[XmlIgnore] public bool PaperOut_OverrideSpecified;
	}

	public class CalibrateTimerList
	{
		/// <summary>
		/// Calibration codes are short, as are PrintQuality's Calibration.CalibrateTimer and
		/// CalibratePowerOn. Those have no Specified flags and read 0 when absent.
		/// </summary>
		public short CalibrateTimer_Off;
		[XmlIgnore] public bool CalibrateTimer_OffSpecified;
		public short CalibrateTimer_12Hours;
		[XmlIgnore] public bool CalibrateTimer_12HoursSpecified;
		public short CalibrateTimer_24Hours;
		[XmlIgnore] public bool CalibrateTimer_24HoursSpecified;
		public short CalibrateTimer_48Hours;
		[XmlIgnore] public bool CalibrateTimer_48HoursSpecified;
	}

	public class CalibratePowerOnList
	{
		public short CalibratePowerOn_Never;
		[XmlIgnore] public bool CalibratePowerOn_NeverSpecified;
		public short CalibratePowerOn_Quick;
		[XmlIgnore] public bool CalibratePowerOn_QuickSpecified;
		public short CalibratePowerOn_Full;
		[XmlIgnore] public bool CalibratePowerOn_FullSpecified;
	}

	public class CourierList
	{
		public sbyte Courier_Regular;
		[XmlIgnore] public bool Courier_RegularSpecified;
		public sbyte Courier_Dark;
		[XmlIgnore] public bool Courier_DarkSpecified;
	}

	public class OrientationList
	{
		public sbyte Portrait;
		[XmlIgnore] public bool PortraitSpecified;
		public sbyte Landscape;
		[XmlIgnore] public bool LandscapeSpecified;
	}

	public class SymbolSetList
	{
		/// <summary>
		/// Prefixes such as SymbolSet_ or Courier_ are part of each entry's element name. Which
		/// setting a list belongs to comes from the StaticTree field that holds it, not from the
		/// prefix.
		/// </summary>
		public sbyte SymbolSet_PC8;
		[XmlIgnore] public bool SymbolSet_PC8Specified;
		public sbyte SymbolSet_Roman8;
		[XmlIgnore] public bool SymbolSet_Roman8Specified;
		public sbyte SymbolSet_ISOLatin1;
		[XmlIgnore] public bool SymbolSet_ISOLatin1Specified;
	}

	public class PhotoImageSizeList
	{
		public sbyte PhotoSize_4x6;
		[XmlIgnore] public bool PhotoSize_4x6Specified;
		public sbyte PhotoSize_5x7;
		[XmlIgnore] public bool PhotoSize_5x7Specified;
	}

	public class PhotoOutputColorList
	{
		public sbyte PhotoOutput_Color;
		[XmlIgnore] public bool PhotoOutput_ColorSpecified;
		public sbyte PhotoOutput_Mono;
		[XmlIgnore] public bool PhotoOutput_MonoSpecified;
	}

	public class CopyQualityList
	{
		public sbyte CopyQuality_Draft;
		[XmlIgnore] public bool CopyQuality_DraftSpecified;
		public sbyte CopyQuality_Text;
		[XmlIgnore] public bool CopyQuality_TextSpecified;
		public sbyte CopyQuality_Photo;
		[XmlIgnore] public bool CopyQuality_PhotoSpecified;
	}

	public class ReduceEnlargeList
	{
		public sbyte ReduceEnlarge_Original;
		[XmlIgnore] public bool ReduceEnlarge_OriginalSpecified;
		public sbyte ReduceEnlarge_LegalToLetter;
		[XmlIgnore] public bool ReduceEnlarge_LegalToLetterSpecified;
		public sbyte ReduceEnlarge_A4ToLetter;
		[XmlIgnore] public bool ReduceEnlarge_A4ToLetterSpecified;
		public sbyte ReduceEnlarge_Custom;
		[XmlIgnore] public bool ReduceEnlarge_CustomSpecified;
	}

	public class FaxResolutionList
	{
		public sbyte FaxResolution_Standard;
		[XmlIgnore] public bool FaxResolution_StandardSpecified;
		public sbyte FaxResolution_Fine;
		[XmlIgnore] public bool FaxResolution_FineSpecified;
		public sbyte FaxResolution_SuperFine;
		[XmlIgnore] public bool FaxResolution_SuperFineSpecified;
		public sbyte FaxResolution_Photo;
		[XmlIgnore] public bool FaxResolution_PhotoSpecified;
	}

	public class FaxGlassPageSizeList
	{
		public sbyte FaxGlass_Letter;
		[XmlIgnore] public bool FaxGlass_LetterSpecified;
		public sbyte FaxGlass_A4;
		[XmlIgnore] public bool FaxGlass_A4Specified;
	}

	public class DialModeList
	{
		public sbyte DialMode_Tone;
		[XmlIgnore] public bool DialMode_ToneSpecified;
		public sbyte DialMode_Pulse;
		[XmlIgnore] public bool DialMode_PulseSpecified;
	}

	public class AnswerModeList
	{
		public sbyte AnswerMode_Automatic;
		[XmlIgnore] public bool AnswerMode_AutomaticSpecified;
		public sbyte AnswerMode_Manual;
		[XmlIgnore] public bool AnswerMode_ManualSpecified;
		public sbyte AnswerMode_TAM;
		[XmlIgnore] public bool AnswerMode_TAMSpecified;
	}

	public class AnswerRingPatternList
	{
		public sbyte RingPattern_All;
		[XmlIgnore] public bool RingPattern_AllSpecified;
		public sbyte RingPattern_Single;
		[XmlIgnore] public bool RingPattern_SingleSpecified;
		public sbyte RingPattern_Double;
		[XmlIgnore] public bool RingPattern_DoubleSpecified;
	}

	public class VolumeList
	{
		public sbyte Volume_Off;
		[XmlIgnore] public bool Volume_OffSpecified;
		public sbyte Volume_Soft;
		[XmlIgnore] public bool Volume_SoftSpecified;
		public sbyte Volume_Loud;
		[XmlIgnore] public bool Volume_LoudSpecified;
	}

	public class FaxCallReportList
	{
		public sbyte CallReport_Never;
		[XmlIgnore] public bool CallReport_NeverSpecified;
		public sbyte CallReport_OnError;
		[XmlIgnore] public bool CallReport_OnErrorSpecified;
		public sbyte CallReport_Always;
		[XmlIgnore] public bool CallReport_AlwaysSpecified;
	}

	public class T30TraceOptionsList
	{
		public sbyte T30_Never;
		[XmlIgnore] public bool T30_NeverSpecified;
		public sbyte T30_OnError;
		[XmlIgnore] public bool T30_OnErrorSpecified;
		public sbyte T30_Always;
		[XmlIgnore] public bool T30_AlwaysSpecified;
	}

	/// <summary>
	/// Fax log entry types; the field names are the type strings the fax logs keep.
	/// </summary>
	public class FaxSessionTypeList
	{
		/// <summary>
		/// Only two session types are modelled. A fax log type string that is neither Send nor
		/// Receive has no field here.
		/// </summary>
		public sbyte Send;
		[XmlIgnore] public bool SendSpecified;
		public sbyte Receive;
		[XmlIgnore] public bool ReceiveSpecified;
	}

	public class FaxResultCodeList
	{
		public sbyte OK;
		[XmlIgnore] public bool OKSpecified;
		public sbyte Busy;
		[XmlIgnore] public bool BusySpecified;
		public sbyte NoAnswer;
		[XmlIgnore] public bool NoAnswerSpecified;
		public sbyte NoDialTone;
		[XmlIgnore] public bool NoDialToneSpecified;
		public sbyte CommunicationError;
		[XmlIgnore] public bool CommunicationErrorSpecified;
		public sbyte PartialFaxDetected;
		[XmlIgnore] public bool PartialFaxDetectedSpecified;
		public sbyte NoFaxDetected;
		[XmlIgnore] public bool NoFaxDetectedSpecified;
		public sbyte StorageFull;
		[XmlIgnore] public bool StorageFullSpecified;
		public sbyte Blacklist;
		[XmlIgnore] public bool BlacklistSpecified;
		public sbyte Stop;
		[XmlIgnore] public bool StopSpecified;
	}

	public class FaxUploadStateList
	{
		/// <summary>
		/// Unlike the other support lists, FaxUploadStateList has no Specified flags. A missing
		/// Inactive or Active element reads as 0, so two absent entries both look like code 0.
		/// </summary>
		public sbyte Inactive;
		public sbyte Active;
	}
}
