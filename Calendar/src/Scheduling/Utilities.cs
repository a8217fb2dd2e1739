using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;

using MindFusion.Drawing;

using Brush = MindFusion.Drawing.Brush;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Static-only helpers. The private constructor below prevents instances.
	/// </summary>
	internal sealed class Utilities
	{
		private Utilities()
		{
		}

		#region Serialization

		/// <summary>
		/// Saves the specified date and time to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveDateTimeTo(string name, DateTime dateTime, XmlWriter writer)
		{
			writer.WriteStartElement(name);
			SaveIntElement("year", dateTime.Year, writer);
			SaveIntElement("month", dateTime.Month, writer);
			SaveIntElement("day", dateTime.Day, writer);
			SaveIntElement("hour", dateTime.Hour, writer);
			SaveIntElement("minute", dateTime.Minute, writer);
			SaveIntElement("second", dateTime.Second, writer);
			SaveIntElement("millisecond", dateTime.Millisecond, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads date and time from an XML dencoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static DateTime LoadDateTimeFrom(string name, XmlReader reader)
		{
			// Fields are read back in the exact order SaveDateTimeTo writes them. C# evaluates the
			// constructor arguments left to right, so the nested LoadIntElement calls consume
			// year, month, day, hour, minute, second and millisecond in sequence.
			reader.ReadStartElement(name);
			DateTime result = new DateTime(
				LoadIntElement("year", reader), LoadIntElement("month", reader), LoadIntElement("day", reader),
				LoadIntElement("hour", reader), LoadIntElement("minute", reader), LoadIntElement("second", reader),
				LoadIntElement("millisecond", reader));
			reader.ReadEndElement();
			return result;
		}

		/// <summary>
		/// Saves a list of strings to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveStringsTo(string name, StringCollection strings, XmlWriter writer)
		{
			writer.WriteStartElement(name);
			// A null collection produces an element with no children, which LoadStringsFrom reads
			// back as null. An empty collection writes count 0 and loads as an empty, non-null
			// collection.
			if (strings != null)
			{
				SaveIntElement("count", strings.Count, writer);
				for (int i = 0; i < strings.Count; i++)
				{
					writer.WriteElementString("item", strings[i]);
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads a list of strings from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static StringCollection LoadStringsFrom(string name, XmlReader reader)
		{
			StringCollection result = null;
			// The empty-element check must happen before ReadStartElement. An empty element has no
			// end tag, so ReadEndElement would fail on it.
			if (!reader.IsEmptyElement)
			{
				reader.ReadStartElement(name);
				// The count comes first and fixes how many "item" elements are read. If the count
				// is larger than the number of items present, the reader fails on the next
				// element.
				int count = LoadIntElement("count", reader);
				result = new StringCollection();
				for (int i = 0; i < count; i++)
				{
					result.Add(reader.ReadElementString("item"));
				}
				reader.ReadEndElement();
			}
			else reader.ReadElementString(name);
			return result;
		}

		/// <summary>
		/// Saves a reminder to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveReminderTo(string name, Reminder reminder, XmlWriter writer, SerializationContext context)
		{
			writer.WriteStartElement(name);
			// When the reminder is null nothing is written inside the element, and the loader
			// returns null for it.
			if (reminder != null) reminder.SaveTo(writer, context);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads a reminder from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static Reminder LoadReminderFrom(string name, XmlReader reader, SerializationContext context)
		{
			Reminder result = null;
			if (!reader.IsEmptyElement)
			{
				reader.ReadStartElement(name);
				// A new Reminder is created only when the element has content. An empty element
				// yields null, not a default reminder.
				result = new Reminder();
				result.LoadFrom(reader, context);
				reader.ReadEndElement();
			}
			else reader.ReadElementString(name);
			return result;
		}

		/// <summary>
		/// Saves an integer to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		private static void SaveIntElement(string name, int intValue, XmlWriter writer)
		{
			writer.WriteStartElement(name);
			writer.WriteString(Convert.FromInt32(intValue));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads an integer from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		private static int LoadIntElement(string name, XmlReader reader)
		{
			int result = 0;
			reader.ReadStartElement(name);
			// The text must parse as an Int32, otherwise Convert throws.
			result = Convert.ToInt32(reader.ReadString());
			reader.ReadEndElement();
			return result;
		}

		/// <summary>
		/// Saves a pair of brushes to an XML encoded stream. The two brushes are stored in
		/// primary and secondary elements.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveCustomBrushesTo(string name, CustomBrushes customBrushes, XmlWriter writer, SerializationContext context)
		{
			writer.WriteStartElement(name);
			// The order here must match LoadCustomBrushesFrom, which reads primary and then
			// secondary without looking elements up by name.
			SaveBrushTo("primary", customBrushes.PrimaryBrush, writer, context);
			SaveBrushTo("secondary", customBrushes.SecondaryBrush, writer, context);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads a pair of brushes from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static CustomBrushes LoadCustomBrushesFrom(string name, XmlReader reader, SerializationContext context)
		{
			CustomBrushes result = new CustomBrushes();
			reader.ReadStartElement(name);
			result.PrimaryBrush = LoadBrushFrom("primary", reader, context);
			result.SecondaryBrush = LoadBrushFrom("secondary", reader, context);
			reader.ReadEndElement();
			return result;
		}

		/// <summary>
		/// Loads a pair of colors from an XML encoded stream. The colors will be converted
		/// to solid brushes.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static CustomBrushes LoadCustomColorsFrom(string name, XmlReader reader, SerializationContext context)
		{
			CustomBrushes result = new CustomBrushes();
			reader.ReadStartElement(name);
			// Each stored colour becomes a solid brush, so the result has the same shape as one
			// loaded by LoadCustomBrushesFrom.
			result.PrimaryBrush = new MindFusion.Drawing.SolidBrush(
				LoadColorFrom("primary", reader, context));
			result.SecondaryBrush = new MindFusion.Drawing.SolidBrush(
				LoadColorFrom("secondary", reader, context));
			reader.ReadEndElement();
			return result;
		}

		/// <summary>
		/// Saves a brush to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveBrushTo(string name, Brush brush, XmlWriter writer, SerializationContext context)
		{
			writer.WriteStartElement(name);
			if (brush != null)
			{
				// A null brush is written as an element with no "value" child, which LoadBrushFrom
				// turns back into null.
				writer.WriteElementString("value", GraphicObject.Serialize(brush));
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads a brush from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static Brush LoadBrushFrom(string name, XmlReader reader, SerializationContext context)
		{
			if (!reader.IsEmptyElement)
			{
				reader.ReadStartElement(name);
				// The "as" cast gives null if the deserialized object is not a Brush, so the
				// caller never receives an object of another type.
				Brush result = GraphicObject.Deserialize(reader.ReadElementString("value"))
					as Brush;
				reader.ReadEndElement();
				return result;
			}
			else
			{
				reader.ReadElementString();
				return null;
			}
		}

		/// <summary>
		/// Loads a color from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static Color LoadColorFrom(string name, XmlReader reader, SerializationContext context)
		{
			Color result = Color.Empty;

			// There is no empty-element branch here. The element must contain a "value" child
			// holding the colour as an ARGB integer.
			reader.ReadStartElement(name);
			result = Color.FromArgb(
				Convert.ToInt32(reader.ReadElementString("value")));
			reader.ReadEndElement();

			return result;
		}

		/// <summary>
		/// Saves a text style to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveStyleTo(string name, Style style, XmlWriter writer, SerializationContext context)
		{
			writer.WriteStartElement(name);
			// A null style leaves the element empty, and LoadStyleFrom returns null for that.
			if (style != null) writer.WriteElementString("value", style.Store());
			writer.WriteEndElement();
		}

		/// <summary>
		/// Loads a text style from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static Style LoadStyleFrom(string name, XmlReader reader, SerializationContext context)
		{
			if (!reader.IsEmptyElement)
			{
				reader.ReadStartElement(name);
				Style result = new Style(reader.ReadElementString("value"));
				reader.ReadEndElement();
				return result;
			}
			else
			{
				reader.ReadElementString(name);
				return null;
			}
		}

		/// <summary>
		/// Saves custom tag data to an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static void SaveTagTo(string name, object tag, XmlWriter writer, SerializationContext context)
		{
			// Only an empty element is written. The tag object itself is not stored.
			writer.WriteElementString(name, "");
		}

		/// <summary>
		/// Loads custom tag data from an XML encoded stream.
		/// </summary>
		[Obsolete("Use XmlSerializationContext.")]
		public static object LoadTagFrom(string name, XmlReader reader, SerializationContext context)
		{
			// Both the empty form and the "value" form are consumed so the reader stays in
			// position, but the result is always null.
			if (!reader.IsEmptyElement)
			{
				reader.ReadStartElement(name);
				reader.ReadElementString("value");
				reader.ReadEndElement();
			}
			else
			{
				reader.ReadElementString(name);
			}
			return null;
		}
		#endregion

		#region Graphics

		/// <summary>
		/// Performs an extended rectangle inflation, so that it doesn't
		/// get shrinked after it has been inflated.
		/// </summary>
		public static Rectangle InflateRectangle(
			Rectangle rect,
			int left, int top,
			int right, int bottom)
		{
			// Positive amounts push each edge outward and negative amounts pull it inward.
			int l = rect.Left - left;
			int t = rect.Top - top;
			int r = rect.Right + right;
			int b = rect.Bottom + bottom;

			// If deflation makes the edges cross, both collapse to their midpoint instead of
			// producing a negative size. For example, Left 10 and Right 20 deflated by 8 on each
			// side give l=18 and r=12, which both become 15 for a width of 0.
			if (l > r) l = r = (l + r) / 2;
			if (t > b) t = b = (t + b) / 2;
			
			return Rectangle.FromLTRB(l, t, r, b);
		}

		/// <summary>
		/// Performs extended rectangle inflation, where deflation is limited
		/// so that no edge moves past the center of the original rectangle.
		/// </summary>
		public static Rectangle InflateRectangleMaxHalf(
			Rectangle rect, int left, int top, int right, int bottom)
		{
			int l = rect.Left - left;
			int t = rect.Top - top;
			int r = rect.Right + right;
			int b = rect.Bottom + bottom;

			// horizontal inflation has limit equal to the center
			int cx = (rect.Left + rect.Right) / 2;
			if (l > cx) l = cx;
			if (r < cx) r = cx;

			// vertical inflation shouldn't exceed the center
			int cy = (rect.Top + rect.Bottom) / 2;
			if (t > cy) t = cy;
			if (b < cy) b = cy;

			return Rectangle.FromLTRB(l, t, r, b);
		}
		#endregion

		#region Utilities

		/// <summary>
		/// Advances the specified time in fixed intervals defined by the time unit.
		/// </summary>
		/// <remarks>
		/// Months and years are different in that they have variable lengths. In such cases
		/// the returned value attempts to preserve the number of the day. If this is not possible
		/// then it will be as close as possible to the unit being advanced.
		/// </remarks>
		/// <param name="time">The time to advance.</param>
		/// <param name="steps">The amount to change.</param>
		/// <param name="unit">The interval.</param>
		/// <returns>The advanced time.</returns>
		public static DateTime Advance(DateTime time, int steps, Compact.TimeUnit unit)
		{
			// Second through Week add a fixed TimeSpan, so the time of day is kept. A negative
			// step count moves backwards.
			switch (unit)
			{
				case Compact.TimeUnit.Second:
					return time + TimeSpan.FromSeconds(steps);
				case Compact.TimeUnit.Minute:
					return time + TimeSpan.FromMinutes(steps);
				case Compact.TimeUnit.Hour:
					return time + TimeSpan.FromHours(steps);
				case Compact.TimeUnit.Day:
					return time + TimeSpans.FromDays(steps);
				case Compact.TimeUnit.Week:
					return time + TimeSpans.FromDays(steps * 7);
				case Compact.TimeUnit.Month:
					{
						int currentYear = time.Year;
						int currentMonth = time.Month;
						DateTime newDate = time;
						// Each forward step adds the length of the month the date is currently in.
						// For example, Jan 15 plus 31 days gives Feb 15.
						if (steps > 0)
						{
							// advancing
							for (int i = 0; i < steps; ++i)
							{
								newDate += TimeSpans.FromDays(DateTime.DaysInMonth(currentYear, currentMonth));

								++currentMonth;
								if (currentMonth > 12)
								{
									currentMonth = 1;
									++currentYear;
								}
							}
						}
						else
						{
							// advancing in reverse
							for (int i = steps; i < 0; ++i)
							{
								--currentMonth;

								if (currentMonth < 1)
								{
									currentMonth = 12;
									--currentYear;
								}

								newDate -= TimeSpan.FromDays(DateTime.DaysInMonth(currentYear, currentMonth));
							}
						}
						// A day that the target month lacks ran into the next month; it becomes the
						// target month's last day, so Mar 31 less one month gives Feb 28.
						if (newDate.Month != currentMonth)
							newDate = new DateTime(currentYear, currentMonth,
								DateTime.DaysInMonth(currentYear, currentMonth)) + time.TimeOfDay;
						return newDate;
					}
				case Compact.TimeUnit.Year:
					{
						int newYear = time.Year + steps;
						// The day is clamped to the target month's length, so Feb 29 plus one year
						// becomes Feb 28; the time of day is kept.
						return new DateTime(newYear, time.Month,
							Math.Min(time.Day, DateTime.DaysInMonth(newYear, time.Month))) + time.TimeOfDay;
					}
			}
			// Any unit not handled above leaves the time unchanged.
			return time;
		}

		/// <summary>
		/// Throws an standard argument out of range exception.
		/// </summary>
		/// <param name="paramName">The name of the parameter that caused the exception.</param>
		/// <param name="message">The error message.</param>
		public static void RaiseArgumentOutOfRangeException(string paramName, string message)
		{
			throw new ArgumentOutOfRangeException(paramName, message);
		}

		/// <summary>
		/// Returns the first child node with the specified name.
		/// </summary>
		/// <param name="parent">The parent node.</param>
		/// <param name="name">The name of the child node to find.</param>
		/// <returns>An element instead of a node.</returns>
		public static XmlElement SelectSingleNode(XmlNode parent, string name)
		{
			// Returns null both when no node matches and when the match is not an element.
			return parent.SelectSingleNode(name) as XmlElement;
		}

		/// <summary>
		/// Returns every child node with the specified name.
		/// </summary>
		/// <param name="parent">The parent node.</param>
		/// <param name="name">The name of the child nodes to find.</param>
		/// <returns>The list of nodes.</returns>
		public static ArrayList SelectNodes(XmlNode parent, string name)
		{
			XmlNodeList nodes = parent.SelectNodes(name);
			ArrayList result = new ArrayList();
			// Copies the matches into an ArrayList. With no matches the list is empty, never null.
			foreach (XmlNode node in nodes)
			{
				result.Add(node);
			}
			return result;
		}
		#endregion
	}
}
