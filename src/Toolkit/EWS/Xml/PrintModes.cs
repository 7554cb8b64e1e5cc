/*
 * Declares the XmlSerializer shape of the print modes page. A PrintModes root holds, for each
 * media type, two things: a MediaTypeDefinitions with the current mode codes, and a
 * MediaTypeModesList whose PrintModeList entries give the codes the device accepts for each mode.
 * The remaining root fields are single settings, most paired with their own PrintModeList of
 * choices. Every public field maps to an XML element of the same name, so renaming a field changes
 * what is read and written. Value fields with a Specified companion record whether the device sent
 * them; those without one read as zero when absent.
 */
namespace Toolkit.EWS.Xml
{
	using System.Xml.Serialization;

	/// <summary>
	/// Print modes page: per media type the fusing, transfer, toner and duplex transfer modes with
	/// the choices the device offers for each, and the optimize settings. A media type or setting
	/// the device does not report is left out: its fields stay null or unspecified.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class PrintModes
	{
		/// <summary>
		/// Each media type is two independent elements: the ...MediaType element with the current
		/// codes and the ...MediaTypeList element with the choices. Either can be missing on its
		/// own, so check both for null before pairing a current code with its choices.
		/// </summary>
		public MediaTypeDefinitions PlainMediaType;
		public MediaTypeModesList PlainMediaTypeList;
		public MediaTypeDefinitions LightMediaType;
		public MediaTypeModesList LightMediaTypeList;
		public MediaTypeDefinitions IntermediateMediaType;
		public MediaTypeModesList IntermediateMediaTypeList;
		public MediaTypeDefinitions MidWeightMediaType;
		public MediaTypeModesList MidWeightMediaTypeList;
		public MediaTypeDefinitions HeavyMediaType;
		public MediaTypeModesList HeavyMediaTypeList;
		public MediaTypeDefinitions ExtraHeavyMediaType;
		public MediaTypeModesList ExtraHeavyMediaTypeList;
		public MediaTypeDefinitions HeavyGlossyMediaType;
		public MediaTypeModesList HeavyGlossyMediaTypeList;
		public MediaTypeDefinitions ExtraHeavyGlossyMediaType;
		public MediaTypeModesList ExtraHeavyGlossyMediaTypeList;
		public MediaTypeDefinitions MidWeightGlossyMediaType;
		public MediaTypeModesList MidWeightGlossyMediaTypeList;
		public MediaTypeDefinitions CardGlossyMediaType;
		public MediaTypeModesList CardGlossyMediaTypeList;
		public MediaTypeDefinitions TransparencyMediaType;
		public MediaTypeModesList TransparencyMediaTypeList;
		public MediaTypeDefinitions LabelsMediaType;
		public MediaTypeModesList LabelsMediaTypeList;
		public MediaTypeDefinitions LetterheadMediaType;
		public MediaTypeModesList LetterheadMediaTypeList;
		public MediaTypeDefinitions EnvelopeMediaType;
		public MediaTypeModesList EnvelopeMediaTypeList;
		public MediaTypeDefinitions HeavyEnvelopeMediaType;
		public MediaTypeModesList HeavyEnvelopeMediaTypeList;
		public MediaTypeDefinitions PreprintedMediaType;
		public MediaTypeModesList PreprintedMediaTypeList;
		public MediaTypeDefinitions PrepunchedMediaType;
		public MediaTypeModesList PrepunchedMediaTypeList;
		public MediaTypeDefinitions ColoredMediaType;
		public MediaTypeModesList ColoredMediaTypeList;
		public MediaTypeDefinitions BondMediaType;
		public MediaTypeModesList BondMediaTypeList;
		public MediaTypeDefinitions RecycledMediaType;
		public MediaTypeModesList RecycledMediaTypeList;
		public MediaTypeDefinitions RoughMediaType;
		public MediaTypeModesList RoughMediaTypeList;
		public MediaTypeDefinitions HeavyRoughMediaType;
		public MediaTypeModesList HeavyRoughMediaTypeList;
		public MediaTypeDefinitions ToughMediaType;
		public MediaTypeModesList ToughMediaTypeList;
		public MediaTypeDefinitions HPmatte90MediaType;
		public MediaTypeModesList HPmatte90MediaTypeList;
		public MediaTypeDefinitions HPmatte105MediaType;
		public MediaTypeModesList HPmatte105MediaTypeList;
		public MediaTypeDefinitions HPmatte120MediaType;
		public MediaTypeModesList HPmatte120MediaTypeList;
		public MediaTypeDefinitions HPmatte160MediaType;
		public MediaTypeModesList HPmatte160MediaTypeList;
		public MediaTypeDefinitions HPmatte200MediaType;
		public MediaTypeModesList HPmatte200MediaTypeList;
		public MediaTypeDefinitions HPglossy130MediaType;
		public MediaTypeModesList HPglossy130MediaTypeList;
		public MediaTypeDefinitions HPglossy160MediaType;
		public MediaTypeModesList HPglossy160MediaTypeList;
		public MediaTypeDefinitions HPglossy220MediaType;
		public MediaTypeModesList HPglossy220MediaTypeList;
		public MediaTypeDefinitions HPphoto220MediaType;
		public MediaTypeModesList HPphoto220MediaTypeList;
		public MediaTypeDefinitions HPphotomatte200MediaType;
		public MediaTypeModesList HPphotomatte200MediaTypeList;
		public MediaTypeDefinitions HPprofglossy130MediaType;
		public MediaTypeModesList HPprofglossy130MediaTypeList;
		public MediaTypeDefinitions HPsuperglossy160MediaType;
		public MediaTypeModesList HPsuperglossy160MediaTypeList;
		public MediaTypeDefinitions HPsupermatte160MediaType;
		public MediaTypeModesList HPsupermatte160MediaTypeList;
		public MediaTypeDefinitions HPtriglossy160MediaType;
		public MediaTypeModesList HPtriglossy160MediaTypeList;

		/// <summary>
		/// These six settings have no Specified flag. When the element is absent the field stays 0,
		/// which cannot be told apart from a device code of 0, and serializing always writes the
		/// element. Their list fields are references and stay null when absent.
		/// </summary>
		public sbyte BackgroundToner;
		public PrintModeList BackgroundTonerList;
		public sbyte ExtraCleaning;
		public PrintModeList ExtraCleaningList;
		public sbyte DrumBanding;
		public PrintModeList DrumBandingList;
		public sbyte TrailingEdgeFull;
		public PrintModeList TrailingEdgeFullList;
		public sbyte TrailingEdgeHalf;
		public PrintModeList TrailingEdgeHalfList;
		public sbyte MottlePrevention;
		public PrintModeList MottlePreventionList;

		/// <summary>
		/// These optimize settings have a Specified flag but no list of choices, so nothing in this
		/// type says which codes the device accepts for them. XmlSerializer sets the flag true when
		/// it reads the element, and writes the value only while the flag is true.
		/// </summary>
		public sbyte Background1Optimize;
		[XmlIgnore] public bool Background1OptimizeSpecified;
		public sbyte Background2Optimize;
		[XmlIgnore] public bool Background2OptimizeSpecified;
		public sbyte CaCO3PaperOptimize;
		[XmlIgnore] public bool CaCO3PaperOptimizeSpecified;
		public sbyte TalcPaperOptimize;
		[XmlIgnore] public bool TalcPaperOptimizeSpecified;
		public sbyte LongPaperOptimize;
		[XmlIgnore] public bool LongPaperOptimizeSpecified;
		public sbyte PreRotationOptimize;
		[XmlIgnore] public bool PreRotationOptimizeSpecified;
		public sbyte ReTransferOptimize;
		[XmlIgnore] public bool ReTransferOptimizeSpecified;
		public sbyte RegistrationOptimize;
		[XmlIgnore] public bool RegistrationOptimizeSpecified;
		public sbyte TransparencyOptimize;
		[XmlIgnore] public bool TransparencyOptimizeSpecified;

		/// <summary>
		/// From here on, each setting comes as a triple: the value, its Specified flag and a
		/// PrintModeList of allowed codes. For example: FuserTempOptimize,
		/// FuserTempOptimizeSpecified and FuserTempOptimizeList.
		/// </summary>
		public sbyte FuserTempOptimize;
		[XmlIgnore] public bool FuserTempOptimizeSpecified;
		public PrintModeList FuserTempOptimizeList;
		public sbyte Tray1Optimize;
		[XmlIgnore] public bool Tray1OptimizeSpecified;
		public PrintModeList Tray1OptimizeList;
		public sbyte BeltContactOptimize;
		[XmlIgnore] public bool BeltContactOptimizeSpecified;
		public PrintModeList BeltContactOptimizeList;
		public sbyte TransferBelt;
		[XmlIgnore] public bool TransferBeltSpecified;
		public PrintModeList TransferBeltList;
		public sbyte TransferBeltCleaning;
		[XmlIgnore] public bool TransferBeltCleaningSpecified;
		public PrintModeList TransferBeltCleaningList;
		/// <summary>
		/// The choices for this value are read from the TransferBeltVoltageCleaningList element;
		/// unlike its neighbours, that list's name is not this value's name with List appended.
		/// </summary>
		public sbyte TransferBeltCleaningVoltage;
		[XmlIgnore] public bool TransferBeltCleaningVoltageSpecified;
		public PrintModeList TransferBeltVoltageCleaningList;
		public sbyte TransferBeltVoltageK;
		[XmlIgnore] public bool TransferBeltVoltageKSpecified;
		public PrintModeList TransferBeltVoltageKList;
		public sbyte TransferBeltVoltageC;
		[XmlIgnore] public bool TransferBeltVoltageCSpecified;
		public PrintModeList TransferBeltVoltageCList;
		public sbyte TransferBeltVoltageM;
		[XmlIgnore] public bool TransferBeltVoltageMSpecified;
		public PrintModeList TransferBeltVoltageMList;
		public sbyte TransferBeltVoltageY;
		[XmlIgnore] public bool TransferBeltVoltageYSpecified;
		public PrintModeList TransferBeltVoltageYList;
	}

