using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The library's entry point.
    /// </summary>
    public partial class ToolkitManager
    {
        /// <summary>
        /// The text shown for an enum value: the string resource named "Type_Value" where there is
        /// one, else the value's name.
        /// </summary>
        public static string GetEnumString(Enum value)
        {
            string text = Resources.ResourceManager.GetString(value.GetType().Name + "_" + value, Resources.Culture);
            return text ?? value.ToString();
        }
    }
}
