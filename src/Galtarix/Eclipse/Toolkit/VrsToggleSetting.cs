/*
 * A boolean setting whose licence check and value changes go through its Owner, cast to
 * VrsSettingsManager and keyed by m_SettingInfo. Values arrive as ints through LoadSetting and
 * leave as ints through BoolToInt.
 */
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    public class VrsToggleSetting : ToggleSetting, IVrsSetting
    {
        protected VrsCmdSettingInfo m_SettingInfo;

        public VrsToggleSetting(bool defaultValue)
            : base(defaultValue)
        {
        }

        public override bool Licensed 
        { 
            // The cast through object compiles whatever Owner's static type is. It throws
            // InvalidCastException at run time if Owner is not a VrsSettingsManager.
            get { return ((VrsSettingsManager)(object)Owner).ControllerLicensed(m_SettingInfo); }
            // Assignments are discarded; the owner alone decides licensing.
            set { }
        }

        protected override Changes SetValue(bool value)
        {
            Changes changes = base.SetValue(value);

            // The owner is told only when the base reports an actual change and SettingInfo is
            // set, so writing the same value again sends nothing.
            if (changes.ValueChanged && (SettingInfo != null))
            {
                ((VrsSettingsManager)(object)Owner).SetStateSetting(m_SettingInfo, VrsCmdSettings.BoolToInt(value));
            }

            return changes;
        }

        public VrsCmdSettingInfo SettingInfo
        {
            set { m_SettingInfo = value; }
            get { return m_SettingInfo; }
        }

        public virtual void LoadSetting(object value)
        {
            Value = VrsCmdSettings.IntToBool((int)value);
        }
    }
}   // namespace Galtarix.Eclipse.Toolkit
