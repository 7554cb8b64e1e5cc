using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The kind of application an image-processing settings manager serves.
    /// </summary>
    public enum SettingsMode
    {
        Scanning,
        Correcting,
        Interactive,
    }

    /// <summary>
    /// Image-processing licence levels, lowest first; a setting needs at least its MinLicenseLevel.
    /// </summary>
    public enum LicenseLevel
    {
        None = 0,
        Basic,
        Desktop,
        Workgroup,
        Production,
    }

    /// <summary>
    /// Scanner features that an image-processing setting depends on.
    /// </summary>
    [Flags]
    public enum ScannerCapabilityFlags
    {
        None = 0,
        HVRS = 1,
        ColorDetection = 2,
        BackgroundSmoothing = 4,
        Rotation = 8,
    }

    /// <summary>
    /// Page rotation (engine values 0 to 15: one bit per quarter turn).
    /// </summary>
    [Flags]
    public enum Rotation
    {
        Rotate_0 = 1,
        Rotate_90 = 2,
        Rotate_180 = 4,
        Rotate_270 = 8,
    }

    /// <summary>
    /// Directions on a page (engine values: up 1, down 2, left 4, right 8).
    /// </summary>
    [Flags]
    public enum Orientation
    {
        None = 0,
        Up = 1,
        Down = 2,
        Left = 4,
        Right = 8,
    }

    /// <summary>
    /// Bar code symbologies, one bit each, in the order of VrsSettingsManager.BarCodeTypeNames.
    /// </summary>
    [Flags]
    public enum BarcodeTypeFlags
    {
        None = 0,
        Code3of9 = 0x1,
        Interleaved2of5 = 0x2,
        Code128 = 0x4,
        EAN = 0x8,
        UPC_A = 0x10,
        UPC_E = 0x20,
        CODABAR = 0x40,
        Code93 = 0x80,
        PostNet = 0x100,
        Linerar2of5 = 0x200,
        Aztec = 0x400,
        PDF417 = 0x800,
        DataMatrix = 0x1000,
        Maxicode = 0x2000,
        QR = 0x4000,
    }

    public enum BarcodeAlgorithm
    {
        Standard = 1,
        Enhanced = 2,
    }

    public enum BarcodeQuality
    {
        Good = 1,
        Normal = 2,
        Poor = 3,
    }

    /// <summary>
    /// Patch code sheets the engine reports.
    /// </summary>
    public enum PatchCodeType
    {
        None = 0,
        Patch1 = 1,
        Patch2 = 2,
        Patch3 = 3,
        Patch4 = 4,
        Patch6 = 6,
        PatchT = 7,
    }

    /// <summary>
    /// Units of the annotation offsets.
    /// </summary>
    public enum Units
    {
        Pixels = 1,
        Inches = 2,
        Centimeters = 3,
        Millimeters = 4,
    }

    /// <summary>
    /// Direction of the annotation text (engine values 1 to 143).
    /// </summary>
    [Flags]
    public enum AnnotationOrientation
    {
        Rotate_0 = 1,
        Rotate_90 = 2,
        Rotate_180 = 4,
        Rotate_270 = 8,
        FollowPage = 128,
    }

    /// <summary>
    /// The color that background smoothing replaces the background with.
    /// </summary>
    public enum SmoothingColor
    {
        Automatic = 1,
        White = 2,
        Predominant = 3,
    }
}
