/*
 * Collects the items that overlap a time window, expanding each recurring master into its
 * occurrences. Some overloads keep only items tied to one contact, resource, location or task. The
 * SortedList overloads expand and filter in one pass and key each item by itself under the
 * caller's comparer. The ItemCollection overloads with a filter first call the unfiltered one and
 * then filter its result. Every overload applies the same overlap rule and the same zero-length
 * rule.
 */
using System;
using System.Collections;

namespace MindFusion.Scheduling
{
	internal sealed class ItemFinder
	{
		#region General
		/// <summary>
		/// An item is kept when it starts no later than endTime and ends after startTime, so the
		/// window end is inclusive and its start exclusive: an item ending exactly at startTime is
		/// dropped, one starting exactly at endTime is kept. Since each item is its own key,
		/// SortedList.Add throws if the comparer finds two items equal.
		/// </summary>
		public static SortedList GetAllItems(ItemCollection source,
			DateTime startTime, DateTime endTime, IComparer comparer)
		{
			SortedList items = new SortedList(comparer);

			foreach (Item item in source)
			{
				if (item.RecurrenceState == RecurrenceState.Master)
				{
					// Occurrences are generated from one item-duration before the window, so one
					// that starts earlier but runs into it is not missed. Example: a window from
					// 10:00 and an item lasting 2 hours give generation from 08:00, and a
					// 09:00–11:00 occurrence is found.
					long generationStart = startTime.Ticks -
						(item.EndTime.Ticks - item.StartTime.Ticks);
					// Near DateTime.MinValue the subtraction can go below zero, and the DateTime
					// tick constructor rejects negative ticks, so the value is clamped.
					if (generationStart < 0) generationStart = 0;
					ItemCollection generated =
						item.Recurrence.GenerateItems(
						new DateTime(generationStart), endTime);
					foreach (Item itm in generated)
					{
						// Generated occurrences still face the overlap test, since generation
						// begins earlier than the window.
						if (itm.StartTime <= endTime &&
							itm.EndTime > startTime)
						{
							items.Add(itm, itm);
						}

						// A zero-length item sitting exactly at startTime fails the overlap test
						// because its end is not after startTime; this second test admits it. The
						// two tests cannot both hold for one item, so it is added only once.
						if (itm.StartTime == itm.EndTime && 
							itm.StartTime == startTime)
						{
							items.Add(itm, itm);
						}
					}

					// The master itself is never tested here; only its occurrences can enter the
					// result.
					continue;
				}

				if (item.StartTime <= endTime &&
					item.EndTime > startTime)
				{
					items.Add(item, item);
				}

				if (item.StartTime == item.EndTime && 
					item.StartTime == startTime)
				{
					items.Add(item, item);
				}
			}

			return items;
		}
		#endregion General

		#region ContactGroupType
		/// <summary>
		/// Same as the unfiltered overload, except that each generated occurrence is kept only if
		/// its own contact list holds the contact.
		/// </summary>
		public static SortedList GetAllItems(ItemCollection source,
			DateTime startTime, DateTime endTime, 
			Contact contact, IComparer comparer)
		{
			SortedList items = new SortedList(comparer);

			foreach (Item item in source)
			{
				if (item.RecurrenceState == RecurrenceState.Master)
				{
					long generationStart = startTime.Ticks -
						(item.EndTime.Ticks - item.StartTime.Ticks);
					if (generationStart < 0) generationStart = 0;
					ItemCollection generated =
						item.Recurrence.GenerateItems(
						new DateTime(generationStart), endTime);
					foreach (Item itm in generated)
					{
						if (itm.Contacts.Contains(contact))
						{
							if (itm.StartTime <= endTime &&
								itm.EndTime > startTime)
							{
								items.Add(itm, itm);
							}

							if (itm.StartTime == itm.EndTime &&
								itm.StartTime == startTime)
							{
								items.Add(itm, itm);
							}
						}
					}

					continue;
				}

				// Non-recurring items pass the same contact test before the window tests.
				if (item.Contacts.Contains(contact))
				{
					if (item.StartTime <= endTime &&
						item.EndTime > startTime)
					{
						items.Add(item, item);
					}

					if (item.StartTime == item.EndTime &&
						item.StartTime == startTime)
					{
						items.Add(item, item);
					}
				}
			}

			return items;
		}
		#endregion ContactGroupType

