/*
 * Declares the XmlSerializer shapes for two device pages: ProductInformation read on its own, and
 * ConfigurationPage. ConfigurationPage's root fields are one block class per section of the
 * report, reusing ProductInformation as its first block. Nested blocks, such as the DIMM entry,
 * the PCL5e, PCL5c and PostScript parts of the print settings and the fax redial options, are
 * further levels of the same element tree. Most settings are numeric codes, and nothing in these
 * types maps them to text.
 */
namespace Toolkit.EWS.Xml.Static
{
	using System.Xml.Serialization;

	/// <summary>
	/// The device's identity. Read alone as the ProductInformation page, and as the first block of
	/// the configuration page.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class ProductInformation
	{
		/// <summary>
		/// String fields have no Specified flag. An absent element leaves them null, while an empty
		/// element gives an empty string, so callers must handle both.
		/// </summary>
		public string ProductName;
		public string FormatterNumber;
		public string ProductSerialNumber;
		public string ServiceID;
		public string FirmwareDatecode;
		public string TelecomVersion;
		public string ControllerNumber;
		/// <summary>
		/// MaxPrintResolution has no Specified flag, so a missing element reads as 0.
		/// MaxColorPrintResolution can be told absent because its flag stays false.
		/// </summary>
		public sbyte MaxPrintResolution;
		public sbyte MaxColorPrintResolution;
		[XmlIgnore] public bool MaxColorPrintResolutionSpecified;
		/// <summary>
		/// For bool elements XmlSerializer accepts the xsd:boolean forms true, false, 1 and 0.
		/// Without the element both the flag and the bool stay false, so read the flag before
		/// treating false as a reported value.
		/// </summary>
		public bool ADFInstalled;
		[XmlIgnore] public bool ADFInstalledSpecified;
		public bool IsDerivative;
		[XmlIgnore] public bool IsDerivativeSpecified;
	}

	/// <summary>
	/// The device configuration report. A block the device does not have is left out and stays
	/// null; a value it does not have keeps its Specified flag false.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class ConfigurationPage
	{
		/// <summary>
		/// Inside ConfigurationPage this block is an ordinary child element named
		/// ProductInformation. The XmlRoot on its class applies only when it is read as a document
		/// root.
		/// </summary>
		public ProductInformation ProductInformation;
		public ConfigurationProductSettings ProductSettings;
		public ConfigurationMemory Memory;
		public ConfigurationInstalledPersonalitiesAndOptions InstalledPersonalitiesAndOptions;
		public ConfigurationPageCounts PageCounts;
		public ConfigurationPaperSettings PaperSettings;
		public ConfigurationPrintSettings PrintSettings;
		public ConfigurationPhotoCardSettings PhotoCardSettings;
		public ConfigurationCopyOptions CopyOptions;
		public ConfigurationFaxOptions FaxOptions;
	}

	public class ConfigurationProductSettings
	{
		public string DeviceDescription;
		public string AssetNumber;
		public string CompanyName;
		public string ContactPerson;
		public sbyte DeviceLanguage;
		[XmlIgnore] public bool DeviceLanguageSpecified;
		public sbyte DeviceLocation;
		[XmlIgnore] public bool DeviceLocationSpecified;
	}

	public class ConfigurationMemory
	{
		/// <summary>
		/// Memory sizes are ints with no Specified flag. The block is null when absent, but inside
		/// a present block a missing size reads as 0.
		/// </summary>
		public int TotalMemory;
		public int AvailableMemory;
	}

	public class ConfigurationInstalledPersonalitiesAndOptions
	{
		/// <summary>
		/// Only one DIMM slot is modelled. An element for any other slot matches no field here, and
		/// XmlSerializer skips it.
		/// </summary>
		public ConfigurationDIMM DIMM1;
	}

	public class ConfigurationDIMM
	{
		/// <summary>
		/// Sizes are short, so a value above 32767 fails to read; the type fields are sbyte codes.
		/// The DIMM1_ prefix is part of each element name.
		/// </summary>
		public short DIMM1_Side1Size;
		public sbyte DIMM1_Side1Type;
		public short DIMM1_Side2Size;
		public sbyte DIMM1_Side2Type;
	}

