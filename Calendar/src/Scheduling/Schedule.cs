using System;
using System.Collections;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// A set of schedule items with the contacts, resources, locations and tasks they refer to;
	/// saved to and loaded from XML files.
	/// </summary>
	public class Schedule
	{
		static Schedule()
		{
			RegisterItemClass(typeof(Appointment), "appointment", 1);
		}

		/// <summary>
		/// Initializes a new, empty schedule.
		/// </summary>
		public Schedule()
		{
			items.Changed += new EventHandler(OnItemsChanged);
		}

		/// <summary>
		/// The schedule items.
		/// </summary>
		public ItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The contacts of the schedule.
		/// </summary>
		public ContactCollection Contacts
		{
			get { return contacts; }
		}

		/// <summary>
		/// The resources of the schedule.
		/// </summary>
		public ResourceCollection Resources
		{
			get { return resources; }
		}

		/// <summary>
		/// The locations of the schedule.
		/// </summary>
		public Compact.LocationCollection Locations
		{
			get { return locations; }
		}

		/// <summary>
		/// The tasks of the schedule.
		/// </summary>
		public Compact.TaskCollection Tasks
		{
			get { return tasks; }
		}

		/// <summary>
		/// Registers a class of items: its items are saved under the element name given, with
		/// the version as an attribute, and such elements are loaded as items of that class.
		/// The class needs a public parameterless constructor. Appointment is registered as
		/// "appointment". A class that is not registered is saved under the name of its
		/// nearest registered base class.
		/// </summary>
		public static void RegisterItemClass(Type type, string elementName, int version)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			if (!typeof(Item).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
				throw new ArgumentException("The type must be a non-abstract Item class with a public parameterless constructor.", "type");
			XmlConvert.VerifyName(elementName);

			lock (classNames)
			{
				Type previous = (Type)classTypes[elementName];
				if (previous != null)
					classNames.Remove(previous);
				string previousName = (string)classNames[type];
				if (previousName != null)
					classTypes.Remove(previousName);
				classNames[type] = elementName;
				classVersions[type] = version;
				classTypes[elementName] = type;
			}
		}

		/// <summary>
		/// Saves the schedule to an XML file.
		/// </summary>
		public void SaveTo(string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement element = document.CreateElement("schedule");
			document.AppendChild(element);
			SaveTo(element);
			document.Save(fileName);
		}

		/// <summary>
		/// Replaces the contents of the schedule with those of an XML file written by SaveTo.
		/// Contacts, resources, locations and tasks whose id the schedule already has keep their
		/// identity (their fields are loaded into them). Elements of unregistered item classes
		/// are skipped.
		/// </summary>
		public void LoadFrom(string fileName)
		{
			XmlDocument document = new XmlDocument();
			// Keeps values made only of white space; indentation between elements is skipped.
			document.PreserveWhitespace = true;
			document.Load(fileName);
			LoadFrom(document.DocumentElement);
		}

		/// <summary>
		/// Writes the schedule into an element: the sections contacts, resources, locations and
		/// tasks (the schedule's own plus any other that an item refers to), then items.
		/// </summary>
		internal void SaveTo(XmlElement element)
		{
			XmlSerializationContext context = new XmlSerializationContext(this);
			element.SetAttribute("version", Convert.FromInt32(FormatVersion));
			XmlElement[] sections = new XmlElement[SectionNames.Length];
			for (int i = 0; i < sections.Length; i++)
				sections[i] = context.AddElement(SectionNames[i], element);

			XmlElement itemList = context.AddElement("items", element);
			foreach (Item item in items)
			{
				Type type = item.GetType();
				string name;
				int version;
				lock (classNames)
				{
					while (!classNames.ContainsKey(type))
						type = type.BaseType;
					name = (string)classNames[type];
					version = (int)classVersions[type];
				}
				XmlElement child = context.AddElement(name, itemList);
				child.SetAttribute("version", Convert.FromInt32(version));
				item.SaveTo(child, context);
			}

			IList[] lists = new IList[] { contacts, resources, locations, tasks };
			ArrayList[] written = new ArrayList[lists.Length];
			for (int i = 0; i < lists.Length; i++)
				written[i] = new ArrayList(lists[i]);
			foreach (Resource reference in context.Written)
			{
				int section = SectionOf(reference);
				if (!written[section].Contains(reference))
					written[section].Add(reference);
			}
			for (int i = 0; i < lists.Length; i++)
			{
				foreach (Resource reference in written[i])
					reference.SaveTo(context.AddElement(ReferenceNames[i], sections[i]), context);
			}
		}

		/// <summary>
		/// Loads the schedule from an element written by SaveTo(XmlElement). Everything is read
		/// before the schedule is changed, so a failing load leaves the items as they were.
		/// </summary>
		internal void LoadFrom(XmlElement element)
		{
			if (element == null || element.Name != "schedule")
				throw new FormatException("The XML is not a saved schedule.");

			XmlSerializationContext context = new XmlSerializationContext(this);
			Type[] types = new Type[] { typeof(Contact), typeof(Resource), typeof(Location), typeof(Task) };
			ArrayList[] loaded = new ArrayList[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				loaded[i] = new ArrayList();
				XmlElement section = context.GetElement(SectionNames[i], element);
				if (section == null)
					continue;
				foreach (XmlNode node in section.ChildNodes)
				{
					XmlElement child = node as XmlElement;
					if (child == null)
						continue;
					Resource reference = context.Resolve(types[i], child.GetAttribute("id"));
					reference.LoadFrom(child, context);
					loaded[i].Add(reference);
				}
			}

			ArrayList loadedItems = new ArrayList();
			XmlElement itemList = context.GetElement("items", element);
			if (itemList != null)
			{
				foreach (XmlNode node in itemList.ChildNodes)
				{
					XmlElement child = node as XmlElement;
					Type type = child != null ? (Type)classTypes[child.Name] : null;
					if (type == null)
						continue;
					Item item = (Item)Activator.CreateInstance(type);
					item.LoadFrom(child, context);
					loadedItems.Add(item);
				}
			}

			loading = true;
			try
			{
				IList[] lists = new IList[] { contacts, resources, locations, tasks };
				for (int i = 0; i < lists.Length; i++)
				{
					lists[i].Clear();
					foreach (Resource reference in loaded[i])
						lists[i].Add(reference);
				}
				items.Clear();
				foreach (Item item in loadedItems)
					items.Add(item);
			}
			finally
			{
				loading = false;
			}
			OnChanged();
		}

		/// <summary>
		/// Raised when the items, or an item, change, and after a load.
		/// </summary>
		internal event EventHandler Changed;

		private void OnItemsChanged(object sender, EventArgs e)
		{
			if (!loading)
				OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		private static int SectionOf(Resource reference)
		{
			if (reference is Contact)
				return 0;
			if (reference is Location)
				return 2;
			if (reference is Task)
				return 3;
			return 1;
		}

		private const int FormatVersion = 1;
		private static readonly string[] SectionNames = new string[] { "contacts", "resources", "locations", "tasks" };
		private static readonly string[] ReferenceNames = new string[] { "contact", "resource", "location", "task" };

		// The registered item classes: element name and version by type, type by element name.
		private static Hashtable classNames = new Hashtable();
		private static Hashtable classVersions = new Hashtable();
		private static Hashtable classTypes = new Hashtable();

		private ItemCollection items = new ItemCollection();
		private ContactCollection contacts = new ContactCollection();
		private ResourceCollection resources = new ResourceCollection();
		private Compact.LocationCollection locations = new Compact.LocationCollection();
		private Compact.TaskCollection tasks = new Compact.TaskCollection();
		private bool loading;
	}
}
