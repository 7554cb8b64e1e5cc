/*
 * Formats a bound PhysicalAddress as display text through
 * PhysicalAddressFormatter.ToFriendlyString; converting back is not supported.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Data;
using System.Globalization;

namespace Pritebex.Toolkit.Converters
{
    public class FriendlyPhysicalAddressConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The type test also rejects null, so null or any value of another type becomes null.
            if (!(value is PhysicalAddress))
                return null;

            var address = (PhysicalAddress)value;

            return PhysicalAddressFormatter.ToFriendlyString(address);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
