using System.Windows.Forms;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Represents an occurence of a recurring schedule item that is kept apart from its
	/// pattern: deleted, or modified.
	/// </summary>
	public class RecurrenceException
	{
		internal RecurrenceException(Item item, bool deleted)
		{
			this.item = item;
			this.deleted = deleted;
		}

		/// <summary>
		/// The schedule item instance that is the actual occurence.
		/// Its contacts and resources are its own copies, separate from the master's
		/// collections.
		/// </summary>
		public Item Item
		{
			get { return item; }
		}

		/// <summary>
		/// Shows whether the occurence is deleted. 
		/// Deleted occurences are not visible to the user.
		/// </summary>
		public bool IsDeleted
		{
			get { return deleted; }
		}

		private Item item;
		private bool deleted;
	}
}
