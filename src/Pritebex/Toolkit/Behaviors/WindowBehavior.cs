/*
 * Attached properties that give WPF windows custom chrome behavior. An element marked as a
 * titlebar drags its window on a single left press and toggles maximize on a quick second press. A
 * window can also keep a glass frame while refusing resizing, or extend glass into its client area
 * by a set thickness, and Borders inside it can follow the frame's look. The two frame behaviors
 * are private objects kept on the window in hidden attached properties. Each is created lazily,
 * installs its message hook at SourceInitialized once the native handle exists, and is disposed
 * and cleared when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pritebex.Win32;

namespace Pritebex.Toolkit.Behaviors
{
	public static class WindowBehavior
	{
		#region Titlebar (IsTitlebar)

		/// <summary>
		/// Setting true on a FrameworkElement subscribes its MouseLeftButtonDown and setting false
		/// unsubscribes; other DependencyObjects are ignored.
		/// </summary>
		public static readonly DependencyProperty IsTitlebarProperty =
			DependencyProperty.RegisterAttached("IsTitlebar", typeof (bool), typeof (WindowBehavior),
												new FrameworkPropertyMetadata(false, OnIsTitlebarChanged));

		public static bool GetIsTitlebar(DependencyObject obj)
		{
			return (bool) obj.GetValue(IsTitlebarProperty);
		}

		public static void SetIsTitlebar(DependencyObject obj, bool value)
		{
			obj.SetValue(IsTitlebarProperty, value);
		}

		/// <summary>
		/// Per-element timestamp of the last left press, in DateTime ticks; it defaults to 0, so
		/// the first press on an element always counts as a single press and starts a drag.
		/// </summary>
		private static readonly DependencyProperty MouseLeftButtonDownTicksProperty =
			DependencyProperty.RegisterAttached("MouseLeftButtonDownTicks", typeof (long), typeof (WindowBehavior),
												new PropertyMetadata(0L));

		private static long GetMouseLeftButtonDownTicks(DependencyObject obj)
		{
			return (long) obj.GetValue(MouseLeftButtonDownTicksProperty);
		}

		private static void SetMouseLeftButtonDownTicks(DependencyObject obj, long value)
		{
			obj.SetValue(MouseLeftButtonDownTicksProperty, value);
		}

		static void OnIsTitlebarChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var element = d as FrameworkElement;
			if(element != null)
			{
				if((bool)e.NewValue)
				{
					element.MouseLeftButtonDown += OnTitlebarMouseLeftButtonDown;
				}
				else
				{
					element.MouseLeftButtonDown -= OnTitlebarMouseLeftButtonDown;
				}
			}
		}

		/// <summary>
		/// Compares this press with the previous one on the same element. Example: presses 150 ms
		/// apart differ by 1,500,000 ticks, which is within 2,310,000, so a resizable window
		/// toggles between Normal and Maximized. A window with NoResize or CanMinimize, or one that
		/// is minimized, is left as is. Presses further apart start a drag instead.
		/// </summary>
		static void OnTitlebarMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			var element = (DependencyObject)sender;
			long nowTicks = DateTime.Now.Ticks;
			long lastTicks = GetMouseLeftButtonDownTicks(element);
			
			// DateTime ticks are 100 ns, so 10,000 ticks make one millisecond.
			const long maximumDoubleClickInterval = 10000L * 231; // 231ms

			var window = UIHelper.FindVisualParent<Window>(element);

			if(nowTicks - lastTicks <= maximumDoubleClickInterval)
			{
				if(window.ResizeMode == ResizeMode.CanResize || window.ResizeMode == ResizeMode.CanResizeWithGrip)
				{
					if(window.WindowState == WindowState.Normal)
					{
						window.WindowState = WindowState.Maximized;
					}
					else if(window.WindowState == WindowState.Maximized)
					{
						window.WindowState = WindowState.Normal;
					}
				}
			}
			else
			{
				window.DragMove();
			}

			// Stored after every press, including one that toggled, so a third quick press toggles
			// the window back.
			SetMouseLeftButtonDownTicks(element, nowTicks);
		}
		#endregion

		#region Emulation for Aero frame border (IsAutoAeroBorder)

		/// <summary>
		/// Holds the window only weakly; TargetWindow returns null once the window has been
		/// collected.
		/// </summary>
		private class BehaviorBase
		{
			private WeakReference _target;

			public BehaviorBase(Window window)
			{
				_target = new WeakReference(window);
			}

			public Window TargetWindow
			{
				get
				{
					return _target.IsAlive ? (Window)_target.Target : null;
				}
			}

			/// <summary>
			/// Queried fresh on every read, so it follows composition being switched on or off
			/// while the program runs.
			/// </summary>
			public static bool IsAeroEnabled
			{
				get
				{
					bool enabled;
					SafeNativeMethods.DwmIsCompositionEnabled(out enabled);
					return enabled;
				}
			}
		}

		/// <summary>
		/// True for any OS major version above 5; on older versions IsAutoAeroBorder only locks the
		/// window to NoResize.
		/// </summary>
		public static bool IsAeroSupported
		{
			get
			{
				return Environment.OSVersion.Version.Major > 5;
			}
		}

		public static readonly DependencyProperty IsAutoAeroBorderProperty =
			DependencyProperty.RegisterAttached("IsAutoAeroBorder", typeof (bool), typeof (WindowBehavior),
												new PropertyMetadata(false, OnIsAutoAeroBorderChanged));

		public static bool GetIsAutoAeroBorder(DependencyObject obj)
		{
			return (bool) obj.GetValue(IsAutoAeroBorderProperty);
		}

		public static void SetIsAutoAeroBorder(DependencyObject obj, bool value)
		{
			obj.SetValue(IsAutoAeroBorderProperty, value);
		}

		/// <summary>
		/// True only while the window carries a NoResizeFrameBorderBehavior and composition is
		/// currently on; WindowExtensions uses it to keep a popup 10 units in from the work-area
		/// edge, matching the glass margin.
		/// </summary>
		public static bool GetIsAeroBorderEnabled(Window window)
		{
			var behavior = GetNoResizeFrameBorderBehavior(window);
			return behavior != null && BehaviorBase.IsAeroEnabled;
		}

		private static readonly DependencyProperty NoResizeFrameBorderBehaviorProperty =
			DependencyProperty.RegisterAttached("NoResizeFrameBorderBehavior",
												typeof (NoResizeFrameBorderBehavior), typeof (WindowBehavior));

		private static NoResizeFrameBorderBehavior GetNoResizeFrameBorderBehavior(DependencyObject obj)
		{
			return (NoResizeFrameBorderBehavior) obj.GetValue(NoResizeFrameBorderBehaviorProperty);
		}

		private static void SetNoResizeFrameBorderBehavior(DependencyObject obj, NoResizeFrameBorderBehavior value)
		{
			obj.SetValue(NoResizeFrameBorderBehaviorProperty, value);
		}

		/// <summary>
		/// Only Window targets are handled. Turning the property off clears the stored behavior
		/// before disposing it, which removes the hook; the Closed handler stays subscribed but
		/// then finds no behavior and does nothing.
		/// </summary>
		private static void OnIsAutoAeroBorderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var window = d as Window;
			if(window != null)
			{
				if((bool)e.NewValue)
				{
					// Attached.
					if(IsAeroSupported)
					{
						GetOrCreateNoResizeBorderBehavior(window);
					}
					else
					{
						window.ResizeMode = ResizeMode.NoResize;
					}
				}
				else
				{
					// Detached.
					var behavior = GetNoResizeFrameBorderBehavior(window);
					if(behavior != null)
					{
						SetNoResizeFrameBorderBehavior(window, null);
						behavior.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Creates at most one behavior per window; later calls return the stored instance, so the
		/// Closed handler is attached only once.
		/// </summary>
		private static NoResizeFrameBorderBehavior GetOrCreateNoResizeBorderBehavior(Window window)
		{
			var behavior = GetNoResizeFrameBorderBehavior(window);
			if(behavior == null)
			{
				behavior = new NoResizeFrameBorderBehavior(window);
				SetNoResizeFrameBorderBehavior(window, behavior);
				window.Closed += NoResizeWindow_Closed;
			}

			return behavior;
		}

		/// <summary>
		/// Unsubscribes itself, then disposes the behavior and clears the hidden property so the
		/// window no longer holds it.
		/// </summary>
		static void NoResizeWindow_Closed(object sender, EventArgs e)
		{
			var window = (Window)sender;
			window.Closed -= NoResizeWindow_Closed;

			var behavior = GetNoResizeFrameBorderBehavior(window);
			if(behavior != null)
			{
				behavior.Dispose();
				window.ClearValue(NoResizeFrameBorderBehaviorProperty);
			}
		}

		/// <summary>
		/// Gives a window the thick frame of a resizable window while stopping user resizing: under
		/// Aero ResizeMode is CanResize and the hook rewrites resize-edge hit tests so those edges
		/// act as plain borders. Without composition it falls back to NoResize.
		/// </summary>
		private sealed class NoResizeFrameBorderBehavior : BehaviorBase, IDisposable
		{
			private System.Windows.Interop.HwndSource _hwndSource;

			public NoResizeFrameBorderBehavior(Window window)
				: base(window)
			{
				// Set now, before the native window exists, and set again by ResetFrameBorder once
				// the handle is available.
				if(IsAeroEnabled)
				{
					window.ResizeMode = ResizeMode.CanResize;
				}
				else
				{
					window.ResizeMode = ResizeMode.NoResize;
				}
				window.SourceInitialized += Window_SourceInitialized;
			}

			/// <summary>
			/// SourceInitialized is the first point where the HWND exists; the handler removes
			/// itself so the hook is added only once.
			/// </summary>
			void Window_SourceInitialized(object sender, EventArgs e)
			{
				var window = (Window)sender;
				window.SourceInitialized -= Window_SourceInitialized;

				var hWnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;
				_hwndSource = System.Windows.Interop.HwndSource.FromHwnd(hWnd);
				_hwndSource.AddHook(WndProc);
				ResetFrameBorder();
			}

			private void ResetFrameBorder()
			{
				// Covers calls made before SourceInitialized or after Dispose.
				if(_hwndSource == null)
				{
					return;
				}

				var window = TargetWindow;
				if(IsAeroEnabled)
				{
					window.ResizeMode = ResizeMode.CanResize;
					// A transparent composition background lets the glass drawn by DWM show
					// through the 10-pixel margins extended into the client area.
					_hwndSource.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;

					var margins = new SafeNativeMethods.MARGINS
					              {
					              	cxLeftWidth = 10,
					              	cxRightWidth = 10,
					              	cyTopHeight = 10,
					              	cyBottomHeight = 10
					              };

					SafeNativeMethods.DwmExtendFrameIntoClientArea(_hwndSource.Handle, ref margins);
				}
				else
				{
					window.ResizeMode = ResizeMode.NoResize;
				}
			}

			private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
			{
				const int WM_NCHITTEST = 0x0084;
				const int WM_DWMCOMPOSITIONCHANGED = 0x031E;
				const int WM_THEMECHANGED = 0x031A;

				// Every non-client hit test is answered here. The default result from
				// DefWindowProc is kept and only the resize codes are rewritten, so caption,
				// buttons and client area behave as usual.
				if(msg == WM_NCHITTEST)
				{
					handled = true;

					// Ignore resizing border for NoResize maintained by DefWindowProc
					// Hit-tests from HTSIZEFIRST to HTSIZELAST are replaced by HTBORDER
					int hitTestCode = ((IntPtr) SafeNativeMethods.DefWindowProc(hwnd, msg, wParam, lParam)).ToInt32();
					switch(hitTestCode)
					{
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
							hitTestCode = 18; // HTBORDER
							break;
					}
					return new IntPtr(hitTestCode);
				}
				else if(msg == WM_DWMCOMPOSITIONCHANGED || msg == WM_THEMECHANGED)
				{
					// Composition or theme changes can switch glass on or off, so ResizeMode and
					// margins are recomputed; handled stays false, so WPF still processes the
					// message.
					ResetFrameBorder();
				}

				return IntPtr.Zero;
			}

			/// <summary>
			/// Removes the hook and drops the source; a second call does nothing.
			/// </summary>
			public void Dispose()
			{
				if(_hwndSource != null)
				{
					_hwndSource.RemoveHook(WndProc);
					_hwndSource = null;
				}
			}
		}
		#endregion

		#region Aero frame border with transparent background (AeroBorderThickness)

		/// <summary>
		/// When the value changes on a Window, an AeroBorderBehavior is created if needed and
		/// handed the new thickness. The callback does not run for a value equal to the default, so
		/// a window that is never set keeps no behavior.
		/// </summary>
		public static readonly DependencyProperty AeroBorderThicknessProperty =
			DependencyProperty.RegisterAttached("AeroBorderThickness", typeof (Thickness), typeof (WindowBehavior),
												new PropertyMetadata(new Thickness(), OnAeroBorderThicknessChanged));

		public static Thickness GetAeroBorderThickness(DependencyObject obj)
		{
			return (Thickness) obj.GetValue(AeroBorderThicknessProperty);
		}

		public static void SetAeroBorderThickness(DependencyObject obj, Thickness value)
		{
			obj.SetValue(AeroBorderThicknessProperty, value);
		}

		private static readonly DependencyProperty AeroBorderBehaviorProperty =
			DependencyProperty.RegisterAttached("AeroBorderBehavior", typeof(AeroBorderBehavior), typeof(WindowBehavior));

		private static AeroBorderBehavior GetAeroBorderBehavior(DependencyObject obj)
		{
			return (AeroBorderBehavior)obj.GetValue(AeroBorderBehaviorProperty);
		}

		private static void SetAeroBorderBehavior(DependencyObject obj, AeroBorderBehavior value)
		{
			obj.SetValue(AeroBorderBehaviorProperty, value);
		}

		private static void OnAeroBorderThicknessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var window = d as Window;
			if (window != null)
			{
				var behavior = GetOrCreateAeroBorderBehavior(window);
				behavior.BorderThickness = (Thickness)e.NewValue;
			}
		}

		private static AeroBorderBehavior GetOrCreateAeroBorderBehavior(Window window)
		{
			var behavior = GetAeroBorderBehavior(window);
			if (behavior == null)
			{
				behavior = new AeroBorderBehavior(window);
				SetAeroBorderBehavior(window, behavior);
				window.Closed += AeroBorderWindow_Closed;
			}

			return behavior;
		}

		private static void AeroBorderWindow_Closed(object sender, EventArgs e)
		{
			var window = (Window)sender;
			window.Closed -= AeroBorderWindow_Closed;

			var behavior = GetAeroBorderBehavior(window);
			if (behavior != null)
			{
				behavior.Dispose();
				window.ClearValue(AeroBorderBehaviorProperty);
			}
		}

		/// <summary>
		/// Extends glass into the client area by BorderThickness and hides caption text and icon
		/// through theme attributes. Registered Borders are kept transparent under Aero, or painted
		/// with fixed active and inactive colors without it.
		/// </summary>
		private sealed class AeroBorderBehavior : BehaviorBase, IDisposable
		{
			private System.Windows.Interop.HwndSource _hwndSource;
			private Thickness _thickness;
			/// <summary>
			/// Borders registered through IsWin7ExtendedAeroArea; duplicates are allowed, and a
			/// removal drops only the first match.
			/// </summary>
			private readonly System.Collections.Generic.List<Border> _extendedAeroAreas =
				new System.Collections.Generic.List<Border>();

			public AeroBorderBehavior(Window window)
				: base(window)
			{
				window.SourceInitialized += Window_SourceInitialized;
			}

			public Thickness BorderThickness
			{
				get { return _thickness; }
				// Before SourceInitialized the value is only stored; Window_SourceInitialized
				// assigns it again to apply it.
				set
				{
					_thickness = value;
					if (_hwndSource != null)
					{
						ResetFrameBorder();
					}
				}
			}

			public void AddExtendedAeroArea(Border area)
			{
				_extendedAeroAreas.Add(area);

				ResetExtendedAeroArea(area);
			}

			public bool RemoveExtendedAeroArea(Border area)
			{
				return _extendedAeroAreas.Remove(area);
			}

			/// <summary>
			/// dwMask selects both the caption and the icon flag, and dwFlags gets a flag only for
			/// a part to hide, so passing false for both hides both.
			/// </summary>
			static void SetWindowThemeAttribute(IntPtr hwnd, bool showCaption, bool showIcon)
			{
				var args = new SafeNativeMethods.WTA_OPTIONS
				           {
				           	dwMask = SafeNativeMethods.WTNCA.NODRAWCAPTION | SafeNativeMethods.WTNCA.NODRAWICON
				           };
				if (!showCaption)
				{
					args.dwFlags |= SafeNativeMethods.WTNCA.NODRAWCAPTION;
				}
				if (!showIcon)
				{
					args.dwFlags |= SafeNativeMethods.WTNCA.NODRAWICON;
				}

				SafeNativeMethods.SetWindowThemeAttribute(hwnd, SafeNativeMethods.WINDOWTHEMEATTRIBUTETYPE.WTA_NONCLIENT,
														  ref args, 8u);
			}

			private void Window_SourceInitialized(object sender, EventArgs e)
			{
				var window = (Window)sender;

				var hWnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;
				_hwndSource = System.Windows.Interop.HwndSource.FromHwnd(hWnd);
				_hwndSource.AddHook(WndProc);

				SetWindowThemeAttribute(hWnd, false, false);
				// Assigning the stored thickness again runs the setter now that _hwndSource is
				// set, so a thickness given before the handle existed takes effect.
				BorderThickness = _thickness;

				window.SourceInitialized -= Window_SourceInitialized;
			}

			private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
			{
				const int WM_DWMCOMPOSITIONCHANGED = 0x031E;
				const int WM_THEMECHANGED = 0x031A;
				const int WM_NCACTIVATE = 0x0086;
				
				if (msg == WM_DWMCOMPOSITIONCHANGED || msg == WM_THEMECHANGED)
				{
					// Aero ON/OFF
					// Or Windows Theme Changed
					ResetFrameBorder();
					// After a composition or theme change the Borders get the inactive color when
					// glass is off, whatever the window's current activation.
					ResetExtendedAeroAreas(false);
				}
				else if(msg == WM_NCACTIVATE)
				{
					// WM_NCACTIVATE carries a nonzero wParam when the window becomes active, which
					// selects the active or inactive color for the registered Borders.
					ResetExtendedAeroAreas(wParam.ToInt32() > 0);
				}

				return IntPtr.Zero;
			}

			public static readonly System.Windows.Media.SolidColorBrush Win7NoAeroBorderActiveBackground =
				new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(185, 209, 234));

			public static readonly System.Windows.Media.SolidColorBrush Win7NoAeroBorderInactiveBackground =
				new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(215, 228, 242));

			private void ResetFrameBorder()
			{
				var window = TargetWindow;
				if(IsAeroEnabled)
				{
					// Aero
					window.Background = System.Windows.Media.Brushes.Transparent;
					_hwndSource.CompositionTarget.BackgroundColor = System.Windows.Media.Colors.Transparent;

					// TransformFromDevice maps device pixels to device-independent units, so
					// dividing by its scale gives pixels. Example: at 144 DPI M11 is about 0.667,
					// so a Left of 8 becomes 12 pixels; the int cast drops any fraction.
					System.Windows.Media.Matrix fromDevice = _hwndSource.CompositionTarget.TransformFromDevice;

					var margins = new SafeNativeMethods.MARGINS
					              {
					              	cxLeftWidth = (int) (_thickness.Left/fromDevice.M11),
					              	cxRightWidth = (int) (_thickness.Right/fromDevice.M11),
					              	cyTopHeight = (int) (_thickness.Top/fromDevice.M22),
					              	cyBottomHeight = (int) (_thickness.Bottom/fromDevice.M22)
					              };

					SafeNativeMethods.DwmExtendFrameIntoClientArea(_hwndSource.Handle, ref margins);
				}
				else
				{
					// Windows 7 without Aero
					// Windows without Aero
					window.Background = SystemColors.ControlBrush;
					// Without composition, both the WPF background and the composition target use
					// the system control color.
					_hwndSource.CompositionTarget.BackgroundColor = SystemColors.ControlColor;
				}
			}

			private void ResetExtendedAeroAreas(bool active)
			{
				if (IsAeroEnabled)
				{
					// Aero
					_extendedAeroAreas.ForEach(border => border.Background = System.Windows.Media.Brushes.Transparent);
				}
				else
				{
					if (active)
					{
						// Windows 7 without Aero
						_extendedAeroAreas.ForEach(border => border.Background = Win7NoAeroBorderActiveBackground);
					}
					else
					{
						// Windows 7 without Aero -- Inactive
						_extendedAeroAreas.ForEach(border => border.Background = Win7NoAeroBorderInactiveBackground);
					}
				}
			}

			/// <summary>
			/// Paints a newly added Border for the current state, reading the window's IsActive
			/// because no WM_NCACTIVATE has reached it yet.
			/// </summary>
			private void ResetExtendedAeroArea(Border border)
			{
				if (IsAeroEnabled)
				{
					border.Background = System.Windows.Media.Brushes.Transparent;
				}
				else
				{
					var window = TargetWindow;
					if (window.IsActive)
					{
						// Windows 7 without Aero
						border.Background = Win7NoAeroBorderActiveBackground;
					}
					else
					{
						// Windows 7 without Aero -- Inactive
						border.Background = Win7NoAeroBorderInactiveBackground;
					}
				}
			}

			/// <summary>
			/// Removes the hook and disposes the HwndSource; repeated calls do nothing.
			/// </summary>
			public void Dispose()
			{
				if (_hwndSource != null)
				{
					_hwndSource.RemoveHook(WndProc);
					_hwndSource.Dispose();
					_hwndSource = null;
				}
			}
		}

		#endregion

		#region Win7 Extended Aero Frame Area (IsWin7ExtendedAeroArea)
		public static readonly DependencyProperty IsWin7ExtendedAeroAreaProperty =
			DependencyProperty.RegisterAttached("IsWin7ExtendedAeroArea", typeof(bool), typeof(WindowBehavior),
												new PropertyMetadata(false, OnIsWin7ExtendedAeroAreaChanged));

		public static bool GetIsWin7ExtendedAeroArea(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsWin7ExtendedAeroAreaProperty);
		}

		public static void SetIsWin7ExtendedAeroArea(DependencyObject obj, bool value)
		{
			obj.SetValue(IsWin7ExtendedAeroAreaProperty, value);
		}

		/// <summary>
		/// Registration waits for Loaded because the owning Window is found by walking visual
		/// parents, which needs the Border to be in the tree. Nothing is registered unless that
		/// window already has an AeroBorderBehavior, meaning AeroBorderThickness was set on it.
		/// </summary>
		private static void OnIsWin7ExtendedAeroAreaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var border = d as Border;
			if(border != null)
			{
				if((bool)e.NewValue)
				{
					border.Loaded += Win7ExtendedAeroArea_Loaded;
				}
				else
				{
					var window = UIHelper.FindVisualParent<Window>(border);
					if (window != null)
					{
						var behavior = GetAeroBorderBehavior(window);
						if (behavior != null)
						{
							behavior.RemoveExtendedAeroArea(border);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs once per true setting and then unsubscribes.
		/// </summary>
		private static void Win7ExtendedAeroArea_Loaded(object sender, RoutedEventArgs e)
		{
			var border = (Border) sender;
			border.Loaded -= Win7ExtendedAeroArea_Loaded;

			var window = UIHelper.FindVisualParent<Window>(border);
			if(window != null)
			{
				var behavior = GetAeroBorderBehavior(window);
				if(behavior != null)
				{
					behavior.AddExtendedAeroArea(border);
				}
			}
		}

		#endregion
	}
}
