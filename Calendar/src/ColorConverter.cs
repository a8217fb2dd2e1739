/*
 * Converts between Color values and strings in both directions, passing the formatting and parsing
 * to Convert.FromColor and Convert.ToColor. String is the only supported counterpart type, and an
 * unsupported type or non-string input returns null.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace MindFusion
{
	internal sealed class ColorConverter
	{
		public ColorConverter()
		{
		}

		public bool CanConvertTo(System.Type type)
		{
			if (type.Equals(typeof(string)))
				return true;

			return false;
		}

		public object ConvertTo(object reserved,
			System.Globalization.CultureInfo culture, object value, System.Type type)
		{
			if (!type.Equals(typeof(string)))
				return null;

			// The cast throws InvalidCastException when value is not a Color, whereas an
			// unsupported target type gets null.
			return Convert.FromColor((Color)value);
		}


		public bool CanConvertFrom(System.Type type)
		{
			if (type.Equals(typeof(string)))
				return true;

			return false;
		}

		public object ConvertFrom(object reserved,
			System.Globalization.CultureInfo culture, object value)
		{
			if(!(value is string))
				return null;

			return Convert.ToColor((string)value);
		}
	} 
} 
