using System;
using System.Collections;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// A list of contacts: the contacts of a schedule, of a calendar or of an item.
	/// </summary>
	public class ContactCollection : CollectionBase
	{
		public ContactCollection()
		{
		}

		/// <summary>
		/// A new collection holding the same contacts as another.
		/// </summary>
		internal ContactCollection(ContactCollection source)
		{
			InnerList.AddRange(source);
		}

		public void Add(Contact contact) { List.Add(contact); }
		public void Remove(Contact contact) { List.Remove(contact); }
		public bool Contains(Contact contact) { return List.Contains(contact); }
		public int IndexOf(Contact contact) { return List.IndexOf(contact); }

		public Contact this[int index]
		{
			get { return (Contact)List[index]; }
		}

		protected override void OnValidate(object value)
		{
			if (!(value is Contact))
				throw new ArgumentException("Only contacts can be added.", "value");
		}
	}

	/// <summary>
	/// A list of resources: the resources of a schedule, of a calendar or of an item.
	/// </summary>
	public class ResourceCollection : CollectionBase
	{
		public ResourceCollection()
		{
		}

		/// <summary>
		/// A new collection holding the same resources as another.
		/// </summary>
		internal ResourceCollection(ResourceCollection source)
		{
			InnerList.AddRange(source);
		}

		public void Add(Resource resource) { List.Add(resource); }
		public void Remove(Resource resource) { List.Remove(resource); }
		public bool Contains(Resource resource) { return List.Contains(resource); }
		public int IndexOf(Resource resource) { return List.IndexOf(resource); }

		public Resource this[int index]
		{
			get { return (Resource)List[index]; }
		}

		protected override void OnValidate(object value)
		{
			if (!(value is Resource))
				throw new ArgumentException("Only resources can be added.", "value");
		}
	}
}
