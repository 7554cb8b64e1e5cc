/*
 * Tests CompositeAsyncTask and its generic form, which run added asynchronous tasks and call back
 * once all have signalled done. The task posts its completion to the SynchronizationContext
 * current when it was built. QueueContext holds posted work until RunPosted, so each test decides
 * exactly when callbacks run. The tests pin start order (last added first), refusal of a second
 * Execute while running, callback chaining through Append, new runs started from inside a
 * callback, and release of the generic context after a run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pritebex.Toolkit;
using Xunit;

namespace Pritebex.Tests
{
    public class CompositeAsyncTaskTests
    {
        /// <summary>
        /// Keeps posted completions until the test runs them, as a UI thread's queue would.
        /// </summary>
        private sealed class QueueContext : SynchronizationContext
        {
            /// <summary>
            /// Only Post is overridden, so posted callbacks wait here instead of going to the
            /// thread pool as the base class would send them.
            /// </summary>
            private readonly Queue<KeyValuePair<SendOrPostCallback, object>> _posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                _posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public void RunPosted()
            {
                // Loops until the queue is empty, so work posted while earlier callbacks run is
                // also run in this call.
                while (_posted.Count > 0)
                {
                    var item = _posted.Dequeue();
                    item.Key(item.Value);
                }
            }
        }

        private readonly QueueContext _context = new QueueContext();

        /// <summary>
        /// The task captures the current context when it is built, so each test builds it inside
        /// this; the runner's own context is back before the test returns.
        /// </summary>
        private T WithContext<T>(Func<T> create)
        {
            var saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_context);
            try
            {
                return create();
            }
            finally
            {
                // Restored in finally so a throwing factory cannot leave QueueContext installed on
                // the test thread.
                SynchronizationContext.SetSynchronizationContext(saved);
            }
        }

        [Fact]
        public void Execute_CallsBackOnceAfterAllTasksComplete_StartingLastAddedFirst()
        {
            var started = new List<string>();
            var completions = new List<Action>();
            int calls = 0;
            // calls counts runs of the callback, which should happen once, after all three tasks
            // finish.
            var composite = WithContext(() => new CompositeAsyncTask(() => calls++));
            foreach (string name in new[] { "a", "b", "c" })
            {
                composite.AddAsyncTask(done => { started.Add(name); completions.Add(done); });
            }

            Assert.True(composite.Execute());
            Assert.Equal(new[] { "c", "b", "a" }, started);

            // completions[0] is c's done and completions[1] is b's. With a still pending, running
            // the posted work calls nothing back.
            completions[0]();
            completions[1]();
            _context.RunPosted();
            Assert.Equal(0, calls);

            // Still running: a second Execute is refused.
            Assert.False(composite.Execute());

            completions[2]();
            _context.RunPosted();
            Assert.Equal(1, calls);
            // The callback is cleared once it has run.
            Assert.Null(composite.Callback);
        }

        [Fact]
        public void Execute_WithNoTasks_CallsBackOnlyThroughTheContext()
        {
            bool called = false;
            var composite = WithContext(() => new CompositeAsyncTask(() => called = true));

            // Even with no tasks the callback is not called inside Execute; it waits in the
            // context until RunPosted.
            Assert.True(composite.Execute());
            Assert.False(called);
            _context.RunPosted();
            Assert.True(called);
        }

        [Fact]
        public void Append_RunsEarlierCallbackFirst_AndRejectsNull()
        {
            var order = new List<int>();
            var composite = WithContext(() => new CompositeAsyncTask(() => order.Add(1)));
            // Append chains a second callback after the one given to the constructor, and both run
            // in that order on completion.
            composite.Append(() => order.Add(2));
            composite.AddAsyncTask(done => done());

            composite.Execute();
            _context.RunPosted();

            Assert.Equal(new[] { 1, 2 }, order);
            Assert.Throws<ArgumentNullException>(() => composite.Append(null));
            Assert.Throws<ArgumentNullException>(() => composite.AddAsyncTask(null));
        }

        [Fact]
        public void CallbackThatStartsAnotherRun_IsCalledBackWhenThatRunCompletes()
        {
            var calls = new List<string>();
            CompositeAsyncTask composite = null;
            composite = WithContext(() => new CompositeAsyncTask(() =>
            {
                calls.Add("first");
                composite.Append(() => calls.Add("second"));
                composite.AddAsyncTask(done => done());
                // Executing inside the callback starts a second run whose callback is the one just
                // appended. That completion is posted while RunPosted is draining, and its loop
                // reaches it.
                composite.Execute();
            }));
            composite.AddAsyncTask(done => done());
            composite.Execute();

            var runs = new List<string>();
            CompositeAsyncTask<List<string>> generic = null;
            generic = WithContext(() => new CompositeAsyncTask<List<string>>(runs, list =>
            {
                list.Add("first");
                // Take is used like Append above, chaining a callback for the generic task.
                generic.Take(later => runs.Add("second"));
                generic.AddAsyncTask((later, done) => done());
                generic.Execute();
            }));
            generic.AddAsyncTask((list, done) => done());
            generic.Execute();
            _context.RunPosted();

            Assert.Equal(new[] { "first", "second" }, calls);
            Assert.Equal(new[] { "first", "second" }, runs);
        }

        [Fact]
        public void GenericTask_HandsContextToTasksAndCallback_ThenReleasesIt()
        {
            var shared = new List<string>();
            List<string> seenByCallback = null;
            var composite = WithContext(() => new CompositeAsyncTask<List<string>>(shared, list => seenByCallback = list));
            composite.AddAsyncTask((list, done) => { list.Add("first"); done(); });
            composite.AddAsyncTask((list, done) => { list.Add("second"); done(); });

            Assert.True(composite.Execute());
            _context.RunPosted();

            Assert.Same(shared, seenByCallback);
            // Tasks start last-added first, so the task adding "second" ran before the one adding
            // "first".
            Assert.Equal(new[] { "second", "first" }, shared);

            List<string> seenLater = shared;
            composite.AddAsyncTask((list, done) => { seenLater = list; done(); });
            composite.Execute();
            // After a run the task no longer holds the shared list, so a task of the next run
            // receives null.
            Assert.Null(seenLater);
        }
    }
}
