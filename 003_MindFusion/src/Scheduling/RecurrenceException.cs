using System.Windows.Forms;

using MindFusion.Collections;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// Represents an unmodified occurence of a recurring schedule item.
	/// </summary>
	public class RecurrenceException
	{
		/// <summary>
		/// The schedule item instance that is the actual occurence.
		/// Resources of the item are stored in a separate ResourceCollection.
		/// Do not use the schedule item resource collection.
		/// </summary>
		public Item Item
		{
			get { return null; }
		}

		/// <summary>
		/// Shows whether the occurence is deleted. 
		/// Deleted occurences are not visible to the user.
		/// </summary>
		public bool IsDeleted
		{
			get { return false; }
		}
	}
}
