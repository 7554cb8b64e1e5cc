using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// A group of controllers with their action handlers. Changes made in a transaction are
    /// gathered and each changed controller raises Changed once when the outermost transaction
    /// ends; changes that the handlers make then are raised in turn. Changes made inside
    /// DoInAction or inside a handler count as internal, all others as external.
    /// </summary>
    public class ControllerGroupManager : Controller
    {
        private readonly List<Controller> m_Controllers = new List<Controller>();
        private List<Controller> m_Pending = new List<Controller>();
        private Dictionary<Controller, Changes> m_PendingChanges = new Dictionary<Controller, Changes>();
        private int m_TransactionDepth;
        private int m_ActionDepth;
        private bool m_Flushing;

        public void AddController(Controller controller)
        {
            AddController(controller, null, null);
        }

        public void AddController(Controller controller, EventHandler<ChangedEventArgs> action)
        {
            AddController(controller, null, action);
        }

        /// <summary>
        /// Adds a controller under a name (null keeps its own) with its action handler. The
        /// handler runs once for the new controller when the transaction ends, so dependent state
        /// is worked out from the start.
        /// </summary>
        public void AddController(Controller controller, string name, EventHandler<ChangedEventArgs> action)
        {
            controller.Owner = this;
            if (name != null)
                controller.Name = name;
            if (action != null)
                controller.Changed += action;
            m_Controllers.Add(controller);
            Transaction(delegate() { Root.Record(controller, new Changes(AllChanges, ChangeFlags.None)); });
        }

        /// <summary>
        /// Calls the predicate for each controller (and, when recursive, those of groups within)
        /// until it returns true; returns whether it did.
        /// </summary>
        public bool ForEachController(Predicate<Controller> predicate, bool recursive)
        {
            foreach (Controller controller in m_Controllers)
            {
                if (predicate(controller))
                    return true;
                ControllerGroupManager group = controller as ControllerGroupManager;
                if (recursive && group != null && group.ForEachController(predicate, true))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the action as the group's own work: one transaction whose changes are internal.
        /// </summary>
        public void DoInAction(ControllerAction action)
        {
            ControllerGroupManager root = Root;
            root.m_ActionDepth++;
            try
            {
                root.Transaction(action);
            }
            finally
            {
                root.m_ActionDepth--;
            }
        }

        /// <summary>
        /// Runs the action so that each controller it changes raises Changed once, at the end.
        /// </summary>
        public void Transaction(ControllerAction action)
        {
            ControllerGroupManager root = Root;
            if (root != this)
            {
                root.Transaction(action);
                return;
            }
            m_TransactionDepth++;
            try
            {
                action();
            }
            finally
            {
                m_TransactionDepth--;
            }
            if (m_TransactionDepth == 0)
                Flush();
        }

        /// <summary>
        /// Runs the action in a transaction and records the changes it returns against the group.
        /// </summary>
        public new void InvokeAction(ChangeAction action)
        {
            base.InvokeAction(action);
        }

        internal bool InAction
        {
            get { return m_ActionDepth > 0; }
        }

        internal void Record(Controller controller, Changes changes)
        {
            if (changes.IsEmpty)
                return;
            Changes pending;
            if (m_PendingChanges.TryGetValue(controller, out pending))
            {
                m_PendingChanges[controller] = pending.Merge(changes);
            }
            else
            {
                m_PendingChanges[controller] = changes;
                m_Pending.Add(controller);
            }
        }

        /// <summary>
        /// Raises the gathered changes in the order the controllers first changed. Changes made by
        /// the handlers are gathered again and raised in the next round.
        /// </summary>
        private void Flush()
        {
            if (m_Flushing)
                return;
            m_Flushing = true;
            try
            {
                while (m_Pending.Count > 0)
                {
                    List<Controller> batch = m_Pending;
                    Dictionary<Controller, Changes> changes = m_PendingChanges;
                    m_Pending = new List<Controller>();
                    m_PendingChanges = new Dictionary<Controller, Changes>();
                    m_TransactionDepth++;
                    m_ActionDepth++;
                    try
                    {
                        foreach (Controller controller in batch)
                            controller.RaiseChanged(changes[controller]);
                    }
                    finally
                    {
                        m_TransactionDepth--;
                        m_ActionDepth--;
                    }
                }
            }
            finally
            {
                m_Flushing = false;
            }
        }

        /// <summary>
        /// The group's Enabled is part of each member's, so a change of it is reported for the
        /// members whose Enabled changed with it.
        /// </summary>
        protected override Changes ChangeEnabled(ControllerAction change)
        {
            List<Controller> members = new List<Controller>();
            ForEachController(delegate(Controller controller) { members.Add(controller); return false; }, true);
            bool[] before = members.ConvertAll(delegate(Controller controller) { return controller.Enabled; }).ToArray();
            Changes changes = base.ChangeEnabled(change);
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].Enabled != before[i])
                    Root.Record(members[i], MakeChanges(ChangeFlags.Enabled));
            }
            return changes;
        }
    }

    /// <summary>
    /// The controllers of one dialog, with the form that shows them.
    /// </summary>
    public class DialogManager : ControllerGroupManager
    {
        private Form m_Form;

        public Form Form
        {
            get { return m_Form; }
            set { m_Form = value; }
        }

        /// <summary>
        /// Called by the form once its controls are bound: sends every controller's state to them.
        /// </summary>
        public virtual void Initialize()
        {
            ForEachController(delegate(Controller controller) { controller.RefreshControls(); return false; }, true);
        }
    }
}
