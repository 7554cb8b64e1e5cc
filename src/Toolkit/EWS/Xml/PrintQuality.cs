namespace Toolkit.EWS.Xml
{
	using System.Xml.Serialization;

	/// <summary>
	/// Print quality page. Resolution is a code of the static tree's ResolutionSupport; the
	/// calibration codes are of CalibrateTimerSupport and CalibratePowerOnSupport.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class PrintQuality
	{
		public sbyte Resolution;
		[XmlIgnore] public bool ResolutionSpecified;
		public sbyte Ret;
		[XmlIgnore] public bool RetSpecified;
		public sbyte Economode;
		[XmlIgnore] public bool EconomodeSpecified;
		public sbyte BlackPrintDensity;
		[XmlIgnore] public bool BlackPrintDensitySpecified;
		public Calibration Calibration;
	}

	public class Calibration
	{
		public short CalibrateTimer;
		public short CalibratePowerOn;
	}
}
