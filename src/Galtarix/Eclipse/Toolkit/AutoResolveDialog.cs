/*
 * A dialog that takes its state from an AutoResolveDialogManager. The constructor lays out two
 * labels and two buttons, sets itself as the manager's Form, binds each control to the manager's
 * matching controller, and then calls Initialize. After that, controller changes reach the
 * controls through LabelChanged and ButtonChanged, and button clicks go back to the controllers
 * through Push.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The dialog shown while scanning waits for a scanner fault to be cleared: the fault, what to
    /// do about it, Ignore (for a fault that may be ignored) and Cancel. It closes by itself when
    /// the scanner reports the fault cleared.
    /// </summary>
    public class AutoResolveDialog : Form
    {
        private readonly AutoResolveDialogManager m_Manager;
        private readonly Label m_Condition = new Label();
        private readonly Label m_Message = new Label();
        private readonly Button m_Ignore = new Button();
        private readonly Button m_Cancel = new Button();

        public AutoResolveDialog(AutoResolveDialogManager manager)
        {
            m_Manager = manager;
            Text = ToolkitManager.ApplicationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // A fixed-size dialog that does not appear in the taskbar.
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 130);
            m_Condition.SetBounds(12, 12, 356, 20);
            m_Condition.Font = new Font(Font, FontStyle.Bold);
            m_Message.SetBounds(12, 38, 356, 44);
            m_Ignore.SetBounds(188, 94, 86, 26);
            m_Cancel.SetBounds(282, 94, 86, 26);
            m_Ignore.Text = "Ignore";
            m_Cancel.Text = Resources.Cancel;
            // Whether Ignore is visible is decided once, here, from the manager's current item; it
            // stays hidden when there is no item.
            m_Ignore.Visible = manager.CurrentAutoResolveItem != null && manager.CurrentAutoResolveItem.Ignorable;
            Controls.AddRange(new Control[] { m_Condition, m_Message, m_Ignore, m_Cancel });
            // Pressing Esc clicks Cancel, which pushes the manager's cancel controller.
            CancelButton = m_Cancel;

            m_Manager.Form = this;
            // AddControl calls the handler at once with both the value and enabled flags, so each
            // label gets its text as soon as it is bound.
            m_Manager.ConditionLabel.AddControl(m_Condition, LabelChanged);
            m_Manager.MessageLabel.AddControl(m_Message, LabelChanged);
            m_Manager.IgnoreButton.AddControl(m_Ignore, ButtonChanged);
            m_Manager.CancelButton.AddControl(m_Cancel, ButtonChanged);
            m_Manager.Initialize();

            m_Ignore.Click += delegate { m_Manager.IgnoreButton.Push(); };
            m_Cancel.Click += delegate { m_Manager.CancelButton.Push(); };
        }

        /// <summary>
        /// Only value changes are copied, and the sender is cast to Setting&lt;string&gt;, so only
        /// string settings may be bound here.
        /// </summary>
        private void LabelChanged(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
                e.Control.Text = ((Setting<string>)sender).Value;
        }

        /// <summary>
        /// Controller.Enabled is false unless the controller is enabled, capable and licensed, and
        /// its owner is enabled too.
        /// </summary>
        private void ButtonChanged(object sender, ChangedEventArgs e)
        {
            if (e.Changes.EnabledChanged)
                e.Control.Enabled = ((ButtonController)sender).Enabled;
        }
    }
}
