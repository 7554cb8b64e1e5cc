namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The driver settings that the processing server's scanner sources share; the scanner source
    /// holds one for the session.
    /// </summary>
    public class VRSServerDriverSettings
    {
    }
}
