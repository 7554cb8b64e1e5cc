/*
 * Converts a bound value to true when its string form matches the converter parameter's; null on
 * either side gives false, and converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Pritebex.Toolkit.Converters
{
    public class EqualityToBooleanConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return false;
            // The string comparison is ordinal and case-sensitive: "Red" matches "Red" but not
            // "red".
            return value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
