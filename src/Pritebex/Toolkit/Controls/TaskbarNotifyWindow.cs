using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Pritebex.Toolkit.Controls
{
	/// <summary>
	/// Represents a popup window similar to Desktop Alert which can be used as a part of taskbar notification area tooltip.
	/// </summary>
	public class TaskbarNotifyWindow : Window
	{
		/// <summary>
		/// Initializes a new instance of <see cref="TaskbarNotifyWindow"/>.
		/// </summary>
		public TaskbarNotifyWindow()
		{
			// The position is computed from the work area, not by WPF.
			WindowStartupLocation = WindowStartupLocation.Manual;
			SizeChanged += TaskbarNotifyWindow_SizeChanged;
			IsVisibleChanged += TaskbarNotifyWindow_IsVisibleChanged;
		}

		static TaskbarNotifyWindow()
		{
			// Borderless and hidden from the taskbar by default. Local values can still override
			// this.
			WindowStyleProperty.OverrideMetadata(typeof (TaskbarNotifyWindow), new FrameworkPropertyMetadata(WindowStyle.None));
			ShowInTaskbarProperty.OverrideMetadata(typeof (TaskbarNotifyWindow), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Raises the Initialized event. This method is invoked whenever IsInitialized is set to true.
		/// </summary>
		/// <param name="e">The args for Initialized Events.</param>
		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			Top = PopupTop;
			Left = PopupLeft;
		}

		void TaskbarNotifyWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Showing slides the window up from below. Hiding parks it just below the work area so
			// the next show can animate again.
			if((bool)e.NewValue)
			{
				Float();
			}
			else
			{
				Sink();
			}
		}

		void TaskbarNotifyWindow_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if(IsVisible)
			{
				Float();
			}
			else
			{
				Sink();
			}
		}

		private double PopupTop
		{
			get
			{
				return SystemParameters.WorkArea.Bottom - ActualHeight;
			}
		}

		private double PopupLeft
		{
			get
			{
				return SystemParameters.WorkArea.Right - ActualWidth;
			}
		}
        
		private void Float()
		{
			Left = PopupLeft;
			// HoldEnd keeps Top at the final value until Sink removes the animation.
			var floatAnimation = new DoubleAnimation(PopupTop, TimeSpan.FromMilliseconds(200), FillBehavior.HoldEnd);
			floatAnimation.DecelerationRatio = 0.5;
			BeginAnimation(TopProperty, floatAnimation);
			Activate();
		}

		private void Sink()
		{
			// The animation must be removed first, or its held value would override the local Top.
			BeginAnimation(TopProperty, null);
			Top = SystemParameters.WorkArea.Bottom;
			Left = PopupLeft;
		}
	}
}