	/// <summary>
	/// The modes set for one media type. The restore of saved settings posts the fields of this
	/// type by its name.
	/// </summary>
	public class MediaTypeDefinitions
	{
		/// <summary>
		/// Each mode is a signed byte, so a device code outside -128 to 127 makes deserialization
		/// fail. When setting a mode for writing, set its Specified flag too, or XmlSerializer
		/// leaves the element out.
		/// </summary>
		public sbyte Fusing;
		[XmlIgnore] public bool FusingSpecified;
		public sbyte Transfer;
		[XmlIgnore] public bool TransferSpecified;
		public sbyte Toner;
		[XmlIgnore] public bool TonerSpecified;
		public sbyte DuplexTransfer;
		[XmlIgnore] public bool DuplexTransferSpecified;
	}

	/// <summary>
	/// The choices the device offers for each mode of one media type.
	/// </summary>
	public class MediaTypeModesList
	{
		/// <summary>
		/// Each list is null when its element is absent. A list that is present but has none of its
		/// choice elements has every Specified flag false.
		/// </summary>
		public PrintModeList FusingList;
		public PrintModeList TransferList;
		public PrintModeList TonerList;
		public PrintModeList DuplexTransferList;
	}

	/// <summary>
	/// The choices of one print mode setting; the field names are device string map entries and
	/// the values the device's codes. Choices the device does not list stay unspecified.
	/// </summary>
	public class PrintModeList
	{
		/// <summary>
		/// A choice is offered only when its Specified flag is true. Reading
		/// &lt;Normal&gt;3&lt;/Normal&gt; and nothing else gives Normal = 3 with NormalSpecified
		/// true, while Off, On and the rest stay 0 with their flags false. So a 0 value alone does
		/// not mean a choice with code 0.
		/// </summary>
		public sbyte Off;
		[XmlIgnore] public bool OffSpecified;
		public sbyte On;
		[XmlIgnore] public bool OnSpecified;
		public sbyte Lowest;
		[XmlIgnore] public bool LowestSpecified;
		public sbyte Lower;
		[XmlIgnore] public bool LowerSpecified;
		public sbyte Low;
		[XmlIgnore] public bool LowSpecified;
		public sbyte Normal;
		[XmlIgnore] public bool NormalSpecified;
		public sbyte High;
		[XmlIgnore] public bool HighSpecified;
		public sbyte Higher;
		[XmlIgnore] public bool HigherSpecified;
		public sbyte Highest;
		[XmlIgnore] public bool HighestSpecified;
	}
}
