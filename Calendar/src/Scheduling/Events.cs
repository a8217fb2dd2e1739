namespace MindFusion.Scheduling
{
	/// <summary>
	/// Represents a method that handles the ItemProcessing event.
	/// </summary>
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	/// <summary>
	/// Represents a method that handles the ItemProcessing event.
	/// </summary>
	public delegate void TaskEventHandler(object sender, TaskEventArgs e);

	/// <summary>
	/// Represents a method that handles the TimeChanged event.
	/// </summary>
	public delegate void ItemTimeEventHandler(object sender, ItemTimeEventArgs e);

	/// <summary>
	/// Represents a method that supplies customized serialization 
	/// of tags for the schedule items.
	/// </summary>
	public delegate void SerializeTagEventHandler(object sender, SerializeTagEventArgs e);

	/// <summary>
	/// Represents a method that supplies dynamic creation 
	/// of ISchedule objects.
	/// </summary>
	public delegate void InstantiateItemEventHandler(object sender, InstantiateItemEventArgs e);

	/// <summary>
	/// Represents a method that supplies dynamic creation 
	/// of IResource objects.
	/// </summary>
	public delegate void InstantiateResourceEventHandler(object sender, InstantiateResourceEventArgs e);
}