	public class ConfigurationPageCounts
	{
		/// <summary>
		/// Counters are int, so a count above 2147483647 fails to read. A counter the device does
		/// not send keeps its Specified flag false, which is not the same as a reported count of 0.
		/// </summary>
		public int TotalPagesPrinted;
		[XmlIgnore] public bool TotalPagesPrintedSpecified;
		public int TotalMonoPagesPrinted;
		[XmlIgnore] public bool TotalMonoPagesPrintedSpecified;
		public int TotalColorPagesPrinted;
		[XmlIgnore] public bool TotalColorPagesPrintedSpecified;
		public int TotalDuplexPagesPrinted;
		[XmlIgnore] public bool TotalDuplexPagesPrintedSpecified;
		public int TotalManualDuplexPagesPrinted;
		[XmlIgnore] public bool TotalManualDuplexPagesPrintedSpecified;
		public int TotalPagesMispicked;
		[XmlIgnore] public bool TotalPagesMispickedSpecified;
		public int TotalPagesJammed;
		[XmlIgnore] public bool TotalPagesJammedSpecified;
		public int TotalPCL6PagesPrinted;
		[XmlIgnore] public bool TotalPCL6PagesPrintedSpecified;
		public int TotalPSPagesPrinted;
		[XmlIgnore] public bool TotalPSPagesPrintedSpecified;
		public int TotalPCLPagesPrinted;
		[XmlIgnore] public bool TotalPCLPagesPrintedSpecified;
		public int CopyFlatbedPagesScanned;
		[XmlIgnore] public bool CopyFlatbedPagesScannedSpecified;
		public int CopyADFPagesScanned;
		[XmlIgnore] public bool CopyADFPagesScannedSpecified;
		public int CopyMonoPagesPrinted;
		[XmlIgnore] public bool CopyMonoPagesPrintedSpecified;
		public int ScanADFPagesToHost;
		[XmlIgnore] public bool ScanADFPagesToHostSpecified;
		public int ScanFlatbedPagesToHost;
		[XmlIgnore] public bool ScanFlatbedPagesToHostSpecified;
		public int FaxADFPagesScanned;
		[XmlIgnore] public bool FaxADFPagesScannedSpecified;
		public int FaxFlatbedPagesScanned;
		[XmlIgnore] public bool FaxFlatbedPagesScannedSpecified;
		public int FaxPagesPrinted;
		[XmlIgnore] public bool FaxPagesPrintedSpecified;
		public int FaxPagesSentFromPC;
		[XmlIgnore] public bool FaxPagesSentFromPCSpecified;
		public int FaxPagesReceivedToPC;
		[XmlIgnore] public bool FaxPagesReceivedToPCSpecified;
		public int ScannerEngineTotalADFPages;
		[XmlIgnore] public bool ScannerEngineTotalADFPagesSpecified;
		public int ScannerEngineTotalFlatbedPages;
		[XmlIgnore] public bool ScannerEngineTotalFlatbedPagesSpecified;
		public int ScannerEnginePagesJammed;
		[XmlIgnore] public bool ScannerEnginePagesJammedSpecified;
	}

