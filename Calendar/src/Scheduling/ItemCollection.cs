using System;
using System.Collections;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// A list of schedule items. A schedule's own collection reports every change (of the list
	/// and of the items in it); a temporary collection, such as a query result, reports none.
	/// </summary>
	public class ItemCollection : CollectionBase
	{
		/// <summary>
		/// Initializes a new collection that reports its changes.
		/// </summary>
		public ItemCollection() : this(false)
		{
		}

		/// <summary>
		/// Initializes a new collection; a temporary one reports no changes and does not
		/// become the owner of its items.
		/// </summary>
		public ItemCollection(bool temporary)
		{
			this.temporary = temporary;
		}

		public void Add(Item item)
		{
			List.Add(item);
		}

		public void Remove(Item item)
		{
			List.Remove(item);
		}

		public bool Contains(Item item)
		{
			return List.Contains(item);
		}

		public int IndexOf(Item item)
		{
			return List.IndexOf(item);
		}

		public Item this[int index]
		{
			get { return (Item)List[index]; }
		}

		protected override void OnValidate(object value)
		{
			if (!(value is Item))
				throw new ArgumentException("Only items can be added.", "value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			if (!temporary)
				((Item)value).collection = this;
			OnItemChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Release((Item)value);
			OnItemChanged();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			Release((Item)oldValue);
			if (!temporary)
				((Item)newValue).collection = this;
			OnItemChanged();
		}

		protected override void OnClear()
		{
			foreach (Item item in InnerList)
			{
				if (item.collection == this)
					item.collection = null;
			}
		}

		protected override void OnClearComplete()
		{
			OnItemChanged();
		}

		// An item added twice stays owned while one entry remains.
		private void Release(Item item)
		{
			if (item.collection == this && !List.Contains(item))
				item.collection = null;
		}

		/// <summary>
		/// Raises Changed, unless the collection is temporary.
		/// </summary>
		internal void OnItemChanged()
		{
			if (!temporary && Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised when the list or one of its items changes.
		/// </summary>
		internal event EventHandler Changed;

		private bool temporary;
	}
}
