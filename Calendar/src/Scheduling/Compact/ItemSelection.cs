namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The ItemSelection type holds information about a group of selected items.
	/// </summary>
	public sealed class ItemSelection
	{
		private System.Collections.ArrayList items = new System.Collections.ArrayList();

		/// <summary>
		/// Returns an array that contains all selected items.
		/// </summary>
		public Item[] Items
		{
			get
			{
				return (Item[])items.ToArray(typeof(Item));
			}
		}

		/// <summary>
		/// Returns the number of selected items.
		/// </summary>
		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		/// <summary>
		/// Adds an item to the item selection.
		/// </summary>
		public void Add(Item item)
		{
			if (item != null && !items.Contains(item))
				items.Add(item);
		}

		/// <summary>
		/// Removes an item from the selection.
		/// </summary>
		public void Remove(Item item)
		{
			items.Remove(item);
		}

		/// <summary>
		/// Clears the selection.
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// Tells whether the item is selected.
		/// </summary>
		internal bool Contains(Item item)
		{
			return items.Contains(item);
		}
	}
}