	/// <summary>
	/// Paper settings as the report shows them; the paper type modes are short codes of the
	/// static tree's PaperTypeModeSupport.
	/// </summary>
	public class ConfigurationPaperSettings
	{
		/// <summary>
		/// Tray fields come in size and type pairs, each with its own flag. A value outside the
		/// sbyte range, such as 200, makes deserialization fail.
		/// </summary>
		public sbyte DefaultPaperSize;
		[XmlIgnore] public bool DefaultPaperSizeSpecified;
		public sbyte DefaultPaperType;
		[XmlIgnore] public bool DefaultPaperTypeSpecified;
		public sbyte Tray1Size;
		[XmlIgnore] public bool Tray1SizeSpecified;
		public sbyte Tray1Type;
		[XmlIgnore] public bool Tray1TypeSpecified;
		public sbyte Tray2Size;
		[XmlIgnore] public bool Tray2SizeSpecified;
		public sbyte Tray2Type;
		[XmlIgnore] public bool Tray2TypeSpecified;
		public sbyte Tray3Size;
		[XmlIgnore] public bool Tray3SizeSpecified;
		public sbyte Tray3Type;
		[XmlIgnore] public bool Tray3TypeSpecified;
		public sbyte PaperOutTime;
		[XmlIgnore] public bool PaperOutTimeSpecified;
		public sbyte PaperOutAction;
		[XmlIgnore] public bool PaperOutActionSpecified;
		public sbyte ManualFeed;
		[XmlIgnore] public bool ManualFeedSpecified;
		public sbyte Duplex;
		[XmlIgnore] public bool DuplexSpecified;
		public sbyte Bind;
		[XmlIgnore] public bool BindSpecified;
		/// <summary>
		/// GlossyPaperType, LightGlossyPaperType and VellumPaperType have no counterpart among the
		/// media types of PrintModes. Code pairing the two sets of paper kinds by name must allow
		/// for entries missing on either side.
		/// </summary>
		public short PlainPaperType;
		[XmlIgnore] public bool PlainPaperTypeSpecified;
		public short LightPaperType;
		[XmlIgnore] public bool LightPaperTypeSpecified;
		public short IntermediatePaperType;
		[XmlIgnore] public bool IntermediatePaperTypeSpecified;
		public short MidWeightPaperType;
		[XmlIgnore] public bool MidWeightPaperTypeSpecified;
		public short HeavyPaperType;
		[XmlIgnore] public bool HeavyPaperTypeSpecified;
		public short ExtraHeavyPaperType;
		[XmlIgnore] public bool ExtraHeavyPaperTypeSpecified;
		public short GlossyPaperType;
		[XmlIgnore] public bool GlossyPaperTypeSpecified;
		public short LightGlossyPaperType;
		[XmlIgnore] public bool LightGlossyPaperTypeSpecified;
		public short MidWeightGlossyPaperType;
		[XmlIgnore] public bool MidWeightGlossyPaperTypeSpecified;
		public short HeavyGlossyPaperType;
		[XmlIgnore] public bool HeavyGlossyPaperTypeSpecified;
		public short ExtraHeavyGlossyPaperType;
		[XmlIgnore] public bool ExtraHeavyGlossyPaperTypeSpecified;
		public short CardGlossyPaperType;
		[XmlIgnore] public bool CardGlossyPaperTypeSpecified;
		public short TransparencyPaperType;
		[XmlIgnore] public bool TransparencyPaperTypeSpecified;
		public short LabelsPaperType;
		[XmlIgnore] public bool LabelsPaperTypeSpecified;
		public short LetterheadPaperType;
		[XmlIgnore] public bool LetterheadPaperTypeSpecified;
		public short PreprintedPaperType;
		[XmlIgnore] public bool PreprintedPaperTypeSpecified;
		public short PrepunchedPaperType;
		[XmlIgnore] public bool PrepunchedPaperTypeSpecified;
		public short ColoredPaperType;
		[XmlIgnore] public bool ColoredPaperTypeSpecified;
		public short RoughPaperType;
		[XmlIgnore] public bool RoughPaperTypeSpecified;
		public short HeavyRoughPaperType;
		[XmlIgnore] public bool HeavyRoughPaperTypeSpecified;
		public short BondPaperType;
		[XmlIgnore] public bool BondPaperTypeSpecified;
		public short RecycledPaperType;
		[XmlIgnore] public bool RecycledPaperTypeSpecified;
		public short EnvelopePaperType;
		[XmlIgnore] public bool EnvelopePaperTypeSpecified;
		public short HeavyEnvelopePaperType;
		[XmlIgnore] public bool HeavyEnvelopePaperTypeSpecified;
		public short ToughPaperType;
		[XmlIgnore] public bool ToughPaperTypeSpecified;
		public short VellumPaperType;
		[XmlIgnore] public bool VellumPaperTypeSpecified;
	}

