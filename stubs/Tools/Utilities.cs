// Stand-in for the maker's shared library: Tools.Utilities (debug output, error log, XML
// helpers), with only the members the program calls.
//
// The typed ValueList format, used by every config file of the program (preferences, device
// maps, DeviceStringMap.xml, DevicePageMap.xml, <Model>_ui_config.xml ConfigurationList):
//
//   <ValueList>
//     <Value name="AppName">Toolkit</Value>                         no type: string
//     <Value name="useGradientHeaders" type="bool">true</Value>
//     <Value name="MinWorkingSet" type="IntPtr">-1</Value>
//     <Value name="hubLinkProductID" type="null" />
//     <Value name="StaticTree" includeInSaveSettings="true">/xml/static.xml</Value>
//   </ValueList>
//
// Every child element with a name attribute is one entry (the element name itself is free);
// comments and other nodes are skipped. type is one of string, bool, byte, short, int, long,
// double, IntPtr, null; numbers use the invariant culture. XMLElementToDataTypeHash sets
// hash[name] = value, so later entries replace earlier ones. With a booleanAttrName, only
// entries whose attribute of that name is "true" are taken. ProcessXMLElementValue gives the
// typed value of one such element (e.g. <Parameter type="int">5</Parameter>).
//
// XMLElementsToCollection turns a page object (an XmlSerializer class) into the name=value
// pairs posted to the device: one pair per public field that holds a value, named by its
// XmlElement/XmlAttribute name or else the field name (no path), valued as XML text (enums by
// their XmlEnum name, bools as true/false). A non-empty name (the field holding the object, as
// SendDynamicXMLElementsByType passes it) comes before the object's own fields as name.field,
// so the fields of objects of one type (e.g. the modes of each media type) stay apart. Fields left out: null values, XmlIgnore fields,
// the xxxSpecified flags, and fields whose xxxSpecified flag is false. Nested objects are
// walked only when processSubTree is true. On failure error is "905", else null.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Tools.Utilities
{
    public enum DebugType : byte { Error = 1, Warning = 2, Information = 3 }

    public enum SeverityType { NotificationSeverity, WarningSeverity, ErrorSeverity }

    public static class LoggingLevels
    {
        public const byte ApplicationMessage = 3;
    }

    /// <summary>
    /// Debug trace to stderr. A message is written when its level is at most Level, which comes
    /// from the TOOLKIT_DEBUG environment variable (default 0: none).
    /// </summary>
    public static class DebugOutput
    {
        public enum DebugPriority : byte { Critical = 1, High = 2, Normal = 3, Low = 4 }
        public enum DebuggingLevels : byte { Name = 1, Basic = 3, Verbose = 4 }
        public enum MessageVerbosity : byte { Critical = 1, Normal = 3, Verbose = 4 }

        public const byte fatal = 1;
        public const byte params_3 = 3;
        public const byte params_4 = 4;
        public const byte DebugLevelVerbose = 4;
        public const byte DebugLevelVeryVerbose = 5;

        public static int Level = ReadLevel();

        private static int ReadLevel()
        {
            int level;
            return int.TryParse(Environment.GetEnvironmentVariable("TOOLKIT_DEBUG"), out level) ? level : 0;
        }

        public static bool IsDebugEnabled()
        {
            return Level > 1;
        }

        public static void WriteLine(string message, byte level, params object[] args)
        {
            if (level <= Level)
            {
                Console.Error.WriteLine("[debug {0}] {1}", level, Format(message, args));
            }
        }

        internal static string Format(string message, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return message;
            }
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(" ", Array.ConvertAll(args, a => Convert.ToString(a)));
            }
        }
    }

    /// <summary>
    /// The application event log; entries go to stderr.
    /// </summary>
    public static class ErrorLog
    {
        public static void WriteEvent(string source, string title, string message, params object[] args)
        {
            Console.Error.WriteLine("[{0}] {1}: {2}", source, title, DebugOutput.Format(message, args));
        }

        public static void WriteLine(string source, string title, string message)
        {
            WriteEvent(source, title, message);
        }
    }

    public static class Serializer
    {
        public static object FromXml(string xml, Type type)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }

    public static class UTF8Encoder
    {
        /// <summary>Percent-encodes the UTF-8 bytes of a form value.</summary>
        public static string Encode(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }
    }

    public static class XmlUtils
    {
        public static void XMLElementToDataTypeHash(Hashtable hash, XmlNode valueList)
        {
            XMLElementToDataTypeHash(hash, valueList, string.Empty);
        }

        public static void XMLElementToDataTypeHash(Hashtable hash, XmlNode valueList, string booleanAttrName)
        {
            foreach (XmlNode node in valueList.ChildNodes)
            {
                XmlAttribute name = node.NodeType == XmlNodeType.Element ? node.Attributes["name"] : null;
                if (name == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(booleanAttrName))
                {
                    XmlAttribute flag = node.Attributes[booleanAttrName];
                    if (flag == null || !bool.Parse(flag.Value))
                    {
                        continue;
                    }
                }
                hash[name.Value] = ProcessXMLElementValue(node, string.Empty);
            }
        }

        public static object ProcessXMLElementValue(XmlNode node, string booleanAttrName)
        {
            if (!string.IsNullOrEmpty(booleanAttrName))
            {
                XmlAttribute flag = node.Attributes[booleanAttrName];
                return flag != null && bool.Parse(flag.Value);
            }
            XmlAttribute typeAttr = node.Attributes["type"];
            string text = node.InnerText;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (typeAttr == null ? "string" : typeAttr.Value)
            {
                case "string": return text;
                case "bool": return bool.Parse(text.Trim());
                case "byte": return byte.Parse(text, inv);
                case "short": return short.Parse(text, inv);
                case "int": return int.Parse(text, inv);
                case "long": return long.Parse(text, inv);
                case "double": return double.Parse(text, inv);
                case "IntPtr": return new IntPtr(long.Parse(text, inv));
                case "null": return null;
                default: throw new FormatException("Unknown ValueList type: " + typeAttr.Value);
            }
        }

        public static void XMLElementsToCollection(object o, FieldInfo[] fields, NameValueCollection nameValue,
            string name, bool processSubTree, out string error)
        {
            error = null;
            try
            {
                AddFields(o, fields, nameValue, processSubTree, string.IsNullOrEmpty(name) ? string.Empty : name + ".");
            }
            catch (Exception e)
            {
                ErrorLog.WriteEvent("Tools_ErrorVer", "XMLElementsToCollection", "{0}: {1}", name, e.Message);
                error = "905";
            }
        }

        private static void AddFields(object o, FieldInfo[] fields, NameValueCollection nameValue, bool processSubTree, string prefix)
        {
            if (o == null)
            {
                return;
            }
            foreach (FieldInfo fi in fields)
            {
                if (fi.IsDefined(typeof(XmlIgnoreAttribute), false) ||
                    (fi.Name.EndsWith("Specified") && fi.FieldType == typeof(bool)))
                {
                    continue;
                }
                FieldInfo specified = o.GetType().GetField(fi.Name + "Specified");
                if (specified != null && specified.FieldType == typeof(bool) && !(bool)specified.GetValue(o))
                {
                    continue;
                }
                object value = fi.GetValue(o);
                if (value == null)
                {
                    continue;
                }
                Array array = value as Array;
                foreach (object item in array != null ? (IEnumerable)array : new object[] { value })
                {
                    if (item == null)
                    {
                        continue;
                    }
                    Type t = item.GetType();
                    if (t.IsPrimitive || t.IsEnum || item is string || item is decimal || item is DateTime)
                    {
                        nameValue.Add(prefix + XmlName(fi), XmlText(item));
                    }
                    else if (processSubTree)
                    {
                        AddFields(item, t.GetFields(), nameValue, true, string.Empty);
                    }
                }
            }
        }

        private static string XmlName(FieldInfo fi)
        {
            foreach (object a in fi.GetCustomAttributes(false))
            {
                XmlElementAttribute e = a as XmlElementAttribute;
                if (e != null && !string.IsNullOrEmpty(e.ElementName)) return e.ElementName;
                XmlAttributeAttribute at = a as XmlAttributeAttribute;
                if (at != null && !string.IsNullOrEmpty(at.AttributeName)) return at.AttributeName;
            }
            return fi.Name;
        }

        private static string XmlText(object value)
        {
            if (value is Enum)
            {
                FieldInfo member = value.GetType().GetField(value.ToString());
                XmlEnumAttribute xe = member == null ? null :
                    (XmlEnumAttribute)Attribute.GetCustomAttribute(member, typeof(XmlEnumAttribute));
                return xe != null ? xe.Name : value.ToString();
            }
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is DateTime) return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
