/*
 * Writes each log entry as one line to System.Diagnostics.Trace, tagged with the local time, a
 * prefix and the category. The default prefix is the current process name and id joined by a
 * hyphen.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Pritebex.Toolkit.Logging
{
    public class TraceLogger : ILogger
    {
        #region Constructors
        public TraceLogger()
        {
            var currentProcess = Process.GetCurrentProcess();
            Prefix = string.Format("{0}-{1}", currentProcess.ProcessName, currentProcess.Id);
        }
        public TraceLogger(string prefix)
        {
            Prefix = prefix;
        }
        #endregion

        #region Public Properties
        public string Prefix { get; private set; }
        #endregion

        #region ILogger Members
        public void Log(LogCategory category, string message)
        {
            // Produces, for example, "[time][MyApp-1234] category: message", with the time
            // formatted in the current culture.
            var log = string.Format(CultureInfo.CurrentCulture, "[{0}][{1}] {2}: {3}", DateTime.Now, Prefix, category, message);
            Trace.WriteLine(log);
        }
        #endregion
    }
}
