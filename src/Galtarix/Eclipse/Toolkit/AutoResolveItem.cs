using System;

using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A scanner fault that can be resolved while scanning waits: its driver status, whether the
    /// settings chose to auto resolve it, the texts the dialog shows, and whether it may be
    /// ignored.
    /// </summary>
    public class AutoResolveItem
    {
        public AutoResolveItem(int errorCode, bool autoResolve, string errorCondition, string errorMessage,
            bool ignorable, string ignoredMessage)
        {
            ErrorCode = errorCode;
            AutoResolve = autoResolve;
            ErrorCondition = errorCondition;
            ErrorMessage = errorMessage;
            Ignorable = ignorable;
            IgnoredMessage = ignoredMessage;
        }

        public int ErrorCode { get; private set; }

        public bool AutoResolve { get; private set; }

        public string ErrorCondition { get; private set; }

        public string ErrorMessage { get; private set; }

        public bool Ignorable { get; private set; }

        public string IgnoredMessage { get; private set; }
    }

    /// <summary>
    /// The fault being resolved and the page (or part page) scanned when it arose; Canceled tells,
    /// when it ends, whether the user cancelled.
    /// </summary>
    public class AutoResolveArgs : EventArgs
    {
        public AutoResolveArgs(AutoResolveItem item)
        {
            AutoResolveItem = item;
        }

        public AutoResolveArgs(AutoResolveItem item, Page page)
            : this(item)
        {
            Page = page;
        }

        public AutoResolveItem AutoResolveItem { get; private set; }

        public Page Page { get; private set; }

        public bool Canceled { get; set; }
    }

    /// <summary>
    /// The scanner whose capabilities changed.
    /// </summary>
    public class CapabilitiesArgs : EventArgs
    {
        public CapabilitiesArgs(ScannerSource scannerSource)
        {
            ScannerSource = scannerSource;
        }

        public ScannerSource ScannerSource { get; private set; }
    }
}
