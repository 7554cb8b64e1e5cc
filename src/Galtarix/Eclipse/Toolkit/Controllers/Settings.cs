using System;
using System.Collections.Generic;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// A controller holding a value.
    /// </summary>
    public class Setting<T> : Controller
    {
        private T m_Value;

        public Setting()
            : this(default(T))
        {
        }

        public Setting(T defaultValue)
        {
            m_Value = defaultValue;
        }

        public T Value
        {
            get { return m_Value; }
            set { InvokeAction(delegate() { return SetValue(value); }); }
        }

        /// <summary>
        /// Stores a new value; reports ValueChanged only when it differs from the old one.
        /// </summary>
        protected virtual Changes SetValue(T value)
        {
            if (EqualityComparer<T>.Default.Equals(m_Value, value))
                return Changes.None;
            m_Value = value;
            return MakeChanges(ChangeFlags.Value);
        }
    }

    public class ToggleSetting : Setting<bool>
    {
        public ToggleSetting(bool defaultValue)
            : base(defaultValue)
        {
        }
    }

    /// <summary>
    /// An integer setting shown over a range.
    /// </summary>
    public class RangeSetting : Setting<int>
    {
        private Range m_Range;

        public RangeSetting(int defaultValue, Range range)
            : base(defaultValue)
        {
            m_Range = range;
        }

        public Range Range
        {
            get { return m_Range; }
            set { m_Range = value; }
        }
    }

    /// <summary>
    /// A text to show, such as a label or a caption.
    /// </summary>
    public class LabelSetting : Setting<string>
    {
        public LabelSetting(string defaultValue)
            : base(defaultValue)
        {
        }
    }

    /// <summary>
    /// A setting with a list of values: those the hardware can do (CapableValues) and, of them,
    /// those that can be chosen now (EnabledValues). A change of either list reports
    /// EnabledChanged.
    /// </summary>
    public class DiscreteSetting<T> : Setting<T>
    {
        private List<T> m_CapableValues;
        private List<T> m_EnabledValues;
        private string m_DefaultValueDisabledMessage;

        /// <summary>
        /// An enum setting can take all the enum's values; any other starts with its default only.
        /// </summary>
        public DiscreteSetting(T defaultValue)
            : this(defaultValue, typeof(T).IsEnum ? new List<T>((T[])Enum.GetValues(typeof(T))) : new List<T>(new T[] { defaultValue }))
        {
        }

        public DiscreteSetting(T defaultValue, List<T> capableValues)
            : base(defaultValue)
        {
            m_CapableValues = capableValues;
            m_EnabledValues = new List<T>(capableValues);
        }

        public List<T> CapableValues
        {
            get { return m_CapableValues; }
            set { InvokeAction(delegate() { m_CapableValues = value; return MakeChanges(ChangeFlags.Enabled); }); }
        }

        public List<T> EnabledValues
        {
            get { return m_EnabledValues; }
            set { InvokeAction(delegate() { m_EnabledValues = value; return MakeChanges(ChangeFlags.Enabled); }); }
        }

        /// <summary>
        /// Why a value outside EnabledValues cannot be chosen.
        /// </summary>
        public string DefaultValueDisabledMessage
        {
            get { return m_DefaultValueDisabledMessage; }
            set { m_DefaultValueDisabledMessage = value; }
        }
    }

    /// <summary>
    /// A discrete setting whose value is a combination of the flags in its value lists.
    /// </summary>
    public class FlagsSetting<T> : DiscreteSetting<T>
    {
        public FlagsSetting(T defaultValue)
            : base(defaultValue)
        {
        }

        public FlagsSetting(T defaultValue, List<T> capableValues)
            : base(defaultValue, capableValues)
        {
        }
    }

    /// <summary>
    /// A command: Push reports a Pushed change to its handlers.
    /// </summary>
    public class ButtonController : Controller
    {
        public void Push()
        {
            InvokeAction(delegate() { return MakeChanges(ChangeFlags.Pushed); });
        }
    }
}
