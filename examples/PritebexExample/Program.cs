/*
 * Runs four toolkit demonstrations in turn from Main: it registers and resolves a service, writes
 * a log file and a Trace message, runs a composite of three asynchronous tasks, and formats a MAC
 * address. QueueSynchronizationContext is installed as the main thread's context before the
 * composite task is built. Main then pumps it until the composite's callback has set its flag. The
 * exit code is 1 only when that callback does not run in time; otherwise it is 0.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using Pritebex.Toolkit;
using Pritebex.Toolkit.Logging;

namespace PritebexExample
{
    public interface IGreeter
    {
        string Greet(string name);
    }

    public class Greeter : IGreeter
    {
        public string Greet(string name)
        {
            return "Hello, " + name;
        }
    }

    /// <summary>
    /// Runs posted completions one at a time on the thread that calls Run, as a UI thread would.
    /// </summary>
    internal sealed class QueueSynchronizationContext : SynchronizationContext
    {
        /// <summary>
        /// Posted callbacks with their state, in the order they were posted; the blocking
        /// collection lets pool threads add items while Run waits to take them.
        /// </summary>
        private readonly BlockingCollection<KeyValuePair<SendOrPostCallback, object>> _queue =
            new BlockingCollection<KeyValuePair<SendOrPostCallback, object>>();

        /// <summary>
        /// Only queues the callback; it runs later, inside Run, on the thread that calls Run.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Add(new KeyValuePair<SendOrPostCallback, object>(d, state));
        }

        /// <summary>
        /// Checks done before each take, so if done is already true it returns true without running
        /// anything. The timeout applies to each wait rather than to the whole run, and false means
        /// nothing arrived within one wait.
        /// </summary>
        public bool Run(Func<bool> done, TimeSpan timeout)
        {
            var item = default(KeyValuePair<SendOrPostCallback, object>);
            while (!done())
            {
                if (!_queue.TryTake(out item, timeout))
                {
                    return false;
                }
                item.Key(item.Value);
            }
            return true;
        }
    }

    internal static class Program
    {
        private static int Main()
        {
            // Service location: register a mapping, resolve it through the static locator.
            Services.Register<IGreeter, Greeter>();
            var greeter = ServiceLocator.GetInstance<IGreeter>();
            Console.WriteLine("service: {0} -> {1}: {2}", typeof(IGreeter).Name, greeter.GetType().Name, greeter.Greet("Pritebex"));

            // Logging to a file (written on the logger's own thread) and to Trace.
            string path = Path.Combine(Path.GetTempPath(), "PritebexExample", "example.log");
            // The old file is removed so the file read back below holds nothing left from an
            // earlier run.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (var logger = new Pritebex.Toolkit.Logging.FileLogger(path))
            {
                logger.Log(LogCategory.Info, "example started");
                logger.Log(LogCategory.Warn, "service resolved as " + greeter.GetType().Name);
            }
            Console.WriteLine("file log {0}:", path);
            // The file is read only after the using block has disposed the logger.
            foreach (string line in File.ReadAllLines(path))
            {
                Console.WriteLine("  " + line);
            }
            // Without a listener that writes to the console, the TraceLogger line below would not
            // appear after the "trace log: " prefix.
            Trace.Listeners.Add(new ConsoleTraceListener());
            Console.Write("trace log: ");
            new TraceLogger("example").Log(LogCategory.Error, "written through TraceLogger");

            // Composite async task: three tasks finish on pool threads, then the callback runs.
            var context = new QueueSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            // Pool threads increment finished through Interlocked; the callback sets called, and
            // Run's predicate reads it.
            int finished = 0;
            bool called = false;
            var composite = new CompositeAsyncTask(() =>
            {
                called = true;
                Console.WriteLine("composite task: callback after {0} of 3 tasks", finished);
            });
            for (int i = 1; i <= 3; i++)
            {
                // Taken into a fresh local on each pass, so each closure keeps its own delay of
                // 30, 60 or 90 ms, not the shared loop variable.
                int delay = 30 * i;
                // Each task gets a done callback and calls it once its pool work item has slept
                // and counted itself.
                composite.AddAsyncTask(done => ThreadPool.QueueUserWorkItem(state =>
                {
                    Thread.Sleep(delay);
                    Interlocked.Increment(ref finished);
                    done();
                }));
            }
            composite.Execute();
            // Pumps the queued callbacks on this thread; if nothing is posted within 10 seconds
            // while called is still false, the example exits with 1.
            if (!context.Run(() => called, TimeSpan.FromSeconds(10)))
            {
                Console.WriteLine("composite task: the callback did not run");
                return 1;
            }

            // MAC address formatting.
            var address = PhysicalAddress.Parse("0090F52481C2");
            Console.WriteLine("MAC address: {0}", address.ToFriendlyString());
            return 0;
        }
    }
}
