using System;
using System.Reflection;

using System.Text;
using System.Windows.Forms;
using Toolkit.EWS.Xml.Static;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// This class is responsible for locating devices which are supported within command set
    /// and references staticdefs.xml.  Enumeration values are mapped to resource strings.
    /// </summary>
    public class EnumEntryMapper
    {
        /// <summary>
        /// Resource string mapper
        /// </summary>
        private ResourceStringMapper _rsm;

        /// <summary>
        /// Constructs a enumeration mapper
        /// </summary>
        public EnumEntryMapper()
        {
        }

        /// <summary>
        /// Constructs a enumeration mapper
        /// </summary>
        /// <param name="rsm">the device stringResources</param>
        public EnumEntryMapper(ResourceStringMapper rsm)
        {
            _rsm = rsm;
        }

        /// <summary>
        /// Finds the supported element of the type list whose value matches @typeValue
        /// and returns its resource string.
        /// </summary>
        /// <param name="typeValue">the command set enumeration key</param>
        /// <param name="typeList">the type list in which to search</param>
        /// <param name="unknown">If tru, include the unknown resource elements in the list, otherwise
        /// not</param>
        /// <returns>the resource string or String.Empty</returns>
        public string GetSupportType(short typeValue, object typeList, bool unknown)
        {
            Type tracerType = typeList.GetType();

            //go through and retrieve all SupportedTypes fields 
            //which are ShortType
            FieldInfo[] fieldInfoArray = tracerType.GetFields(BindingFlags.Public | BindingFlags.Instance);
            // The first field whose value matches and is specified wins, following the order
            // reflection returns.
            foreach (FieldInfo fieldInfo in fieldInfoArray)
            {
                short currentSelectedValue = 0;
                bool isSupported = false;

                if (fieldInfo.FieldType.ToString().Equals("System.SByte"))
                {
                    // Only sbyte and short fields take part in the match; the value is parsed from
                    // its text, so the range is that of the field type.
                    currentSelectedValue = SByte.Parse(fieldInfo.GetValue(typeList).ToString());
                    isSupported = true;
                }
                else if (fieldInfo.FieldType.ToString().Equals("System.Int16"))
                {
                    currentSelectedValue = Int16.Parse(fieldInfo.GetValue(typeList).ToString());
                    isSupported = true;
                }

                if (isSupported)
                {
                    // The Specified check comes after the value match, so an unspecified field
                    // with the same value lets the search go on to later fields.
                    if (currentSelectedValue.Equals(typeValue))
                    {
                        FieldInfo specifiedFieldInfo = tracerType.GetField(fieldInfo.Name + "Specified");
                        if (specifiedFieldInfo != null)
                        {
                            isSupported = (bool)specifiedFieldInfo.GetValue(typeList);
                        }

                        if (isSupported)
                        {
                            // The field name is looked up through the device string map, and if
                            // the map has no entry the name itself is used as the resource key.
                            return _rsm.GetString(fieldInfo.Name);
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the supported element of the type list whose value matches @typeValue
        /// and returns its resource string.
        /// </summary>
        /// <param name="typeValue">the command set enumeration key</param>
        /// <param name="typeList">the type list in which to search</param>
        /// <param name="unknown">If tru, include the unknown resource elements in the list, otherwise
        /// not</param>
        /// <returns>the resource string or String.Empty</returns>
        public string GetSupportType(sbyte typeValue, object typeList, bool unknown)
        {
            return GetSupportType((short)typeValue, typeList, unknown);
        }
    }
}
