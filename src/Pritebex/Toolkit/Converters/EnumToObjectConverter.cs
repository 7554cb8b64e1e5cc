using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Pritebex.Toolkit.Converters
{
	/// <summary>
	/// Represents a value converter that converts an enum value to another object.
	/// </summary>
	[ContentProperty("Mappings")]
	public class EnumToObjectConverter : IValueConverter
	{
		/// <summary>
		/// Initializes a new instance of <see cref="EnumToObjectConverter"/>.
		/// </summary>
		public EnumToObjectConverter()
		{
			Mappings = new EnumObjectMappings();
		}

		/// <summary>
		/// Gets or sets the mapping table.
		/// </summary>
		public EnumObjectMappings Mappings
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value that will be returned if the input enum value could not be mapped to another value.
		/// </summary>
		public object Fallback
		{
			get;
			set;
		}

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				// A null value returns null, not Fallback.
				return null;
			}

			// Keys are matched against value.ToString() with case-sensitive ordinal comparison. An
			// enum matches by its name; a Flags combination becomes "A, B" and matches only an
			// entry written exactly that way.
			var key = value.ToString();
			if (Mappings.Contains(key))
			{
				return Mappings[key].Value;
			}

			// Fallback is null unless it has been set.
			return Fallback;
		}

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Contains a collection of mappings from enum names to object instances.
	/// </summary>
	public class EnumObjectMappings : KeyedCollection<string, EnumObjectPair>
	{
		/// <summary>
		/// When implemented in a derived class, extracts the key from the specified
		/// element.
		/// </summary>
		/// <param name="item">The element from which to extract the key.</param>
		/// <returns>The key for the specified element.</returns>
		protected override string GetKeyForItem(EnumObjectPair item)
		{
			return item.Enum;
		}
	}

	/// <summary>
	/// Represents a mapping entry of enum name to an object instance.
	/// </summary>
	public class EnumObjectPair
	{
		public string Enum
		{
			get;
			set;
		}

		public object Value
		{
			get;
			set;
		}
	}
}
