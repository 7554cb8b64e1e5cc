using System;

using System.Windows.Forms;
using Toolkit.FrameworkUI;
using Toolkit.EWS.Xml.Static;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// This class is responsible for mapping boolean values of the command set
    /// to resource strings.
    /// </summary>
    public class BooleanMapper
    {
        /// <summary>
        /// Device Resources controls resource strings
        /// </summary>
        private ResourceStringMapper _rsm;

        /// <summary>
        /// Constructs a BooleanMapper
        /// </summary>
        public BooleanMapper()
        {
        }

        /// <summary>
        /// Constructs a BooleanMaper
        /// </summary>
        /// <param name="rsm">the device stringResources</param>
        public BooleanMapper(ResourceStringMapper rsm)
        {
            _rsm = rsm;
        }

        /// <summary>
        /// Maps a boolean or sbyte value to its resource string.
        /// </summary>
        /// <param name="boolValue">the boolean or sbyte value</param>
        /// <param name="strValue">the kind of mapping, OffOn or NoYes</param>
        /// <returns>the resource string or String.Empty</returns>
        public string MapBooleanValue(Object boolValue, string strValue)
        {
            // An unknown strValue leaves a single-entry array whose element is null, so the value
            // returns null and not an empty string.
            string[] valueMap = new string[1];

            if (strValue.Equals(@"OffOn"))
            {
                valueMap = new string[2];
                valueMap[0] = _rsm.GetResource(@"res_Off");
                valueMap[1] = _rsm.GetResource(@"res_On");
            }
            else if (strValue.Equals(@"NoYes"))
            {
                valueMap = new string[2];
                valueMap[0] = _rsm.GetResource(@"res_No_508");
                valueMap[1] = _rsm.GetResource(@"res_Yes_508");
            }

            if (boolValue.GetType().ToString().Equals("System.SByte"))
            {
                // Only 1 maps to the second string; every other sbyte value maps to the first.
                return (sbyte)boolValue == 1 ? valueMap[1] : valueMap[0];
            }
            else if (boolValue.GetType().ToString().Equals("System.Boolean"))
            {
                return (bool)boolValue == true ? valueMap[1] : valueMap[0];
            }

            // Values that are neither sbyte nor bool give an empty string; a null value throws
            // before this point.
            return string.Empty;
        }
    }
}
