/*
 * Carries one page's image-processing settings through their life: filled with descriptor
 * defaults, overlaid from a CPS profile file, trimmed to what a scanner can do, then either pushed
 * setting by setting into the driver's source module or turned into the text command the
 * processing server reads. Every loop walks VrsCmdSettingInfo.Dictionary and reads or writes a
 * property through its descriptor, so a setting needs both a descriptor and a property of the same
 * name. Null means unset throughout: unset settings are skipped when pushed, left out of the
 * command text, and still written when serialized. The static helpers translate between the
 * engine's colour numbers and the ColorMode enum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The image-processing command settings of a page: one property per entry of
    /// VrsCmdSettingInfo.Dictionary, bound to it by name. A new instance holds every entry's
    /// default. Integer and rotation settings are int?, so a setting can be left unset (null).
    /// </summary>
    public class VrsCmdSettings : ISerialize
    {
        /// <summary>
        /// Each setting starts at its descriptor's default, passed through SetSetting so that an
        /// enum default lands as an int; ScanDPI, HvrsResults and SettingsMode have no descriptor
        /// and start null or at their type's default.
        /// </summary>
        public VrsCmdSettings()
        {
            foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
                SetSetting(info, info.DefaultValue);
        }

        #region Settings bound to VrsCmdSettingInfo

        /// <summary>
        /// Deserialize finds each property's type by calling GetProperty with the descriptor's
        /// SettingName, so a property whose name differs from its descriptor's makes GetProperty
        /// return null and the read throw.
        /// </summary>
        public int? AnalyzeColor { get; set; }
        public int? IgnorePictures { get; set; }
        public int? AnnotateEnable { get; set; }
        public int? AnnotationFont { get; set; }
        public int? AnnotationLeftOffset { get; set; }
        public int? AnnotationOffsetUnits { get; set; }
        public int? AnnotationRotation { get; set; }
        public string AnnotationString { get; set; }
        public string ImageAddressString { get; set; }
        public int? AnnotationTopOffset { get; set; }
        public int? AnnotationPageIndexStartValue { get; set; }
        public int? AutoBrightness { get; set; }
        public int? AutoContrast { get; set; }
        public int? AutoCrop { get; set; }
        public int? AutoDeskew { get; set; }
        public int? AutoProfileEnable { get; set; }
        public int? AutoProfileConfidenceThreshold { get; set; }
        public int? AutoOrientation { get; set; }
        public int? BarAlg { get; set; }
        public int? BarEnable { get; set; }
        public int? BarHeight { get; set; }
        public int? BarLength { get; set; }
        public int? BarMaxPerLine { get; set; }
        public int? BarMaxPerPage { get; set; }
        public int? BarQualifiers { get; set; }
        public int? BarQuality { get; set; }
        public int? BarSearchDirection { get; set; }
        public int? BarType { get; set; }
        public int? BarWidth { get; set; }
        public int? BarTextBase64 { get; set; }
        public int? BGSmoothing { get; set; }
        public int? BGSmoothing_HW { get; set; }
        public int? BGSmoothingAggr { get; set; }
        public int? BGSmoothingAggr_HW { get; set; }
        public int? BGSmoothingColor { get; set; }
        public int? BGSmoothingColor_HW { get; set; }
        public int? BGSnapToWhite { get; set; }
        public int? BGSnapToWhite_HW { get; set; }
        public int? BlackBG { get; set; }
        public int? BlnkPgCtntSensitivity { get; set; }
        public int? BlnkPgDetection { get; set; }
        public int? BlnkPgDeletion { get; set; }
        public int? CHealthEnable { get; set; }
        public int? DeleteThisImage { get; set; }
        public int? KfxSCSIVLDEnable { get; set; }
        public int? CDumpImgDumpSrcImages { get; set; }
        public string CDumpImgDumpedImgPath { get; set; }
        public int? CDumpImgDumpedImgSequence { get; set; }
        public int? MultiFeedTrap { get; set; }
        public int? I600Multicore { get; set; }
        public int? KfxScsiErrRecEnable { get; set; }
        public int? MultiFeedTrapModeCap { get; set; }
        public int? KfxScsiMultiBitImageRequired { get; set; }
        public int? BOORTrapEnable { get; set; }
        public int? BOORTrapThreshold { get; set; }
        public int? BWBrightness { get; set; }
        public int? BWContrast { get; set; }
        public int? ClipEnable { get; set; }
        public int? ClipTop { get; set; }
        public int? ClipLeft { get; set; }
        public int? ClipHeight { get; set; }
        public int? ClipWidth { get; set; }
        public int? PickingEnableF { get; set; }
        public int? PickingTopF { get; set; }
        public int? PickingLeftF { get; set; }
        public int? PickingHeightF { get; set; }
        public int? PickingWidthF { get; set; }
        public int? PickingUnitF { get; set; }
        public int? PickingEnableB { get; set; }
        public int? PickingTopB { get; set; }
        public int? PickingLeftB { get; set; }
        public int? PickingHeightB { get; set; }
        public int? PickingWidthB { get; set; }
        public int? PickingUnitB { get; set; }
        public int? PickingDPISetting { get; set; }
        public int? DDPIH { get; set; }
        public int? DDPIV { get; set; }
        public int? ColorSmallObject { get; set; }
        public int? ColorSmallObject_HW { get; set; }
        public int? ColorSmallObjectAggr { get; set; }
        public int? ColorSmallObjectAggr_HW { get; set; }
        public int? ColorConfidence { get; set; }
        public int? ColorBrightness { get; set; }
        public int? ColorContrast { get; set; }
        public int? ColorDetect { get; set; }
        public int? ColorDetect_HW { get; set; }
        public int? ColorContentAggr { get; set; }
        public int? ColorContentAggr_HW { get; set; }
        public int? ColorDetectColorChoice { get; set; }
        public int? ColorDetectColorChoice_HW { get; set; }
        public int? ColorGamma { get; set; }
        public int? ColorMode { get; set; }
        public int? UserColorMode { get; set; }
        public int? CompressionQuality { get; set; }
        public int? ContrastSensitivity { get; set; }
        public int? COORTrapEnable { get; set; }
        public int? COORTrapThreshold { get; set; }
        public int? ColorConfTrapEnable { get; set; }
        public int? ColorConfTrapThreshold { get; set; }
        /// <summary>
        /// The one setting that is neither a number nor text: ToVrsCmdString writes it as four
        /// comma-separated numbers, and PushDown2KPM, which writes only strings and int, enum or
        /// bool values, leaves it out.
        /// </summary>
        public System.Drawing.Rectangle? CropRectangle { get; set; }
        public int? DeskewContent { get; set; }
        public int? DeskewEdges { get; set; }
        public int? DespeckleEnable { get; set; }
        public int? DespeckleAggr { get; set; }
        public int? DespeckleHeight { get; set; }
        public int? DespeckleWidth { get; set; }
        public int? EdgeAggr { get; set; }
        public int? EdgeCleanup { get; set; }
        public int? EdgeFill { get; set; }
        public int? FillHoles { get; set; }
        public int? Filter { get; set; }
        public int? Halftone { get; set; }
        public int? HalftoneDensity { get; set; }
        public int? IgnoreBackgroundColor { get; set; }
        public int? IsBlankPage { get; set; }
        public int? LineWeight { get; set; }
        public int? FilterAlg { get; set; }
        public int? GrayBrightness { get; set; }
        public int? GrayContrast { get; set; }
        public int? GrayGamma { get; set; }
        public int? IgnoreHoles { get; set; }
        public int? IntelligentCleanup { get; set; }
        public int? InvertBrightness { get; set; }
        public int? KfxSCSIScanner { get; set; }
        public int? MergeSides { get; set; }
        public int? MergeMaxSize { get; set; }
        public int? NoiseSensitivity { get; set; }
        public int? PageDeleted { get; set; }
        public int? PatchEnable { get; set; }
        public int? PatchSearchDirection { get; set; }
        public int? RawColor { get; set; }
        public int? RotateEnableCondor { get; set; }
        public int? RotateAngleCondor { get; set; }
        public int? RotatePolarEnableCondor { get; set; }
        public int? RotatePolarCondor { get; set; }
        public int? RotateAngle { get; set; }
        public int? RotateFront { get; set; }
        public int? RotateBack { get; set; }
        public string ScannerName { get; set; }
        public string ScannerModel { get; set; }
        public int? WhiteBGThreshold { get; set; }
        public int? IsScannerEBCPermitted { get; set; }
        public int? NoVRSProcessing { get; set; }

        #endregion

        /// <summary>
        /// The scan resolution of the page; not an engine setting of its own.
        /// </summary>
        public int? ScanDPI { get; set; }

        /// <summary>
        /// The hardware processing results reported with the page.
        /// </summary>
        public string HvrsResults { get; set; }

        /// <summary>
        /// Not a descriptor setting; it is serialized under its own name after the descriptor
        /// settings.
        /// </summary>
        public SettingsMode SettingsMode { get; set; }

        /// <summary>
        /// Sets one setting; an enum value is stored as its integer.
        /// </summary>
        public void SetSetting(VrsCmdSettingInfo info, object value)
        {
            // A value that is already an int, a string or null passes through unchanged; only an
            // enum is turned into its integer, so enum-typed defaults and arguments fit the int?
            // properties.
            info.SetValue(this, (value is Enum) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : value);
        }

        /// <summary>
        /// Returns the value as stored, so a setting that was set from an enum comes back as an
        /// int, not as the enum.
        /// </summary>
        public object GetSetting(VrsCmdSettingInfo info)
        {
            return info.GetValue(this);
        }

        /// <summary>
        /// Loads a CPS profile file: "CpsName=value" lines, each value in its CPS range, set on
        /// every setting of that CPS name. Lines of names no setting has are skipped.
        /// </summary>
        public void LoadCpsProfile(string filename)
        {
            // The whole file is read before the loop, so a missing or unreadable file throws
            // before any setting changes.
            foreach (string line in System.IO.File.ReadAllLines(filename))
            {
                int equals = line.IndexOf('=');
                // IndexOf gives -1 for a line with no '=' and 0 for one that starts with it; both
                // are skipped, as neither has a name. For "Contrast = 50" the trimmed name is
                // "Contrast" and the text "50".
                if (equals <= 0)
                    continue;
                string name = line.Substring(0, equals).Trim();
                string text = line.Substring(equals + 1).Trim();
                // Every descriptor is checked, so a CPS name shared by several settings sets all
                // of them, and a name that no descriptor has changes nothing.
                foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
                {
                    int number;
                    if (info.CpsName != name)
                        continue;
                    // Text settings take the value as written; a number setting takes it only when
                    // it parses as an invariant integer, mapped through FromCpsValue, so "abc" or
                    // "1.5" leaves that setting as it was.
                    if (info.DataType == typeof(string))
                        SetSetting(info, text);
                    else if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                        SetSetting(info, info.FromCpsValue(number));
                }
            }
        }

        public VrsCmdSettings Clone()
        {
            // A shallow copy, but every member is a nullable value, an enum or a string, so
            // changing the copy's settings leaves the original as it is.
            return (VrsCmdSettings)MemberwiseClone();
        }

        /// <summary>
        /// Puts back the default of each setting that needs a scanner feature the given scanner
        /// lacks, and takes the scanner's name.
        /// </summary>
        public void CustomizeSettingsForScanner(ScannerCapabilities scannerCapabilities)
        {
            // The four capability answers become one flag set; for example, a scanner with HVRS
            // and rotation only yields HVRS|Rotation.
            ScannerCapabilityFlags available = ScannerCapabilityFlags.None;
            if (scannerCapabilities.HasHVRS)
                available |= ScannerCapabilityFlags.HVRS;
            if (scannerCapabilities.ColorDetectionCap)
                available |= ScannerCapabilityFlags.ColorDetection;
            if (scannerCapabilities.BackgroundSmoothingCap)
                available |= ScannerCapabilityFlags.BackgroundSmoothing;
            if (scannerCapabilities.RotationCap)
                available |= ScannerCapabilityFlags.Rotation;

            foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
            {
                // A setting is reset when it needs any flag outside that set: on that scanner one
                // needing ColorDetection is reset, one needing HVRS is kept, and one whose
                // ScannerCapability is None gives 0 and is always kept.
                if ((info.ScannerCapability & ~available) != 0)
                    SetSetting(info, info.DefaultValue);
            }
            // The scanner's name is taken even when no setting was reset.
            ScannerName = scannerCapabilities.ScannerName;
        }

        /// <summary>
        /// Marks the settings as those of a scan, as against a correction of pages already
        /// scanned.
        /// </summary>
        public void SetScanningMode(ScannerCapabilities scannerCapabilities)
        {
            SettingsMode = SettingsMode.Scanning;
        }

        /// <summary>
        /// Writes each setting that has a driver id and a value to the driver's source module:
        /// numbers (mapped into the driver's range where the setting says so), flags and enum
        /// values as simple settings, text as string settings.
        /// </summary>
        public void PushDown2KPM(int sourceKPM)
        {
            foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
            {
                object value = info.GetValue(this);
                // A KpmID of 0 marks a setting the driver has no id for; unset (null) settings are
                // also left out, so the driver keeps whatever it held for them.
                if (info.KpmID == 0 || value == null)
                    continue;
                if (value is string)
                    KPM.SetSettingStringToKPM(sourceKPM, info.KpmID, (string)value, info.KpmString);
                else if (value is int || value is Enum || value is bool)
                {
                    // A bool gives 0 or 1 and an enum its integer; where NeedMapWhenPushDown2KPM
                    // is set, the number is passed through ToCpsValue before it is sent, otherwise
                    // it is sent as stored.
                    int number = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    KPM.SetSimpleSetting(sourceKPM, info.KpmID, info.NeedMapWhenPushDown2KPM ? info.ToCpsValue(number) : number, info.KpmString);
                }
            }
        }

        /// <summary>
        /// Starts a scan's page annotation: the page index counts on from the pages the source
        /// has delivered.
        /// </summary>
        public void GetAnnotationSettings(ScannerSource scannerSource)
        {
            // The start is the source's page count at the time of the call; for example, 12 pages
            // delivered gives a start of 12.
            AnnotationPageIndexStartValue = scannerSource.PageCount;
        }

        /// <summary>
        /// The annotation of the page being made: its text takes the page index ({0}) where it
        /// asks for it.
        /// </summary>
        public void GetAnnotationText(ScannerSource scannerSource)
        {
            // The number written is the start plus the source's current page count, with an unset
            // start counted as 0: a start of 12 and a count of 3 give "15". The replacement
            // overwrites AnnotationString, so later calls on the same object find no {0} and leave
            // the text as it is.
            if (!string.IsNullOrEmpty(AnnotationString) && AnnotationString.Contains("{0}"))
                AnnotationString = AnnotationString.Replace("{0}", ((AnnotationPageIndexStartValue ?? 0) + scannerSource.PageCount).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The command string for the processing server: one "Name=Value" line for each setting
        /// that is set, in setting-name order, then ScanDPI when set. A rectangle is written as
        /// "X,Y,Width,Height".
        /// </summary>
        public string ToVrsCmdString()
        {
            StringBuilder command = new StringBuilder();
            foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
            {
                // Values are written with the invariant culture and each line ends with '\n'
                // alone; an unset (null) setting is left out, so the server sees only settings
                // that have a value.
                object value = info.GetValue(this);
                if (value is System.Drawing.Rectangle)
                {
                    // A crop rectangle at X 10, Y 20, 300 wide and 400 high is written as
                    // "10,20,300,400".
                    System.Drawing.Rectangle rectangle = (System.Drawing.Rectangle)value;
                    value = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                }
                if (value != null)
                    command.Append(info.SettingName).Append('=').Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
            }
            // ScanDPI has no descriptor, so it is added after all the descriptor settings, for
            // example "ScanDPI=300".
            if (ScanDPI != null)
                command.Append("ScanDPI=").Append(ScanDPI.Value.ToString(CultureInfo.InvariantCulture)).Append('\n');
            return command.ToString();
        }

        #region Conversions

        public static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// Any non-zero number reads as true, so 5 becomes true and goes back through BoolToInt as
        /// 1; only 0 and 1 round-trip unchanged.
        /// </summary>
        public static bool IntToBool(int value)
        {
            return value != 0;
        }

        /// <summary>
        /// The engine's color numbers: 0 none, 1 BW, 2 grayscale, 3 color.
        /// </summary>
        public static Galtarix.Eclipse.Toolkit.ColorMode IntToColorMode(int value)
        {
            // Only 0 to 3 are known; any other number, such as 4 or -1, throws
            // UnexpectedValueException with no source object.
            switch (value)
            {
                case 0: return Galtarix.Eclipse.Toolkit.ColorMode.None;
                case 1: return Galtarix.Eclipse.Toolkit.ColorMode.BW;
                case 2: return Galtarix.Eclipse.Toolkit.ColorMode.Grayscale;
                case 3: return Galtarix.Eclipse.Toolkit.ColorMode.Color;
                default: throw new UnexpectedValueException(null, value);
            }
        }

        public static int ColorModeToInt(Galtarix.Eclipse.Toolkit.ColorMode value)
        {
            // The exact inverse of IntToColorMode, so the four values round-trip; any other enum
            // value throws.
            switch (value)
            {
                case Galtarix.Eclipse.Toolkit.ColorMode.None: return 0;
                case Galtarix.Eclipse.Toolkit.ColorMode.BW: return 1;
                case Galtarix.Eclipse.Toolkit.ColorMode.Grayscale: return 2;
                case Galtarix.Eclipse.Toolkit.ColorMode.Color: return 3;
                default: throw new UnexpectedValueException(null, value);
            }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            // Descriptor settings are written under their SettingName, then the three extra
            // members under fixed names; Deserialize reads them back by the same names.
            foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
                serializer.Write(info.SettingName, info.GetValue(this));
            serializer.Write("ScanDPI", ScanDPI);
            serializer.Write("HvrsResults", HvrsResults);
            serializer.Write("SettingsMode", SettingsMode);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            // Each value is read as its property's declared type, found by reflection from
            // SettingName, so an int? setting comes back as an int? and the crop rectangle as a
            // Rectangle?.
            foreach (VrsCmdSettingInfo info in VrsCmdSettingInfo.Dictionary.Values)
                info.SetValue(this, deserializer.Read(info.SettingName, typeof(VrsCmdSettings).GetProperty(info.SettingName).PropertyType));
            ScanDPI = deserializer.Read<int?>("ScanDPI");
            HvrsResults = deserializer.Read<string>("HvrsResults");
            SettingsMode = deserializer.Read<SettingsMode>("SettingsMode");
        }

        #endregion
    }

    /// <summary>
    /// The setting descriptors by setting name.
    /// </summary>
    public class VrsCmdSettingInfoDictionary : SortedDictionary<string, VrsCmdSettingInfo>
    {
    }
}
