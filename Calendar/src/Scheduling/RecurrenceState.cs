namespace MindFusion.Scheduling
{
	/// <summary>
	/// The part an item plays in a recurrence.
	/// </summary>
	public enum RecurrenceState
	{
		/// <summary>The item does not recur.</summary>
		None,
		/// <summary>The item has a recurrence; the views show its occurrences instead.</summary>
		Master,
		/// <summary>A generated, unmodified occurrence of a master.</summary>
		Occurrence,
		/// <summary>An occurrence that was modified and is kept apart from the pattern.</summary>
		Exception
	}

	/// <summary>
	/// How often a recurring item recurs.
	/// </summary>
	public enum RecurrencePattern
	{
		Daily,
		/// <summary>On the master's day of the week.</summary>
		Weekly,
		/// <summary>On the master's day of the month (the last day in shorter months).</summary>
		Monthly,
		/// <summary>On the master's day and month.</summary>
		Yearly
	}

	/// <summary>
	/// When a recurrence ends.
	/// </summary>
	public enum RecurrenceEnd
	{
		/// <summary>The recurrence does not end.</summary>
		Never,
		/// <summary>After Occurrences occurrences.</summary>
		NumOccurrences,
		/// <summary>With the last occurrence that starts on or before EndDate's day.</summary>
		EndDate
	}
}
