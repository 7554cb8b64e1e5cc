/*
 * Runs a batch of asynchronous tasks and calls one callback after every task has reported
 * completion. Tasks wait in a stack, and Execute starts all of them at once, last added first.
 * Each task gets a completion action that posts OnTaskCompleted to the SynchronizationContext
 * captured at construction, so bookkeeping and the callback run on that context. When the pending
 * and executing collections are both empty, the callback is cleared and invoked once; Append
 * chains further callbacks and Take swaps them. The generic variant hands a shared context object
 * to each task and to the callback.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Pritebex.Toolkit
{
    public class CompositeAsyncTask : ICompositeAsyncTask
    {
        #region Private Fields

        /// <summary>
        /// Execute posts through this, so the object must be constructed on a thread that has a
        /// SynchronizationContext, such as a UI thread.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext;
        private readonly Stack<Action<Action>> _pendingTasks = new Stack<Action<Action>>();
        private readonly IList<Action<Action>> _executingTasks = new List<Action<Action>>();
        private Action _callback;

        #endregion

        #region Constructors

        public CompositeAsyncTask()
        {
            _synchronizationContext = SynchronizationContext.Current;
        }

        public CompositeAsyncTask(Action callback)
        {
            _callback = callback;
            _synchronizationContext = SynchronizationContext.Current;
        }
        #endregion

        #region ICompositeAsyncTask Members

        public Action Callback
        {
            get { return _callback; }
        }

        public void AddAsyncTask(Action<Action> task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }
            _pendingTasks.Push(task);
        }

        /// <summary>
        /// Returns false while a started batch is still running, and true otherwise.
        /// </summary>
        public bool Execute()
        {
            if (_executingTasks.Count > 0)
            {
                return false;
            }

            if (_pendingTasks.Count > 0)
            {
                do
                {
                    var task = _pendingTasks.Pop();
                    _executingTasks.Add(task);
                    // The completion action may be called from any thread; posting defers the
                    // removal, so even a task that completes synchronously cannot fire the
                    // callback while the loop is still starting tasks.
                    task.Invoke(() => _synchronizationContext.Post(OnTaskCompleted, task));
                }
                while (_pendingTasks.Count > 0);

            }
            else
            {
                // With no tasks, a null-state completion is posted, so the callback still runs
                // asynchronously; removing null from the list changes nothing.
                _synchronizationContext.Post(OnTaskCompleted, null);
            }
            return true;
        }

        /// <summary>
        /// Swaps in a new callback and returns the old one; passing null cancels the pending
        /// callback.
        /// </summary>
        public Action Take(Action callback)
        {
            var cb = _callback;
            _callback = callback;
            return cb;
        }

        /// <summary>
        /// Example: with callback f, Append(g) makes a callback that runs f then g; a further
        /// Append(h) runs that pair, then h.
        /// </summary>
        public void Append(Action callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (_callback == null)
            {
                _callback = callback;

            }
            else
            {
                var cb = _callback;
                _callback = () => QueueCallback(cb, callback);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The callback is cleared before it is invoked, so it runs once and code inside it can
        /// attach a new callback for another batch.
        /// </summary>
        private void OnTaskCompleted(object state)
        {
            _executingTasks.Remove((Action<Action>)state);
            if (_pendingTasks.Count == 0
                && _executingTasks.Count == 0)
            {
                if (_callback != null)
                {
                    var cb = _callback;
                    _callback = null;
                    cb();
                }
            }
        }

        private static void QueueCallback(Action callback1, Action callback2)
        {
            callback1();
            callback2();
        }
        #endregion
    }

    /// <summary>
    /// The class constraint lets the context be set to null once the callback has run.
    /// </summary>
    public class CompositeAsyncTask<T> : ICompositeAsyncTask<T> where T : class
    {
        #region Private Fields

        private readonly SynchronizationContext _synchronizationContext;
        private readonly Stack<Action<T, Action>> _pendingTasks = new Stack<Action<T, Action>>();
        private readonly IList<Action<T, Action>> _executingTasks = new List<Action<T, Action>>();
        private T _context;
        private Action<T> _callback;

        #endregion

        #region Constructors

        public CompositeAsyncTask(T context, Action<T> callback)
        {
            _context = context;
            _callback = callback;
            _synchronizationContext = SynchronizationContext.Current;
        }

        #endregion

        #region ICompositeAsyncTask Members

        public Action<T> Callback
        {
            get { return _callback; }
        }

        public void AddAsyncTask(Action<T, Action> task)
        {
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }
            _pendingTasks.Push(task);
        }

        public bool Execute()
        {
            if (_executingTasks.Count > 0)
            {
                return false;
            }

            if (_pendingTasks.Count > 0)
            {
                do
                {
                    var task = _pendingTasks.Pop();
                    _executingTasks.Add(task);
                    // Every task receives the same context object.
                    task.Invoke(_context, () => _synchronizationContext.Post(OnTaskCompleted, task));
                }
                while (_pendingTasks.Count > 0);

            }
            else
            {
                _synchronizationContext.Post(OnTaskCompleted, null);
            }
            return true;
        }

        public Action<T> Take(Action<T> callback)
        {
            var old = _callback;
            _callback = callback;
            return old;
        }

        public void Append(Action<T> callback)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (_callback == null)
            {
                _callback = callback;

            }
            else
            {
                var cb = _callback;
                // The context passed to the combined callback is forwarded unchanged to both the
                // earlier callback and the appended one.
                _callback = (result) => QueueCallback(result, cb, callback);
            }
        }

        #endregion

        #region Private Methods

        private void OnTaskCompleted(object state)
        {
            _executingTasks.Remove((Action<T, Action>)state);
            if (_pendingTasks.Count == 0
                && _executingTasks.Count == 0)
            {
                if (_callback != null)
                {
                    var cb = _callback;
                    _callback = null;
                    cb(_context);
                    // Dropped after the callback, so any later Execute passes null to its tasks
                    // and callback.
                    _context = null;
                }
            }
        }

        private static void QueueCallback(T result, Action<T> callback1, Action<T> callback2)
        {
            callback1(result);
            callback2(result);
        }

        #endregion
    }
}