	public class ConfigurationPrintSettings
	{
		public sbyte AutoContinue;
		[XmlIgnore] public bool AutoContinueSpecified;
		/// <summary>
		/// Copies, SleepTimeout and ConnectionTimeout are short, while the other print settings are
		/// sbyte codes. The static tree's SystemSetup holds DataDefinitions elements with the same
		/// names as the two timeouts.
		/// </summary>
		public short Copies;
		[XmlIgnore] public bool CopiesSpecified;
		public sbyte Courier;
		[XmlIgnore] public bool CourierSpecified;
		public sbyte Orientation;
		[XmlIgnore] public bool OrientationSpecified;
		public sbyte Ret;
		[XmlIgnore] public bool RetSpecified;
		public sbyte WideA4;
		[XmlIgnore] public bool WideA4Specified;
		public sbyte Economode;
		[XmlIgnore] public bool EconomodeSpecified;
		public sbyte BlackPrintDensity;
		[XmlIgnore] public bool BlackPrintDensitySpecified;
		public sbyte FastFirstPageOut;
		[XmlIgnore] public bool FastFirstPageOutSpecified;
		public short SleepTimeout;
		[XmlIgnore] public bool SleepTimeoutSpecified;
		public short ConnectionTimeout;
		[XmlIgnore] public bool ConnectionTimeoutSpecified;
		public sbyte JamRecovery;
		[XmlIgnore] public bool JamRecoverySpecified;
		/// <summary>
		/// PCL5e and PCL5c share the Pcl type and differ only by element name. Each of them, and
		/// PostScript, is null when its element is absent.
		/// </summary>
		public Pcl PCL5e;
		public Pcl PCL5c;
		public ConfigurationPostScript PostScript;
	}

	public class ConfigurationPostScript
	{
		/// <summary>
		/// PS_PrintError has no Specified flag, so it reads as 0 when its element is missing from a
		/// present PostScript block.
		/// </summary>
		public sbyte PS_PrintError;
	}

	public class ConfigurationPhotoCardSettings
	{
		public sbyte PhotoNumCopies;
		[XmlIgnore] public bool PhotoNumCopiesSpecified;
		public sbyte PhotoImageSize;
		[XmlIgnore] public bool PhotoImageSizeSpecified;
		public sbyte PhotoOutputColor;
		[XmlIgnore] public bool PhotoOutputColorSpecified;
	}

	public class ConfigurationCopyOptions
	{
		/// <summary>
		/// Unlike the blocks above, the copy and fax option fields have no Specified flags. Every
		/// missing element reads as 0, and serializing writes each one.
		/// </summary>
		public sbyte CopyQuality;
		public sbyte CopyContrast;
		public sbyte Collation;
		public short NumberCopies;
		public sbyte DefaultCopyReduceEnlarge;
		public short Custom;
	}

	public class ConfigurationFaxOptions
	{
		/// <summary>
		/// DialPrefixValue is the only string in this block and stays null when absent. Redial is a
		/// nested block, also null when absent.
		/// </summary>
		public sbyte FaxResolution;
		public sbyte FaxContrast;
		public sbyte FaxGlassPageSize;
		public sbyte DialMode;
		public ConfigurationRedial Redial;
		public string DialPrefixValue;
		public sbyte DetectDialTone;
		public sbyte AnswerMode;
		public sbyte RingsToAnswer;
		public sbyte AnswerRingPattern;
		public sbyte ExtensionPhone;
		public sbyte SilenceDetection;
		public sbyte StampReceivedFaxes;
		public sbyte FaxForwardEnabled;
		public sbyte BlockFaxes;
		public sbyte ErrorCorrection;
		public sbyte V34;
		public short LineMonitorVolume;
		public sbyte AlarmVolume;
		public sbyte RingVolume;
		public sbyte KeyPressVolume;
		public sbyte FaxCallReport;
		public sbyte IncludeFirstPage;
		public sbyte AutoLogPrinting;
		public sbyte T30TraceOptions;
	}

	public class ConfigurationRedial
	{
		public sbyte OnBusy;
		public sbyte OnNoAnswer;
		public sbyte OnCommError;
	}
}
