using System;

namespace MindFusion.Scheduling
{
	// The arguments of the delegates in Events.cs. No event of the library raises them yet,
	// so they carry no data.

	/// <summary>
	/// Arguments of ItemEventHandler.
	/// </summary>
	public class ItemEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Arguments of TaskEventHandler.
	/// </summary>
	public class TaskEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Arguments of ItemTimeEventHandler.
	/// </summary>
	public class ItemTimeEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Arguments of SerializeTagEventHandler.
	/// </summary>
	public class SerializeTagEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Arguments of InstantiateItemEventHandler.
	/// </summary>
	public class InstantiateItemEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Arguments of InstantiateResourceEventHandler.
	/// </summary>
	public class InstantiateResourceEventArgs : EventArgs
	{
	}
}
