/*
 * Builds, once when the class is first used, a static name-keyed table with one entry per
 * ScannerSettings property. Each entry holds the property's type, a default value, a category, and
 * a PropertyAccessor bound to that name. GetValue and SetValue read and write the named property
 * on any ScannerSettings instance through that accessor.
 */
using System;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Catalogue entry for one scanner setting: a ScannerSettings property by name, its type and
    /// default. ScannerSettings sets its defaults, copies, compares and serializes through these
    /// entries.
    /// </summary>
    public class ScannerSettingInfo
    {
        /// <summary>
        /// DataType comes from the reflected property, while DefaultValue is the boxed object
        /// passed to Add. NonColorDPI, for example, stores 200 as a boxed int.
        /// </summary>
        public Type DataType;
        public string SettingName;
        public object DefaultValue;
        public ScannerSettingCategory Category;
        public PropertyAccessor PropertyAccessor;

        public object GetValue(ScannerSettings settings)
        {
            return PropertyAccessor.Get(settings);
        }

        public void SetValue(ScannerSettings settings, object value)
        {
            PropertyAccessor.Set(settings, value);
        }

        /// <summary>
        /// Names are the ScannerSettings property names registered in CreateSettingsDictionary,
        /// such as "NonColorDPI".
        /// </summary>
        public static ScannerSettingInfo Get(string settingName)
        {
            return Dictionary[settingName];
        }

        /// <summary>
        /// The static initializer runs CreateSettingsDictionary once. If any registered name is not
        /// a public property, the lookup in Add throws and the type fails to initialize with a
        /// TypeInitializationException.
        /// </summary>
        public static ScannerSettingInfoDictionary Dictionary = CreateSettingsDictionary();

        private static void Add(ScannerSettingInfoDictionary dictionary, string settingName, object defaultValue, ScannerSettingCategory category)
        {
            ScannerSettingInfo info = new ScannerSettingInfo();
            info.SettingName = settingName;
            // GetProperty here and PropertyAccessor below look the name up separately. The
            // accessor could fall back to a field, but this line needs a property, so every name
            // must be a public property.
            info.DataType = typeof(ScannerSettings).GetProperty(settingName).PropertyType;
            info.DefaultValue = defaultValue;
            info.Category = category;
            info.PropertyAccessor = new PropertyAccessor(typeof(ScannerSettings), settingName);
            dictionary.Add(settingName, info);
        }

        /// <summary>
        /// Every read-write setting of ScannerSettings with its default.
        /// </summary>
        private static ScannerSettingInfoDictionary CreateSettingsDictionary()
        {
            ScannerSettingInfoDictionary dictionary = new ScannerSettingInfoDictionary();
            // These local constants shorten the calls below, and every entry takes one of these
            // three categories.
            const ScannerSettingCategory basic = ScannerSettingCategory.Basic;
            const ScannerSettingCategory endorsing = ScannerSettingCategory.Endorsing;
            const ScannerSettingCategory rawColor = ScannerSettingCategory.RawColor;

            // Each name must be spelled exactly as its ScannerSettings property, since reflection
            // matches it by name.
            Add(dictionary, "OutputColorMode", ColorMode.BW, basic);
            Add(dictionary, "MasterImageColorMode", ColorMode.Grayscale, rawColor);
            Add(dictionary, "NonColorDPI", 200, basic);
            Add(dictionary, "ColorDPI", 200, basic);
            Add(dictionary, "PaperOrientation", PaperOrientation.Portrait, basic);
            Add(dictionary, "PaperSize", PaperSize.Letter, basic);
            Add(dictionary, "Sides", Sides.Duplex, basic);
            Add(dictionary, "Feeder", Feeder.ADF, basic);
            Add(dictionary, "FeederMode", FeederMode.UseAppScanButton, basic);
            Add(dictionary, "FeederSpeed", FeederSpeed.Fast, basic);
            Add(dictionary, "BatchMode", true, basic);
            Add(dictionary, "ContinuousPaper", false, basic);
            Add(dictionary, "LongPaper", false, basic);
            Add(dictionary, "ScanImageInOneTrip", true, basic);
            Add(dictionary, "JPEGCompression", true, basic);
            Add(dictionary, "ColorCompressQuality", 85, basic);
            Add(dictionary, "GrayCompressionQuality", 85, basic);
            Add(dictionary, "ColorSampling", ColorSampling.MPEG_2, basic);
            Add(dictionary, "BWColorDropout", ColorDropout.None, basic);
            Add(dictionary, "GrayColorDropout", ColorDropout.None, basic);
            Add(dictionary, "MultiFeedDetect", false, basic);
            // MultiFeedDetect starts false with sensitivity and action at None, so multi-feed
            // handling starts off. Out-of-paper and paper-jam default to AutoResolve, and
            // cover-open to ReturnError.
            Add(dictionary, "MultiFeedSensitivity", MultiFeedSensitivity.None, basic);
            Add(dictionary, "MultiFeedAction", ErrorAction.None, basic);
            Add(dictionary, "ScannerMultiFeedAction", ScannerMultiFeedAction.None, basic);
            Add(dictionary, "OutOfPaperAction", ErrorAction.AutoResolve, basic);
            Add(dictionary, "CoverOpenAction", ErrorAction.ReturnError, basic);
            Add(dictionary, "PaperJamAction", ErrorAction.AutoResolve, basic);
            Add(dictionary, "AutoDeskewFailedAction", ErrorAction.None, basic);
            Add(dictionary, "AutoCropFailedAction", ErrorAction.None, basic);
            Add(dictionary, "SaveMasterImage", SaveMasterImage.Never, rawColor);
            Add(dictionary, "VrsProcessing", true, basic);
            Add(dictionary, "BarEnable", false, basic);
            Add(dictionary, "BarcodeType", BarcodeTypeFlags.None, basic);
            Add(dictionary, "PatchEnable", false, basic);
            Add(dictionary, "DriverDialog", false, basic);
            // DriverSettings is the only entry registered with a null default.
            Add(dictionary, "DriverSettings", null, basic);
            Add(dictionary, "AnnotateEnable", false, endorsing);
            Add(dictionary, "ImprinterEnable", false, endorsing);
            Add(dictionary, "ImprinterPrefix", "Galtarix", endorsing);
            Add(dictionary, "ImprinterPrefixMaxLength", 0, endorsing);
            Add(dictionary, "ImprinterCounterLengthR", 5, endorsing);
            Add(dictionary, "ImprinterCounterStartR", 1, endorsing);
            Add(dictionary, "ImprinterCounterStep", 1, endorsing);
            Add(dictionary, "ImprinterFontSizeR", FontSize.Small, endorsing);
            Add(dictionary, "ImprinterTextOrientationR", TextOrientationIA.Vertical_Right, endorsing);
            Add(dictionary, "ImprinterTopOffsetR", 0, endorsing);
            Add(dictionary, "ImprinterLeftOffsetR", 0, endorsing);
            return dictionary;
        }
    }
}
