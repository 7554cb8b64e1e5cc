/*
 * A range setting that pushes its value to the owning VrsSettingsManager and loads values back,
 * rescaling between Range and the SettingRange of its SettingInfo.
 */
using System;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    public class VrsRangeSetting : RangeSetting, IVrsSetting
    {
        protected VrsCmdSettingInfo m_SettingInfo;

        public VrsRangeSetting(int defaultValue, Controllers.Range defaultRange) : base(defaultValue, defaultRange)
        {
        }

        /// <summary>
        /// Licensing is read from the owner for the current SettingInfo; the setter discards
        /// anything assigned to it.
        /// </summary>
        public override bool Licensed
        {
            get
            {
                return ((VrsSettingsManager)Owner).ControllerLicensed(m_SettingInfo);
            }
            set { }
        }

        protected override Controllers.Changes SetValue(int value)
        {
            Controllers.Changes changes = base.SetValue(value);
            // Only an actual change is forwarded, and only once SettingInfo is set; the value is
            // mapped from Range into SettingRange.
            if (changes.ValueChanged && SettingInfo != null)
            {
                ((VrsSettingsManager)Owner).SetStateSetting(SettingInfo, SettingInfo.SettingRange.Value.MapToRange(value, Range));
            }
            return changes;
        }

        #region IVrsSetting Members

        public VrsCmdSettingInfo SettingInfo
        {
            get
            {
                return m_SettingInfo;
            }
            set
            {
                m_SettingInfo = value;
            }
        }

        public void LoadSetting(object value)
        {
            // Applies the reverse mapping. It expects a boxed int and needs SettingInfo to be set
            // already.
            Value = Range.MapToRange((int)value, SettingInfo.SettingRange.Value);
        }
        #endregion
    }
}
