using System;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The views a calendar can show.
	/// </summary>
	public enum CalendarView
	{
		SingleMonth,
		MonthRange,
		WeekRange,
		Timetable,
		List,
		Resources
	}

	/// <summary>
	/// The reference objects by which the Timetable, WeekRange, List and Resource views group.
	/// </summary>
	public enum GroupType
	{
		None,
		Contacts,
		Resources,
		Locations,
		Tasks
	}

	/// <summary>
	/// Flags naming the calendar elements that raise the Draw event.
	/// </summary>
	[Flags]
	public enum CustomDrawElements
	{
		None = 0,
		/// <summary>A schedule item, after it has been drawn.</summary>
		Custom = 1 << 0,
		/// <summary>A day or time cell.</summary>
		Cell = 1 << 1,
		/// <summary>A cell header.</summary>
		CellHeader = 1 << 2,
		/// <summary>A view or month header.</summary>
		Header = 1 << 3,
		/// <summary>A timeline or time-ruler cell.</summary>
		Timeline = 1 << 4,
		/// <summary>A reference (group or row) header.</summary>
		ReferenceHeader = 1 << 5,
		All = Custom | Cell | CellHeader | Header | Timeline | ReferenceHeader
	}

	/// <summary>
	/// How day-of-week names are displayed.
	/// </summary>
	public enum DayOfWeekFormat
	{
		Unspecified = -1,
		Full,
		Abbreviated,
		Shortest,
		FirstLetter
	}

	/// <summary>
	/// Flags for days of the week.
	/// </summary>
	[Flags]
	public enum DaysOfWeek
	{
		None = 0,
		Sunday = 1 << 0,
		Monday = 1 << 1,
		Tuesday = 1 << 2,
		Wednesday = 1 << 3,
		Thursday = 1 << 4,
		Friday = 1 << 5,
		Saturday = 1 << 6
	}

	/// <summary>
	/// Flags for the kinds of cells a settings change concerns.
	/// </summary>
	[Flags]
	internal enum CellTypes
	{
		None = 0,
		Month = 1 << 0,
		Year = 1 << 1,
		All = Month | Year
	}

	/// <summary>
	/// The view whose day cells a CellSettings object describes.
	/// </summary>
	internal enum CellSettingsType
	{
		Month,
		WeekRange,
		List
	}
}
