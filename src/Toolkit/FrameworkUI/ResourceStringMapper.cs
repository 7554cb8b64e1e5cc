using System;
using System.Text;

using Toolkit.AppTools;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// This class is responsible for initializing all UI strings used by
    /// the application by device.
    /// </summary>
    public class ResourceStringMapper
    {
        /// <summary>
        /// It is is a map of StringResources that have been converted to resource keys using 
        /// the hashtable make
        /// </summary>
        private DeviceStringMap _dsm;

        /// <summary>
        /// the string resources
        /// </summary>
        private StringFactory _resources;

        /// <summary>
        /// Constructs the ResourceStringMapper class
        /// </summary>
        /// <param name="resource">static definitions</param>
        /// <param name="dsm">device string map</param>
        public ResourceStringMapper(StringFactory resource, DeviceStringMap dsm)
        {
            _dsm = dsm;
            _resources = resource;
        }

        /// <summary>
        /// Finds the resource string by key.  If it is not found the it returns an empty string.
        /// </summary>
        /// <param name="strKey">key that represents the resource string</param>
        /// <returns>the resource string or String.Empty</returns>
        public string GetString(string strKey)
        {
            // Process the string key
            if (strKey != null)
            {
                // The device string map is consulted first; a key with no entry there is passed to
                // the string factory as it stands.
                string strDSM = (string)_dsm[strKey];
                if (strDSM == null) strDSM = strKey;
                return _resources.GetString(strDSM);
            }

            // A null key yields an empty string without touching either map.
            return string.Empty;
        }

        /// <summary>
        /// Finds the resource key in the device string map.  If it is not found the it returns null.
        /// </summary>
        /// <param name="strKey">key that represents the resource string</param>
        /// <returns>the mapped resource key or null</returns>
        public string GetDSM(string strKey)
        {
            // Process the string key
            return (string)_dsm[strKey];
        }

        /// <summary>
        /// gets the device string map
        /// </summary>
        /// <returns>DeviceStringMap</returns>
        public DeviceStringMap GetDeviceStringMap()
        {
            return _dsm;
        }


        /// <summary>
        /// Finds the resource string by key.  If it is not found the it returns an empty string.
        /// </summary>
        /// <param name="strKey">key that represents the resource string</param>
        /// <returns>the resource string or String.Empty</returns>
        public string GetResource(string strKey)
        {
            return _resources.GetString(strKey);
        }

        /// <summary>
        /// Gets the current culture
        /// </summary>
        /// <returns>current Culture</returns>
        public System.Globalization.CultureInfo CurrentCulture()
        {
            return _resources.CurrentCulture;
        }

        /// <summary>
        /// Gets the current language
        /// </summary>
        /// <returns>current language</returns>
        public string Language()
        {
            return _resources.Language;
        }
    }
}
