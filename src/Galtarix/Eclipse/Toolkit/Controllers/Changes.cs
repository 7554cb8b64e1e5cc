using System;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// What changed on a controller.
    /// </summary>
    [Flags]
    public enum ChangeFlags
    {
        None = 0,
        Value = 1,
        Enabled = 2,
        Pushed = 4,
    }

    /// <summary>
    /// The changes a controller reports in one Changed event, and which of them came from outside
    /// the group's own actions (a user or a caller rather than an action handler).
    /// </summary>
    public struct Changes
    {
        private readonly ChangeFlags m_Flags;
        private readonly ChangeFlags m_External;

        public static readonly Changes None = new Changes(ChangeFlags.None, ChangeFlags.None);

        public Changes(ChangeFlags flags, ChangeFlags external)
        {
            m_Flags = flags;
            m_External = external & flags;
        }

        public ChangeFlags Flags { get { return m_Flags; } }
        public bool IsEmpty { get { return m_Flags == ChangeFlags.None; } }
        public bool ValueChanged { get { return (m_Flags & ChangeFlags.Value) != 0; } }
        public bool EnabledChanged { get { return (m_Flags & ChangeFlags.Enabled) != 0; } }
        public bool Pushed { get { return (m_Flags & ChangeFlags.Pushed) != 0; } }

        /// <summary>
        /// True when any of the given changes was made from outside the group's actions.
        /// </summary>
        public bool IsExternal(ChangeFlags flags)
        {
            return (m_External & flags) != 0;
        }

        /// <summary>
        /// The changes of this and another report taken together.
        /// </summary>
        public Changes Merge(Changes other)
        {
            return new Changes(m_Flags | other.m_Flags, m_External | other.m_External);
        }
    }

    public class ChangedEventArgs : EventArgs
    {
        private readonly Changes m_Changes;
        private readonly Control m_Control;

        public ChangedEventArgs(Changes changes, Control control)
        {
            m_Changes = changes;
            m_Control = control;
        }

        public Changes Changes { get { return m_Changes; } }

        /// <summary>
        /// The control bound with AddControl that the event is for; null for the Changed event.
        /// </summary>
        public Control Control { get { return m_Control; } }
    }

    /// <summary>
    /// Work done on controllers as one action.
    /// </summary>
    public delegate void ControllerAction();

    /// <summary>
    /// Work that returns the changes it made to its controller.
    /// </summary>
    public delegate Changes ChangeAction();

    public enum TooltipType
    {
        None,
        Standard,
        Balloon,
    }

    /// <summary>
    /// A closed range of integers.
    /// </summary>
    public struct Range
    {
        private readonly int m_Minimum;
        private readonly int m_Maximum;

        /// <summary>
        /// The range of a boolean held as an integer.
        /// </summary>
        public static readonly Range Bool = new Range(0, 1);

        public Range(int minimum, int maximum)
        {
            m_Minimum = minimum;
            m_Maximum = maximum;
        }

        public int Min { get { return m_Minimum; } }
        public int Max { get { return m_Maximum; } }

        public bool InRange(int value)
        {
            return value >= m_Minimum && value <= m_Maximum;
        }

        /// <summary>
        /// Maps a value of the source range linearly onto this range, rounded to the nearest
        /// integer. An empty source range maps everything to this range's minimum.
        /// </summary>
        public int MapToRange(int value, Range source)
        {
            if (source.m_Maximum == source.m_Minimum)
                return m_Minimum;
            double scaled = ((double)value - source.m_Minimum) * ((double)m_Maximum - m_Minimum) /
                            ((double)source.m_Maximum - source.m_Minimum);
            return (int)Math.Round(m_Minimum + scaled, MidpointRounding.AwayFromZero);
        }
    }
}
