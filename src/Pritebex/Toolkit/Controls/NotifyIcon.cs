/*
 * Wraps a Windows Forms tray icon in a WPF Freezable, so its icon, tooltip text, visibility,
 * context menu and popup window can be set through dependency properties. The constructor creates
 * a hidden HwndSource and the tray icon. In the designer it creates neither, and then the property
 * callbacks that touch the tray icon do nothing. Tray mouse events are turned into WPF
 * MouseButtonEventArgs. A right click opens ContextMenu, while other clicks and all double clicks
 * raise the public events. Assigning ContextWindow adds a click handler that shows that window.
 * Image sources become System.Drawing icons through an optional size-limited cache, and Dispose
 * releases the tray icon and the window.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

using Point = System.Windows.Point;
using Color = System.Windows.Media.Color;
using PixelFormat = System.Windows.Media.PixelFormat;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using MouseButtons = System.Windows.Forms.MouseButtons;

#endregion

namespace Pritebex.Toolkit.Controls
{
    public sealed class NotifyIcon : Freezable, IDisposable
    {
        /// <summary>
        /// A hidden zero-size window; its handle is brought to the foreground before ContextMenu
        /// opens.
        /// </summary>
        private HwndSource _hwndSource;
        private System.Windows.Forms.NotifyIcon _notifyIcon;
        
        /// <summary>
        /// Holds icons loaded by GetDrawingIcon in insertion order. The oldest is evicted and
        /// disposed first, and a cache hit does not move its entry.
        /// </summary>
        private readonly Queue<CachedIconEntry> _iconCache = new Queue<CachedIconEntry>();

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(NotifyIcon), new PropertyMetadata(null, OnIconChanged));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(NotifyIcon), new PropertyMetadata(null, OnTextChanged));
        public static readonly DependencyProperty ContextMenuProperty = DependencyProperty.Register("ContextMenu", typeof(ContextMenu), typeof(NotifyIcon), new PropertyMetadata(null, OnContextMenuChanged));
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(NotifyIcon), new PropertyMetadata(false, OnVisibleChanged));
        /// <summary>
        /// The default of 0 turns caching off. GetDrawingIcon then neither evicts nor stores icons,
        /// so each change loads a new one.
        /// </summary>
        public static readonly DependencyProperty MaxCachedIconCountProperty = DependencyProperty.Register("MaxCachedIconCount", typeof(int), typeof(NotifyIcon), new PropertyMetadata(0));
        public static readonly DependencyProperty ContextWindowProperty = DependencyProperty.Register("ContextWindow", typeof(Window), typeof(NotifyIcon), new PropertyMetadata(null, OnContextWindowChanged));

        public NotifyIcon()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            Initialize();
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ContextMenu ContextMenu
        {
            get { return (ContextMenu)GetValue(ContextMenuProperty); }
            set { SetValue(ContextMenuProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// The tray handlers invoke these backing delegates directly. OnContextWindowChanged also
        /// adds to _MouseClick without going through the synchronized accessors.
        /// </summary>
        private MouseButtonEventHandler _MouseClick;
        public event MouseButtonEventHandler MouseClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _MouseClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _MouseClick -= value; }
        }

        private MouseButtonEventHandler _MouseDoubleClick;
        public event MouseButtonEventHandler MouseDoubleClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _MouseDoubleClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _MouseDoubleClick -= value; }
        }

        private void Initialize()
        {
            _hwndSource = new HwndSource(0, 0, 0, 0, 0, null, IntPtr.Zero);

            _notifyIcon = new System.Windows.Forms.NotifyIcon();
            _notifyIcon.MouseClick += NotifyIcon_MouseClick;
            _notifyIcon.MouseDoubleClick += NotifyIcon_MouseDoubleClick;
        }

        private void NotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_MouseDoubleClick != null)
            {
                // The timestamp is 0 and the device is WPF's primary mouse device, since the tray
                // event carries neither. Double clicks of any button are forwarded, and a button
                // GetMouseButton cannot map throws.
                MouseButtonEventArgs mouseButtonEventArgs = new MouseButtonEventArgs(InputManager.Current.PrimaryMouseDevice, 0, GetMouseButton(e.Button));
                _MouseDoubleClick(this, mouseButtonEventArgs);
            }
        }

        private void NotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Right clicks always stop here, even when no ContextMenu is set. MouseClick
            // subscribers, including the ContextWindow handler, therefore only see other buttons.
            if (e.Button == MouseButtons.Right)
            {
                TryOpenConextMenu();
                return;
            }

            if (_MouseClick != null)
            {
                MouseButtonEventArgs mouseButtonEventArgs = new MouseButtonEventArgs(InputManager.Current.PrimaryMouseDevice, 0, GetMouseButton(e.Button));
                _MouseClick(this, mouseButtonEventArgs);
            }
        }

        /// <summary>
        /// Brings the hidden window to the foreground first, then opens the menu at the mouse
        /// pointer. It returns false and does nothing when ContextMenu is null.
        /// </summary>
        private bool TryOpenConextMenu()
        {
            if (ContextMenu != null)
            {
                Pritebex.Win32.SafeNativeMethods.SetForegroundWindow(_hwndSource.Handle);
                ContextMenuService.SetPlacement(this.ContextMenu, PlacementMode.MousePoint);
                ContextMenu.IsOpen = true;

                return true;
            }

            return false;
        }

        public int MaxCachedIconCount
        {
            get { return (int)GetValue(MaxCachedIconCountProperty); }
            set { SetValue(MaxCachedIconCountProperty, value); }
        }

        public Window ContextWindow
        {
            get { return (Window)GetValue(ContextWindowProperty); }
            set { SetValue(ContextWindowProperty, value); }
        }

        /// <summary>
        /// Adds the static handler when a window is assigned and removes it when the old value was
        /// a window. Swapping one window for another therefore removes and re-adds it, which keeps
        /// a single subscription.
        /// </summary>
        private static void OnContextWindowChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NotifyIcon notifyIcon = (NotifyIcon)o;

            Window oldWindow = (Window)e.OldValue;
            Window newWindow = (Window)e.NewValue;

            if (oldWindow != null)
            {
                notifyIcon._MouseClick -= HandleContextWindowMouseClick;
            }

            if (newWindow != null)
            {
                notifyIcon._MouseClick += HandleContextWindowMouseClick;
            }
        }

        /// <summary>
        /// Runs on each non-right click. An enabled window with Manual startup location is shown at
        /// the cursor, in device-independent units from GetMousePosition(null). An enabled window
        /// with any other startup location is shown with Show. A disabled Manual window falls back
        /// to ContextMenu, and a disabled window with another startup location gets nothing.
        /// </summary>
        private static void HandleContextWindowMouseClick(object sender, MouseButtonEventArgs e)
        {
            NotifyIcon notifyIcon = (NotifyIcon)sender;

            Window window = notifyIcon.ContextWindow;

            if (window != null)
            {
                if (window.IsEnabled)
                {
                    switch (window.WindowStartupLocation)
                    {
                        case WindowStartupLocation.Manual:
                            Point point = UIHelper.GetMousePosition(null);
                            window.PopupAsync(point);
                            break;

                        default:
                            window.Show();
                            break;
                    }
                }
                else switch (window.WindowStartupLocation)
                    {
                        case WindowStartupLocation.Manual:
                            notifyIcon.TryOpenConextMenu();
                            break;
                    }
            }
        }

        private static void OnIconChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NotifyIcon notifyIcon = (NotifyIcon)o;
            notifyIcon.OnIconChanged(e);
        }

        private void OnIconChanged(DependencyPropertyChangedEventArgs e)
        {
            if (_notifyIcon != null)
            {
                // A null source gives a null icon here, which clears the tray icon.
                _notifyIcon.Icon = GetDrawingIcon((ImageSource)e.NewValue);
            }
        }

        private static void OnTextChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NotifyIcon notifyIcon = (NotifyIcon)o;
            notifyIcon.OnTextChanged(e);
        }

        private void OnTextChanged(DependencyPropertyChangedEventArgs e)
        {
            if (_notifyIcon != null)
            {
                _notifyIcon.Text = (string)e.NewValue;
            }
        }

        /// <summary>
        /// Nothing happens here, because ContextMenu is read each time a right click arrives.
        /// </summary>
        private static void OnContextMenuChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnVisibleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            NotifyIcon notifyIcon = o as NotifyIcon;

            notifyIcon.OnVisibleChanged((bool)e.NewValue);
        }

        private void OnVisibleChanged(bool newValue)
        {
            if (_notifyIcon != null)
            {
                _notifyIcon.Visible = newValue;
            }
        }

        /// <summary>
        /// Maps each Windows Forms button one to one to WPF's MouseButton. MouseButtons.None, or a
        /// combination of flags, has no case and throws InvalidOperationException.
        /// </summary>
        private static MouseButton GetMouseButton(MouseButtons mouseButton)
        {
            switch (mouseButton)
            {
                case MouseButtons.Left:
                    return MouseButton.Left;

                case MouseButtons.Right:
                    return MouseButton.Right;

                case MouseButtons.Middle:
                    return MouseButton.Middle;

                case MouseButtons.XButton1:
                    return MouseButton.XButton1;

                case MouseButtons.XButton2:
                    return MouseButton.XButton2;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Uses icon.ToString() as the cache key and parses the same string as a Uri. A path to an
        /// existing local file is loaded from disk; anything else is read through
        /// Application.GetResourceStream, so the source's string form must be a valid URI.
        /// </summary>
        private Icon GetDrawingIcon(ImageSource icon)
        {
            if (icon == null)
            {
                return null;
            }

            string path = icon.ToString();

            CachedIconEntry entry = _iconCache.FirstOrDefault(e => e.Path == path);
            if (entry != null)
            {
                return entry.Icon;
            }

            Icon drawingIcon = null;

            Uri uri = new Uri(icon.ToString());

            if (File.Exists(uri.LocalPath))
            {
                drawingIcon = new Icon(uri.LocalPath);
            }
            else
            {
                Stream stream = Application.GetResourceStream(uri).Stream;

                drawingIcon = new Icon(stream);
            }

            // With a limit, the oldest entries are dequeued and disposed until there is room. With
            // MaxCachedIconCount 2 and two icons cached, one is evicted and the new icon brings
            // the count back to 2. At 0 or below, both this loop and the enqueue are skipped.
            int maxCount = MaxCachedIconCount;
            if (maxCount > 0)
            {
                while(_iconCache.Count >= maxCount)
                {
                    entry = _iconCache.Dequeue();

                    if (entry != null)
                    {
                        entry.Icon.Dispose();
                    }
                }
            }

            if (_iconCache.Count < maxCount)
            {
                _iconCache.Enqueue(new CachedIconEntry
                    {
                        Icon = drawingIcon,
                        Path = path
                    });
            }

            return drawingIcon;
        }

        /// <summary>
        /// Detaches the tray handlers, disposes the current icon and the tray icon, then disposes
        /// the hidden window. Both fields are set to null, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_notifyIcon != null)
            {
                _notifyIcon.MouseClick -= NotifyIcon_MouseClick;
                _notifyIcon.MouseDoubleClick -= NotifyIcon_MouseDoubleClick;

                if (_notifyIcon.Icon != null)
                {
                    _notifyIcon.Icon.Dispose();
                    _notifyIcon.Icon = null;
                }

                _notifyIcon.Dispose();
                _notifyIcon = null;
            }

            if (_hwndSource != null)
            {
                _hwndSource.Dispose();
                _hwndSource = null;
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            // Throwing here means Freezable operations that need a fresh instance, such as Clone,
            // are not available for this type.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Pairs a source's string key with the icon loaded from it.
        /// </summary>
        private class CachedIconEntry
        {
            public string Path
            {
                get;
                set;
            }

            public Icon Icon
            {
                get;
                set;
            }
        }
    }
}
