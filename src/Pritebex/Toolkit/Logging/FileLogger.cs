/*
 * Appends log lines to a file from a single background thread. Log formats each message with the
 * current time and category, queues it under a lock and signals the worker. The worker drains the
 * queue, writing and flushing one line at a time, and waits on the log or terminate event whenever
 * the queue is empty. Dispose sets a flag, wakes the worker and joins it, so messages queued
 * before Dispose are written before the file is closed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Pritebex.Toolkit.Logging
{
    public sealed class FileLogger : ILogger, IDisposable
    {
        private readonly Thread _worker;
        private readonly Queue<string> _messages;
        private readonly TextWriter _writer;
        private readonly ManualResetEvent _logEvent;
        private readonly ManualResetEvent _terminateEvent;

        private readonly object _syncRoot;
        private readonly WaitHandle[] _workerWaitHandles;

        private bool _disposing;

        /// <summary>
        /// Creates the directory if needed, opens the file for appending and writes a separator
        /// line with the process name and id before the worker starts. The worker is a background
        /// thread, so it does not keep the process alive.
        /// </summary>
        public FileLogger(string path)
        {
            string directory = Path.GetDirectoryName(path);

            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            _writer = new StreamWriter(path, true);
            _worker = new Thread(DoWork);
            _logEvent = new ManualResetEvent(false);
            _messages = new Queue<string>();
            _syncRoot = new object();
            _terminateEvent = new ManualResetEvent(false);

            Process currentProcess = Process.GetCurrentProcess();
            string lineHeader = string.Format(CultureInfo.CurrentCulture, "============================== {0} [{1}] ==============================", currentProcess.ProcessName, currentProcess.Id);
            _writer.WriteLine(lineHeader);

            _workerWaitHandles = new WaitHandle[] { _logEvent, _terminateEvent };
            _worker.IsBackground = true;
            _worker.Start();
        }

        public void Log(LogCategory category, string message)
        {
            string text = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}: {2}", DateTime.Now, category, message);

            lock (_syncRoot)
            {
                _messages.Enqueue(text);
            }

            _logEvent.Set();
        }

        private void DoWork()
        {
            while (true)
            {
                string text = GetLogItem();
                if (text == null)
                {
                    break;
                }

                _writer.WriteLine(text);
                _writer.Flush();
            }
        }

        /// <summary>
        /// Returns the next queued message. It returns null only when the queue is empty and
        /// Dispose has begun, which ends DoWork, so queued messages are still written before
        /// shutdown. Otherwise it clears the log event, waits for either event and tries again.
        /// </summary>
        private string GetLogItem()
        {
            lock (_syncRoot)
            {
                if (_messages.Count > 0)
                {
                    return _messages.Dequeue();
                }

                if (_disposing)
                {
                    return null;
                }
            }
            
            _logEvent.Reset();

            WaitHandle.WaitAny(_workerWaitHandles);

            return GetLogItem();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);

            lock (_syncRoot)
            {
                _disposing = true;
            }

            _logEvent.Set();
            _terminateEvent.Set();

            _worker.Join();
            _writer.Flush();
            _writer.Close();
            _logEvent.Close();
            _terminateEvent.Close();
        }
    }
}
