using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Tools.XMLConfig;
using Tools.Utilities;

namespace Toolkit.AppTools
{
    /// <summary>
    /// The program's preferences: RootDirectory (the folder of the program), DefaultsDirectory
    /// and ProductsDirectory beneath it, the entries of defaults/preferences.xml (a typed
    /// ValueList), then those of the file named by the TOOLKIT_PREFERENCES environment variable,
    /// and GlobalStrings, the StringFactory of the current UI culture. The error list comes from
    /// defaults/errorlist.xml.
    /// </summary>
    public class Preferences
    {
        private static Hashtable _values;
        private static Hashtable _errors;

        static Preferences()
        {
            string root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _values = new Hashtable();
            _values["RootDirectory"] = root;
            _values["DefaultsDirectory"] = Path.Combine(root, "defaults");
            _values["ProductsDirectory"] = Path.Combine(root, "products");
            Load(Path.Combine(root, Path.Combine("defaults", "preferences.xml")));
            string extra = Environment.GetEnvironmentVariable("TOOLKIT_PREFERENCES");
            if (!string.IsNullOrEmpty(extra))
            {
                Load(extra);
            }
        }

        /// <summary>
        /// Reads the ValueList of a preferences file over the current values, then reloads the
        /// strings and the error list from the DefaultsDirectory.
        /// </summary>
        public static void Load(string fileName)
        {
            lock (_values)
            {
                XmlNode valueList = new XmlConfig(fileName).GetNode("ValueList");
                if (valueList != null)
                {
                    XmlUtils.XMLElementToDataTypeHash(_values, valueList);
                }
                string defaults = (string)_values["DefaultsDirectory"];
                _errors = new Hashtable();
                string errorFile = Path.Combine(defaults, "errorlist.xml");
                if (File.Exists(errorFile))
                {
                    XmlUtils.XMLElementToDataTypeHash(_errors, new XmlConfig(errorFile).GetNode("ValueList"));
                }
                _values["GlobalStrings"] = new StringFactory("GlobalStrings", CultureInfo.CurrentUICulture.Name);
            }
        }

        /// <summary>The preference of that name, or null.</summary>
        public static object GetValue(string name)
        {
            return _values[name];
        }

        /// <summary>The GlobalStrings keys (";"-separated) of a three-digit error code, or null.</summary>
        public static object GetErrorResource(string errorCode)
        {
            return _errors[errorCode];
        }

        public static Hashtable GetErrorList()
        {
            return _errors;
        }
    }
}
