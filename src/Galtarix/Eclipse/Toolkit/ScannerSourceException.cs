using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A failure of a scanner source to reserve or let go of its scanner, with the cause.
    /// </summary>
    public class ScannerSourceException : ToolkitException
    {
        public ScannerSourceException(ScannerSource scannerSource, Exception exception, string messageResource)
            : base(scannerSource, exception, messageResource)
        {
        }
    }
}
