using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// One setting or command of a settings user interface. Controls are bound to it with
    /// AddControl and follow it through their handlers; its owner (a ControllerGroupManager)
    /// gathers the changes of a transaction and raises Changed once for each controller.
    /// </summary>
    public abstract class Controller
    {
        private string m_Name;
        private string m_DefaultName;
        private string m_Description;
        private string m_DisabledMessage;
        private string m_IncapableMessage;
        private bool m_Enabled = true;
        private bool m_Capable = true;
        private bool m_Licensed = true;
        private bool m_ReadOnly;
        private TooltipType m_TooltipType = TooltipType.Standard;
        private ControllerGroupManager m_Owner;
        private readonly List<KeyValuePair<Control, EventHandler<ChangedEventArgs>>> m_Controls =
            new List<KeyValuePair<Control, EventHandler<ChangedEventArgs>>>();

        /// <summary>
        /// Raised once per transaction with all the changes made to this controller in it.
        /// </summary>
        public event EventHandler<ChangedEventArgs> Changed;

        public string Name
        {
            get { return m_Name ?? m_DefaultName; }
            set { m_Name = value; }
        }

        /// <summary>
        /// The name used while no Name is set.
        /// </summary>
        public string DefaultName
        {
            get { return m_DefaultName; }
            set { m_DefaultName = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Why the controller is disabled: the licence message while it is not licensed, the
        /// incapable message while it is not capable, otherwise the message set last.
        /// </summary>
        public string DisabledMessage
        {
            get
            {
                if (!Licensed)
                    return Resources.NotLicensedDisabledMessage;
                return (!m_Capable && m_IncapableMessage != null) ? m_IncapableMessage : m_DisabledMessage;
            }
            set { m_DisabledMessage = value; }
        }

        public string IncapableMessage
        {
            get { return m_IncapableMessage; }
            set { m_IncapableMessage = value; }
        }

        public TooltipType TooltipType
        {
            get { return m_TooltipType; }
            set { m_TooltipType = value; }
        }

        /// <summary>
        /// Whether a user interface may write the value; the controller itself does not enforce it.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_ReadOnly; }
            set { m_ReadOnly = value; }
        }

        public ControllerGroupManager Owner
        {
            get { return m_Owner; }
            internal set { m_Owner = value; }
        }

        /// <summary>
        /// Usable only when enabled itself, capable, licensed and its owner is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled && m_Capable && Licensed && (m_Owner == null || m_Owner.Enabled); }
            set { InvokeAction(delegate() { return ChangeEnabled(delegate() { m_Enabled = value; }); }); }
        }

        /// <summary>
        /// Whether the hardware or engine behind the controller can do it at all.
        /// </summary>
        public bool Capable
        {
            get { return m_Capable; }
            set { InvokeAction(delegate() { return ChangeEnabled(delegate() { m_Capable = value; }); }); }
        }

        public virtual bool Licensed
        {
            get { return m_Licensed; }
            set { InvokeAction(delegate() { return ChangeEnabled(delegate() { m_Licensed = value; }); }); }
        }

        /// <summary>
        /// Binds a control: the handler is called at once with the whole state, then with each
        /// change, with the control in the event arguments.
        /// </summary>
        public void AddControl(Control control, EventHandler<ChangedEventArgs> handler)
        {
            m_Controls.Add(new KeyValuePair<Control, EventHandler<ChangedEventArgs>>(control, handler));
            handler(this, new ChangedEventArgs(new Changes(AllChanges, ChangeFlags.None), control));
        }

        /// <summary>
        /// Sends the whole state to every bound control again.
        /// </summary>
        public void RefreshControls()
        {
            foreach (KeyValuePair<Control, EventHandler<ChangedEventArgs>> bound in m_Controls)
                bound.Value(this, new ChangedEventArgs(new Changes(AllChanges, ChangeFlags.None), bound.Key));
        }

        internal const ChangeFlags AllChanges = ChangeFlags.Value | ChangeFlags.Enabled;

        /// <summary>
        /// The top group manager, which holds the transaction; null for a controller on its own.
        /// </summary>
        internal ControllerGroupManager Root
        {
            get
            {
                Controller top = this;
                while (top.m_Owner != null)
                    top = top.m_Owner;
                return top as ControllerGroupManager;
            }
        }

        /// <summary>
        /// Runs the action in a transaction of the group and records the changes it returns
        /// against this controller.
        /// </summary>
        protected void InvokeAction(ChangeAction action)
        {
            ControllerGroupManager root = Root;
            if (root == null)
            {
                Changes changes = action();
                if (!changes.IsEmpty)
                    RaiseChanged(changes);
                return;
            }
            root.Transaction(delegate() { root.Record(this, action()); });
        }

        /// <summary>
        /// Changes of the given kind, marked external unless made inside an action of the group.
        /// </summary>
        protected Changes MakeChanges(ChangeFlags flags)
        {
            ControllerGroupManager root = Root;
            bool inAction = root != null && root.InAction;
            return new Changes(flags, inAction ? ChangeFlags.None : flags);
        }

        /// <summary>
        /// Applies a change that may alter Enabled and reports EnabledChanged when it did.
        /// </summary>
        protected virtual Changes ChangeEnabled(ControllerAction change)
        {
            bool before = Enabled;
            change();
            return (Enabled != before) ? MakeChanges(ChangeFlags.Enabled) : Changes.None;
        }

        internal void RaiseChanged(Changes changes)
        {
            EventHandler<ChangedEventArgs> handler = Changed;
            if (handler != null)
                handler(this, new ChangedEventArgs(changes, null));
            foreach (KeyValuePair<Control, EventHandler<ChangedEventArgs>> bound in m_Controls.ToArray())
                bound.Value(this, new ChangedEventArgs(changes, bound.Key));
        }

        public override string ToString()
        {
            return Name ?? GetType().Name;
        }
    }
}
