/*
 * Binds a command to a control's double-click through attached properties. Setting Command or
 * CommandParameter on a Control creates, on first use, one MouseDoubleClickCommandBehavior for
 * that control and keeps it in a private attached property. The new value is then copied into that
 * helper. The helper subscribes to MouseDoubleClick once, in its constructor, and on each
 * double-click runs whatever command and parameter it currently holds. Targets that are not a
 * Control are ignored, so the properties have no effect on them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pritebex.Toolkit.Behaviors
{
    public static class MouseDoubleClickBehavior
    {
        #region Public Attched DependencyProperties
        /// <summary>
        /// The change callback is what connects the property to the control; with the default null,
        /// nothing is wired until a command is set.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(MouseDoubleClickBehavior),
            new PropertyMetadata((ICommand)null, OnCommandChanged));
        /// <summary>
        /// The owner type here is MouseDoubleClickBehavior, like the Command property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(MouseDoubleClickBehavior),
            new PropertyMetadata((object)null, OnCommandParameterChanged));
        #endregion

        #region Private Attched DependencyProperties
        /// <summary>
        /// Holds the per-control helper, so repeated changes to Command or CommandParameter reuse
        /// one object and one MouseDoubleClick subscription.
        /// </summary>
        private static readonly DependencyProperty MouseDoubleClickCommandBehaviorProperty =
            DependencyProperty.RegisterAttached("MouseDoubleClickCommandBehavior", typeof(MouseDoubleClickCommandBehavior), typeof(MouseDoubleClickBehavior),
            new PropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region Public Static Methods
        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }
        #endregion

        #region Private Static Methods
        private static MouseDoubleClickCommandBehavior GetMouseDoubleClickCommandBehavior(DependencyObject obj)
        {
            return (MouseDoubleClickCommandBehavior)obj.GetValue(MouseDoubleClickCommandBehaviorProperty);
        }
        private static void SetMouseDoubleClickCommandBehavior(DependencyObject obj, MouseDoubleClickCommandBehavior value)
        {
            obj.SetValue(MouseDoubleClickCommandBehaviorProperty, value);
        }

        public static object GetCommandParameter(DependencyObject obj)
        {
            return obj.GetValue(CommandParameterProperty);
        }
        public static void SetCommandParameter(DependencyObject obj, object value)
        {
            obj.SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Setting Command back to null keeps the helper and its handler, but ExecuteCommand then
        /// does nothing.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            if (control != null)
            {
                var behavior = GetOrCreateBehavior(control);
                behavior.Command = e.NewValue as ICommand;
            }
        }
        /// <summary>
        /// Either property may be set first; both go through GetOrCreateBehavior, so they end up on
        /// the same helper.
        /// </summary>
        private static void OnCommandParameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            if (control != null)
            {
                var behavior = GetOrCreateBehavior(control);
                behavior.CommandParameter = e.NewValue;
            }
        }
        /// <summary>
        /// Look-up-then-create keeps the one-helper-per-control rule; the helper is stored before
        /// it is returned, so the next change finds it.
        /// </summary>
        private static MouseDoubleClickCommandBehavior GetOrCreateBehavior(Control control)
        {
            var behavior = GetMouseDoubleClickCommandBehavior(control);
            if (behavior == null)
            {
                behavior = new MouseDoubleClickCommandBehavior(control);
                SetMouseDoubleClickCommandBehavior(control, behavior);
            }
            return behavior;
        }
        #endregion
    }

    #region MouseLeftDoubleClickCommandBehavior
    internal sealed class MouseDoubleClickCommandBehavior
    {
        /// <summary>
        /// Refers to the control without a strong reference; TargetObject yields null once the
        /// control has been collected.
        /// </summary>
        private System.WeakReference _target;

        public MouseDoubleClickCommandBehavior(Control control)
        {
            if (control == null)
                throw new System.ArgumentNullException("control");

            _target = new System.WeakReference(control);
            // The handler ignores sender and arguments and is never removed; it reads Command and
            // CommandParameter at click time, so later changes take effect without resubscribing.
            control.MouseDoubleClick += (s, e) => ExecuteCommand();
        }

        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }

        #region Private Properties
        private FrameworkElement TargetObject
        {
            get
            {
                return _target != null && _target.IsAlive ? _target.Target as FrameworkElement : null;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The same CommandParameter goes to CanExecute and Execute; returns true only when the
        /// command actually ran, and false when there is no command or CanExecute refuses.
        /// </summary>
        private bool ExecuteCommand()
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
                return true;
            }
            return false;
        }
        #endregion
    }
    #endregion
}
