using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Pritebex.Toolkit.Input;
using Pritebex.Win32;

namespace Pritebex.Toolkit.Controls
{
	/// <summary>
	/// Provides extension methods for <see cref="Window"/>.
	/// </summary>
	public static class WindowExtensions
	{
		/// <summary>
		/// Restores and shows a minimized <see cref="Window"/>.
		/// </summary>
		/// <remarks>
		/// <para>If the window is not minimized, has no effect.</para>
		/// </remarks>
		/// <param name="window">The <see cref="Window"/> to be restored.</param>
		/// <returns><c>true</c> if succeeds, otherwise <c>false</c>.</returns>
		public static bool Restore(this Window window)
		{
			if(window == null)
				throw new ArgumentNullException("window");

			// Requires the window to have a handle, which means it has been shown.
			IntPtr hWnd = (PresentationSource.FromVisual(window) as HwndSource).Handle;
			return SafeNativeMethods.ShowWindow(hWnd, SafeNativeMethods.ShowWindowCommand.SW_RESTORE);
		}
		
		/// <summary>
		/// Forces a window to be activated and brought to foreground.
		/// </summary>
		/// <param name="window">The <see cref="Window"/> to be brought to foreground.</param>
		/// <returns><c>true</c> if succeeds, otherwise <c>false</c>.</returns>
		public static bool ForceActivate(this Window window)
		{
			if(window == null)
				throw new ArgumentNullException("window");

			// Activate alone may not take the foreground from another process, so the foreground
			// is forced afterwards.
			window.Activate();
			return ForceBringToForeground(window);
		}
		
		/// <summary>
		/// Forces a window to be brought to foreground: when it was inactive.
		/// </summary>
		/// <param name="window">The <see cref="Window"/> to be brought to foreground.</param>
		/// <returns><c>true</c> if succeeds, otherwise <c>false</c>.</returns>
		public static bool ForceBringToForeground(this Window window)
		{
			if(window == null)
				throw new ArgumentNullException("window");

			IntPtr hWndForeground = SafeNativeMethods.GetForegroundWindow();
			var source = new WindowInteropHelper(window);

			bool result;
			// If the window is already in the foreground, this returns true without doing
			// anything.
			if(hWndForeground != source.Handle)
			{
				// Simulate Alt keypresses to work around SetForegroundWindow limitation imposed by Windows
				using(Keyboard.Press(Pritebex.Toolkit.Input.Key.Menu))
				{
					result = SafeNativeMethods.SetForegroundWindow(source.Handle);
				}
			}
			else
			{
				return true;
			}

			return result;
		}

		/// <summary>
		/// Tricks a <see cref="Window"/> to appear as a temporary popup window.
		/// </summary>
		/// <param name="window">The <see cref="Window"/> to be convert into a popup window.</param>
		/// <param name="position">The target position.</param>
		public static void PopupAsync(this Window window, Point position)
		{
			if(window == null)
				throw new ArgumentNullException("window");

			// Does nothing if the window is already active.
			if(!window.IsActive)
			{
				// The handlers are declared before they are assigned so each lambda can
				// unsubscribe itself.
				EventHandler activated = null;
				EventHandler deactivated = null;
				SizeChangedEventHandler sizeChanged = null;

				// Repositions on every size change, so the window stays anchored as its content
				// grows.
				sizeChanged = (s2, e2) => RepositionTrayWindow(window, position);
				deactivated = (s1, e1) =>
					{
						window.Deactivated -= deactivated;
						window.SizeChanged -= sizeChanged;
						window.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
						                              new Action(() => window.Hide()));
					};

				activated = (s1, e1) =>
					{
						window.Activated -= activated;
						// Deactivated is hooked only after the first activation, so losing focus
						// before that does not hide the window.
						window.Deactivated += deactivated;
						RepositionTrayWindow(window, position);
						window.ForceBringToForeground();
					};

				window.SizeChanged += sizeChanged;
				window.Activated += activated;
				
				window.Show();
			}
		}

		private static void RepositionTrayWindow(Window window, Point position)
		{
			// Reposition
			double shadedMargin = Behaviors.WindowBehavior.GetIsAeroBorderEnabled(window) ? 10 : 0;

			Rect workArea = SystemParameters.WorkArea;
			double maxTop = workArea.Bottom - window.ActualHeight - shadedMargin;
			double maxLeft = workArea.Right - window.ActualWidth - shadedMargin;

			// Centres the window on position.X and clamps it so the right edge stays in the work
			// area. For example, X 1000 and width 300 give 850. position.Y is not used; the window
			// always sits at the bottom.
			window.Left = Math.Min(position.X - window.ActualWidth/2, maxLeft);
			window.Top = maxTop;
		}
	}
}
