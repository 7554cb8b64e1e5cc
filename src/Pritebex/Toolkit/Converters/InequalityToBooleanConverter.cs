/*
 * Converts a bound value to true when its string form differs from the converter parameter's, the
 * opposite of the equality converter. Null on either side gives true, and converting back is not
 * supported.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

#endregion

namespace Pritebex.Toolkit.Converters
{
    public class InequalityToBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return true;
            // The comparison is ordinal, so a value "Red" with a parameter of "red" gives true.
            return (value.ToString() != parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
