/*
 * Makes a ScrollViewer pan its content horizontally back and forth while AutoHorizontalScroll is
 * true. Turning the property on creates one AutoHorizontalScrollBehavior per viewer, kept in a
 * private attached property. Turning it off calls Disable and clears that slot. The helper hides
 * the scrollbars and listens for scroll, enabled, visible and mouse enter and leave changes. Each
 * of these calls ResetAutoScroll, which starts or stops a DispatcherTimer; every tick moves the
 * offset by a signed step and reverses it at either end.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows.Controls;

namespace Pritebex.Toolkit.Behaviors
{
    public static class ScrollViewerBehavior
    {
        #region Public Attched DependencyProperties

        public static readonly DependencyProperty AutoHorizontalScrollProperty =
            DependencyProperty.RegisterAttached("AutoHorizontalScroll", typeof(bool), typeof(ScrollViewerBehavior),
            new FrameworkPropertyMetadata(false, OnAutoHorizontalScroll));
        #endregion

        #region Private Attched DependencyProperties

        private static readonly DependencyProperty AutoHorizontalScrollBehaviorProperty =
            DependencyProperty.RegisterAttached("AutoHorizontalScrollBehavior", typeof(AutoHorizontalScrollBehavior), typeof(ScrollViewerBehavior),
            new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        #endregion

        #region Public Static Methods
        public static bool GetAutoHorizontalScroll(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoHorizontalScrollProperty);
        }

        public static void SetAutoHorizontalScroll(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoHorizontalScrollProperty, value);
        }
        #endregion


        #region Private Static Methods
        private static AutoHorizontalScrollBehavior GetAutoHorizontalScrollBehavior(DependencyObject obj)
        {
            return (AutoHorizontalScrollBehavior)obj.GetValue(AutoHorizontalScrollBehaviorProperty);
        }
        private static void SetAutoHorizontalScrollBehavior(DependencyObject obj, AutoHorizontalScrollBehavior value)
        {
            obj.SetValue(AutoHorizontalScrollBehaviorProperty, value);
        }
        /// <summary>
        /// True reuses an existing helper if one is stored. False restores the viewer and clears
        /// the slot, so a later true builds a fresh helper that applies the scrollbar settings
        /// again.
        /// </summary>
        private static void OnAutoHorizontalScroll(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var viewer = d as ScrollViewer;
            if (viewer != null)
            {
                if ((bool)e.NewValue)
                {
                    GetOrCreateAutoHorizontalScrollBehavior(viewer);
                }
                else
                {
                    var behavior = GetAutoHorizontalScrollBehavior(viewer);
                    if (behavior != null)
                    {
                        behavior.Disable();
                        SetAutoHorizontalScrollBehavior(viewer, null);
                    }
                }
            }
        }
        private static AutoHorizontalScrollBehavior GetOrCreateAutoHorizontalScrollBehavior(ScrollViewer viewer)
        {
            var behavior = GetAutoHorizontalScrollBehavior(viewer);
            if (behavior == null)
            {
                behavior = new AutoHorizontalScrollBehavior(viewer);
                SetAutoHorizontalScrollBehavior(viewer, behavior);
            }
            return behavior;
        }
        #endregion

        #region AutoHorizontalScrollBehavior
        internal class AutoHorizontalScrollBehavior
        {
            /// <summary>
            /// Milliseconds between ticks; at 50 ms and a step of 1, the offset moves about 20
            /// units per second.
            /// </summary>
            private const uint SCROLL_TIMER_INTERVAL = 50;

            private WeakReference _target;
            private DispatcherTimer _timer;
            /// <summary>
            /// The sign is the direction; Timer_Tick only flips the sign, so the magnitude stays 1.
            /// </summary>
            private double _step = 1;

            public AutoHorizontalScrollBehavior(ScrollViewer viewer)
            {
                if (viewer == null)
                    throw new ArgumentNullException("viewer");

                // Set properties
                _target = new WeakReference(viewer);
                // Hidden, unlike Disabled, still lets the content be wider than the viewport, so
                // there is a horizontal offset to animate while no scrollbar is shown.
                viewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                viewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

                // Wire up events
                viewer.ScrollChanged += ScrollViewer_ScrollChanged;
                viewer.IsEnabledChanged += ScrollViewer_ScrollDependencyPropertyChanged;
                viewer.IsVisibleChanged += ScrollViewer_ScrollDependencyPropertyChanged;
                viewer.MouseEnter += ScrollViewer_MouseEnterLeave;
                viewer.MouseLeave += ScrollViewer_MouseEnterLeave;
            }

            #region Interfaces
            /// <summary>
            /// Undoes the constructor: it stops ticking, removes every handler the constructor
            /// added and sets the horizontal scrollbar to Disabled.
            /// </summary>
            public void Disable()
            {
                // Stop scrolling
                if (_timer != null)
                {
                    _timer.Tick -= Timer_Tick;
                    _timer.Stop();
                }

                // Unwire events
                var viewer = Target;
                viewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                viewer.IsEnabledChanged -= ScrollViewer_ScrollDependencyPropertyChanged;
                viewer.IsVisibleChanged -= ScrollViewer_ScrollDependencyPropertyChanged;
                viewer.MouseEnter -= ScrollViewer_MouseEnterLeave;
                viewer.MouseLeave -= ScrollViewer_MouseEnterLeave;

                // Restore properties
                viewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                viewer.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                // Returns the content to its left edge so it is not left part-way scrolled.
                viewer.ScrollToHorizontalOffset(0);
            }
            private void ResetAutoScroll()
            {
                var viewer = Target;

                // When the viewer is not hit-testable, the hover condition counts as met, so
                // scrolling then depends only on visibility, enabled state and overflow.
                bool mouseOver = !viewer.IsHitTestVisible || viewer.IsMouseOver;
                // Scrolling runs only when the content is wider than the viewport; for example, an
                // extent of 300 and a viewport of 200 qualifies, while 200 and 200 does not.
                if (viewer.IsVisible && viewer.IsEnabled && mouseOver
                    && viewer.ExtentWidth > viewer.ViewportWidth)
                {
                    if (_timer == null)
                    {
                        // The timer is created on first need and then reused, with its Tick
                        // handler attached once; ApplicationIdle lets other dispatcher work run
                        // before each tick.
                        _timer = new DispatcherTimer(DispatcherPriority.ApplicationIdle);
                        _timer.Interval = TimeSpan.FromMilliseconds(SCROLL_TIMER_INTERVAL);
                        _timer.Tick += Timer_Tick;
                    }
                    _timer.Start();
                }
                else
                {
                    // If no timer was ever created, the offset and step are left untouched.
                    if (_timer != null)
                    {
                        // Stop auto scrolling and reset to the original step
                        _timer.Stop();
                        viewer.ScrollToHorizontalOffset(0);
                        _step = 1;
                    }
                }
            }
            /// <summary>
            /// Example: extent 300 and viewport 200 give a limit of 100. From offset 99.5 with step
            /// 1, next is 100.5, so it is clamped to 100 and the step becomes -1. Near 0, next
            /// would be -0.5, so it is clamped to 0 and the step becomes 1 again.
            /// </summary>
            private void Timer_Tick(object sender, EventArgs e)
            {
                var viewer = Target;
                if (viewer != null)
                {
                    double limit = viewer.ExtentWidth - viewer.ViewportWidth;
                    double next = viewer.HorizontalOffset + _step;
                    if (next > limit)
                    {
                        next = limit;
                        _step = -_step;
                    }
                    else if (next < 0)
                    {
                        next = 0;
                        _step = -_step;
                    }
                    viewer.ScrollToHorizontalOffset(next);
                }
            }
            #endregion

            #region Internals
            /// <summary>
            /// Yields null once the viewer has been collected; Timer_Tick checks for that before
            /// scrolling.
            /// </summary>
            private ScrollViewer Target
            {
                get
                {
                    return _target != null && _target.IsAlive ? _target.Target as ScrollViewer : null;
                }
            }
            private void ScrollViewer_MouseEnterLeave(object sender, MouseEventArgs e)
            {
                ResetAutoScroll();
            }
            private void ScrollViewer_ScrollDependencyPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
            {
                ResetAutoScroll();
            }
            /// <summary>
            /// ScrollChanged also fires when the extent or viewport changes, so content growing or
            /// shrinking re-evaluates whether to scroll.
            /// </summary>
            private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
            {
                ResetAutoScroll();
            }
            #endregion
        }
        #endregion
    }
}
