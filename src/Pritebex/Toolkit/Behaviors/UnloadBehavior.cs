/*
 * When AutoUnloadDataContext is true on a FrameworkElement, that element's next Unloaded event
 * detaches its DataContext. If the old DataContext implements IUnloadable, its Unload method is
 * then called. The handler removes itself, so this happens once for each time the property is
 * turned on.
 */
using System.Windows;

namespace Pritebex.Toolkit.Behaviors
{
    public static class UnloadBehavior
    {
        #region Public Attched DependencyProperties

        /// <summary>
        /// AutoUnloadDataContext is a DependencyProperty that makes the item's DataContext
        /// being disposed automatically when the item is unloaded.
        /// </summary>
        public static readonly DependencyProperty AutoUnloadContentContextProperty =
            DependencyProperty.RegisterAttached("AutoUnloadDataContext", typeof(bool), typeof(UnloadBehavior),
            new PropertyMetadata(false, OnAutoUnloadDataContextChanged));
        #endregion

        #region Public Static Methods
        public static bool GetAutoUnloadDataContext(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoUnloadContentContextProperty);
        }

        public static void SetAutoUnloadDataContext(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoUnloadContentContextProperty, value);
        }
        #endregion

        #region Private Static Methods
        /// <summary>
        /// The callback runs only on an actual value change, so setting true twice does not
        /// subscribe twice; false removes the handler before any unload happens.
        /// </summary>
        private static void OnAutoUnloadDataContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element != null)
            {
                if ((bool)e.NewValue)
                {
                    element.Unloaded += FrameworkElement_Unloaded;
                }
                else
                {
                    element.Unloaded -= FrameworkElement_Unloaded;
                }
            }
        }
        private static void FrameworkElement_Unloaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            // Captured before DataContext is cleared, because after that it can no longer be read
            // from the element.
            var cookie = element.DataContext as IUnloadable;
            // Unsubscribing here makes the cleanup run once, even if the element is loaded and
            // unloaded again.
            element.Unloaded -= FrameworkElement_Unloaded;
            // Clearing the DataContext first detaches bindings before the old context is unloaded.
            element.DataContext = null;
            if (cookie != null)
            {
                cookie.Unload();
            }
        }
        #endregion
    }
}
