using System;
using System.Collections;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// A list of locations: the locations of a schedule or of a calendar.
	/// </summary>
	public class LocationCollection : CollectionBase
	{
		public void Add(Location location) { List.Add(location); }
		public void Remove(Location location) { List.Remove(location); }
		public bool Contains(Location location) { return List.Contains(location); }
		public int IndexOf(Location location) { return List.IndexOf(location); }

		public Location this[int index]
		{
			get { return (Location)List[index]; }
		}

		protected override void OnValidate(object value)
		{
			if (!(value is Location))
				throw new ArgumentException("Only locations can be added.", "value");
		}
	}

	/// <summary>
	/// A list of tasks: the tasks of a schedule or of a calendar.
	/// </summary>
	public class TaskCollection : CollectionBase
	{
		public void Add(Task task) { List.Add(task); }
		public void Remove(Task task) { List.Remove(task); }
		public bool Contains(Task task) { return List.Contains(task); }
		public int IndexOf(Task task) { return List.IndexOf(task); }

		public Task this[int index]
		{
			get { return (Task)List[index]; }
		}

		protected override void OnValidate(object value)
		{
			if (!(value is Task))
				throw new ArgumentException("Only tasks can be added.", "value");
		}
	}
}
