using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using MindFusion.Drawing;

namespace MindFusion
{
	/// <summary>
	/// Converts the values the library persists to and from culture-invariant strings. Every
	/// ToX method reads what the matching FromX method writes.
	/// </summary>
	internal static class Convert
	{
		/// <summary>
		/// Known and system colours are written by name ("Red", "Window"), other colours as
		/// #AARRGGBB and Color.Empty as an empty string, so the colour read back is equal.
		/// </summary>
		public static string FromColor(Color color)
		{
			if (color.IsEmpty)
				return "";
			if (color.IsKnownColor)
				return color.Name;
			return "#" + color.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
		}

		public static Color ToColor(string value)
		{
			if (value == null || value.Length == 0)
				return Color.Empty;
			if (value[0] == '#')
				return Color.FromArgb(int.Parse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
			Color result = Color.FromName(value);
			// FromName gives a colour that is not known for a name it does not recognize.
			if (!result.IsKnownColor)
				throw new FormatException("Unknown colour: " + value);
			return result;
		}

		public static string FromInt32(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static int ToInt32(string value)
		{
			return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public static string FromBoolean(bool value)
		{
			return value ? "true" : "false";
		}

		public static bool ToBoolean(string value)
		{
			return bool.Parse(value.Trim());
		}

		/// <summary>
		/// The round-trip ("o") format, which keeps the ticks and the DateTimeKind.
		/// </summary>
		public static string FromDateTime(DateTime value)
		{
			return value.ToString("o", CultureInfo.InvariantCulture);
		}

		public static DateTime ToDateTime(string value)
		{
			return DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}

		/// <summary>
		/// The constant ("c") format: [-][d.]hh:mm:ss[.fffffff].
		/// </summary>
		public static string FromTimeSpan(TimeSpan value)
		{
			return value.ToString("c", CultureInfo.InvariantCulture);
		}

		public static TimeSpan ToTimeSpan(string value)
		{
			return TimeSpan.ParseExact(value, "c", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A font as "name;size;style;unit", the size in the round-trip number format and
		/// style and unit as numbers.
		/// </summary>
		public static string FromFont(Font font)
		{
			// The name asked for, not the family the system substituted for it.
			string name = font.OriginalFontName != null ? font.OriginalFontName : font.Name;
			return name + ";" + font.Size.ToString("R", CultureInfo.InvariantCulture) + ";" +
				FromInt32((int)font.Style) + ";" + FromInt32((int)font.Unit);
		}

		public static Font ToFont(string value)
		{
			string[] parts = value.Split(';');
			if (parts.Length != 4)
				throw new FormatException("Invalid font: " + value);
			return new Font(parts[0], float.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture),
				(FontStyle)ToInt32(parts[2]), (GraphicsUnit)ToInt32(parts[3]));
		}

		/// <summary>
		/// An image as base64-encoded PNG.
		/// </summary>
		public static string FromImage(Image image)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				return System.Convert.ToBase64String(stream.ToArray());
			}
		}

		public static Image ToImage(string value)
		{
			// Image.FromStream needs its stream for the image's lifetime, so the bitmap is
			// copied and the stream released.
			using (MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(value)))
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}

		/// <summary>
		/// Any persisted value (colour, font, image, date, time span, bool, brush, enum or
		/// number) as the matching FromX method writes it.
		/// </summary>
		public static string FromValue(object value)
		{
			if (value is Color)
				return FromColor((Color)value);
			if (value is Font)
				return FromFont((Font)value);
			if (value is Image)
				return FromImage((Image)value);
			if (value is DateTime)
				return FromDateTime((DateTime)value);
			if (value is TimeSpan)
				return FromTimeSpan((TimeSpan)value);
			if (value is bool)
				return FromBoolean((bool)value);
			if (value is GraphicObject)
				return GraphicObject.Serialize((GraphicObject)value);
			if (value is Enum)
				return value.ToString();
			if (value is float || value is double)
				return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads a value of the given type that FromValue wrote.
		/// </summary>
		public static object ToValue(Type type, string value)
		{
			if (type == typeof(Color))
				return ToColor(value);
			if (type == typeof(Font))
				return ToFont(value);
			if (type == typeof(Image))
				return ToImage(value);
			if (type == typeof(DateTime))
				return ToDateTime(value);
			if (type == typeof(TimeSpan))
				return ToTimeSpan(value);
			if (type == typeof(bool))
				return ToBoolean(value);
			if (typeof(GraphicObject).IsAssignableFrom(type))
				return GraphicObject.Deserialize(value);
			if (type.IsEnum)
				return Enum.Parse(type, value);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
