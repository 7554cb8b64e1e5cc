namespace Toolkit.EWS.Xml
{
	using System.Xml.Serialization;

	/// <summary>
	/// Paper handling page: default paper, trays, manual feed, duplex and what to do when paper
	/// runs out. Sizes and types are codes of the static tree's size and type support lists.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class PaperHandling
	{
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
		public sbyte ManualFeed;
		[XmlIgnore] public bool ManualFeedSpecified;
		public sbyte Duplex;
		[XmlIgnore] public bool DuplexSpecified;
		public sbyte Bind;
		[XmlIgnore] public bool BindSpecified;
		public bool WaitForPaper;
		[XmlIgnore] public bool WaitForPaperSpecified;
		public short PaperOutTime;
		[XmlIgnore] public bool PaperOutTimeSpecified;
		public sbyte PaperOutAction;
		[XmlIgnore] public bool PaperOutActionSpecified;
	}

	/// <summary>
	/// Paper types page: the print mode set for each paper type, a code of the static tree's
	/// PaperTypeModeSupport list.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class PaperTypes
	{
		public short PlainPaperType;
		[XmlIgnore] public bool PlainPaperTypeSpecified;
		public short LightPaperType;
		[XmlIgnore] public bool LightPaperTypeSpecified;
		public short IntermediatePaperType;
		[XmlIgnore] public bool IntermediatePaperTypeSpecified;
		public short HeavyPaperType;
		[XmlIgnore] public bool HeavyPaperTypeSpecified;
		public short ExtraHeavyPaperType;
		[XmlIgnore] public bool ExtraHeavyPaperTypeSpecified;
		public short BondPaperType;
		[XmlIgnore] public bool BondPaperTypeSpecified;
		public short ColoredPaperType;
		[XmlIgnore] public bool ColoredPaperTypeSpecified;
		public short LetterheadPaperType;
		[XmlIgnore] public bool LetterheadPaperTypeSpecified;
		public short PreprintedPaperType;
		[XmlIgnore] public bool PreprintedPaperTypeSpecified;
		public short PrepunchedPaperType;
		[XmlIgnore] public bool PrepunchedPaperTypeSpecified;
		public short LabelsPaperType;
		[XmlIgnore] public bool LabelsPaperTypeSpecified;
		public short TransparencyPaperType;
		[XmlIgnore] public bool TransparencyPaperTypeSpecified;
		public short RoughPaperType;
		[XmlIgnore] public bool RoughPaperTypeSpecified;
		public short HeavyRoughPaperType;
		[XmlIgnore] public bool HeavyRoughPaperTypeSpecified;
		public short RecycledPaperType;
		[XmlIgnore] public bool RecycledPaperTypeSpecified;
		public short EnvelopePaperType;
		[XmlIgnore] public bool EnvelopePaperTypeSpecified;
	}

	/// <summary>
	/// Values of the Duplex setting.
	/// </summary>
	public class AccessoryControl
	{
		public enum DuplexMode
		{
			OFF = 0,
			ON = 1
		}
	}
}
