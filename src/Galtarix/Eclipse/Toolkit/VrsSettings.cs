using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A controller bound to one image-processing command setting. Its owner must be a
    /// VrsSettingsManager, which decides licensing and stores the values.
    /// </summary>
    public interface IVrsSetting
    {
        VrsCmdSettingInfo SettingInfo { get; set; }

        /// <summary>
        /// Takes the value read from the command settings.
        /// </summary>
        void LoadSetting(object value);
    }

    /// <summary>
    /// A setting whose value is stored in the command settings as it is.
    /// </summary>
    public class VrsSetting<T> : Setting<T>, IVrsSetting
    {
        protected VrsCmdSettingInfo m_SettingInfo;

        public VrsSetting(T defaultValue)
            : base(defaultValue)
        {
        }

        public override bool Licensed
        {
            get { return ((VrsSettingsManager)Owner).ControllerLicensed(m_SettingInfo); }
            set { }
        }

        protected override Changes SetValue(T value)
        {
            Changes changes = base.SetValue(value);
            if (changes.ValueChanged && m_SettingInfo != null)
                ((VrsSettingsManager)Owner).SetStateSetting(m_SettingInfo, value);
            return changes;
        }

        public VrsCmdSettingInfo SettingInfo
        {
            get { return m_SettingInfo; }
            set { m_SettingInfo = value; }
        }

        public void LoadSetting(object value)
        {
            Value = (T)value;
        }
    }

    /// <summary>
    /// A choice among an enum's values, stored in the command settings as an integer.
    /// </summary>
    public class VrsEnumSetting<TEnum> : DiscreteSetting<TEnum>, IVrsSetting
    {
        protected VrsCmdSettingInfo m_SettingInfo;

        public VrsEnumSetting(TEnum defaultValue, List<TEnum> capableValues)
            : base(defaultValue, capableValues)
        {
        }

        public override bool Licensed
        {
            get { return ((VrsSettingsManager)Owner).ControllerLicensed(m_SettingInfo); }
            set { }
        }

        protected override Changes SetValue(TEnum value)
        {
            Changes changes = base.SetValue(value);
            if (changes.ValueChanged && m_SettingInfo != null)
                ((VrsSettingsManager)Owner).SetStateSetting(m_SettingInfo, ToSettingValue(value));
            return changes;
        }

        public VrsCmdSettingInfo SettingInfo
        {
            get { return m_SettingInfo; }
            set { m_SettingInfo = value; }
        }

        public void LoadSetting(object value)
        {
            Value = FromSettingValue((int)value);
        }

        protected virtual int ToSettingValue(TEnum value)
        {
            return Convert.ToInt32(value);
        }

        protected virtual TEnum FromSettingValue(int value)
        {
            return (TEnum)Enum.ToObject(typeof(TEnum), value);
        }
    }

    /// <summary>
    /// A combination of an enum's flags, stored in the command settings as an integer.
    /// </summary>
    public class VrsFlagsSetting<TFlagsEnum> : FlagsSetting<TFlagsEnum>, IVrsSetting
    {
        protected VrsCmdSettingInfo m_SettingInfo;

        public VrsFlagsSetting(TFlagsEnum defaultValue, List<TFlagsEnum> capableValues)
            : base(defaultValue, capableValues)
        {
        }

        public override bool Licensed
        {
            get { return ((VrsSettingsManager)Owner).ControllerLicensed(m_SettingInfo); }
            set { }
        }

        protected override Changes SetValue(TFlagsEnum value)
        {
            Changes changes = base.SetValue(value);
            if (changes.ValueChanged && m_SettingInfo != null)
                ((VrsSettingsManager)Owner).SetStateSetting(m_SettingInfo, Convert.ToInt32(value));
            return changes;
        }

        public VrsCmdSettingInfo SettingInfo
        {
            get { return m_SettingInfo; }
            set { m_SettingInfo = value; }
        }

        public void LoadSetting(object value)
        {
            Value = (TFlagsEnum)Enum.ToObject(typeof(TFlagsEnum), (int)value);
        }
    }

    /// <summary>
    /// A color mode, stored with the engine's color numbers (VrsCmdSettings.ColorModeToInt).
    /// </summary>
    public class VrsColorModeSetting : VrsEnumSetting<ColorMode>
    {
        public VrsColorModeSetting(ColorMode defaultValue)
            : this(defaultValue, Utils.AllValues<ColorMode>())
        {
        }

        public VrsColorModeSetting(ColorMode defaultValue, List<ColorMode> capableValues)
            : base(defaultValue, capableValues)
        {
        }

        protected override int ToSettingValue(ColorMode value)
        {
            return VrsCmdSettings.ColorModeToInt(value);
        }

        protected override ColorMode FromSettingValue(int value)
        {
            return VrsCmdSettings.IntToColorMode(value);
        }
    }

    public class VrsSmoothingColorSetting : VrsEnumSetting<SmoothingColor>
    {
        public VrsSmoothingColorSetting(SmoothingColor defaultValue, List<SmoothingColor> capableValues)
            : base(defaultValue, capableValues)
        {
        }
    }

    /// <summary>
    /// The bar code checksum switch: bit 32 of the bar code qualifiers.
    /// </summary>
    public class VrsChecksumToggle : VrsToggleSetting
    {
        private const int c_Checksum = 32;

        public VrsChecksumToggle(bool defaultValue)
            : base(defaultValue)
        {
        }

        protected override Changes SetValue(bool value)
        {
            Changes changes = base.SetValue(value);
            if (changes.ValueChanged && m_SettingInfo != null)
                ((VrsSettingsManager)Owner).SetStateSetting(m_SettingInfo, value ? c_Checksum : 0);
            return changes;
        }

        public override void LoadSetting(object value)
        {
            Value = ((int)value & c_Checksum) != 0;
        }
    }

    /// <summary>
    /// The orientation of a page: how the paper lies in the scanner and which way its content
    /// faces.
    /// </summary>
    public struct PageOrientationInfo
    {
        public PageOrientationInfo(Galtarix.Eclipse.Toolkit.ScannerSetting.PaperOrientation paperOrientation, Orientation contentOrientation)
        {
            PaperOrientation = paperOrientation;
            ContentOrientation = contentOrientation;
        }

        public Galtarix.Eclipse.Toolkit.ScannerSetting.PaperOrientation PaperOrientation;
        public Orientation ContentOrientation;
    }

    /// <summary>
    /// The image-processing settings with the page orientation that goes with them, as a scan
    /// manager keeps them.
    /// </summary>
    public class VrsImageManager : VrsSettingsManager
    {
        private Setting<PageOrientationInfo> m_PageOrientation = new Setting<PageOrientationInfo>(
            new PageOrientationInfo(Galtarix.Eclipse.Toolkit.ScannerSetting.PaperOrientation.Portrait, Orientation.Up));

        public VrsImageManager(SettingsMode settingsMode)
            : base(settingsMode)
        {
            DoInAction(delegate() { AddController(m_PageOrientation); });
        }

        public Setting<PageOrientationInfo> PageOrientation
        {
            get { return m_PageOrientation; }
        }
    }
}
