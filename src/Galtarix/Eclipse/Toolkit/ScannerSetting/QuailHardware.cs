namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// The driver's values for the feeder speed setting.
    /// </summary>
    public enum QuailHardwareFeederSpeed
    {
        QUAIL_HARDWARE_SPEED_FULL = 0,
        QUAIL_HARDWARE_SPEED_HALF = 1,
    }

    /// <summary>
    /// The driver's values for the multi-feed sensitivity setting.
    /// </summary>
    public enum QuailHardwareMultiFeedSensitivity
    {
        QUAIL_HARDWARE_SENSITIVITY_LOW = 1,
        QUAIL_HARDWARE_SENSITIVITY_NORMAL = 2,
        QUAIL_HARDWARE_SENSITIVITY_HIGH = 3,
    }

    /// <summary>
    /// The driver's values for the color dropout setting; 0 drops nothing.
    /// </summary>
    public enum QuailHardwareColorDropout
    {
        QUAIL_HARDWARE_COLOR_DROP_NONE = 0,
        QUAIL_HARDWARE_COLOR_DROP_RED = 1,
        QUAIL_HARDWARE_COLOR_DROP_GREEN = 2,
        QUAIL_HARDWARE_COLOR_DROP_BLUE = 3,
    }
}
