// Stand-in for the scanning host's configuration store (KfxConfigIO.KCIOConfigParam), which is
// not available here. Values live in a text file of "section|key=value" lines; the file is named
// by the KFXCONFIGIO_FILE environment variable. Without the file nothing is configured.
using System;
using System.Collections.Generic;
using System.IO;

namespace KfxConfigIO
{
    public static class KCIOConfigParam
    {
        /// <summary>
        /// The value of key in section, or null when it is not configured.
        /// </summary>
        public static string GetConfigParamStr(string section, string key)
        {
            string value;
            return Load().TryGetValue(section + "|" + key, out value) ? value : null;
        }

        /// <summary>
        /// The value of key in section into value; a key that is not configured raises
        /// KCIOException. The last argument, if given, is not used.
        /// </summary>
        public static void GetConfigParamStr(string section, string key, out string value, object unused = null)
        {
            value = GetConfigParamStr(section, key);
            if (value == null)
                throw new KfxConfigIOcls.Exception.KCIOException(section + "|" + key + " is not configured");
        }

        /// <summary>
        /// The number configured for key in section; 0 when none is.
        /// </summary>
        public static int GetConfigParamInt(string section, string key)
        {
            int value;
            return int.TryParse(GetConfigParamStr(section, key), out value) ? value : 0;
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string file = Environment.GetEnvironmentVariable("KFXCONFIGIO_FILE");
            if (!String.IsNullOrEmpty(file) && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                        values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return values;
        }
    }
}

namespace KfxConfigIOcls.Exception
{
    /// <summary>
    /// A value the configuration store does not hold.
    /// </summary>
    public class KCIOException : System.Exception
    {
        public KCIOException(string message)
            : base(message)
        {
        }
    }
}
