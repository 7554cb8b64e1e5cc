using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pritebex.Toolkit.Converters
{
	/// <summary>
	/// Converts a value to <see cref="Visibility"/>.
	/// </summary>
	/// <remarks>
	/// <para>If parameter is not specified, will return <see cref="Visibility.Collapsed" />, otherwise, will convert value and parameter to string and compare them; return <see cref="Visibility.Visible" /> if both are equal, <see cref="Visibility.Collapsed" /> otherwise.</para>
	/// </remarks>
	public class EqualityToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null || parameter == null)
			{
				return Visibility.Collapsed;
			}
			
			// Compares the ToString results case-sensitively, so an enum value matches a parameter
			// holding its name. A null value or parameter gives Collapsed.
			if (value.ToString() == parameter.ToString())
			{
				return Visibility.Visible;
			}
	
			return Visibility.Collapsed;
		}
	
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
