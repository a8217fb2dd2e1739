using System;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// A resource that schedule items use; also the base of the other references by which a
	/// calendar groups items (contacts, locations and tasks). Items refer to it by identity;
	/// saved schedules refer to it by Id.
	/// </summary>
	public class Resource
	{
		/// <summary>
		/// Initializes a new instance with a new unique id.
		/// </summary>
		public Resource()
		{
			id = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// The id by which saved items refer to this object.
		/// </summary>
		public string Id
		{
			get { return id; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				id = value;
			}
		}

		/// <summary>
		/// The display name.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value != null ? value : ""; }
		}

		/// <summary>
		/// Writes the id as an attribute and the other fields as child elements.
		/// </summary>
		internal virtual void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			element.SetAttribute("id", id);
			context.WriteString(name, "name", element);
		}

		internal virtual void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			Id = element.GetAttribute("id");
			Name = context.ReadString("name", element);
		}

		private string id;
		private string name = "";
	}

	/// <summary>
	/// A person that schedule items are associated with.
	/// </summary>
	public class Contact : Resource
	{
		/// <summary>
		/// Initializes a new instance with a new unique id.
		/// </summary>
		public Contact()
		{
		}

		public string FirstName
		{
			get { return firstName; }
			set { firstName = value != null ? value : ""; }
		}

		public string MiddleName
		{
			get { return middleName; }
			set { middleName = value != null ? value : ""; }
		}

		public string LastName
		{
			get { return lastName; }
			set { lastName = value != null ? value : ""; }
		}

		internal override void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			base.SaveTo(element, context);
			context.WriteString(firstName, "firstName", element);
			context.WriteString(middleName, "middleName", element);
			context.WriteString(lastName, "lastName", element);
		}

		internal override void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			base.LoadFrom(element, context);
			FirstName = context.ReadString("firstName", element);
			MiddleName = context.ReadString("middleName", element);
			LastName = context.ReadString("lastName", element);
		}

		private string firstName = "";
		private string middleName = "";
		private string lastName = "";
	}

	/// <summary>
	/// A place where schedule items happen.
	/// </summary>
	public class Location : Resource
	{
	}

	/// <summary>
	/// A task that schedule items belong to.
	/// </summary>
	public class Task : Resource
	{
	}
}