		#region ResourceGroupType
		/// <summary>
		/// Resource counterpart of the contact overload, checking the resource list of each item or
		/// occurrence.
		/// </summary>
		public static SortedList GetAllItems(ItemCollection source,
			DateTime startTime, DateTime endTime,
			Resource resource, IComparer comparer)
		{
			SortedList items = new SortedList(comparer);

			foreach (Item item in source)
			{
				if (item.RecurrenceState == RecurrenceState.Master)
				{
					long generationStart = startTime.Ticks -
						(item.EndTime.Ticks - item.StartTime.Ticks);
					if (generationStart < 0) generationStart = 0;
					ItemCollection generated =
						item.Recurrence.GenerateItems(
						new DateTime(generationStart), endTime);
					foreach (Item itm in generated)
					{
						if (itm.Resources.Contains(resource))
						{
							if (itm.StartTime <= endTime &&
								itm.EndTime > startTime)
							{
								items.Add(itm, itm);
							}

							if (itm.StartTime == itm.EndTime &&
								itm.StartTime == startTime)
							{
								items.Add(itm, itm);
							}
						}
					}

					continue;
				}

				if (item.Resources.Contains(resource))
				{
					if (item.StartTime <= endTime &&
						item.EndTime > startTime)
					{
						items.Add(item, item);
					}

					if (item.StartTime == item.EndTime &&
						item.StartTime == startTime)
					{
						items.Add(item, item);
					}
				}
			}

			return items;
		}
		#endregion ResourceGroupType

		#region LocationGroupType
		/// <summary>
		/// Location counterpart; an item or occurrence matches when its location compares equal to
		/// the given one with ==.
		/// </summary>
		public static SortedList GetAllItems(ItemCollection source,
			DateTime startTime, DateTime endTime, 
			Location location, IComparer comparer)
		{
			SortedList items = new SortedList(comparer);

			foreach (Item item in source)
			{
				if (item.RecurrenceState == RecurrenceState.Master)
				{
					long generationStart = startTime.Ticks -
						(item.EndTime.Ticks - item.StartTime.Ticks);
					if (generationStart < 0) generationStart = 0;
					ItemCollection generated =
						item.Recurrence.GenerateItems(
						new DateTime(generationStart), endTime);
					foreach (Item itm in generated)
					{
						if (itm.Location == location)
						{
							if (itm.StartTime <= endTime &&
								itm.EndTime > startTime)
							{
								items.Add(itm, itm);
							}

							if (itm.StartTime == itm.EndTime &&
								itm.StartTime == startTime)
							{
								items.Add(itm, itm);
							}
						}
					}

					continue;
				}

				if (item.Location == location)
				{
					if (item.StartTime <= endTime &&
						item.EndTime > startTime)
					{
						items.Add(item, item);
					}

					if (item.StartTime == item.EndTime &&
						item.StartTime == startTime)
					{
						items.Add(item, item);
					}
				}
			}

			return items;
		}
		#endregion LocationGroupType

		#region TaskGroupType
		/// <summary>
		/// Task counterpart; matching uses == on the task of each item or occurrence.
		/// </summary>
		public static SortedList GetAllItems(ItemCollection source,
			DateTime startTime, DateTime endTime, Task task, IComparer comparer)
		{
			SortedList items = new SortedList(comparer);

			foreach (Item item in source)
			{
				if (item.RecurrenceState == RecurrenceState.Master)
				{
					long generationStart = startTime.Ticks -
						(item.EndTime.Ticks - item.StartTime.Ticks);
					if (generationStart < 0) generationStart = 0;
					ItemCollection generated =
						item.Recurrence.GenerateItems(
						new DateTime(generationStart), endTime);
					foreach (Item itm in generated)
					{
						if (itm.Task == task)
						{
							if (itm.StartTime <= endTime &&
								itm.EndTime > startTime)
							{
								items.Add(itm, itm);
							}

							if (itm.StartTime == itm.EndTime &&
								itm.StartTime == startTime)
							{
								items.Add(itm, itm);
							}
						}
					}

					continue;
				}

				if (item.Task == task)
				{
					if (item.StartTime <= endTime &&
						item.EndTime > startTime)
					{
						items.Add(item, item);
					}

					if (item.StartTime == item.EndTime &&
						item.StartTime == startTime)
					{
						items.Add(item, item);
					}
				}
			}

			return items;
		}
		#endregion TaskGroupType

