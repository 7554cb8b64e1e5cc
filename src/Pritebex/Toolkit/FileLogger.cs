/*
 * Appends log lines to a file through a background thread, so callers of Log only format and
 * enqueue. Log and the worker share a queue guarded by _syncRoot, and a manual-reset event wakes
 * the worker. Dispose sets a flag, wakes the worker and joins it, so queued lines are written
 * before the writer closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Pritebex.Toolkit
{
	public class FileLogger : ILogger, IDisposable
	{
		private Thread _worker;
		private Queue<string> _messages;
		private TextWriter _writer;
		private ManualResetEvent _event;
		private object _syncRoot;
		private bool _disposing;

		public FileLogger(string path)
		{
			string directory = Path.GetDirectoryName(path);

			if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}

			// Opens the file in append mode. The header below is written on the constructing
			// thread before the worker starts, so it comes before every logged line.
			_writer = new StreamWriter(path, true);

			_worker = new Thread(DoWork);
			_event = new ManualResetEvent(false);
			_messages = new Queue<string>();
			_syncRoot = new object();

			Process process = Process.GetCurrentProcess();
			string header = string.Format("======================== {0} - {1} ========================",
				process.ProcessName, process.StartTime);

			_writer.WriteLine(header);

			_worker.IsBackground = true;
			_worker.Start();
		}

		public void Log(LogCategory category, string message)
		{
			var log = string.Format("[{0}] {1}: {2}", DateTime.Now, category, message);
			lock (_syncRoot)
			{
				_messages.Enqueue(log);
			}
			_event.Set();
		}

		private void DoWork()
		{
			while (true)
			{
				string item = GetLogItem();
				if (item == null)
				{
					return;
				}

				_writer.WriteLine(item);
				// Flushing after every line keeps the file current even if the process ends
				// without Dispose.
				_writer.Flush();
			}
		}

		private string GetLogItem()
		{
			lock (_syncRoot)
			{
				if (_messages.Count > 0)
				{
					return _messages.Dequeue();
				}

				// This is reached only when the queue is empty, so the null that ends DoWork comes
				// after all queued lines are written.
				if (_disposing)
				{
					return null;
				}

				// Cleared under the lock, after the checks: a line or Dispose that comes after
				// them sets the event again, so its signal is not lost and the wait ends.
				_event.Reset();
			}

			_event.WaitOne();
			// After waking, this recurses to recheck the queue and the dispose flag under the
			// lock.
			return GetLogItem();
		}

		public void Dispose()
		{
			lock (_syncRoot)
			{
				_disposing = true;
			}
			_event.Set();
			_worker.Join();
			_writer.Flush();
			_writer.Close();
		}
	}
}
