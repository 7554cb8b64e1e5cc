/*
 * Base class that implements INotifyPropertyChanged, with synchronized subscribe and unsubscribe.
 * It offers helpers that raise the event for one property, several properties or all properties.
 */
#region Using Directives

using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace Pritebex.Toolkit
{
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _PropertyChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _PropertyChanged -= value; }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a concurrent unsubscribe cannot null it between the
            // check and the call.
            PropertyChangedEventHandler eventHandler = _PropertyChanged;

            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises one event per name, in the order the names are given.
        /// </summary>
        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            PropertyChangedEventHandler eventHandler = _PropertyChanged;

            if (eventHandler != null)
            {
                foreach (string propertyName in propertyNames)
                {
                    eventHandler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        protected void RaisePropertyChanged()
        {
            PropertyChangedEventHandler eventHandler = _PropertyChanged;

            if (eventHandler != null)
            {
                // An empty property name tells WPF bindings that every property may have changed.
                eventHandler(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// Drops every subscriber at once, leaving the event with no handlers.
        /// </summary>
        protected void RemoveAllPropertyChangedEventHandlers()
        {
            _PropertyChanged = null;
        }
    }
}
