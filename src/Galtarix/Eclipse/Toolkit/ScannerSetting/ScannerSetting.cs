using System;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// Duplex
    /// </summary>
    [Flags]
    public enum Sides
    {
        /// <summary>
        /// Scanner scan page 1
        /// </summary>
        SingleSided = 0x00,

        /// <summary>
        /// Scanner scan page 1 and page 2
        /// </summary>
        Duplex      = 0x01// Default
    }

    /// <summary>
    /// DPI
    /// </summary>
    [Flags]
    public enum DPI
    {
        /// <summary>
        /// None
        /// </summary>
        None    = 0x0000,

        /// <summary>
        /// 75 DPI
        /// </summary>
        DPI75   = 0x0001,

        /// <summary>
        /// 100 DPI
        /// </summary>
        DPI100	= 0x0002,

        /// <summary>
        /// 150 DPI
        /// </summary>							
        DPI150  = 0x0004,												

        /// <summary>
        /// 200 DPI
        /// </summary>
        DPI200  = 0x0008,

        /// <summary>
        /// 240 DPI
        /// </summary>
        DPI240  = 0x0010,

        /// <summary>
        /// 300 DPI
        /// </summary>
        DPI300  = 0x0020,

        /// <summary>
        /// 400 DPI
        /// </summary>
        DPI400  = 0x0040,

        /// <summary>
        /// 500 DPI
        /// </summary>
        DPI500  = 0x2000,

        /// <summary>
        /// 600 DPI
        /// </summary>
        DPI600  = 0x0080
    }

    /// <summary>
    /// Error Action - Flag
    /// </summary>
    [Flags]
    public enum ErrorAction
    {
        /// <summary>
        /// None
        /// </summary>
        None        = 0x00,

        /// <summary>
        /// Ignore the error
        /// </summary>
        Ignore      = 0x01,

        /// <summary>
        /// Return the error
        /// </summary>
        ReturnError = 0x02,

        /// <summary>
        /// Beep
        /// </summary>
        Beep        = 0x04,

        /// <summary>
        /// Resolve the error automatically
        /// </summary>
        AutoResolve = 0x08,
    }

	/// <summary>
	/// ScannerFeeders
	/// </summary>
	[Flags]
    public enum Feeder
	{
        /// <summary>
        /// None
        /// </summary>
        None     = 0x00,

		/// <summary>
		/// Flatbed
		/// </summary>
        Flatbed  = 0x01,

		/// <summary>
		/// Automatic Document Feed
		/// </summary>
        ADF      = 0x02,
    }

	/// <summary>
	/// Feeder Speed
	/// </summary>
	[Flags]
    public enum FeederSpeed
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Slow - Enhances Image Quality
        /// </summary>
        Slow = 0x01,

        /// <summary>
        /// Fast - Improves Productivity
        /// </summary>
        Fast = 0x02,
    }

	/// <summary>
	/// Paper Sizes
	/// </summary>
	[Flags]
    public enum PaperSize
	{
        /// <summary>
        /// None
        /// </summary>
        None		= 0x00000000,

		/// <summary>
		/// A0
		/// </summary>
        A0			= 0x00000001,

		/// <summary>
		/// A1
		/// </summary>
        A1			= 0x00000002,

		/// <summary>
		/// A2
		/// </summary>
        A2			= 0x00000004,

		/// <summary>
		/// A3
		/// </summary>
        A3			= 0x00000008,

		/// <summary>
		/// A4
		/// </summary>
        A4			= 0x00000010,

		/// <summary>
		/// A5
		/// </summary>
        A5			= 0x00000020,

		/// <summary>
		/// B
		/// </summary>
        B			= 0x00000040,

		/// <summary>
		/// B0
		/// </summary>
        B0			= 0x00000100,

		/// <summary>
		/// B1
		/// </summary>
        B1			= 0x00000200,

		/// <summary>
		/// B2
		/// </summary>
        B2			= 0x00000400,

		/// <summary>
		/// B3
		/// </summary>
        B3			= 0x00000800,

		/// <summary>
		/// B4
		/// </summary>
        B4			= 0x00001000,

		/// <summary>
		/// B5
		/// </summary>
        B5			= 0x00002000,

		/// <summary>
		/// B6
		/// </summary>
        B6			= 0x00004000,

		/// <summary>
		/// Legal
		/// </summary>
        Legal		= 0x00008000,

		/// <summary>
		/// Letter
		/// </summary>
        Letter		= 0x00000080,

        /// <summary>
        /// Smallest paper size
        /// </summary>
        Minimum     = 0x02000000,

        /// <summary>
        /// Largest paper size
        /// </summary>
        Maximum     = 0x00400000,

        /// <summary>
        /// A6
        /// </summary>
        A6			= 0x00800000
    }

    /// <summary>
    /// Paper orientation
    /// </summary>
    [Flags]
    public enum PaperOrientation
    {
        /// <summary>
        /// Portrait
        /// </summary>
        Portrait    = 0x01,

        /// <summary>
        /// Landscape
        /// </summary>
        Landscape   = 0x02,
    }

    /// <summary>
    /// Text orientation in the endorser image
    /// (still valid for Scanners, deprecated for Capture Module - AppInstance.Endorser)
    /// </summary>
    public enum TextOrientation
    {
        /// <summary>
        /// Up
        /// </summary>
        Up      = 0,

        /// <summary>
        /// Down
        /// </summary>
        Down    = 1,

        /// <summary>
        /// Right
        /// </summary>
        Right   = 2,

        /// <summary>
        /// Left
        /// </summary>
        Left    = 3
    }

    /// <summary>
    /// Text orientation in the endorser image
    /// (used for Capture Module - AppInstance.Endorser2 only)
    /// </summary>
    public enum TextOrientationIA
    {
        /// <summary>
        /// Horizontal Up
        /// </summary>
        Horizontal_Up       = 0x0001,

        /// <summary>
        /// Horizontal Right
        /// </summary>
        Horizontal_Right    = 0x0002,

        /// <summary>
        /// Horizontal Down
        /// </summary>
        Horizontal_Down     = 0x0004,

        /// <summary>
        /// Horizontal Left
        /// </summary>
        Horizontal_Left     = 0x0008,

        /// <summary>
        /// Vertical Up
        /// </summary>
        Vertical_Up         = 0x0010,

        /// <summary>
        /// Vertical Right
        /// </summary>
        Vertical_Right      = 0x0020,

        /// <summary>
        /// Vertical Down
        /// </summary>
        Vertical_Down       = 0x0040,

        /// <summary>
        /// Vertical Left
        /// </summary>
        Vertical_Left       = 0x0080
    }

    /// <summary>
    /// Font Size
    /// </summary>
    public enum FontSize
    {
        /// <summary>
        /// Small Font
        /// </summary>
        Small = 1,

        /// <summary>
        /// Medium Font 
        /// </summary>
        Medium = 2,

        /// <summary>
        /// Normal Font (Default)
        /// </summary>
        Normal = 3,

        /// <summary>
        /// Large Font 
        /// </summary>
        Large = 4
    }

    /// <summary>
    /// Feeder Mode - Flag
    /// </summary>
    [Flags]
    public enum FeederMode
    {
        /// <summary>
        /// Scanner starts scanning when the application sends a ScanButtonPressed event
        /// </summary>
        UseAppScanButton        = 0x01,

        /// <summary>
        /// Scanner scans one sheet only per scan
        /// </summary>                                   
        SheetBySheet            = 0x02,

        /// <summary>
        /// Scanner starts scanning when the scanner's scan button is pressed (default)       
        /// </summary>
        UseScannerScanButton    = 0x04,

        /// <summary>
        /// Scanner starts scanning when the ADF paper is fed into the scanner without pressing the scan button.
        /// The trap is not created until after the paper has passed the scanner's feed-in sensors 
        /// </summary>
        StartWhenFeedPaper      = 0x08
    }

    /// <summary>
    /// Scanner Setting Category - Flag
    /// </summary>
    [Flags]
    public enum ScannerSettingCategory
    {
        /// <summary>
        /// None setting category
        /// </summary>
        None            = 0,

        /// <summary>
        /// Basic setting 
        /// </summary>
        Basic           = 1,

        /// <summary>
        /// Endorsing Settings
        /// </summary>
        Endorsing       = 2,

        /// <summary>
        /// Raw color Settings 
        /// </summary>
        RawColor        = 4
    }

    /// <summary>
    /// Multi-feed sensitivity level
    /// Note: Not supported on the flatbed
    /// </summary> 
    [Flags]
    public enum MultiFeedSensitivity
    {
        /// <summary>
        /// None multifeed sensitivity
        /// </summary>
        None    = 0x00,

		/// <summary>
		/// Low multifeed sensitivity
		/// </summary>
        Low     = 0x01,

		/// <summary>
		/// Normal multifeed sensitivity
		/// </summary>
        Normal  = 0x02,

		/// <summary>
		/// High multifeed sensitivity
		/// </summary>
        High    = 0x04,
    }

    /// <summary>
    /// ScannerMultiFeedAction 
    /// </summary>
    [Flags]
    public enum ScannerMultiFeedAction
    {
        /// <summary>
        /// Continue to Scan
        /// </summary> 
        None    = 0x00,

        /// <summary>
        /// With Beep Message
        /// </summary>
        Beep    = 0x01,

        /// <summary>
        /// And Stop
        /// </summary>
        Stop    = 0x02,
    }

    /// <summary>
    /// Define which page must be saved as master image
    /// </summary> 
    [Flags]
    public enum SaveMasterImage
    {
        /// <summary>
        /// Never save the master image
        /// </summary>
        Never   = 0x00,

        /// <summary>
        /// Always save the master image
        /// </summary>
        Always  = 0x01,

        /// <summary>
        /// Save the image when unscanned page detected
        /// </summary>
        OnTrap  = 0x02,
    }

    /// <summary>
    /// Scanner Setting Identifer
    /// </summary>
    public enum ScannerSettingID
    {
        /// <summary>
        /// Duplex mode
        /// </summary>
        DUPLEX			= 1,

        /// <summary>
        /// Image resolution
        /// </summary>
        DPI				= 2,

        /// <summary>
        /// Document paper size
        /// </summary>
        PAPERSIZE		= 3,

        /// <summary>
        /// Paper source
        /// </summary>
        PAPERSOURCE		= 4,

        /// <summary>
        /// Paper destination
        /// </summary>
        PAPERDEST		= 5,

        /// <summary>
        /// Document orientation (Portrait or Landscape)
        /// </summary>
        ORIENTATION		= 6,

        /// <summary>
        /// Image density (Brightness)
        /// </summary>
        DENSITY			= 7,

        /// <summary>
        /// Image contrast
        /// </summary>
        CONTRAST		= 8,

        /// <summary>
        /// Scanner Timeout (in sec) - default:600 sec, range:0 to 86400 sec
        /// </summary>
        TIMEOUT			= 9,

        /// <summary>
        /// Prescan or postscan document detection
        /// </summary>
        PRESCAN			= 10,

        /// <summary>
        /// Scanner driver name 
        /// </summary>
        DRIVER			= 11,

        /// <summary>
        /// Automatically restarting document separation (batch) (when TRUE) 
        /// or stopping after one batch has been scanned (when FALSE, default)
        /// </summary>
        BATCH			= 12,

        /// <summary>
        /// Bit depth of each sample 
        /// </summary>
        BITSPERSAMP		= 13,

        /// <summary>
        /// Number of samples (1 = bitonal/grayscale, 3 = color)
        /// </summary>
        SAMPPERPIXEL	= 14,

        /// <summary>
        /// Define which color to extract (only filter if number of channel is 1)
        /// </summary>
        SAMPCOLOR		= 15,

        /// <summary>
        /// Compression type 
        /// </summary>
        COMPRESSION		= 16,

        /// <summary>
        /// Scanner Stop Setting
        /// </summary>
        STOP			= 17,

        /// <summary>
        /// Scanner make
        /// </summary>
        MAKE			= 18,

        /// <summary>
        /// Scanner model
        /// </summary>
        MODEL			= 19,

        /// <summary>
        /// Invert the image
        /// </summary>
        INVERTCOLOR		= 20,

        /// <summary>
        /// Color mode image Resolution. 
        /// Supported Scanner: Only PANASONIC KV-S8127, PFU X6770, PFU fi-5950 (need UEGS 1.4.0).
        /// Supported app: only Capture Module-powered app. 
        /// </summary>
        DPICOLOR        = 33,

        /// <summary>
        /// Binary image Resolution.
        /// Supported Scanner: Only PANASONIC KV-S8127, PFU X6770, PFU fi-5950 (need UEGS 1.4.0).
        /// Supported app: only Capture Module-powered app. 
        /// </summary>
        DPIBITONAL      = 34,

        /// <summary>
        /// Define which color saved for PDF and JPG image (for independant DPICOLOR for each output).
        /// Supported Scanner: Only PANASONIC KV-S8127, PFU X6770, PFU fi-5950 (need UEGS 1.4.0).
        /// Supported app: only Capture Module-powered app. 
        /// </summary>
        COLORMODE       = 35,
    }
}
