namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The ItemSelection type holds information about a group of selected items.
	/// </summary>
	public sealed class ItemSelection
	{
		/// <summary>
		/// Returns an array that contains all selected items.
		/// </summary>
		public Item[] Items
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the number of selected items.
		/// </summary>
		public int Count
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Adds an item to the item selection.
		/// </summary>
		public void Add(Item item)
		{
		}

		/// <summary>
		/// Removes an item from the selection.
		/// </summary>
		public void Remove(Item item)
		{
		}

		/// <summary>
		/// Clears the selection.
		/// </summary>
		public void Clear()
		{
		}
	}
}
