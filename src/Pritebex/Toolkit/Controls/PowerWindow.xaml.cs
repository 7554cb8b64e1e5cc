using System;
using System.Windows;

namespace Pritebex.Toolkit.Controls 
{
    /// <summary>
    /// Borderless, transparent, non-resizable window that hides and disposes
    /// its notify icon when it is closed.
    /// </summary>
    public class PowerWindow : Window
    {
        #region Dependancy property implementation for the Notify Icon

        public static readonly DependencyProperty NotifyIconProperty = DependencyProperty.Register( "NotifyIcon", typeof( NotifyIcon ), typeof( PowerWindow ), new FrameworkPropertyMetadata( null ));

        /// <summary>
        /// Gets or sets the notify icon.
        /// </summary>
        /// <value>The notify icon.</value>
        public NotifyIcon NotifyIcon 
        {
            get { return (NotifyIcon)GetValue( NotifyIconProperty ); }
            set { SetValue( NotifyIconProperty, value ); }
        }

        #endregion

        /// <summary>
        /// These overrides change only the defaults for this type, so XAML or callers can still set
        /// them on a single window.
        /// </summary>
        static PowerWindow()
        {
            WindowStyleProperty.OverrideMetadata( typeof ( PowerWindow ), new FrameworkPropertyMetadata( WindowStyle.None ) );
            // WPF allows transparency only with WindowStyle.None, so these two defaults must
            // change together.
            AllowsTransparencyProperty.OverrideMetadata( typeof ( PowerWindow ), new FrameworkPropertyMetadata( true ) );
            ResizeModeProperty.OverrideMetadata( typeof ( PowerWindow ), new FrameworkPropertyMetadata( ResizeMode.NoResize ) );
        }

        protected override void OnClosed ( EventArgs e )
        {
            //clean up all of the notify icon stuff
            if ( NotifyIcon != null ) 
            {
                NotifyIcon.IsVisible = false;
                NotifyIcon.Dispose ();
            }
            // The base call raises Closed, so its handlers run after the icon is disposed.
            base.OnClosed ( e );
        }
    }
}