		#region Month general
		/// <summary>
		/// Unfiltered form for collections, with the same expansion, overlap and zero-length rules
		/// as the sorted overloads, but items are added to an ItemCollection instead of being keyed
		/// under a comparer.
		/// </summary>
		public static ItemCollection GetAllItems(ItemCollection source,
			DateTime startTime, DateTime endTime)
		{
			ItemCollection items = new ItemCollection(true);

			foreach (Item item in source)
			{
				if (item.RecurrenceState == RecurrenceState.Master)
				{
					long generationStart = startTime.Ticks -
						(item.EndTime.Ticks - item.StartTime.Ticks);
					if (generationStart < 0) generationStart = 0;
					ItemCollection generated =
						item.Recurrence.GenerateItems(
						new DateTime(generationStart), endTime);
					foreach (Item itm in generated)
					{
						if (itm.StartTime <= endTime &&
							itm.EndTime > startTime)
						{
							items.Add(itm);
						}

						if (itm.StartTime == itm.EndTime && 
							itm.StartTime == startTime)
						{
							items.Add(itm);
						}
					}

					continue;
				}

				if (item.StartTime <= endTime &&
					item.EndTime > startTime)
				{
					items.Add(item);
				}

				if (item.StartTime == item.EndTime && 
					item.StartTime == startTime)
				{
					items.Add(item);
				}
			}

			return items;
		}
		#endregion Month general

		#region Month ContactGroupType
		/// <summary>
		/// Filters after the window search, so the contact test runs once per surviving item or
		/// occurrence; the matches are copied into a second collection.
		/// </summary>
		public static ItemCollection GetAllItems(ItemCollection source,
			DateTime startDate, DateTime endDate, Contact contact)
		{
			ItemCollection items = GetAllItems(source, startDate, endDate);
			ItemCollection resultItems = new ItemCollection(true);
			foreach (Item item in items)
			{
				if (item.Contacts.Contains(contact))
				{
					resultItems.Add(item);
				}
			}
			return resultItems;
		}
		#endregion Month ContactGroupType

		#region Month ResourceGroupType
		/// <summary>
		/// Same two-step shape, keeping items whose resource list contains the resource.
		/// </summary>
		public static ItemCollection GetAllItems(ItemCollection source,
			DateTime startDate, DateTime endDate, Resource resource)
		{
			ItemCollection items = GetAllItems(source, startDate, endDate);
			ItemCollection resultItems = new ItemCollection(true);
			foreach (Item item in items)
			{
				if (item.Resources.Contains(resource))
				{
					resultItems.Add(item);
				}
			}
			return resultItems;
		}
		#endregion Month ResourceGroupType

		#region Month LocationGroupType
		/// <summary>
		/// Keeps items whose location equals the given one under ==.
		/// </summary>
		public static ItemCollection GetAllItems(ItemCollection source,
			DateTime startDate, DateTime endDate, Location location)
		{
			ItemCollection items = GetAllItems(source, startDate, endDate);
			ItemCollection resultItems = new ItemCollection(true);
			foreach (Item item in items)
			{
				if (item.Location == location)
				{
					resultItems.Add(item);
				}
			}
			return resultItems;
		}
		#endregion Month LocationGroupType

		#region Month TaskGroupType
		/// <summary>
		/// Keeps items whose task equals the given one under ==; when nothing matches, an empty
		/// collection is returned.
		/// </summary>
		public static ItemCollection GetAllItems(ItemCollection source,
			DateTime startDate, DateTime endDate, Task task)
		{
			ItemCollection items = GetAllItems(source, startDate, endDate);
			ItemCollection resultItems = new ItemCollection(true);
			foreach (Item item in items)
			{
				if (item.Task == task)
				{
					resultItems.Add(item);
				}
			}
			return resultItems;
		}
		#endregion Month TaskGroupType
	}
}
