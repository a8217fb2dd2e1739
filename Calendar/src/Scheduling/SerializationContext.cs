using System;
using System.Collections;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// State shared while a schedule or its items are saved or loaded: the schedule whose
	/// contacts, resources, locations and tasks the items refer to by id.
	/// </summary>
	public class SerializationContext
	{
		/// <summary>
		/// Initializes a context for items of the specified schedule (null for items without
		/// one: references are then resolved only among those met while loading).
		/// </summary>
		public SerializationContext(Schedule schedule)
		{
			this.schedule = schedule;
		}

		/// <summary>
		/// A context that shares the schedule and the references of another.
		/// </summary>
		internal SerializationContext(SerializationContext other)
		{
			schedule = other.schedule;
			references = other.References;
			written = other.written;
		}

		/// <summary>
		/// The schedule being saved or loaded, or null.
		/// </summary>
		public Schedule Schedule
		{
			get { return schedule; }
		}

		/// <summary>
		/// Makes <paramref name="reference"/> the object that its id means while loading.
		/// </summary>
		internal void Register(Resource reference)
		{
			References[Key(reference.GetType(), reference.Id)] = reference;
		}

		/// <summary>
		/// The object of the given type (Contact, Resource, Location or Task) with the given id:
		/// one of the schedule's, one registered while loading, or else a new one with that id.
		/// </summary>
		internal Resource Resolve(Type type, string id)
		{
			Resource result = (Resource)References[Key(type, id)];
			if (result == null)
			{
				result = (Resource)Activator.CreateInstance(type);
				result.Id = id;
				Register(result);
			}
			return result;
		}

		/// <summary>
		/// The references an item refers to while saving, in the order first met.
		/// </summary>
		internal ArrayList Written
		{
			get { return written; }
		}

		private static string Key(Type type, string id)
		{
			// Contacts, locations and tasks are resources too; each kind keeps its own ids.
			Type kind = typeof(Contact).IsAssignableFrom(type) ? typeof(Contact) :
				typeof(Location).IsAssignableFrom(type) ? typeof(Location) :
				typeof(Task).IsAssignableFrom(type) ? typeof(Task) : typeof(Resource);
			return kind.Name + "\n" + id;
		}

		private Hashtable References
		{
			get
			{
				if (references == null)
				{
					references = new Hashtable();
					if (schedule != null)
					{
						foreach (Resource reference in schedule.Contacts) Register(reference);
						foreach (Resource reference in schedule.Resources) Register(reference);
						foreach (Resource reference in schedule.Locations) Register(reference);
						foreach (Resource reference in schedule.Tasks) Register(reference);
					}
				}
				return references;
			}
		}

		private Schedule schedule;
		private Hashtable references;
		private ArrayList written = new ArrayList();
	}

	/// <summary>
	/// The context of saving and loading items to and from XML elements: writes and reads
	/// values as child elements.
	/// </summary>
	public class XmlSerializationContext : SerializationContext
	{
		/// <summary>
		/// Initializes a context for items of the specified schedule, or null.
		/// </summary>
		public XmlSerializationContext(Schedule schedule) : base(schedule)
		{
		}

		private XmlSerializationContext(SerializationContext other) : base(other)
		{
		}

		/// <summary>
		/// The context itself, or an XML context sharing its state.
		/// </summary>
		internal static XmlSerializationContext From(SerializationContext context)
		{
			XmlSerializationContext result = context as XmlSerializationContext;
			return result != null ? result : new XmlSerializationContext(context);
		}

		/// <summary>
		/// Writes a string as child element <paramref name="name"/> of
		/// <paramref name="element"/>; a null string writes nothing.
		/// </summary>
		public void WriteString(string value, string name, XmlElement element)
		{
			if (value == null)
				return;
			XmlElement child = AddElement(name, element);
			// An empty string is an empty element, which an indenting writer leaves empty.
			if (value.Length > 0)
				child.InnerText = value;
		}

		/// <summary>
		/// Reads the text of child element <paramref name="name"/>; null when there is none.
		/// </summary>
		public string ReadString(string name, XmlElement element)
		{
			XmlElement child = GetElement(name, element);
			return child != null ? child.InnerText : null;
		}

		#region Typed values
		internal XmlElement AddElement(string name, XmlElement element)
		{
			return (XmlElement)element.AppendChild(element.OwnerDocument.CreateElement(name));
		}

		/// <summary>
		/// The first child element of that name, or null.
		/// </summary>
		internal XmlElement GetElement(string name, XmlElement element)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element && node.Name == name)
					return (XmlElement)node;
			}
			return null;
		}

		internal void WriteInt(int value, string name, XmlElement element)
		{
			WriteString(Convert.FromInt32(value), name, element);
		}

		internal int ReadInt(string name, XmlElement element, int defaultValue)
		{
			string text = ReadString(name, element);
			return text != null ? Convert.ToInt32(text) : defaultValue;
		}

		internal void WriteBool(bool value, string name, XmlElement element)
		{
			WriteString(Convert.FromBoolean(value), name, element);
		}

		internal bool ReadBool(string name, XmlElement element, bool defaultValue)
		{
			string text = ReadString(name, element);
			return text != null ? Convert.ToBoolean(text) : defaultValue;
		}

		internal void WriteDateTime(DateTime value, string name, XmlElement element)
		{
			WriteString(Convert.FromDateTime(value), name, element);
		}

		internal DateTime ReadDateTime(string name, XmlElement element, DateTime defaultValue)
		{
			string text = ReadString(name, element);
			return text != null ? Convert.ToDateTime(text) : defaultValue;
		}

		/// <summary>
		/// Writes a style's local values; a null style or one with none writes nothing.
		/// </summary>
		internal void WriteStyle(Style style, string name, XmlElement element)
		{
			if (style != null && style.ShouldSerialize())
				WriteString(style.Store(), name, element);
		}

		/// <summary>
		/// The style written under that name, or null.
		/// </summary>
		internal Style ReadStyle(string name, XmlElement element)
		{
			string text = ReadString(name, element);
			return text != null ? new Style(text) : null;
		}

		/// <summary>
		/// Writes a reference as an empty element with an id attribute; null writes nothing.
		/// </summary>
		internal void WriteReference(Resource reference, string name, XmlElement element)
		{
			if (reference == null)
				return;
			AddElement(name, element).SetAttribute("id", reference.Id);
			if (!Written.Contains(reference))
				Written.Add(reference);
		}

		internal Resource ReadReference(Type type, string name, XmlElement element)
		{
			XmlElement child = GetElement(name, element);
			return child != null ? Resolve(type, child.GetAttribute("id")) : null;
		}

		/// <summary>
		/// Writes a list of references as element <paramref name="name"/> holding one
		/// <paramref name="itemName"/> element per reference; an empty list writes nothing.
		/// </summary>
		internal void WriteReferences(IList references, string name, string itemName, XmlElement element)
		{
			if (references.Count == 0)
				return;
			XmlElement list = AddElement(name, element);
			foreach (Resource reference in references)
				WriteReference(reference, itemName, list);
		}

		/// <summary>
		/// Replaces the contents of a list with the references written under that name.
		/// </summary>
		internal void ReadReferences(IList references, Type type, string name, XmlElement element)
		{
			references.Clear();
			XmlElement list = GetElement(name, element);
			if (list == null)
				return;
			foreach (XmlNode node in list.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Element)
					references.Add(Resolve(type, ((XmlElement)node).GetAttribute("id")));
			}
		}
		#endregion
	}
}
