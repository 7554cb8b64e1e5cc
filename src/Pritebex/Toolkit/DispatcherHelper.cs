using System;
using System.Windows.Threading;

namespace Pritebex.Toolkit
{
    /// <summary>
    /// Helpers that pump a nested dispatcher frame so the caller waits without freezing the UI
    /// thread.
    /// </summary>
    public static class DispatcherHelper
    {
        #region Public static Methods

        /// <summary>
        /// Blocks the call until the dispatcher has been shut down.
        /// </summary>
        public static void WaitForShutdown()
        {
            var frame = new DispatcherFrame();
            // Nothing here ever sets Continue to false, so this returns only when the dispatcher
            // shuts down.
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Waits for the specified period.
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        public static void Wait(int timeout)
        {
            var frame = new DispatcherFrame();
            var timer = new DispatcherTimer();

            EventHandler wait = null;
            wait = (s, e) =>
                       {
                           timer.Tick -= wait;
                           timer.Stop();
                           frame.Continue = false;
                       };
            timer.Tick += wait;
            timer.Interval = TimeSpan.FromMilliseconds(timeout);

            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Performs the action repeatedly as the specified interval.
        /// The operation will be done once when Func<bool> return true.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="action"></param>
        public static void RepeatAndWait(int interval, Func<bool> action)
        {
            RepeatAndWait(interval, action, 0);
        }
        /// <summary>
        /// Performs the action repeatedly as the specified interval.
        /// The operation will be done once when the action return true
        /// or the specified numbers have been performed.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="action"></param>
        /// <param name="times"></param>
        public static void RepeatAndWait(int interval, Func<bool> action, int times)
        {
            if (!action())
            {
                if (times <= 0 || times > 1)
                {
                    // Pre-decrement: the first call counts, so the operation receives the
                    // remaining times.
                    var ro = new DispatcherRepeatOperation(action, interval, --times);
                    ro.StartAndWait();
                }
            }
        }

        /// <summary>
        /// Performs the action repeatedly as the specified interval.
        /// The operation will be done once when Func<bool> return true.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="action"></param>
        public static void Repeat(int interval, Func<bool> action)
        {
            Repeat(interval, action, 0);
        }
        /// <summary>
        /// Performs the action repeatedly as the specified interval.
        /// The operation will be done once when the action return true
        /// or the specified numbers have been performed.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="action"></param>
        /// <param name="times"></param>
        public static DispatcherRepeatOperation Repeat(int interval, Func<bool> action, int times)
        {
            return Repeat(interval, action, times, null);
        }
        /// <summary>
        /// Performs the action repeatedly as the specified interval.
        /// The operation will be done once when the action return true
        /// or the specified numbers have been performed.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="action"></param>
        /// <param name="times"></param>
        public static DispatcherRepeatOperation Repeat(int interval, Func<bool> action, int times, Action exitAction)
        {
            // exitAction runs at once when no repeating is needed, and in that case the method
            // returns null.
            if (!action() && (times <= 0 || times > 1))
            {
                var ro = new DispatcherRepeatOperation(action, interval, --times, exitAction);
                ro.Start();
                return ro;
            }
            else
            {
                if (exitAction != null)
                    exitAction();
                return null;
            }
        }
        public static DispatcherDelayOperation DelayInvoke(int timeout, Action action)
        {
            return new DispatcherDelayOperation(action, timeout);
        }
        #endregion
    }
    /// <summary>
    /// Ticks until the action returns true or the repeat count reaches 0. A repeat count of 0 or
    /// less never counts down, so only a true result stops it.
    /// </summary>
    public sealed class DispatcherRepeatOperation
    {
        #region Constructors
        public DispatcherRepeatOperation(Func<bool> action, int interval, int repeat) : this(action, interval, repeat, null) { }
        public DispatcherRepeatOperation(Func<bool> action, int interval, int repeat, Action exitAction)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            _action = action;
            _repeat = repeat;
            _exitAction = exitAction;
            _timer = new DispatcherTimer();
            _timer.Tick += OnTimerTick;
            _timer.Interval = TimeSpan.FromMilliseconds(interval);

        }
        #endregion
        public void StartAndWait()
        {
            // Each instance can start only once, and never after Cancel.
            if (_timer == null || _dispatcherFrame != null)
                throw new InvalidOperationException();
            _dispatcherFrame = new DispatcherFrame();
            _timer.Start();
            Dispatcher.PushFrame(_dispatcherFrame);
        }

        public void Start()
        {
            if (_timer == null || _dispatcherFrame != null)
                throw new InvalidOperationException();
            _timer.Start();
        }

        /// <returns>if the operation is canceled in dispatcher frame, return true.</returns>
        public bool Cancel()
        {
            // Once canceled, StartAndWait and Start both throw.
            if (_timer != null)
            {
                _timer.Tick -= OnTimerTick;
                _timer.Stop();
                _timer = null;
            }

            if (_dispatcherFrame != null)
            {
                // Ends a StartAndWait; the fields are kept, so the stack unwinds normally.
                _dispatcherFrame.Continue = false;
                _dispatcherFrame = null;
                return true;
            }
            else
            {
                _action = null;
                _exitAction = null;
                return false;
            }
        }

        #region Private Methods
        private void OnTimerTick(object sender, EventArgs e)
        {
            // The count only goes down when it is positive. Example: repeat 3 means ticks 1, 2 and
            // 3, then exitAction runs.
            bool stop = _action();
            if (_repeat > 0)
                _repeat--;
            if (stop || _repeat == 0)
            {
                if (_exitAction != null)
                    _exitAction();
                Cancel();
            }
        }
        #endregion

        #region Private Fields
        private DispatcherFrame _dispatcherFrame;
        private DispatcherTimer _timer;
        private Func<bool> _action;
        private int _repeat;
        private Action _exitAction;
        #endregion
    }

    /// <summary>
    /// Runs the action once after the timeout on the dispatcher of the thread that created it. A
    /// timeout of 0 or less is rejected.
    /// </summary>
    public sealed class DispatcherDelayOperation
    {
        public DispatcherDelayOperation(Action action, int timeout)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            if (timeout <= 0)
                throw new ArgumentException("The timeout is invalid.");
            _action = action;
            _timer = new DispatcherTimer();
            _timer.Tick += OnTimerTick;
            _timer.Interval = TimeSpan.FromMilliseconds(timeout);
            _timer.Start();
        }
        #region Public Methods
        /// <returns>if the operation is canceled in dispatcher frame, return true.</returns>
        public bool Cancel()
        {
            if (_timer != null)
            {
                _timer.Tick -= OnTimerTick;
                _timer.Stop();
                _timer = null;
                return true;
            }
            else
            {
                _action = null;
                return false;
            }
        }
        #endregion
        #region Private Methods
        private void OnTimerTick(object sender, EventArgs e)
        {
            _action();
            Cancel();
        }
        #endregion
        #region Private Fields
        private DispatcherTimer _timer;
        private Action _action;
        #endregion
    }
}
