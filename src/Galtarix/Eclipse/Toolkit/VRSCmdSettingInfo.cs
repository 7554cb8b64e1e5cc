/*
 * Holds one descriptor per VRS command setting and builds a static table of them keyed by setting
 * name. CreateSettingsDictionary runs once, when the static Dictionary field is initialized, and
 * calls AddSettingInfo for every entry. Each call fills a descriptor, binds a PropertyAccessor to
 * the VrsCmdSettings member of the same name and adds the descriptor to the table. Callers look a
 * descriptor up with Get. They then use GetValue and SetValue to reach that member on a
 * VrsCmdSettings instance, or ToCpsValue and FromCpsValue to convert integer values between the
 * setting's own range and its Cps range.
 */
using System;
using System.Drawing;
using Galtarix.CondorCentral;
using Galtarix.Eclipse.Toolkit.Controllers;


namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Descriptors are created only through AddSettingInfo in the shown code, but the fields stay
    /// public and writable, so a change made through the shared Dictionary is seen by every later
    /// Get.
    /// </summary>
    public class VrsCmdSettingInfo
    {
        /// <summary>
        /// CLR type of the setting's value; the table uses Int32 for most entries and String,
        /// Rectangle or Rotation for the rest, while the conversion methods take and return int.
        /// </summary>
        public Type DataType;
        /// <summary>
        /// Key in the Dictionary and also the member name the PropertyAccessor is bound to on
        /// VrsCmdSettings, so the two names must stay in step.
        /// </summary>
        public string SettingName;
        /// <summary>
        /// Boxed default value; String entries use String.Empty or null, CropRectangle uses
        /// Rectangle.Empty, and the Rotation-typed entries hold the boxed int 1.
        /// </summary>
        public object DefaultValue;
        /// <summary>
        /// Range of the value as stored in VrsCmdSettings, null where there are no numeric bounds.
        /// The conversion methods cast it to Range whenever CpsRange is set, and casting a null
        /// Range? throws InvalidOperationException, so it must be non-null wherever CpsRange is.
        /// </summary>
        public Range? SettingRange;
        /// <summary>
        /// Capability flag tied to the setting; this table uses HVRS, BackgroundSmoothing,
        /// ColorDetection, Rotation or None.
        /// </summary>
        public ScannerCapabilityFlags ScannerCapability;
        /// <summary>
        /// Small integer tag: the table sets 1 on the Color brightness, contrast and gamma entries,
        /// 2 on the Gray ones, 3 on the BW ones and 0 everywhere else.
        /// </summary>
        public int Color;
        /// <summary>
        /// Lowest license level assigned to the setting; Basic, Desktop or Workgroup in this table.
        /// </summary>
        public LicenseLevel MinLicenseLevel;
        /// <summary>
        /// Name on the Cps side. It often differs from SettingName (AutoCrop is stored as
        /// CropEnable) and is null where the entry has no Cps counterpart.
        /// </summary>
        public string CpsName;
        /// <summary>
        /// Range on the Cps side. When null, the conversion methods return their input unchanged;
        /// when set, they call Range.MapToRange between this range and SettingRange.
        /// </summary>
        public Range? CpsRange;
        /// <summary>
        /// KPM id, 0 when the entry has none; in every such entry KpmString is null as well.
        /// </summary>
        public int KpmID;
        public string KpmString;
        /// <summary>
        /// Set on the brightness, contrast and gamma entries, the Clip position and size entries,
        /// the Picking position, size and unit entries, PickingDPISetting, DDPIH and DDPIV; this
        /// file only stores it.
        /// </summary>
        public bool NeedMapWhenPushDown2KPM;
        /// <summary>
        /// Entries added through the shorter AddSettingInfo overload get (eCondor_SettingID)0, the
        /// same value a few entries pass explicitly.
        /// </summary>
        public eCondor_SettingID CondorSettingID; 
        /// <summary>
        /// Bound by AddSettingInfo to the VrsCmdSettings member named SettingName; GetValue and
        /// SetValue both go through it.
        /// </summary>
        public PropertyAccessor PropertyAccessor;

        /// <summary>
        /// Converts a stored value toward the Cps side. With CpsRange set, MapToRange is called on
        /// CpsRange with SettingRange as the second argument, and FromCpsValue swaps the two, so
        /// the methods convert in opposite directions. For BWBrightness the call is made on 0..100
        /// with 0..255 passed.
        /// </summary>
        public int ToCpsValue(int value)
        {
            // No Cps range means the value is used as is; this is the path for the Clip position
            // and size entries and the Picking position, size and unit entries, whose CpsRange is
            // null.
            if (CpsRange != null)
            {
                // The explicit cast throws if SettingRange is null; in the shown table every entry
                // with a CpsRange also has a SettingRange.
                return CpsRange.Value.MapToRange(value, (Range)SettingRange);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Reverse direction of ToCpsValue: MapToRange is called on SettingRange with CpsRange as
        /// the source, so for ColorGamma the call is made on 0..255 with -100..100 passed.
        /// </summary>
        public int FromCpsValue(int value)
        {
            // Same rule as ToCpsValue: CpsRange alone decides whether to map, and SettingRange
            // must then be non-null for the cast below.
            if (CpsRange != null)
            {
                return ((Range)SettingRange).MapToRange(value, CpsRange.Value);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Reads this setting's member from the given VrsCmdSettings instance through the accessor
        /// built in AddSettingInfo; the result is typed as object, and its actual type follows
        /// DataType.
        /// </summary>
        public object GetValue(VrsCmdSettings settings)
        {
            return PropertyAccessor.Get(settings);
        }

        /// <summary>
        /// Writes value into the member of settings named SettingName; no check against
        /// SettingRange or DataType is made in this method.
        /// </summary>
        public void SetValue(VrsCmdSettings settings, object value)
        {
            PropertyAccessor.Set(settings, value);
        }

        /// <summary>
        /// Overload for entries without a Condor id; it supplies (eCondor_SettingID)0, so entries
        /// added this way match those that pass a zero id to the long overload.
        /// </summary>
        public static void AddSettingInfo(VrsCmdSettingInfoDictionary settingsDictionary, string settingName, Type dataType, object defaultValue,
            Range? settingRange, ScannerCapabilityFlags scannerCapability, int color, LicenseLevel minLicenseLevel,
            string cpsName, Range? cpsRange, bool needToMapWhenPushDown2KPM, int kpmID, string kpmString)
        {
            // Forwards every argument unchanged, so both overloads share one construction path.
            AddSettingInfo(settingsDictionary, settingName, dataType, defaultValue, settingRange, scannerCapability, color, minLicenseLevel, cpsName, cpsRange, needToMapWhenPushDown2KPM, kpmID, kpmString, (eCondor_SettingID)0);
        }

        /// <summary>
        /// Builds one descriptor and adds it under settingName. Arguments are positional, and the
        /// mapping flag comes before kpmID and kpmString, while the field assignments below run in
        /// a different order.
        /// </summary>
        public static void AddSettingInfo(VrsCmdSettingInfoDictionary settingsDictionary, string settingName, Type dataType, object defaultValue,
            Range? settingRange, ScannerCapabilityFlags scannerCapability, int color, LicenseLevel minLicenseLevel,
            string cpsName, Range? cpsRange, bool needToMapWhenPushDown2KPM, int kpmID, string kpmString, eCondor_SettingID condorSettingID)
        {
            VrsCmdSettingInfo settingInfo = new VrsCmdSettingInfo();
            settingInfo.SettingName = settingName;
            settingInfo.DataType = dataType;
            settingInfo.DefaultValue = defaultValue;
            settingInfo.SettingRange = settingRange;
            settingInfo.ScannerCapability = scannerCapability;
            settingInfo.Color = color;
            settingInfo.MinLicenseLevel = minLicenseLevel;
            settingInfo.CpsName = cpsName;
            settingInfo.CpsRange = cpsRange;
            settingInfo.KpmID = kpmID;
            settingInfo.NeedMapWhenPushDown2KPM = needToMapWhenPushDown2KPM;
            settingInfo.KpmString = kpmString;
            settingInfo.CondorSettingID = condorSettingID;
            // The accessor is created against typeof(VrsCmdSettings) and settingName, so the key
            // string doubles as the member name. Since this runs inside the static initializer,
            // any exception thrown here or by Add below surfaces as TypeInitializationException on
            // first use of the class.
            settingInfo.PropertyAccessor = new PropertyAccessor(typeof(VrsCmdSettings), settingName);
            // Added last, so a descriptor enters the table only after every field, including the
            // accessor, is set.
            settingsDictionary.Add(settingName, settingInfo); 
        }

        /// <summary>
        /// Looks a descriptor up by the same name used as SettingName; first use of any static
        /// member runs the Dictionary initializer, so the full table exists before the lookup.
        /// </summary>
        public static VrsCmdSettingInfo Get(string settingName)
        {
            return Dictionary[settingName];
        }

        /// <summary>
        /// Built once by this static field initializer. It is the only static field, so no
        /// initializer order matters, and AddSettingInfo writes into the dictionary passed to it
        /// rather than into this field, which is still unassigned while the table is built.
        /// </summary>
        public static VrsCmdSettingInfoDictionary Dictionary = CreateSettingsDictionary();

        /// <summary>
        /// Registers every setting in one pass. Argument order per call is name, DataType, default,
        /// SettingRange, capability flag, Color tag, license level, Cps name, CpsRange, mapping
        /// flag, KPM id, KPM string and, for the long overload, Condor id.
        /// </summary>
        private static VrsCmdSettingInfoDictionary CreateSettingsDictionary()
        {
            // Filled locally and returned only at the end, so a throw part way means Dictionary is
            // never assigned.
            VrsCmdSettingInfoDictionary settingsDictionary = new VrsCmdSettingInfoDictionary();

            // Desktop-level flags that carry all three links: Cps name, KPM id and string, and
            // Condor id.
            AddSettingInfo(settingsDictionary, "AnalyzeColor", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "AnalyzeColor", Range.Bool, false, 2222, "c_KPM_SET_QUAIL_bANALYZE_COLOR_ENABLE", (eCondor_SettingID)69648);
            AddSettingInfo(settingsDictionary, "IgnorePictures", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "IgnorePictures", Range.Bool, false, 2223, "c_KPM_SET_QUAIL_bIGNORE_PICTURES_ENABLE", (eCondor_SettingID)69649);

            // Annotation entries have no KPM id or Condor id, and AnnotateEnable and
            // AnnotationFont also lack a Cps name, leaving only their local ranges.
            AddSettingInfo(settingsDictionary, "AnnotateEnable", typeof(Int32), 0, new Range(0, 3), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 3), false, 0, null);
            AddSettingInfo(settingsDictionary, "AnnotationFont", typeof(Int32), 1, new Range(1, 2), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(1, 2), false, 0, null);
            AddSettingInfo(settingsDictionary, "AnnotationLeftOffset", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AnnotationLeftOffset", new Range(0, Int32.MaxValue), false, 0, null);
            AddSettingInfo(settingsDictionary, "AnnotationOffsetUnits", typeof(Int32), 1, new Range(1, 4), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AnnotationOffsetUnits", new Range(1, 4), false, 0, null);
            AddSettingInfo(settingsDictionary, "AnnotationRotation", typeof(Int32), 1, new Range(1, 143), ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "AnnotationRotation", new Range(1, 143), false, 0, null);
            // String settings with no range on either side, so ToCpsValue and FromCpsValue return
            // input unchanged for them.
            AddSettingInfo(settingsDictionary, "AnnotationString", typeof(String), String.Empty, null, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AnnotationString", null, false, 0, null);
            AddSettingInfo(settingsDictionary, "ImageAddressString", typeof(String), String.Empty, null, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "ImageAddressString", null, false, 0, null);
            AddSettingInfo(settingsDictionary, "AnnotationTopOffset", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AnnotationTopOffset", new Range(0, Int32.MaxValue), false, 0, null);
            AddSettingInfo(settingsDictionary, "AnnotationPageIndexStartValue", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AnnotationTopOffset", new Range(0, Int32.MaxValue), false, 0, null);

            // The trailing comment's KPM/TCP and CCNx numbers are the kpmID and Condor id passed
            // on the same line.
            AddSettingInfo(settingsDictionary, "AutoBrightness", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.HVRS, 0, LicenseLevel.Basic, "AutoBrightnessEnable", Range.Bool, false, 2079, "KPM_SET_QUAIL_bAUTOBRIGHTNESS", (eCondor_SettingID)65555); // KPM/TCP 2079, CCNx 65555
            // AutoContrast is linked to Cps and Condor but has no KPM id or string.
            AddSettingInfo(settingsDictionary, "AutoContrast", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AutoContrastEnable", Range.Bool, false, 0, null, (eCondor_SettingID)65556);
            AddSettingInfo(settingsDictionary, "AutoCrop", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.HVRS, 0, LicenseLevel.Basic, "CropEnable", Range.Bool, false, 2052, "KPM_SET_QUAIL_bAUTOPAGESIZE", (eCondor_SettingID)73732);
            AddSettingInfo(settingsDictionary, "AutoDeskew", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.HVRS, 0, LicenseLevel.Basic, "GrayscaleDeskew", Range.Bool, false, 2051, "KPM_SET_QUAIL_bGRAYSCALEDESKEW", (eCondor_SettingID)69633);
            // AutoProfile entries exist only locally, with no Cps name, KPM id or Condor id.
            AddSettingInfo(settingsDictionary, "AutoProfileEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "AutoProfileConfidenceThreshold", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);

            // AutoOrientation is Basic level yet still has Cps, KPM and Condor links.
            AddSettingInfo(settingsDictionary, "AutoOrientation", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AutoOrientationEnable", Range.Bool, false, 2182, "KPM_SET_QUAIL_bDETECT_ORIENTATION_ENABLE", (eCondor_SettingID)69639);

            // Bar code entries all require Workgroup and have no Cps name or outside ids. Only
            // BarEnable and BarTextBase64 get a CpsRange, so every other Bar value passes through
            // the conversion methods unchanged.
            AddSettingInfo(settingsDictionary, "BarAlg", typeof(Int32), 2, new Range(1, 2), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarHeight", typeof(Int32), 15, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarLength", typeof(Int32), 1, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarMaxPerLine", typeof(Int32), 64, new Range(1, 64), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarMaxPerPage", typeof(Int32), 5, new Range(1, 64), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarQualifiers", typeof(Int32), 0, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarQuality", typeof(Int32), 1, new Range(1, 3), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarSearchDirection", typeof(Int32), 15, new Range(1, 15), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarType", typeof(Int32), 0, new Range(0, 32767), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarWidth", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "BarTextBase64", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, Range.Bool, false, 0, null);

            // Software entries and their _HW twins share capability flag and license level but
            // differ in Cps name, KPM id and Condor id.
            AddSettingInfo(settingsDictionary, "BGSmoothing", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "BackgroundBleachEnable", Range.Bool, false, 2188, "KPM_SET_QUAIL_bBACKGROUND_BLEACH_ENABLE", (eCondor_SettingID)106523);
            AddSettingInfo(settingsDictionary, "BGSmoothing_HW", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "BackgroundSaturationEnable", Range.Bool, false, 2159, "KPM_SET_QUAIL_bCOLORSATURATION", (eCondor_SettingID)106503);

            AddSettingInfo(settingsDictionary, "BGSmoothingAggr", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "BackgroundBleachAggressiveness", new Range(0, 255), false, 2191, "KPM_SET_QUAIL_dwBACKGROUND_BLEACH_AGGRESSIVENESS", (eCondor_SettingID)106526);
            AddSettingInfo(settingsDictionary, "BGSmoothingAggr_HW", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "ColorSaturationAggressiveness", new Range(0, 255), false, 2165, "KPM_SET_QUAIL_dwSATURATIONAGGRESSIVENESS", (eCondor_SettingID)106506);

            AddSettingInfo(settingsDictionary, "BGSmoothingColor", typeof(Int32), 1, new Range(1, 3), ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "BackgroundBleachChoice", new Range(1, 3), false, 2189, "KPM_SET_QUAIL_dwBACKGROUND_BLEACH_CHOICE", (eCondor_SettingID)106524);
            AddSettingInfo(settingsDictionary, "BGSmoothingColor_HW", typeof(Int32), 1, new Range(1, 3), ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "ColorBackgroundChoice", new Range(1, 3), false, 2163, "KPM_SET_QUAIL_dwBACKGROUNDCHOICE", (eCondor_SettingID)106504);

            // Unlike the other pairs, BGSnapToWhite and BGSnapToWhite_HW share KPM id 2164 and
            // Condor id 106505; only their Cps names differ.
            AddSettingInfo(settingsDictionary, "BGSnapToWhite", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "BackgroundBleachSnapToWhiteEnable", Range.Bool, false, 2164, "KPM_SET_QUAIL_bSNAPTOWHITE", (eCondor_SettingID)106505);
            AddSettingInfo(settingsDictionary, "BGSnapToWhite_HW", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.BackgroundSmoothing, 0, LicenseLevel.Desktop, "ColorSnapToWhiteEnable", Range.Bool, false, 2164, "KPM_SET_QUAIL_bSNAPTOWHITE", (eCondor_SettingID)106505);

            AddSettingInfo(settingsDictionary, "BlackBG", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);

            // Blank-page entries are all Desktop level with Cps, KPM and Condor links.
            AddSettingInfo(settingsDictionary, "BlnkPgCtntSensitivity", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "BlankPageContentSensitivity", new Range(0, 255), false, 2185, "KPM_SET_QUAIL_dwBLANK_PAGE_CONTENT_SENSITIVITY", (eCondor_SettingID)69641);
            AddSettingInfo(settingsDictionary, "BlnkPgDetection", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "BlnkPgDetection", Range.Bool, false, 2208, "KPM_SET_QUAIL_bBLANK_PAGE_DETECT_ONLY", (eCondor_SettingID)69647);
            AddSettingInfo(settingsDictionary, "BlnkPgDeletion", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "BlankPageDeletionEnable", Range.Bool, false, 2184, "KPM_SET_QUAIL_bBLANK_PAGE_DELETION_ENABLE", (eCondor_SettingID)69640);

            // Local-only flags with Range.Bool on both sides and no outside ids.
            AddSettingInfo(settingsDictionary, "CHealthEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "DeleteThisImage", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "KfxSCSIVLDEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);

            AddSettingInfo(settingsDictionary, "CDumpImgDumpSrcImages", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            // String entry with a null default and Range(0, 0) on both sides, unlike
            // AnnotationString, which has no range.
            AddSettingInfo(settingsDictionary, "CDumpImgDumpedImgPath", typeof(String), null, new Range(0, 0), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 0), false, 0, null);
            // The only entry outside the Bar group that requires Workgroup.
            AddSettingInfo(settingsDictionary, "CDumpImgDumpedImgSequence", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Workgroup, null, null, false, 0, null);

            AddSettingInfo(settingsDictionary, "MultiFeedTrap", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "I600Multicore", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "KfxScsiErrRecEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "MultiFeedTrapModeCap", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            // SettingRange spans 0..Int32.MaxValue while CpsRange is Range.Bool, so the
            // conversions map between two different ranges here.
            AddSettingInfo(settingsDictionary, "KfxScsiMultiBitImageRequired", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "BOORTrapEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "BOORTrapThreshold", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);

            // BW brightness and contrast store 0..255 but use 0..100 on the Cps side, so
            // ToCpsValue remaps them; they also set the mapping flag and Color tag 3.
            AddSettingInfo(settingsDictionary, "BWBrightness", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 3, LicenseLevel.Basic, "GlobalThreshold", new Range(0, 100), true, 2060, "KPM_SET_QUAIL_dwBRIGHTNESS", (eCondor_SettingID)65537); // KPM/TCP 2060, CCNx 65537
            AddSettingInfo(settingsDictionary, "BWContrast", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 3, LicenseLevel.Basic, "EdgeThreshold", new Range(0, 100), true, 2059, "KPM_SET_QUAIL_dwCONTRAST", (eCondor_SettingID)65538); // KPM/TCP 2059, CCNx 65538
            // ClipEnable has Range.Bool on both sides, while the position and size entries below
            // have no CpsRange and pass through unchanged; all five carry Condor ids but no Cps
            // name or KPM id.
            AddSettingInfo(settingsDictionary, "ClipEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null, (eCondor_SettingID)73740);
            AddSettingInfo(settingsDictionary, "ClipTop", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null, (eCondor_SettingID)73741);
            AddSettingInfo(settingsDictionary, "ClipLeft", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null, (eCondor_SettingID)73742);
            AddSettingInfo(settingsDictionary, "ClipHeight", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null, (eCondor_SettingID)73744);
            AddSettingInfo(settingsDictionary, "ClipWidth", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null, (eCondor_SettingID)73743);

            // Picking entries come in F and B sets plus PickingDPISetting, DDPIH and DDPIV. Only
            // the two enable flags have a CpsRange, and none has a Cps name, KPM id or Condor id.
            AddSettingInfo(settingsDictionary, "PickingEnableF", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "PickingTopF", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingLeftF", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingHeightF", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingWidthF", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingUnitF", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingEnableB", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "PickingTopB", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingLeftB", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingHeightB", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingWidthB", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingUnitB", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "PickingDPISetting", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "DDPIH", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);
            AddSettingInfo(settingsDictionary, "DDPIV", typeof(Int32), 0, new Range(0, Int32.MaxValue), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, true, 0, null);

            // Color detection entries, again as software and _HW pairs under the ColorDetection
            // flag at Desktop level.
            AddSettingInfo(settingsDictionary, "ColorSmallObject", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorDetectSmallObjEnable", Range.Bool, false, 2174, "KPM_SET_QUAIL_bCOLORDETSMALLOBJENABLE", (eCondor_SettingID)106516);
            AddSettingInfo(settingsDictionary, "ColorSmallObject_HW", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorObjectSizeEnable", Range.Bool, false, 2160, "KPM_SET_QUAIL_bSMALLOBJECTDETECT", (eCondor_SettingID)106499);

            AddSettingInfo(settingsDictionary, "ColorSmallObjectAggr", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorDetectSmallObjAggressiveness", new Range(0, 255), false, 2175, "KPM_SET_QUAIL_COLORDETSMALLOBJAGGRESSIVENESS", (eCondor_SettingID)106517);
            AddSettingInfo(settingsDictionary, "ColorSmallObjectAggr_HW", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorSizeAggressiveness", new Range(0, 255), false, 2162, "KPM_SET_QUAIL_dwSMALLOBJAGGRESSIVENESS", (eCondor_SettingID)106501);

            // ColorConfidence is local only, defaulting to 50 within 0..100.
            AddSettingInfo(settingsDictionary, "ColorConfidence", typeof(Int32), 50, new Range(0, 100), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 100), false, 0, null);
            // Color brightness and contrast store 0..255 against a 0..100 Cps range, with Color
            // tag 1 and the mapping flag set.
            AddSettingInfo(settingsDictionary, "ColorBrightness", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 1, LicenseLevel.Basic, "CLUT_Brightness", new Range(0, 100), true, 2151, "KPM_SET_QUAIL_dwCLUT_BRIGHTNESS", (eCondor_SettingID)65814); // KPM/TCP 2151, CCNx 65814
            AddSettingInfo(settingsDictionary, "ColorContrast", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 1, LicenseLevel.Basic, "CLUT_Contrast", new Range(0, 100), true, 2152, "KPM_SET_QUAIL_dwCLUT_CONTRAST", (eCondor_SettingID)65815); // KPM/TCP 2152, CCNx 65815

            AddSettingInfo(settingsDictionary, "ColorDetect", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorDetectEnable", Range.Bool, false, 2172, "KPM_SET_QUAIL_bCOLORDETENABLE", (eCondor_SettingID)106514);
            AddSettingInfo(settingsDictionary, "ColorDetect_HW", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorSwitchingEnable", Range.Bool, false, 2158, "KPM_SET_QUAIL_bCOLORSWITCHING", (eCondor_SettingID)106498);

            AddSettingInfo(settingsDictionary, "ColorContentAggr", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorDetectContentAggressiveness", new Range(0, 255), false, 2173, "KPM_SET_QUAIL_COLORDETCONTENTAGGRESSIVENESS", (eCondor_SettingID)106515);
            AddSettingInfo(settingsDictionary, "ColorContentAggr_HW", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, "ColorContentAggressiveness", new Range(0, 255), false, 2161, "KPM_SET_QUAIL_dwCOLORAGGRESIVENESS", (eCondor_SettingID)106500);

            // These two have KPM and Condor ids but no Cps name.
            AddSettingInfo(settingsDictionary, "ColorDetectColorChoice", typeof(Int32), 1, new Range(1, 3), ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, null, new Range(1, 3), false, 2178, "KPM_SET_QUAIL_dwCOLORDETCOLORSELECTIONCHOICE", (eCondor_SettingID)106520);
            AddSettingInfo(settingsDictionary, "ColorDetectColorChoice_HW", typeof(Int32), 1, new Range(1, 3), ScannerCapabilityFlags.ColorDetection, 0, LicenseLevel.Desktop, null, new Range(1, 3), false, 2166, "KPM_SET_QUAIL_dwCOLORSELECTIONCHOICE", (eCondor_SettingID)106507);

            // ColorGamma and GrayGamma are the only entries whose Cps range goes below zero:
            // stored 0..255, Cps side -100..100, default 128.
            AddSettingInfo(settingsDictionary, "ColorGamma", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 1, LicenseLevel.Basic, "CLUT_Gamma", new Range(-100, 100), true, 2153, "KPM_SET_QUAIL_dwCLUT_GAMMA", (eCondor_SettingID)65816);

            // ColorMode and UserColorMode share default 3 within 0..3, but only ColorMode carries
            // a Condor id.
            AddSettingInfo(settingsDictionary, "ColorMode", typeof(Int32), 3, new Range(0, 3), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 3), false, 0, null, (eCondor_SettingID)65592);
            AddSettingInfo(settingsDictionary, "UserColorMode", typeof(Int32), 3, new Range(0, 3), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 3), false, 0, null);
            AddSettingInfo(settingsDictionary, "CompressionQuality", typeof(Int32), 82, new Range(0, 100), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 100), false, 0, null);
            AddSettingInfo(settingsDictionary, "ContrastSensitivity", typeof(Int32), 3, new Range(1, 5), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "AutoContrastSensitivity", new Range(1, 5), false, 0, null, (eCondor_SettingID)69658);
            AddSettingInfo(settingsDictionary, "COORTrapEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "COORTrapThreshold", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);
            AddSettingInfo(settingsDictionary, "ColorConfTrapEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "ColorConfTrapThreshold", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);
            // Rectangle-typed entry with Rectangle.Empty as default and no range on either side,
            // so the int conversion methods have no range to apply.
            AddSettingInfo(settingsDictionary, "CropRectangle", typeof(Rectangle), Rectangle.Empty, null, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "DeskewContent", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "DeskewContentEnable", Range.Bool, false, 0, null, (eCondor_SettingID)69652);
            AddSettingInfo(settingsDictionary, "DeskewEdges", typeof(Int32), 1, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "DeskewEdgesEnable", Range.Bool, false, 0, null, (eCondor_SettingID)69651);
            // DespeckleEnable, EdgeCleanup and Filter use KPM ids outside the 2xxx block, and
            // DespeckleHeight and DespeckleWidth pass (eCondor_SettingID)0 explicitly through the
            // long overload.
            AddSettingInfo(settingsDictionary, "DespeckleEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "DespecEnable", Range.Bool, false, 20481, "KPM_SET_bDESPECENABLE", (eCondor_SettingID)73729);
            AddSettingInfo(settingsDictionary, "DespeckleAggr", typeof(Int32), 0, new Range(0, 100), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "Despec", new Range(0, 100), false, 0, null, (eCondor_SettingID)73730);
            AddSettingInfo(settingsDictionary, "DespeckleHeight", typeof(Int32), 0, new Range(0, 75), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 75), false, 20483, "KPM_SET_nDESPECHEIGHT", (eCondor_SettingID)0);
            AddSettingInfo(settingsDictionary, "DespeckleWidth", typeof(Int32), 0, new Range(0, 75), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 75), false, 20482, "KPM_SET_nDESPECWIDTH", (eCondor_SettingID)0);
            AddSettingInfo(settingsDictionary, "EdgeAggr", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);
            AddSettingInfo(settingsDictionary, "EdgeCleanup", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "BlackBorder", Range.Bool, false, 24577, "KPM_SET_bEDGECLEANUPENABLE", (eCondor_SettingID)73737);
            AddSettingInfo(settingsDictionary, "EdgeFill", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "EdgeFillEnable", Range.Bool, false, 0, null, (eCondor_SettingID)69653);
            AddSettingInfo(settingsDictionary, "FillHoles", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "FillHolesEnable", Range.Bool, false, 2201, "KPM_GET_QUAIL_bFILL_HOLES_ENABLE", (eCondor_SettingID)69645);
            AddSettingInfo(settingsDictionary, "Filter", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "DilateEnable", Range.Bool, false, 39322, "KPM_SET_bFILTERENABLE", (eCondor_SettingID)73735);
            AddSettingInfo(settingsDictionary, "Halftone", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "HalftoneEnable", Range.Bool, false, 0, null, (eCondor_SettingID)69656);
            AddSettingInfo(settingsDictionary, "HalftoneDensity", typeof(Int32), 50, new Range(0, 100), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "HalftoneDensity", new Range(0, 100), false, 0, null, (eCondor_SettingID)69657);
            AddSettingInfo(settingsDictionary, "IgnoreBackgroundColor", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "DropBGColorForBitonalFG", Range.Bool, false, 2183, "KPM_SET_QUAIL_bDROP_BG_COLOR_FOR_BITONAL_FG", (eCondor_SettingID)106521);
            AddSettingInfo(settingsDictionary, "IsBlankPage", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null, (eCondor_SettingID)69642);
            AddSettingInfo(settingsDictionary, "LineWeight", typeof(Int32), 5, new Range(1, 9), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "Dilate", new Range(1, 9), false, 0, null, (eCondor_SettingID)73736);
            // FilterAlg has a KPM id but no Cps name and a zero Condor id, with 0..511 on both
            // sides.
            AddSettingInfo(settingsDictionary, "FilterAlg", typeof(Int32), 0, new Range(0, 511), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 511), false, 39323, "KPM_SET_dwfFILTERALGORITHM", (eCondor_SettingID)0);
            // Gray brightness, contrast and gamma repeat the Color set with Color tag 2 and Cps
            // names beginning GLUT_.
            AddSettingInfo(settingsDictionary, "GrayBrightness", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 2, LicenseLevel.Basic, "GLUT_Brightness", new Range(0, 100), true, 2140, "KPM_SET_QUAIL_dwGLUT_BRIGHTNESS", (eCondor_SettingID)65808); // KPM/TCP 2140, CCNx 65808
            AddSettingInfo(settingsDictionary, "GrayContrast", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 2, LicenseLevel.Basic, "GLUT_Contrast", new Range(0, 100), true, 2141, "KPM_SET_QUAIL_dwGLUT_CONTRAST", (eCondor_SettingID)65809); // KPM/TCP 2141, CCNx 65809
            AddSettingInfo(settingsDictionary, "GrayGamma", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.HVRS, 2, LicenseLevel.Basic, "GLUT_Gamma", new Range(-100, 100), true, 2142, "KPM_SET_QUAIL_dwGLUT_GAMMA", (eCondor_SettingID)65810);
            AddSettingInfo(settingsDictionary, "IgnoreHoles", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Desktop, "IgnoreHolesEnable", Range.Bool, false, 2202, "KPM_GET_QUAIL_bIGNORE_HOLES_ENABLE", (eCondor_SettingID)69646);
            AddSettingInfo(settingsDictionary, "IntelligentCleanup", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "IntelligentCleanupEnable", Range.Bool, false, 0, null, (eCondor_SettingID)69659);
            AddSettingInfo(settingsDictionary, "InvertBrightness", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "InvertBrightness", Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "KfxSCSIScanner", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "KfxSCSIScanner", Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "MergeSides", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "MergeSideEnable", Range.Bool, false, 0, null, (eCondor_SettingID)69654);
            // MergeMaxSize defaults to its own upper bound, 4194304.
            AddSettingInfo(settingsDictionary, "MergeMaxSize", typeof(Int32), 4194304, new Range(0, 4194304), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "MergeMaxPaperSize", new Range(0, 4194304), false, 0, null, (eCondor_SettingID)69655);
            AddSettingInfo(settingsDictionary, "NoiseSensitivity", typeof(Int32), 3, new Range(1, 5), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, "NoiseSensitivity", new Range(1, 5), false, 0, null, (eCondor_SettingID)69660);
            AddSettingInfo(settingsDictionary, "PageDeleted", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null, (eCondor_SettingID)69650);
            AddSettingInfo(settingsDictionary, "PatchEnable", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null);
            AddSettingInfo(settingsDictionary, "PatchSearchDirection", typeof(Int32), 15, new Range(1, 15), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, false, 0, null);
            // RawColor has a Condor id and range 0..3 but no CpsRange, so the conversions return
            // it unchanged.
            AddSettingInfo(settingsDictionary, "RawColor", typeof(Int32), 1, new Range(0, 3), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, false, 0, null, (eCondor_SettingID)65591);
            AddSettingInfo(settingsDictionary, "RotateEnableCondor", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null, (eCondor_SettingID)69634);
            // RotateAngleCondor is the only Int32 entry with no range on either side; RotateAngle,
            // which has no Condor id, is bounded -18000..18000.
            AddSettingInfo(settingsDictionary, "RotateAngleCondor", typeof(Int32), 0, null, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, false, 0, null, (eCondor_SettingID)69635);
            AddSettingInfo(settingsDictionary, "RotatePolarEnableCondor", typeof(Int32), 0, Range.Bool, ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, Range.Bool, false, 0, null, (eCondor_SettingID)69636);
            // Rotation-typed entries use the Rotation flag, 0..15 with no CpsRange and a boxed int
            // 1 default; RotatePolarCondor links to Condor, while RotateFront and RotateBack link
            // only to KPM.
            AddSettingInfo(settingsDictionary, "RotatePolarCondor", typeof(Rotation), 1, new Range(0, 15), ScannerCapabilityFlags.Rotation, 0, LicenseLevel.Basic, null, null, false, 0, null, (eCondor_SettingID)69637);
            AddSettingInfo(settingsDictionary, "RotateAngle", typeof(Int32), 0, new Range(-18000, 18000), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, null, false, 0, null);
            AddSettingInfo(settingsDictionary, "RotateFront", typeof(Rotation), 1, new Range(0, 15), ScannerCapabilityFlags.Rotation, 0, LicenseLevel.Basic, null, null, false, 2213, "KPM_SET_QUAIL_HW_ROTATION_FRONT");
            AddSettingInfo(settingsDictionary, "RotateBack", typeof(Rotation), 1, new Range(0, 15), ScannerCapabilityFlags.Rotation, 0, LicenseLevel.Basic, null, null, false, 2214, "KPM_SET_QUAIL_HW_ROTATION_BACK");
            // ScannerName and ScannerModel are strings with null defaults and Range(0, 0) on both
            // sides.
            AddSettingInfo(settingsDictionary, "ScannerName", typeof(String), null, new Range(0, 0), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 0), false, 0, null);
            AddSettingInfo(settingsDictionary, "ScannerModel", typeof(String), null, new Range(0, 0), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 0), false, 0, null);
            AddSettingInfo(settingsDictionary, "WhiteBGThreshold", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);
            // The last two entries are Int32 with default 128, 0..255 on both sides and no outside
            // ids.
            AddSettingInfo(settingsDictionary, "IsScannerEBCPermitted", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);
            AddSettingInfo(settingsDictionary, "NoVRSProcessing", typeof(Int32), 128, new Range(0, 255), ScannerCapabilityFlags.None, 0, LicenseLevel.Basic, null, new Range(0, 255), false, 0, null);

            // Returned to the Dictionary initializer, which is the only holder of this instance
            // once the class is initialized.
            return settingsDictionary;
        }
    }
}
