using System.Collections.Generic;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The ScannerSettingInfo is a container to hold information about saved scanner settings profiles.
    /// </summary>
    public class ScannerSettingInfoDictionary : SortedDictionary<string, ScannerSettingInfo>
    {
    }
}
