using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Toolkit.AppTools
{
    /// <summary>
    /// The texts of one string table of the defaults folder: &lt;table&gt;.txt, then
    /// &lt;table&gt;.&lt;culture&gt;.txt where that exists. Each line is key=value; lines
    /// starting with # are comments. A key the table lacks gives the key itself.
    /// </summary>
    public class StringFactory
    {
        private Hashtable _strings;
        private CultureInfo _culture;

        public StringFactory(string tableName, string cultureName)
        {
            // An invariant UI culture (no locale set) reads as US English.
            _culture = new CultureInfo(string.IsNullOrEmpty(cultureName) ? "en-US" : cultureName);
            _strings = new Hashtable();
            string defaults = (string)Preferences.GetValue("DefaultsDirectory");
            ReadTable(Path.Combine(defaults, tableName + ".txt"));
            ReadTable(Path.Combine(defaults, tableName + "." + _culture.Name + ".txt"));
        }

        private void ReadTable(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(fileName))
            {
                int eq = line.IndexOf('=');
                if (!line.StartsWith("#") && eq > 0)
                {
                    _strings[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
        }

        public string GetString(string key)
        {
            string text = (string)_strings[key];
            return text ?? key;
        }

        public CultureInfo CurrentCulture
        {
            get { return _culture; }
        }

        /// <summary>Two-letter language code, e.g. "en".</summary>
        public string Language
        {
            get { return _culture.TwoLetterISOLanguageName; }
        }

        /// <summary>Two-letter country code, e.g. "US"; a neutral culture gives "US".</summary>
        public string Country
        {
            get { return _culture.IsNeutralCulture ? "US" : new RegionInfo(_culture.Name).TwoLetterISORegionName; }
        }

        public int LCID
        {
            get { return _culture.LCID; }
        }

        /// <summary>The HTML dir value of the culture: "rtl" or "ltr".</summary>
        public string TextDirection
        {
            get { return _culture.TextInfo.IsRightToLeft ? "rtl" : "ltr"; }
        }
    }
}
