using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Galtarix.KAS;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
	/// <summary>
	/// Represents all the available scanner settings. 
	/// </summary>
	[Serializable]
	public class ScannerSettings : ISerialize
	{
		private bool m_driverDialog;
		private string m_DriverSettings;
		private SaveMasterImage m_saveMasterImage;

		protected static int m_numInstances = 0;

		protected int m_MyInstanceId;

		protected static bool m_ImprinterHasBeenUsed = false;

		private bool m_AnnotateEnable;
		private bool m_BarEnable;
		private BarcodeTypeFlags m_BarcodeType;
		private ColorDropout m_BWColorDropout;
		private bool m_ContinuousPaper;
		private bool m_ImprinterEnable;
		private int m_ImprinterLeftOffsetR;
		private int m_ImprinterPrefixMaxLength;
		private int m_ImprinterTopOffsetR;
		private ColorDropout m_GrayColorDropout;
		private bool m_LongPaper;
		private bool m_MultiFeedDetect;
		private MultiFeedSensitivity m_MultiFeedSensitivity;
		private bool m_PatchEnable;
		private ErrorAction m_AutoDeskewFailedAction;
		private ErrorAction m_AutoCropFailedAction;
		private ErrorAction m_MultiFeedAction;
		private ScannerMultiFeedAction m_ScannerMultiFeedAction;
		private ColorMode m_OutputColorMode = ColorMode.BW;
		private ColorMode m_MasterImageColorMode = ColorMode.Grayscale;
		private DPI m_nonColorDPI = DPI.DPI200;
		private DPI m_colorDPI = DPI.DPI200;
		private PaperOrientation m_paperOrientation = Galtarix.Eclipse.Toolkit.ScannerSetting.PaperOrientation.Portrait;
		private Sides m_sides = Galtarix.Eclipse.Toolkit.ScannerSetting.Sides.Duplex;
		private Feeder m_feeder = Galtarix.Eclipse.Toolkit.ScannerSetting.Feeder.ADF;
		private PaperSize m_paperSize = Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize.Letter;
		private bool m_batchMode = true;
		private bool m_JPEGCompression = true;
		private int m_ColorCompressQuality = 85;
		private ColorSampling m_ColorSampling = Galtarix.Eclipse.Toolkit.ScannerSetting.ColorSampling.MPEG_2;
		private int m_ImprinterCounterLengthR = 5;
		private int m_ImprinterCounterStartR = 1;
		private int m_ImprinterCounterStep = 1;
		private FontSize m_ImprinterFontSizeR = FontSize.Small;
		private string m_ImprinterPrefix = "Galtarix";
		private TextOrientationIA m_ImprinterTextOrientationR = TextOrientationIA.Vertical_Right;
		private FeederMode m_FeederMode = Galtarix.Eclipse.Toolkit.ScannerSetting.FeederMode.UseAppScanButton;
		private FeederSpeed m_FeederSpeed = Galtarix.Eclipse.Toolkit.ScannerSetting.FeederSpeed.Fast;
		private int m_GrayCompressionQuality = 85;
		private ErrorAction m_OutOfPaperAction = ErrorAction.AutoResolve;
		private ErrorAction m_CoverOpenAction = ErrorAction.ReturnError;
		private ErrorAction m_PaperJamAction = ErrorAction.AutoResolve;
		private bool m_VrsProcessing = true;
		private bool m_ScanImageInOneTrip = true;


		/// <summary>
		/// Creates a <c>ScannerSettings</c> object and populates it with default settings.
		/// </summary>
		public ScannerSettings()
		{
			// The static counter is not thread-safe; instance ids are only unique when
			// construction happens on one thread.
			this.m_MyInstanceId = ScannerSettings.m_numInstances++;
			SetDefaults();
		}

		/// <summary>
		/// Set or get the annotate enable setting.
		/// </summary>
		public bool AnnotateEnable
		{
			get { return this.m_AnnotateEnable; }
			set { this.m_AnnotateEnable = value; }
		}
		/// <summary>
		/// Set or get the bar enable setting.
		/// </summary>
		public bool BarEnable
		{
			get { return this.m_BarEnable; }
			set { this.m_BarEnable = value; }
		}

		/// <summary>
		/// Set or get the barcode type setting.
		/// </summary>
		public BarcodeTypeFlags BarcodeType
		{
			get { return this.m_BarcodeType; }
			set { this.m_BarcodeType = value; }
		}

		/// <summary>
		/// Set or get the bw color dropout setting.
		/// </summary>
		public ColorDropout BWColorDropout
		{
			get { return this.m_BWColorDropout; }
			set { this.m_BWColorDropout = value; }
		}

		/// <summary>
		/// Set or get the color compression quality setting.
		/// </summary>
		public int ColorCompressQuality
		{
			get { return this.m_ColorCompressQuality; }
			set { this.m_ColorCompressQuality = value; }
		}

		/// <summary>
		/// Set or get the color DPI setting.
		/// </summary>
		public int ColorDPI
		{
			get { return DPI2Int(this.m_colorDPI); }
			set
			{
				this.m_colorDPI = Int2DPI(value);

				// Resends the scan DPI rather than this value: if the raw colour mode is not
				// Color, the engine keeps using NonColorDPI and this change has no effect until
				// the mode changes.
				if ((SourceKPM != 0) && !KPM.IsDiskSource)
				{
					KPM.SetSimpleSetting(SourceKPM, 2, (int)Int2DPI(ScanDPI), "SET_dwSCANDPI");
				}
			}
		}

		/// <summary>
		/// Set or get the color sampling setting.
		/// </summary>
		public ColorSampling ColorSampling
		{
			get { return this.m_ColorSampling; }
			set { this.m_ColorSampling = value; }
		}

		/// <summary>
		/// Set or get the setting for continuous paper.
		/// </summary>
		public bool ContinuousPaper
		{
			get { return this.m_ContinuousPaper; }
			set { this.m_ContinuousPaper = value;}
		}

		/// <summary>
		/// Set or get the driver dialog settting.
		/// </summary>
		public bool DriverDialog
		{
			get { return this.m_driverDialog; }
			set { this.m_driverDialog = value; }
		}

		/// <summary>
		/// Set or get the driver settings.
		/// </summary>
		public string DriverSettings
		{
			get { return this.m_DriverSettings; }
			set { this.m_DriverSettings = value; }
		}

		/// <summary>
		/// Set or get the setting for enabling the imprinter.
		/// </summary>
		public bool ImprinterEnable
		{
			get { return this.m_ImprinterEnable; }
			set { this.m_ImprinterEnable = value; }
		}

		/// <summary>
		/// Set or get the current image path setting.
		/// </summary>
		/// <param name="szCurrentImagePath">The current image path setting.</param>
		/// <returns></returns>
		public int SetCurrentImagePath(System.Text.StringBuilder szCurrentImagePath)
		{
			int ret=0;

			int bAdhocRescan = 1;
			KPM.KAS_SetSettingDword((IntPtr)KPM.GlobalBag, "AdhocReScan", "Attribute.Value", bAdhocRescan);
			ret = KPM.KAS_SetSettingString(KPM.UIBag, "AdhocScan.current.imagepath", "Attribute.Value", szCurrentImagePath);		

			return ret;

		}

		/// <summary>
		/// Set or get the imprinter counter length setting.
		/// </summary>
		public int ImprinterCounterLengthR
		{
			get { return this.m_ImprinterCounterLengthR; }
			set { this.m_ImprinterCounterLengthR = value; }
		}
		
		/// <summary>
		/// Set or get the imprinter counter start setting.
		/// </summary>
		public int ImprinterCounterStartR
		{
			get { return this.m_ImprinterCounterStartR; }
			set { this.m_ImprinterCounterStartR = value; }
		}
		
		/// <summary>
		/// Set or get the imprinter counter step setting.
		/// </summary>
		public int ImprinterCounterStep
		{
			get { return this.m_ImprinterCounterStep; }
			set { this.m_ImprinterCounterStep = value; }
		}

		/// <summary>
		/// Set or get the imprinter font size setting.
		/// </summary>
		public FontSize ImprinterFontSizeR
		{
			get { return this.m_ImprinterFontSizeR; }
			set { this.m_ImprinterFontSizeR = value; }
		}
		
		/// <summary>
		/// Set or get the imprinter left offset setting.
		/// </summary>
		public int ImprinterLeftOffsetR
		{
			get { return this.m_ImprinterLeftOffsetR; }
			set { this.m_ImprinterLeftOffsetR = value; }
		}

		/// <summary>
		/// Set or get the imprinter prefix setting.
		/// </summary>
		public string ImprinterPrefix
		{
			get { return this.m_ImprinterPrefix; }
			set { this.m_ImprinterPrefix = value; }
		}

		/// <summary>
		/// Set or get the imprinter prefix max legth setting.
		/// </summary>
		public int ImprinterPrefixMaxLength
		{
			get { return this.m_ImprinterPrefixMaxLength; }
			set { this.m_ImprinterPrefixMaxLength = value; }
		}

		/// <summary>
		/// Set or get the imprinter text orientation setting.
		/// </summary>
		public TextOrientationIA ImprinterTextOrientationR
		{
			get { return this.m_ImprinterTextOrientationR; }
			set { this.m_ImprinterTextOrientationR = value; }
		}
		
		/// <summary>
		/// Set or get the imprinter top offset setting.
		/// </summary>
		public int ImprinterTopOffsetR
		{
			get { return this.m_ImprinterTopOffsetR; }
			set { this.m_ImprinterTopOffsetR = value; }
		}

		/// <summary>
		/// Set or get the feeder setting.
		/// </summary>
		public Feeder Feeder
		{
			get { return this.m_feeder; }
			set { this.m_feeder = value; }
		}

		/// <summary>
		/// Set or get the feeder mode setting.
		/// </summary>
		public FeederMode FeederMode
		{
			get { return this.m_FeederMode; }
			set { this.m_FeederMode = value; }
		}

		/// <summary>
		/// Set or get the feeder speed setting.
		/// </summary>
		public FeederSpeed FeederSpeed
		{
			get { return this.m_FeederSpeed; }
			set { this.m_FeederSpeed = value; }
		}

		/// <summary>
		/// Set or get the gray color dropout setting.
		/// </summary>
		public ColorDropout GrayColorDropout
		{
			get { return this.m_GrayColorDropout; }
			set { this.m_GrayColorDropout = value; }
		}

		/// <summary>
		/// Set or get the gray compression quality setting.
		/// </summary>
		public int GrayCompressionQuality
		{
			get { return this.m_GrayCompressionQuality; }
			set { this.m_GrayCompressionQuality = value; }
		}

		/// <summary>
		/// Set or get the setting to enable JPEG compression.
		/// </summary>
		public bool JPEGCompression
		{
			get { return this.m_JPEGCompression; }
			set { this.m_JPEGCompression = value; }
		}

		/// <summary>
		/// Set or get the setting to indicate whether the paper is long.
		/// </summary>
		public bool LongPaper
		{
			get { return this.m_LongPaper; }
			set { this.m_LongPaper = value; }
		}

		/// <summary>
		/// Set or get the master image color mode setting.
		/// </summary>
		public ColorMode MasterImageColorMode
		{
			get { return this.m_MasterImageColorMode; }
			set { this.m_MasterImageColorMode = value;}
		}

		/// <summary>
		/// Set or get the multi feed detect setting.
		/// </summary>
		public bool MultiFeedDetect
		{
			get { return this.m_MultiFeedDetect; }
			set { this.m_MultiFeedDetect = value; }
		}
		
		/// <summary>
		/// Set or get the multi feed sensitivity setting.
		/// </summary>
		public MultiFeedSensitivity MultiFeedSensitivity
		{
			get { return this.m_MultiFeedSensitivity; }
			set { this.m_MultiFeedSensitivity = value; }
		}
		
		/// <summary>
		/// Set or get the non color DPI setting.
		/// </summary>
		public int NonColorDPI
		{
			get { return DPI2Int(this.m_nonColorDPI);}
			set
			{
				this.m_nonColorDPI = Int2DPI(value); 

				// Same rule as ColorDPI: the engine gets ScanDPI, which is this value only when
				// the raw colour mode is not Color.
				if ((SourceKPM != 0) && !KPM.IsDiskSource)
				{
					KPM.SetSimpleSetting(SourceKPM, 2, (int)Int2DPI(ScanDPI) , "SET_dwSCANDPI");
				}
			}
		}
		
		/// <summary>
		/// Set or get the color mode setting.
		/// </summary>
		public ColorMode OutputColorMode
		{
			get { return this.m_OutputColorMode; }
			set 
			{
				m_OutputColorMode = value;

				// Pushes the derived ScanKPMColorMode, not the value just set, because the master
				// image mode may outrank it.
				if (SourceKPM != 0)
				{
					SetScanColorMode(ScanKPMColorMode);
				}
			}
		}

		/// <summary>
		/// Set or get the paper orientation setting.
		/// </summary>
		public PaperOrientation PaperOrientation
		{
			get { return this.m_paperOrientation; }
			set { this.m_paperOrientation = value; }
		}
		
		/// <summary>
		/// Set or get the patch enable setting.
		/// </summary>
		public bool PatchEnable
		{
			get { return this.m_PatchEnable; }
			set { this.m_PatchEnable = value; }
		}

		/// <summary>
		/// Set or get the paper size setting.
		/// </summary>
		public PaperSize PaperSize
		{
			get { return this.m_paperSize;}
			set { this.m_paperSize = value;}
		}

		/// <summary>
		/// Gets the setting for the raw color.
		/// </summary>
		public ColorMode RawColor
		{
			// BW is widened to Grayscale so a raw image is never scanned as one-bit; Grayscale and
			// Color pass through unchanged.
			get
			{
				if (ScanKPMColorMode == ColorMode.BW)
				{
					return ColorMode.Grayscale;
				}
				else
				{
					return ScanKPMColorMode;
				}
			}
		}

		/// <summary>
		/// Set or get the save master image setting.
		/// </summary>
		public SaveMasterImage SaveMasterImage
		{
			get { return this.m_saveMasterImage; }
			set { this.m_saveMasterImage = value; }
		}

		/// <summary>
		/// Gets the scan DPI setting.
		/// </summary>
		public int ScanDPI
		{
			// Picks ColorDPI or NonColorDPI from RawColor, so changing OutputColorMode or
			// MasterImageColorMode can silently switch which DPI is pushed.
			get
			{
				if (RawColor == ColorMode.Color)
				{
					return this.ColorDPI;
				}
				else
				{
					return this.NonColorDPI;
				}
			}
		}

		/// <summary>
		/// The colour mode actually sent to the scanner: outside CondorMode the master image mode
		/// wins when it ranks at or above the output mode in ColorMode order, so one pass can yield
		/// both images; in CondorMode the output mode is always used.
		/// </summary>
		private ColorMode ScanKPMColorMode
		{
			get
			{
				if (!ToolkitManager.CondorMode &&
					(MasterImageColorMode >= OutputColorMode))
				{
					return MasterImageColorMode;
				}
				else
				{
					return OutputColorMode;
				}
			}
		}

		/// <summary>
		/// Set or get the sides setting.
		/// </summary>
		public Sides Sides
		{
			get { return this.m_sides; }
			set 
			{ 
				this.m_sides = value; 

				if((SourceKPM != 0) && !KPM.IsDiskSource)
				{
					// A ServiceException from the engine is swallowed, so the new value is stored
					// even when the scanner rejects it.
					try
					{
						KPM.SetSimpleSetting(SourceKPM, 1, (int)this.m_sides, "SET_bSCANDUPLEX");
					}
					catch (ServiceException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Set or get the out of paper action setting.
		/// </summary>
		public ErrorAction OutOfPaperAction
		{
			get { return this.m_OutOfPaperAction; }
			set { this.m_OutOfPaperAction = value; }
		}

		/// <summary>
		/// Set or get the cover open action setting.
		/// </summary>
		public ErrorAction CoverOpenAction
		{
			get { return this.m_CoverOpenAction; }
			set { this.m_CoverOpenAction = value; }
		}

		/// <summary>
		/// Set or get the paper jam action setting.
		/// </summary>
		public ErrorAction PaperJamAction
		{
			get { return this.m_PaperJamAction; }
			set { this.m_PaperJamAction = value; }
		}

		/// <summary>
		/// Set or get the auto deskew failed action setting.
		/// </summary>
		public ErrorAction AutoDeskewFailedAction
		{
			get { return this.m_AutoDeskewFailedAction; }
			set { this.m_AutoDeskewFailedAction = value; }
		}

		/// <summary>
		/// Set or get the auto crop failed action setting.
		/// </summary>
		public ErrorAction AutoCropFailedAction
		{
			get { return this.m_AutoCropFailedAction; }
			set { this.m_AutoCropFailedAction = value; }
		}

		/// <summary>
		/// Set or get the multi feed action setting.
		/// </summary>
		public ErrorAction MultiFeedAction
		{
			get { return this.m_MultiFeedAction; }
			set { this.m_MultiFeedAction = value; }
		}

		/// <summary>
		/// Set or get the scanner multi feed action setting.
		/// </summary>
		public ScannerMultiFeedAction ScannerMultiFeedAction
		{
			get { return this.m_ScannerMultiFeedAction; }
			set { this.m_ScannerMultiFeedAction = value; }
		}

		/// <summary>
		/// Set or get the setting to enable or disable 
		/// processing in Ascent Capture Courtesy Amounts
		/// Recognition (VRS). 
		/// </summary>
		public bool VrsProcessing
		{
			get { return this.m_VrsProcessing; }
			set { this.m_VrsProcessing = value; }
		}

		/// <summary>
		/// Gets the scanner source.
		/// </summary>
		public ScannerSource ScannerSource
		{
			get	{ return Galtarix.Eclipse.Toolkit.ScannerSource.CurrentScanner; }
		}

		/// <summary>
		/// Set or get the batch mode setting.
		/// </summary>
		public bool BatchMode
		{
			get { return this.m_batchMode; }
			set { this.m_batchMode = value; }
		}

		/// <summary>
		/// Set or get the setting to indicate whether to scan images in one trip.
		/// </summary>
		public bool ScanImageInOneTrip
		{
			get { return this.m_ScanImageInOneTrip; }
			set { this.m_ScanImageInOneTrip = value; }
		}

		/// <summary>
		/// Zero means no scanner source; callers use it to skip all engine calls.
		/// </summary>
		private int SourceKPM
		{
			get
			{
				if (ScannerSource == null)
				{
					return 0;
				}
				else
				{
					return ScannerSource.SourceKPM;
				}
			}
		}


		/// <summary>
		/// Customizes scanner settings.
		/// </summary>
		/// <param name="scannerCapabilities">The scanner capabilities.</param>
		/// <param name="ask">Boolean indicating whether to ask.</param>
		/// <returns></returns>
		public bool CustomizeSettingsForScanner(ScannerCapabilities scannerCapabilities, bool ask)
		{
			SettingCheckerUI settingCheckerUI = new SettingCheckerUI(scannerCapabilities);
			
			ScannerSettings InstallSettings = settingCheckerUI.Validate(this, ask);
			if (InstallSettings != null)
			{
				InstallSettings.CopyTo(this);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Copies the scanner settings to the specified setting.
		/// </summary>
		/// <param name="toSettings">The target setting.</param>
		public void CopyTo(ScannerSettings toSettings)
		{
			// Copies every setting listed in ScannerSettingInfo.Dictionary through its setter, so
			// setters with engine side effects (Sides, DPI, colour mode) fire on the target as
			// well.
			DoForEachSetting( new SettingActionDelegate( 
				delegate( ScannerSettingInfo info, object context ) 
				{
					info.SetValue(toSettings, info.GetValue(this)); 
				} )
				, null);
		}

		/// <summary>
		/// Compares the scanner settings.
		/// </summary>
		/// <param name="ss">A scanner setting to compare to.</param>
		/// <returns></returns>
		public bool Equals(ScannerSettings ss)
		{
			if (ss == null)
			{
				return false;
			}
			EqualsContext context = new EqualsContext();
			context.TargetSettings = ss;
			context.IsEqual = true;
			DoForEachSetting( new SettingActionDelegate( EqualsAction ), context );

			return context.IsEqual;
		}

		private class EqualsContext
		{
			public bool IsEqual;
			public ScannerSettings TargetSettings;
		}

		private void EqualsAction( ScannerSettingInfo info, object context)
		{
			EqualsContext equalsContext = (EqualsContext)context;
			// Once a difference is found, the short-circuit skips the remaining value lookups.
			equalsContext.IsEqual &= 
				equalsContext.IsEqual
				&& object.Equals(info.GetValue(this), info.GetValue(equalsContext.TargetSettings));
		}

		/// <summary>
		/// Gets the size of the scanner paper.
		/// </summary>
		/// <param name="paperSize">The paper size.</param>
		/// <returns>The size of the scanner paper in inches.</returns>
		public SizeF GetScannerPaperSizeInInches(PaperSize paperSize)
		{
			// FolderScan has no engine settings to push; other sources get the current settings
			// applied first so the capability query sees the right DPI and mode.
			if (ScannerSource.Name != "FolderScan")
			{
				SetScannerSettings();
			}
			// Dimensions come back in pixels at ScanDPI; for example 1700 x 2200 at 200 DPI gives
			// 8.5 x 11 inches. Always queried in portrait.
			Size size = ScannerSource.ScannerCapabilities.KFGetPaperDimensions(
				paperSize,
				Int2DPI(ScanDPI),
				PaperOrientation.Portrait);
			return new SizeF((float)size.Width/(float)ScanDPI, (float)size.Height/(float)ScanDPI);
		}

		/// <summary>
		/// Maps the enum to real dots per inch. DPI.None and any other value throw, so callers must
		/// have a concrete resolution.
		/// </summary>
		internal static int DPI2Int(DPI dpi)
		{
			if(dpi == DPI.DPI75)
				return 75;
			else if(dpi == DPI.DPI100)
				return  100;
			else if(dpi == DPI.DPI150)
				return  150;
			else if(dpi == DPI.DPI200)
				return  200;
			else if(dpi == DPI.DPI240)
				return  240;
			else if(dpi == DPI.DPI300)
				return 300;
			else if(dpi == DPI.DPI400)
				return 400;
			else if(dpi == DPI.DPI500)
				return 500;
			else if(dpi == DPI.DPI600)
				return 600;
			else
				throw new UnexpectedValueException(null, dpi);
		}

		/// <summary>
		/// Only the nine listed resolutions are accepted; any other integer, including 0, throws.
		/// </summary>
		internal static DPI Int2DPI(int dpi)
		{
			if(dpi == 75)
				return DPI.DPI75;
			else if(dpi == 100)
				return DPI.DPI100;
			else if(dpi == 150)
				return DPI.DPI150;
			else if(dpi == 200)
				return DPI.DPI200;
			else if(dpi == 240)
				return DPI.DPI240;
			else if(dpi == 300)
				return DPI.DPI300;
			else if(dpi == 400)
				return DPI.DPI400;
			else if(dpi == 500)
				return DPI.DPI500;
			else if(dpi == 600)
				return DPI.DPI600;
			else
				throw new UnexpectedValueException(null, dpi);
		}

		/// <summary>
		/// Sets the KPM value with the driver settings.
		/// </summary>
		public void SetScannerSettings()
		{
			// Without a scanner source there is nothing to configure.
			if (SourceKPM == 0)
			{
				return;
			}

			// Driver settings are restored first so the explicit values written below take
			// precedence over them.
			if (!ToolkitManager.CondorMode && !KPM.IsDiskSource)
			{
				SetDriverSettings(DriverSettings);
			}

			// Batch mode turns the engine's prescan on.
			int prescan = 0;
			if (m_batchMode)
			{
				prescan = 1;
			}
			KPM.SetSimpleSetting(SourceKPM, 10, prescan, "SET_uSCANPRESCAN");

			if(!KPM.IsDiskSource)
			{
				SetScanColorMode(ScanKPMColorMode);
				KPM.SetSimpleSetting(SourceKPM, 2, (int)Int2DPI(ScanDPI) , "SET_dwSCANDPI");

				KPM.SetSimpleSetting(SourceKPM, 6, (int)m_paperOrientation, "SET_wSCANORIENTATION");
				KPM.SetSimpleSetting(SourceKPM, 1, (int)m_sides, "SET_bSCANDUPLEX");
				KPM.SetSimpleSetting(SourceKPM, 4, (int)m_feeder, "SET_wSCANPAPERSOURCE");
				KPM.SetSimpleSetting(SourceKPM, 3, (int)m_paperSize, "SET_dwSCANPAPERSIZE");
				int setting = this.ScanImageInOneTrip == true ? 1 : 0;
				KPM.SetSimpleSetting(SourceKPM, 207, setting, "ScanImageInOneTrip");

				setting = this.LongPaper == true ? 1 : 0;
				KPM.SetSimpleSetting(SourceKPM, 55, setting, "KPM_SET_bCONTINUOUS");

				// Both flags are the inverse of VrsProcessing: disabling VRS writes 1 to each.
				KPM.SetSimpleSetting(SourceKPM, 234, this.m_VrsProcessing ? 0 : 1,
					"KPM_SET_bSuppressVRS");
				KPM.SetSimpleSetting(SourceKPM, 206, this.m_VrsProcessing ? 0 : 1,
					"KPM_SET_bNoVRSProcessing");
			}

			if (ToolkitManager.CondorMode)
			{
				KPM.KASSetSetting(KPM.UIBag, "Patch.enable", "Attribute.Value", PatchEnable ? 1 : 0);
				if (PatchEnable)
				{
					KPM.KASSetSetting(KPM.UIBag, "Patch.search_direction", "Attribute.Value", 0xf);
				}

				// Software barcode reading is enabled only when at least one barcode type flag is
				// set; otherwise it is explicitly disabled.
				if (BarEnable && BarcodeType != 0)
				{
					KPM.KASSetSetting(KPM.UIBag, "Barcode.sw.enable", "Attribute.Value", 1);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.type", "Attribute.Value", (int)BarcodeType);

					// VRS production and workgroup licences select algorithm 2; all other licences
					// use 1.
					int barcodeType = 1;
					EclipseLicenseLevel licenseLevel = EclipseLicensing.GetSecurityManagerLicense();
					if (licenseLevel == EclipseLicenseLevel.VRSProduction || licenseLevel == EclipseLicenseLevel.VRSWorkgroup)
					{
						barcodeType = 2;
					}
					KPM.KASSetSetting(KPM.UIBag, "Barcode.sw.algorithm", "Attribute.Value", barcodeType);

					KPM.KASSetSetting(KPM.UIBag, "Barcode.height", "Attribute.Value", 15);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.length", "Attribute.Value", 1);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.per.line.max", "Attribute.Value", 64);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.per.page.max", "Attribute.Value", 5);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.qualifiers", "Attribute.Value", 0);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.angle", "Attribute.Value", 15);
					KPM.KASSetSetting(KPM.UIBag, "Barcode.width", "Attribute.Value", 0);
				}
				else
				{
					KPM.KASSetSetting(KPM.UIBag, "Barcode.sw.enable", "Attribute.Value", 0);
				}

				if (this.m_ImprinterEnable)
				{
					KPM.SetSimpleSetting(SourceKPM, 2402, (this.m_AnnotateEnable ? 1 : 0), "KPM_SET_bAUTOEAANNOTATE");
					KPM.SetSimpleSetting(SourceKPM, 2401, (this.m_ImprinterEnable ? 1 : 0), "KPM_SET_bAUTOEAENDORSE");
					KPM.SetSimpleSetting(SourceKPM, 2403, this.m_ImprinterTopOffsetR, "KPM_SET_dwAUTOEATEXTOFFSETTOP");
					KPM.SetSimpleSetting(SourceKPM, 2404, this.m_ImprinterLeftOffsetR, "KPM_SET_dwAUTOEATEXTOFFSETLEFT");

					// A prefix the engine rejects only raises a warning, and the counter length in
					// the same block is then skipped too; the remaining imprinter values are still
					// sent.
					try
					{
						KPM.SetSettingStringToKPM(SourceKPM, 2407, this.m_ImprinterPrefix, "KPM_SET_szAUTOEATEXTPREFIX");
						KPM.SetSimpleSetting(SourceKPM, 2413, this.m_ImprinterCounterLengthR, "KPM_SET_dwCOUNTERSTARTNUMDIGIT");
					}
					catch (Exception)
					{
						// Let the scan succeed, just bring up a dialog to notify about the invalid prefix
						ToolkitMessageBox.Show(Resources.InvalidImprinterStringError, ToolkitManager.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					KPM.SetSimpleSetting(SourceKPM, 2412, this.m_ImprinterCounterStartR, "KPM_SET_lCOUNTERSTARTNUMBER");
					KPM.SetSimpleSetting(SourceKPM, 2414, this.m_ImprinterCounterStep, "KPM_SET_lCOUNTERINCVALUE");
					KPM.SetSimpleSetting(SourceKPM, 2410, 2, "KPM_SET_dwfCOUNTERINCMODE");
					KPM.SetSimpleSetting(SourceKPM, 2406, (int)this.m_ImprinterTextOrientationR, "KPM_SET_dwfAUTOEAFONTORIENT");
					KPM.SetSimpleSetting(SourceKPM, 2405, (int)this.m_ImprinterFontSizeR, "KPM_SET_dwAUTOEAFONTTYPE");
					// The static flag is shared by every instance, so once any settings object
					// turned the imprinter on, all later ones will turn it off explicitly.
					m_ImprinterHasBeenUsed = true;
				}
				else if (m_ImprinterHasBeenUsed)		// Don't bother turning it off if we've never turned it ON
				{
					// turn off the imprinter
					KPM.SetSimpleSetting(SourceKPM, 2402, (this.m_AnnotateEnable ? 1 : 0), "KPM_SET_bAUTOEAANNOTATE");
					KPM.SetSimpleSetting(SourceKPM, 2401, (this.m_ImprinterEnable ? 1 : 0), "KPM_SET_bAUTOEAENDORSE");
				}
			}

			// Outside CondorMode the certified scanner settings are applied too.
			if (!ToolkitManager.CondorMode)
			{
				SetCertifedSettings();
			}

			// Commits all staged settings to the engine; it must come after every individual
			// setting above.
			KPM.CallMethod(SourceKPM, 53, string.Format(Resources.KPMIOSetSettingsException, "ScannerSource"));
		}

		/// <summary>
		/// Applies hardware multifeed, speed, sensitivity and dropout options. Each write is
		/// wrapped so one unsupported setting does not stop the rest; nothing is sent for
		/// uncertified scanners unless the backdoor licence is set.
		/// </summary>
		private void SetCertifedSettings()
		{
			// See if scanner is certified
			if (Galtarix.Eclipse.Toolkit.ScannerSource.BackdoorLicense || Galtarix.Eclipse.Toolkit.ScannerSource.CurrentScanner.ScannerInfo.Certified)
			{
				// Hardware multifeed detection is on only when detection is enabled and the action
				// is AutoResolve, Beep or ReturnError; any other action sends 0.
				int setting = 0;
				if (this.MultiFeedDetect)
				{
					if (this.MultiFeedAction == ErrorAction.AutoResolve || this.MultiFeedAction == ErrorAction.Beep || this.MultiFeedAction == ErrorAction.ReturnError)
					{
						setting = 1;
					}
				}

				try
				{
					KPM.SetSimpleSetting(SourceKPM, 212, setting, "KPM_SET_bScanner_Enable_MultiFeed");
				}
				catch (Exception)
				{
					// Don't want to stop rest of code from working because of this
				}

				// Zero means unset and sends nothing; Beep maps to 2 and every other value to 1.
				if (this.ScannerMultiFeedAction != 0)
				{
					int setActionUseValue = 1;
					if (ScannerMultiFeedAction == ScannerMultiFeedAction.Beep)
					{
						setActionUseValue = 2;
					}
					try
					{
                        KPM.SetSimpleSetting(SourceKPM, 218, setActionUseValue, "KPM_SET_dwScannerMultiFeedAction");
                    }
					catch (Exception)
					{
						// Don't want to stop rest of code from working because of this
					}
				}

                if (this.FeederSpeed != 0)
				{
					// Scanners listing exactly one speed are skipped to avoid writing an
					// unsupported speed; a null capability list is treated as supporting several.
					bool hasOnlyOneSpeed = false;
					// some scanners do not support speed settings, ignore those.
					if (ScannerSource != null && ScannerSource.ScannerCapabilities != null && 
						ScannerSource.ScannerCapabilities.FeederSpeedCaps != null && 
						ScannerSource.ScannerCapabilities.FeederSpeedCaps.Count == 1)
					{
						hasOnlyOneSpeed = true;
					}

					// Only Slow maps to half speed; every other non-zero value runs at full speed.
					int feederSpeed = (int)QuailHardwareFeederSpeed.QUAIL_HARDWARE_SPEED_FULL;
					if (FeederSpeed == Galtarix.Eclipse.Toolkit.ScannerSetting.FeederSpeed.Slow)
					{
						feederSpeed = (int)QuailHardwareFeederSpeed.QUAIL_HARDWARE_SPEED_HALF;
					}
					try
					{
						if (!hasOnlyOneSpeed)
						{
                            KPM.SetSimpleSetting(SourceKPM, 214, feederSpeed, "KPM_SET_dwScanningSpeed");
                        }
					}
					catch (Exception)
					{
						// Don't want to stop rest of code from working because of this
					}
				}

				if (this.MultiFeedSensitivity != 0)
				{
					// A sensitivity outside Low, Normal and High sends 0.
					int feederSensitivity = 0;
					switch (this.MultiFeedSensitivity)
					{
						case MultiFeedSensitivity.Low:
							feederSensitivity = (int)QuailHardwareMultiFeedSensitivity.QUAIL_HARDWARE_SENSITIVITY_LOW;
							break;
						case MultiFeedSensitivity.High:
							feederSensitivity = (int)QuailHardwareMultiFeedSensitivity.QUAIL_HARDWARE_SENSITIVITY_HIGH;
							break;
						case MultiFeedSensitivity.Normal:
							feederSensitivity = (int)QuailHardwareMultiFeedSensitivity.QUAIL_HARDWARE_SENSITIVITY_NORMAL;
							break;
					}
					try
					{
                        KPM.SetSimpleSetting(SourceKPM, 216, feederSensitivity, "KPM_SET_dwFeederSensitivity");
                    }
					catch (Exception)
					{
						// Don't want to stop rest of code from working because of this
					}
				}

				ColorDropout colorDropout = ColorDropout.None;
				bool colorDropoutSet = false;
					
				// Dropout is chosen by output mode only; in Color mode no dropout value is sent at
				// all.
				if (OutputColorMode == ColorMode.BW)
				{
					colorDropout = this.BWColorDropout;
					colorDropoutSet = true;
				}
				else if (OutputColorMode == ColorMode.Grayscale)
				{
					colorDropout = this.GrayColorDropout;
					colorDropoutSet = true;
				}

				if (colorDropoutSet)
				{
					// None, or any colour other than red, green and blue, sends 0.
					int dropoutColor = 0;

					switch (colorDropout)
					{
						case ColorDropout.Red:
							dropoutColor = (int)QuailHardwareColorDropout.QUAIL_HARDWARE_COLOR_DROP_RED;
							break;
						case ColorDropout.Blue:
							dropoutColor = (int)QuailHardwareColorDropout.QUAIL_HARDWARE_COLOR_DROP_BLUE;
							break;
						case ColorDropout.Green:
							dropoutColor = (int)QuailHardwareColorDropout.QUAIL_HARDWARE_COLOR_DROP_GREEN;
							break;
					}

					try
					{
                        KPM.SetSimpleSetting(SourceKPM, 220, dropoutColor, "KPM_SET_dwScannerColorDropOut");
                    }
					catch (Exception)
					{
						// Don't want to stop rest of code from working because of this
					}
				}
			}
		}

		/// <summary>
		/// Clone the scanner settings.
		/// </summary>
		/// <returns>The cloned scanner settings.</returns>
		public ScannerSettings Clone()
		{
			// MemberwiseClone copies the fields shallowly but would copy the instance id too, so a
			// fresh one is assigned.
			ScannerSettings var = (ScannerSettings)MemberwiseClone();
			var.m_MyInstanceId = ScannerSettings.m_numInstances++;
			return var;
		}

		/// <summary>
		/// Sets the scanner settings to their default values.
		/// </summary>
		public void SetDefaults() 
		{
			// Every registered setting is reset before the scanner-specific overrides below, so
			// the order matters.
			DoForEachSetting( new SettingActionDelegate( 
				delegate( ScannerSettingInfo info, object context ) 
					{
						info.SetValue(this, info.DefaultValue); 
					} )
			, null);

			if (ScannerSource != null)
			{
				if (ScannerSource.IsHVRS)
				{
					// HVRS scanners whose multifeed detection cannot be configured must have it
					// on.
					if (!ScannerSource.ScannerCapabilities.MultiFeedDetectHVRSConfigureCap)
					{
						this.MultiFeedDetect = true;
					}

					this.MultiFeedAction = ErrorAction.AutoResolve;
				}

				if (ScannerSource.ScannerCapabilities != null)
				{
					ScannerCapabilities capabilities = ScannerSource.ScannerCapabilities;
					// The last listed feeder speed becomes the default, or Fast if the list is
					// empty; for a list of three speeds that is index 2.
					FeederSpeed = (FeederSpeed)(( capabilities.FeederSpeedCaps.Count > 0 ) ? (int)capabilities.FeederSpeedCaps[capabilities.FeederSpeedCaps.Count - 1] : (int)FeederSpeed.Fast);
					// The middle sensitivity is chosen: with three entries, index 3/2 = 1; an
					// empty list gives 0, meaning unset.
					MultiFeedSensitivity = (MultiFeedSensitivity)(( capabilities.FeederSensitivityCaps.Count > 0 ) ? (int)capabilities.FeederSensitivityCaps[capabilities.FeederSensitivityCaps.Count / 2] : 0);
				}

				// Driver defaults are only read from a reserved scanner.
				if (ScannerSource.IsReserved())
				{
					DriverSettings = ScannerSource.DefaultDriverSettings;
				}
			}
		}

		/// <summary>
		/// BW sends compression 4 with one bit and one sample; Grayscale and Color send 4 bits,
		/// JPEG (4096) or none (0), and samples/colour mode 1/2 or 2/4. Any other mode throws
		/// before anything is sent.
		/// </summary>
		private void SetScanColorMode(ColorMode eColorMode)
		{
			int compress = 4;
			int bits = 1;
			int samples = 1;
			int colorAdj = 1;

			if(ColorMode.BW != eColorMode )
			{
				bits = 4;

				if (JPEGCompression)
				{
					compress = 4096;
				}
				else
				{
					compress = 0;
				}

				if( ColorMode.Grayscale == eColorMode)
				{
					samples = 1;
					colorAdj = 2;
				}
				else if( ColorMode.Color == eColorMode)
				{
					samples = 2;
					colorAdj = 4;
				}
				else
				{
					throw new UnexpectedValueException(this, eColorMode);
				}
			}

			if (!KPM.IsDiskSource)
			{
				KPM.SetSimpleSetting(SourceKPM, 16, compress , "SET_wSCANCOMPRESSION");
				KPM.SetSimpleSetting(SourceKPM, 13, bits , "SET_dwSCANBITSPERSAMPLE");
				KPM.SetSimpleSetting(SourceKPM, 14, samples , "SET_dwSCANSAMPLESPERPIXEL");
				KPM.SetSimpleSetting(SourceKPM, 35, colorAdj , "SET_dwfSCANCOLORMODE");
			}

			// The output image colour mode is sent even for disk sources, unlike the capture
			// values above.
			int eMode = KPM.ColorMode2Int(eColorMode);
			KPM.SetSimpleSetting(SourceKPM, 2105, eMode , "KPM_SET_QUAIL_nOUTPUTIMGCOLORMODE");
		}

		/// <summary>
		/// Converts the DPI enum value to an integer.
		/// </summary>
		/// <param name="dpi">The DPI value.</param>
		/// <returns>The integer.</returns>
		public static int DPIToInt(DPI dpi)
		{
			if(dpi == DPI.None)
				return 0;
			else if(dpi == DPI.DPI75)
				return 1;
			else if(dpi == DPI.DPI100)
				return 2;
			else if(dpi == DPI.DPI150)
				return 4;
			else if(dpi == DPI.DPI200)
				return 8;
			else if(dpi == DPI.DPI240)
				return 16;
			else if(dpi == DPI.DPI300)
				return 32;
			else if(dpi == DPI.DPI400)
				return 64;
			else if(dpi == DPI.DPI600)
				return 128;
			else
				throw new UnexpectedValueException(null, dpi);
		}
		
		/// <summary>
		/// Converts an integer to the DPI enum value.
		/// </summary>
		/// <param name="dpi">The DPI value.</param>
		/// <returns>The DPI enum value.</returns>
		public static DPI IntToDPI(int dpi)
		{
			if (dpi == 0) 
				return DPI.None;
			else if (dpi == 1)	
				return DPI.DPI75;
			else if (dpi == 2)	
				return DPI.DPI100;
			else if (dpi == 4)	
				return DPI.DPI150;
			else if (dpi == 8) 
				return DPI.DPI200;
			else if (dpi == 16) 
				return DPI.DPI240;
			else if (dpi == 32) 
				return DPI.DPI300;
			else if (dpi == 64) 
				return DPI.DPI400;
			else if (dpi == 128) 
				return DPI.DPI600;
			else
				throw new UnexpectedValueException(null, dpi);
		}

		/// <summary>
		/// Gets the specified setting.
		/// </summary>
		/// <param name="info">The scanner setting info.</param>
		/// <returns>The setting value.</returns>
		public object GetSetting(ScannerSettingInfo info)
		{
			return info.GetValue(this);
		}

		/// <summary>
		/// Sets the setting with the specified value.
		/// </summary>
		/// <param name="info">The scanner setting info.</param>
		/// <param name="value">The value to set the setting to.</param>
		public void SetSetting(ScannerSettingInfo info, object value)
		{
			info.SetValue(this, value);
		}

		/// <summary>
		/// For a reserved non-FolderScan scanner the engine serialises its live settings to a temp
		/// file, and that text replaces the stored value; otherwise the stored string is returned.
		/// </summary>
		internal string GetDriverSettings()
		{
			string driverSettings = this.DriverSettings;

			if ((ScannerSource.CurrentScanner != null) && ScannerSource.CurrentScanner.Name != "FolderScan" && ScannerSource.CurrentScanner.IsReserved())
			{
				string tempPath = Path.Combine(ToolkitManager.TempImageFolder, "DriverSettings");

				// The file must exist before the engine writes into it; it is created empty and
				// closed straight away.
				using (FileStream fileStream = File.Create(tempPath))
				{
					fileStream.Close();
				}

				// The engine is given the short path form of the file.
				KPM.CallMethodWithStringParam(ScannerSource.CurrentScanner.SourceKPM, 57, Utils.ToShortPathName(tempPath), "KPM_METHOD_IOSCANNERSERIALIZE");

				using (StreamReader streamReader = new StreamReader(tempPath))
				{
					driverSettings = streamReader.ReadToEnd().Trim();
				}

                // The temp path is fixed, so two calls at once would share the same file.
                File.Delete(tempPath);
			}

			return driverSettings;
		}

		internal void SetDriverSettings(string driverSettings)
		{
			if (this.ScannerSource != null && this.ScannerSource.Name != "FolderScan" && 	this.ScannerSource.IsReserved())
			{
				// Null or empty settings leave the driver untouched rather than loading an empty
				// file.
				if (string.IsNullOrEmpty(driverSettings))
				{
					return;
				}

				string tempPath = Path.Combine(ToolkitManager.TempImageFolder, "DriverSettings");
				using (StreamWriter streamWriter = new StreamWriter(tempPath, false))
				{
					streamWriter.Write(driverSettings);
				}

				KPM.CallMethodWithStringParam(this.ScannerSource.SourceKPM, 58, Utils.ToShortPathName(tempPath), "KPM_METHOD_IOSCANNERDESERIALIZE");
                File.Delete(tempPath);
			}
		}

		/// <summary>
		/// Displays the driver dialog.
		/// </summary>
		public void DisplayDriverDialog()
		{
			if (ScannerSource != null && ScannerSource.IsReserved())
			{
				if (ToolkitManager.UsingFolderScan)
				{
					Galtarix.Eclipse.Toolkit.ScannerSource.FolderScan.ShowSetupDialog();
					return;
				}

				// Current settings are pushed before the dialog opens so it shows them, and the
				// result is read back afterwards so dialog edits are kept.
				this.SetScannerSettings();
				KPM.DisplayScannerDialog(this.ScannerSource.SourceKPM, (int)ToolkitManager.CurrentControl.Handle);
				this.DriverSettings = GetDriverSettings();

			}
		}
		/// <summary>
		/// Displays VRS settings.
		/// </summary>
		public void DisplayVrsSettings()
		{
			KPM.DisplayVrsSettings(this.ScannerSource.SourceKPM, (int)ToolkitManager.CurrentControl.Handle);
		}

		/// <summary>
		/// Specifies a scanner setting delegate which can be used to 
		/// iterate over them.
		/// </summary>
		private delegate void SettingActionDelegate( ScannerSettingInfo info, object context );

		private static void DoForEachSetting(SettingActionDelegate action, object context )
		{
			// The order of iteration is the dictionary's own order; Serialize and Deserialize rely
			// on matching entries by name, not by position.
			foreach (ScannerSettingInfo info in ScannerSettingInfo.Dictionary.Values)
			{
				action.Invoke(info, context);
			}
		}

		private void SerializeAction(ScannerSettingInfo info, object context)
		{
			Serializer serializer = (Serializer)context;
			serializer.Write(info.SettingName, info.GetValue(this));
		}
		private void DeserializeAction(ScannerSettingInfo info, object context)
		{
			Deserializer deserializer = (Deserializer)context;
			// Each value is read by its setting name and type and goes through the property
			// setter, so deserialising can also push values to the engine.
			info.SetValue(this, deserializer.Read(info.SettingName, info.DataType));
		}
		#region ISerialize Members

		/// <summary>
		/// Gets the class version.
		/// </summary>
		public int ClassVersion
		{
			get { return 1; }
		}

		/// <summary>
		/// Serializes the settings.
		/// </summary>
		/// <param name="serializer">The serializer.</param>
		public void Serialize(Serializer serializer)
		{
			DoForEachSetting(new SettingActionDelegate(SerializeAction), serializer);
		}
		
		/// <summary>
		/// Deserializes the settings.
		/// </summary>
		/// <param name="deserializer">The deserializer.</param>
		/// <param name="classVersion">The class version.</param>
		public void Deserialize(Deserializer deserializer, int classVersion)
		{
			DoForEachSetting(new SettingActionDelegate(DeserializeAction), deserializer);
		}

		#endregion
	}
}
