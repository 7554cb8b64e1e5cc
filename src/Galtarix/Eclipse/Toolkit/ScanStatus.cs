namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The outcome of finding, reserving or starting a scanner.
    /// </summary>
    public enum ScanStatus
    {
        None,
        Reserved,
        ScanStarted,
        Canceled,
        NotFound,
        ScannerInUse,
        DriverNotInstalled,
        DriverFailed,
        DriverLicenseFailed,
    }

    /// <summary>
    /// The driver statuses of the scanner faults that auto resolve knows.
    /// </summary>
    public enum ScanningError
    {
        NoError = 0,
        OutOfPaper = -37,
        PaperJam = -38,
        DoubleFeed = -39,
        NotOnTop = -40,
        NotOnTopHp = -42,
        CoverOpen = -122,
        Multifeed = -306,
    }
}
