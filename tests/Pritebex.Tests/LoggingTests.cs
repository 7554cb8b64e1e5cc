/*
 * Checks two FileLogger types and TraceLogger against the same expectations. Each file test builds
 * a logger by reflection from a path, logs Warn lines, disposes the logger, and then reads the
 * file back. Every test instance gets its own temp folder named by a fresh GUID, and Dispose
 * deletes that folder with its contents. The trace test adds a recording listener to the
 * process-wide Trace.Listeners and removes it in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using Pritebex.Toolkit;
using Pritebex.Toolkit.Logging;
using Xunit;

namespace Pritebex.Tests
{
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test case, so each case writes to a folder of its
        /// own.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "Pritebex.Tests", Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_directory))
            {
                Directory.Delete(_directory, true);
            }
        }

        private static void LogAndDispose(Type loggerType, string path, params string[] messages)
        {
            // Both logger types are built through a constructor that takes only the path. The file
            // is read only after Dispose, and the assertions count on every queued line being in
            // it by then.
            var logger = (ILogger)Activator.CreateInstance(loggerType, path);
            foreach (string message in messages)
            {
                logger.Log(LogCategory.Warn, message);
            }
            ((IDisposable)logger).Dispose();
        }

        [Theory]
        [InlineData(typeof(Pritebex.Toolkit.FileLogger))]
        [InlineData(typeof(Pritebex.Toolkit.Logging.FileLogger))]
        public void FileLogger_WritesHeaderThenEveryQueuedLineByDispose(Type loggerType)
        {
            // The folder does not exist yet; the logger creates it.
            string path = Path.Combine(_directory, "sub", "log.txt");

            LogAndDispose(loggerType, path, "one", "two", "three");

            string[] lines = File.ReadAllLines(path);
            // One header line starting with "=====" plus one line per message gives 1 + 3 = 4.
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("=====", lines[0]);
            Assert.EndsWith("] Warn: one", lines[1]);
            Assert.EndsWith("] Warn: two", lines[2]);
            Assert.EndsWith("] Warn: three", lines[3]);
        }

        [Theory]
        [InlineData(typeof(Pritebex.Toolkit.FileLogger))]
        [InlineData(typeof(Pritebex.Toolkit.Logging.FileLogger))]
        public void FileLogger_AppendsToAnExistingFile(Type loggerType)
        {
            string path = Path.Combine(_directory, "log.txt");

            LogAndDispose(loggerType, path, "first run");
            LogAndDispose(loggerType, path, "second run");

            string[] lines = File.ReadAllLines(path);
            // Each run adds a header and one message, so 2 × 2 = 4 lines. This shows the second
            // logger appends to the file instead of overwriting it.
            Assert.Equal(4, lines.Length);
            Assert.EndsWith("first run", lines[1]);
            Assert.StartsWith("=====", lines[2]);
            Assert.EndsWith("second run", lines[3]);
        }

        private sealed class RecordingListener : TraceListener
        {
            public string Text = string.Empty;
            public override void Write(string message) { Text += message; }
            public override void WriteLine(string message) { Text += message + "\n"; }
        }

        [Fact]
        public void TraceLogger_WritesPrefixCategoryAndMessageToTrace()
        {
            var listener = new RecordingListener();
            // Trace.Listeners is shared by the whole process. The finally removes the listener
            // even if Log throws, so later tests do not record into it.
            Trace.Listeners.Add(listener);
            try
            {
                new TraceLogger("unit").Log(LogCategory.Error, "disk full");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            // EndsWith skips the leading bracketed part before "][unit]". The "\n" is there
            // because RecordingListener.WriteLine appends it.
            Assert.EndsWith("][unit] Error: disk full\n", listener.Text);
        }
    }
}
