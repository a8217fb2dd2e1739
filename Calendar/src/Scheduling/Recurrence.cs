using System;
using System.Collections;
using System.Xml;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// The recurrence of a schedule item (its master): every Interval days, weeks, months or
	/// years from the master's start, until an end. Occurrence k starts k intervals after the
	/// master and lasts as long as it. An occurrence can be deleted or replaced by a modified
	/// copy (an exception).
	/// </summary>
	public class Recurrence
	{
		public Recurrence()
		{
		}

		/// <summary>
		/// The unit of the recurrence.
		/// </summary>
		public RecurrencePattern Pattern
		{
			get { return pattern; }
			set { pattern = value; OnChanged(); }
		}

		/// <summary>
		/// The number of pattern units between two occurrences; 1 or more.
		/// </summary>
		public int Interval
		{
			get { return interval; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value", value, "Interval must be at least 1.");
				interval = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Which of Occurrences and EndDate ends the recurrence, if any.
		/// </summary>
		public RecurrenceEnd RecurrenceEnd
		{
			get { return recurrenceEnd; }
			set { recurrenceEnd = value; OnChanged(); }
		}

		/// <summary>
		/// The number of occurrences when RecurrenceEnd is NumOccurrences.
		/// </summary>
		public int Occurrences
		{
			get { return occurrences; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value", value, "Occurrences cannot be negative.");
				occurrences = value;
				OnChanged();
			}
		}

		/// <summary>
		/// The last day on which an occurrence may start when RecurrenceEnd is EndDate.
		/// </summary>
		public DateTime EndDate
		{
			get { return endDate; }
			set { endDate = value; OnChanged(); }
		}

		/// <summary>
		/// The item whose Recurrence this is, or null.
		/// </summary>
		public Item Master
		{
			get { return master; }
		}

		/// <summary>
		/// The deleted and modified occurrences, in occurrence order.
		/// </summary>
		public ICollection Exceptions
		{
			get { return exceptions.Values; }
		}

		/// <summary>
		/// Returns the occurrences that start no later than <paramref name="to"/> and end no
		/// earlier than <paramref name="from"/>: generated ones (RecurrenceState.Occurrence),
		/// then the modified ones (RecurrenceState.Exception). Deleted occurrences are left out.
		/// A generated occurrence is the same object on every call until it is modified.
		/// </summary>
		public ItemCollection GenerateItems(DateTime from, DateTime to)
		{
			ItemCollection result = new ItemCollection(true);
			if (master == null)
				return result;

			TimeSpan duration = master.EndTime - master.StartTime;
			for (int index = FirstIndex(from - duration); IsValidIndex(index); index++)
			{
				DateTime start = GetStart(index);
				if (start > to || start == DateTime.MaxValue)
					break;
				if (start + duration < from || exceptions.ContainsKey(index))
					continue;

				Item occurrence = (Item)occurrenceCache[index];
				if (occurrence == null)
				{
					occurrence = master.CreateOccurrence(index);
					occurrenceCache[index] = occurrence;
				}
				occurrence.RefreshOccurrence(master);
				occurrence.SetOccurrenceTimes(start, start + duration);
				result.Add(occurrence);
			}

			foreach (RecurrenceException exception in exceptions.Values)
			{
				Item item = exception.Item;
				if (!exception.IsDeleted && IsValidIndex(item.OccurrenceIndex) &&
					item.StartTime <= to && item.EndTime >= from)
				{
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Keeps an occurrence apart from the pattern: a deleted one is no longer generated, a
		/// modified one is returned by GenerateItems as it is (RecurrenceState.Exception) in
		/// place of the generated one. Generated occurrences become exceptions by themselves
		/// when one of their properties is set.
		/// </summary>
		public void MarkException(Item occurrence, bool deleted)
		{
			if (occurrence == null)
				throw new ArgumentNullException("occurrence");
			if (occurrence.Recurrence != this || occurrence.OccurrenceIndex < 0)
				throw new ArgumentException("The item is not an occurrence of this recurrence.", "occurrence");

			int index = occurrence.OccurrenceIndex;
			occurrenceCache.Remove(index);
			if (occurrence.RecurrenceState == RecurrenceState.Occurrence)
				occurrence.MakeException();
			exceptions[index] = new RecurrenceException(occurrence, deleted);
			OnChanged();
		}

		/// <summary>
		/// The start of occurrence <paramref name="index"/>; DateTime.MaxValue past the range of
		/// dates.
		/// </summary>
		private DateTime GetStart(int index)
		{
			DateTime start = master.StartTime;
			try
			{
				switch (pattern)
				{
					case RecurrencePattern.Daily: return start.AddDays((double)index * interval);
					case RecurrencePattern.Weekly: return start.AddDays(7.0 * index * interval);
					case RecurrencePattern.Monthly: return start.AddMonths(index * interval);
					default: return start.AddYears(index * interval);
				}
			}
			catch (ArgumentOutOfRangeException)
			{
				return DateTime.MaxValue;
			}
		}

		/// <summary>
		/// An index at or before the first occurrence that starts at or after
		/// <paramref name="time"/>, so generation need not start from the first occurrence.
		/// </summary>
		private int FirstIndex(DateTime time)
		{
			DateTime start = master.StartTime;
			if (time <= start)
				return 0;
			long units;
			switch (pattern)
			{
				case RecurrencePattern.Daily: units = (time - start).Ticks / TimeSpan.TicksPerDay; break;
				case RecurrencePattern.Weekly: units = (time - start).Ticks / (7 * TimeSpan.TicksPerDay); break;
				case RecurrencePattern.Monthly: units = (time.Year - start.Year) * 12 + time.Month - start.Month - 1; break;
				default: units = time.Year - start.Year - 1; break;
			}
			return (int)Math.Max(0, Math.Min(int.MaxValue - 1, units / interval));
		}

		/// <summary>
		/// Whether occurrence <paramref name="index"/> exists under the end of the recurrence.
		/// </summary>
		private bool IsValidIndex(int index)
		{
			if (index < 0 || index == int.MaxValue)
				return false;
			switch (recurrenceEnd)
			{
				case RecurrenceEnd.NumOccurrences:
					return index < occurrences;
				case RecurrenceEnd.EndDate:
					return GetStart(index).Date <= endDate.Date;
			}
			return GetStart(index) != DateTime.MaxValue;
		}

		/// <summary>
		/// Tells the master's schedule that the recurrence changed.
		/// </summary>
		private void OnChanged()
		{
			if (master != null && master.collection != null)
				master.collection.OnItemChanged();
		}

		#region Serialization
		internal void SaveTo(XmlElement element, XmlSerializationContext context)
		{
			context.WriteString(pattern.ToString(), "pattern", element);
			context.WriteInt(interval, "interval", element);
			context.WriteString(recurrenceEnd.ToString(), "end", element);
			context.WriteInt(occurrences, "occurrences", element);
			context.WriteDateTime(endDate, "endDate", element);
			if (exceptions.Count == 0)
				return;
			XmlElement list = context.AddElement("exceptions", element);
			foreach (RecurrenceException exception in exceptions.Values)
			{
				XmlElement child = context.AddElement("exception", list);
				child.SetAttribute("index", Convert.FromInt32(exception.Item.OccurrenceIndex));
				if (exception.IsDeleted)
					child.SetAttribute("deleted", Convert.FromBoolean(true));
				else
					exception.Item.SaveTo(child, context);
			}
		}

		/// <summary>
		/// Loads the recurrence of <see cref="Master"/>, which must be set and loaded.
		/// </summary>
		internal void LoadFrom(XmlElement element, XmlSerializationContext context)
		{
			pattern = (RecurrencePattern)Enum.Parse(typeof(RecurrencePattern), context.ReadString("pattern", element));
			interval = context.ReadInt("interval", element, 1);
			recurrenceEnd = (RecurrenceEnd)Enum.Parse(typeof(RecurrenceEnd), context.ReadString("end", element));
			occurrences = context.ReadInt("occurrences", element, 0);
			endDate = context.ReadDateTime("endDate", element, DateTime.MinValue);
			exceptions.Clear();
			occurrenceCache.Clear();
			XmlElement list = context.GetElement("exceptions", element);
			if (list == null)
				return;
			foreach (XmlNode node in list.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null || child.Name != "exception")
					continue;
				int index = Convert.ToInt32(child.GetAttribute("index"));
				Item item = master.CreateOccurrence(index);
				item.MakeException();
				bool deleted = child.GetAttribute("deleted") == Convert.FromBoolean(true);
				if (!deleted)
					item.LoadFrom(child, context);
				exceptions[index] = new RecurrenceException(item, deleted);
			}
		}
		#endregion

		internal Item master;
		private RecurrencePattern pattern = RecurrencePattern.Daily;
		private int interval = 1;
		private RecurrenceEnd recurrenceEnd = RecurrenceEnd.Never;
		private int occurrences = 1;
		private DateTime endDate;
		// Deleted and modified occurrences by index (RecurrenceException values), sorted.
		private SortedList exceptions = new SortedList();
		// The generated occurrences by index, reused while they are unmodified.
		private Hashtable occurrenceCache = new Hashtable();
	}
}
