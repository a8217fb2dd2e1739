// Writing and reading the view settings of a calendar as XML: Calendar.SaveTo/LoadFrom (a file)
// and SaveViewSettings/LoadViewSettings (an element of an XmlDocument).

namespace MindFusion.Scheduling.Compact
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.Reflection;
	using System.Xml;
	using MindFusion.Drawing;

	public partial class Calendar
	{
		private const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// The calendar's own values and settings objects that are written. Theme comes first:
		/// applying it copies values that the ones read after it then override.
		/// </summary>
		private static readonly string[] ViewSettingsNames =
		{
			"Theme", "CurrentView", "Date", "EndDate", "GroupType", "ContactNameFormat", "FirstWeekendDay",
			"CustomDraw", "ButtonSize", "ButtonOffset", "AllowInplaceEdit", "AllowInplaceCreate",
			"DelayInplaceEdit", "AllowAutoScroll", "EnableDragCreate", "StartEditAfterModify",
			"DragItemsOnDisabledAreas", "ItemModificationStyle", "MinItemLength", "EnsureVisibleSelection",
			"ColorKey", "HScrollerVisible", "VScrollerVisible", "HScrollerSmallChange", "VScrollerSmallChange",
			"MonthSettings", "MonthRangeSettings", "WeekRangeSettings", "ListViewSettings", "TimetableSettings",
			"ResourceViewSettings", "ItemSettings", "Selection", "DayStyles", "MonthStyles", "DayOfWeekStyles",
		};

		private void SaveToCore(string filename)
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			SaveViewSettingsCore(document, null);
			document.Save(filename);
		}

		private void LoadFromCore(string filename)
		{
			XmlDocument document = new XmlDocument();
			// Keeps string values made only of white space.
			document.PreserveWhitespace = true;
			document.Load(filename);
			LoadViewSettingsCore(document, null);
		}

		/// <summary>
		/// Replaces the content of the element named by path with the view settings: one child
		/// element per value, named after its property; settings objects, styles and the date
		/// style collections as elements holding their own values.
		/// </summary>
		private void SaveViewSettingsCore(XmlDocument xml, string path)
		{
			XmlElement holder = SettingsElement(xml, path, true);
			holder.RemoveAll();
			holder.SetAttribute("version", "1");
			WriteValues(holder, this, ViewSettingsNames);
		}

		private void LoadViewSettingsCore(XmlDocument xml, string path)
		{
			XmlElement holder = SettingsElement(xml, path, false);
			BeginInit();
			try
			{
				ReadValues(holder, this, ViewSettingsNames);
			}
			finally
			{
				EndInit();
			}
		}

		/// <summary>
		/// The element that holds the settings. path (indent of SaveViewSettings) lists element names, separated
		/// by '/', from the document element down (e.g. "form/calendar1"); null or empty means
		/// "calendar". With create, missing elements are added (the document element too, when
		/// the document has none).
		/// </summary>
		private static XmlElement SettingsElement(XmlDocument xml, string path, bool create)
		{
			if (xml == null)
				throw new ArgumentNullException("xml");
			string[] names = (string.IsNullOrEmpty(path) ? "calendar" : path).Split('/');
			XmlElement element = xml.DocumentElement;
			if (element == null && create)
				element = (XmlElement)xml.AppendChild(xml.CreateElement(names[0]));
			if (element != null && element.Name != names[0])
				element = null;
			for (int i = 1; element != null && i < names.Length; i++)
			{
				XmlElement child = element[names[i]];
				element = child != null || !create ? child : (XmlElement)element.AppendChild(xml.CreateElement(names[i]));
			}
			if (element == null)
				throw new ArgumentException("The document has no element " + string.Join("/", names) + ".", "indent");
			return element;
		}

		private static bool IsSimple(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) ||
				type == typeof(TimeSpan) || type == typeof(Color) || type == typeof(Font) ||
				typeof(GraphicObject).IsAssignableFrom(type);
		}

		/// <summary>
		/// The properties written of an object: the named ones of the calendar, or the public
		/// read/write values, styles, nested settings and collections of a settings object.
		/// </summary>
		private static ArrayList PropertiesOf(object obj, string[] names)
		{
			ArrayList result = new ArrayList();
			PropertyInfo[] properties = names == null ? obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance) :
				Array.ConvertAll(names, delegate(string name) { return typeof(Calendar).GetProperty(name); });
			foreach (PropertyInfo p in properties)
			{
				Type type = p.PropertyType;
				if (p.GetGetMethod() != null && p.GetIndexParameters().Length == 0 &&
					(IsSimple(type) && p.GetSetMethod() != null || type == typeof(Style) || type == typeof(ItemSettings) ||
					type == typeof(Selection) || type == typeof(TimelineSettings) || typeof(ViewSettings).IsAssignableFrom(type) ||
					typeof(CollectionBase).IsAssignableFrom(type)))
					result.Add(p);
			}
			return result;
		}

		/// <summary>
		/// A property with a ShouldSerialize method (MonthSettings, Selection) is written only
		/// when it is set locally; when it is missing on reading, its Reset method unsets it.
		/// </summary>
		private static MethodInfo Method(object obj, string prefix, PropertyInfo property)
		{
			return obj.GetType().GetMethod(prefix + property.Name, AnyInstance, null, Type.EmptyTypes, null);
		}

		private static void WriteValues(XmlElement parent, object obj, string[] names)
		{
			foreach (PropertyInfo property in PropertiesOf(obj, names))
			{
				MethodInfo should = Method(obj, "ShouldSerialize", property);
				if (should == null || (bool)should.Invoke(obj, null))
					WriteValue((XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(property.Name)), property.GetValue(obj, null));
			}
		}

		private static void WriteValue(XmlElement element, object value)
		{
			if (value == null)
				element.SetAttribute("null", "true");
			else if (value is Style)
				element.InnerXml = ((Style)value).Store();
			else if (IsSimple(value.GetType()))
			{
				// Empty text stays an empty element, which an indenting writer leaves empty.
				string text = MindFusion.Convert.FromValue(value);
				if (text.Length > 0)
					element.InnerText = text;
			}
			else if (value is IList)
			{
				foreach (object item in (IList)value)
					WriteValue((XmlElement)element.AppendChild(element.OwnerDocument.CreateElement(item.GetType().Name)), item);
			}
			else
				WriteValues(element, value, null);
		}

		private static void ReadValues(XmlElement parent, object obj, string[] names)
		{
			foreach (PropertyInfo property in PropertiesOf(obj, names))
			{
				XmlElement element = parent[property.Name];
				object current = property.GetValue(obj, null);
				if (element == null)
				{
					if (Method(obj, "ShouldSerialize", property) != null && Method(obj, "Reset", property) != null)
						Method(obj, "Reset", property).Invoke(obj, null);
				}
				else if (element.HasAttribute("null"))
					property.SetValue(obj, null, null);
				else if (current is Style)
				{
					((Style)current).Reset();
					((Style)current).Restore(element.InnerXml.Trim());
				}
				else if (IsSimple(property.PropertyType))
					property.SetValue(obj, MindFusion.Convert.ToValue(property.PropertyType, element.InnerText), null);
				else if (current is IList)
					ReadList(element, (IList)current);
				else if (current != null)
					ReadValues(element, current, null);
			}
		}

		/// <summary>
		/// Replaces the items of a collection (dates or date styles) with those of an element.
		/// </summary>
		private static void ReadList(XmlElement element, IList list)
		{
			Type type = list.GetType().GetProperty("Item", new Type[] { typeof(int) }).PropertyType;
			list.Clear();
			foreach (XmlNode node in element.ChildNodes)
			{
				if (!(node is XmlElement))
					continue;
				object item = IsSimple(type) ? MindFusion.Convert.ToValue(type, node.InnerText) : Activator.CreateInstance(type);
				if (!IsSimple(type))
					ReadValues((XmlElement)node, item, null);
				list.Add(item);
			}
		}

	}

	/// <summary>
	/// The selection options that are unset fall back to the theme; these methods let the
	/// settings XML leave them unset.
	/// </summary>
	public sealed partial class Selection
	{
		private bool ShouldSerializeAllowMultiple() { return allowMultiple != State.Unspecified; }
		private bool ShouldSerializeContinuous() { return continuous != State.Unspecified; }
		private bool ShouldSerializeEnabled() { return enabled != State.Unspecified; }
		private bool ShouldSerializeStyle() { return selectionStyle != SelectionStyle.Unspecified; }
		private void ResetAllowMultiple() { AllowMultiple = State.Unspecified; }
		private void ResetContinuous() { Continuous = State.Unspecified; }
		private void ResetEnabled() { Enabled = State.Unspecified; }
		private void ResetStyle() { Style = SelectionStyle.Unspecified; }
	}
}
