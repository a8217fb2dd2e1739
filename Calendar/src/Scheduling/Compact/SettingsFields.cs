// Storage, constructors and theme cascade of the settings and selection classes whose
// properties lie in files of their own (WeekRangeSettings, CellSettings, ListViewSettings,
// Selection, TimelineSettings, DayOfWeekStyle), and the DateRange class used by Selection.

namespace MindFusion.Scheduling.Compact
{
	using System;
	using System.Collections;
	using System.Drawing;
	using MindFusion.Drawing;

	using SolidBrush = MindFusion.Drawing.SolidBrush;

	/// <summary>
	/// A range of time, from Start (included) to End (not included).
	/// </summary>
	public sealed class DateRange
	{
		private DateTime start;
		private DateTime end;

		internal DateRange(DateTime start, DateTime end)
		{
			this.start = start;
			this.end = end;
		}

		/// <summary>
		/// The beginning of the range.
		/// </summary>
		public DateTime Start
		{
			get { return start; }
		}

		/// <summary>
		/// The end of the range; the range covers the times before it.
		/// </summary>
		public DateTime End
		{
			get { return end; }
		}
	}

	public partial class WeekRangeSettings
	{
		private CellSettings daySettings;
		private Style style;
		private WeekRangeHeaderStyle headerStyle = WeekRangeHeaderStyle.Title;
		private State showDayOfWeek = State.Enabled;
		private MindFusion.Drawing.Brush oddMonthsBrush = new SolidBrush(Color.White);
		private MindFusion.Drawing.Brush evenMonthsBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
		private int timePeriodHeaderHeight = 20;
		private int referenceHeaderHeight = 18;
		private int dayNamesHeaderHeight = 18;
		private int numberOfDays = 7;
		private int visibleRows = 2;
		private State groupWeekends = State.Disabled;
		private WeekRangeViewStyle viewStyle = WeekRangeViewStyle.WeekPerRow;
		private int margin = 0;
		private int dayDistance = 1;
		private string titleFormat = "MMMM yyyy";
		private string titleSeparator = " - ";
		private string groupWeekendsTitleSeparator = "/";
		private DayOfWeekFormat dayOfWeekFormat = DayOfWeekFormat.Abbreviated;
		private int visibleColumns = 1;

		/// <summary>
		/// Creates the settings of a calendar, or of a theme when calendar is null.
		/// </summary>
		internal WeekRangeSettings(Calendar calendar)
			: base(calendar)
		{
			daySettings = new CellSettings(calendar, CellSettingsType.WeekRange);
			daySettings.InternalSettingsChanged += new SettingsEventHandler(OnDaySettingsChanged);
			style = new Style();
			style.Changed += new EventHandler(OnStyleChanged);

			FollowTheme();
		}

		internal override void SetCascadeStyles()
		{
			if (Calendar == null)
				return;

			WeekRangeSettings theme = Calendar.GetTheme().WeekRangeSettings;
			style.SetCascadeStyle(theme != null ? theme.Style : null);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
		}

		private void OnDaySettingsChanged(object sender, SettingsChangedArgs e)
		{
			OnInternalSettingsChanged(e.UpdateType, e.CellTypes);
		}

		// Targets of the member copy done by the Style setter; they write into the style object
		// that the Style getter returns.
		private MindFusion.Drawing.Brush BackgroundBrush { set { style.BackgroundBrush = value; } }
		private MindFusion.Drawing.Brush HeaderBrush { set { style.HeaderBrush = value; } }
		private MindFusion.Drawing.Brush TextBrush { set { style.TextBrush = value; } }
		private MindFusion.Drawing.Brush FrameBrush { set { style.FrameBrush = value; } }
		private Color TextFrameColor { set { style.TextFrameColor = value; } }
		private bool TextFrame { set { style.TextFrame = value; } }
		private TextAlignment TextAlignment { set { style.TextAlignment = value; } }
		private bool DoubleFrame { set { style.DoubleFrame = value; } }
		private Font Font { set { style.Font = value; } }
		private bool Frame { set { style.Frame = value; } }
	}

	public sealed partial class CellSettings
	{
		private const int DefaultMargin = 1;
		private const Position DefaultHeaderPosition = Position.Top;
		private const int DefaultHeaderSize = 14;
		private const State DefaultShowToday = State.Enabled;
		private static readonly Color DefaultTodayColor = Color.Red;
		private const string DefaultGeneralFormat = "%d";
		private const string DefaultFirstDayOfMonthFormat = "MMM d";
		private const string DefaultFirstDayOfYearFormat = "MMM d, yyyy";

		private CellSettingsType type;
		private Style style;
		private int margin = DefaultMargin;
		private Position headerPos = DefaultHeaderPosition;
		private int headerSize = DefaultHeaderSize;
		private State showToday = DefaultShowToday;
		private Color todayColor = DefaultTodayColor;
		private string generalFormat = DefaultGeneralFormat;
		private string firstDayOfMonthFormat = DefaultFirstDayOfMonthFormat;
		private string firstDayOfYearFormat = DefaultFirstDayOfYearFormat;

		/// <summary>
		/// Creates the day cell settings of the view named by type, for a calendar or, when
		/// calendar is null, for a theme.
		/// </summary>
		internal CellSettings(Calendar calendar, CellSettingsType type)
			: base(calendar)
		{
			this.type = type;
			style = new Style();
			style.Changed += new EventHandler(OnStyleChanged);

			FollowTheme();
		}

		/// <summary>
		/// True if a value differs from its default or the style has a local value.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return
				style.ShouldSerialize() ||
				margin != DefaultMargin ||
				headerPos != DefaultHeaderPosition ||
				headerSize != DefaultHeaderSize ||
				showToday != DefaultShowToday ||
				todayColor != DefaultTodayColor ||
				generalFormat != DefaultGeneralFormat ||
				firstDayOfMonthFormat != DefaultFirstDayOfMonthFormat ||
				firstDayOfYearFormat != DefaultFirstDayOfYearFormat;
		}

		/// <summary>
		/// Returns every value to its default and clears the local values of the style.
		/// </summary>
		internal void Reset()
		{
			style.Reset();
			margin = DefaultMargin;
			headerPos = DefaultHeaderPosition;
			headerSize = DefaultHeaderSize;
			showToday = DefaultShowToday;
			todayColor = DefaultTodayColor;
			generalFormat = DefaultGeneralFormat;
			firstDayOfMonthFormat = DefaultFirstDayOfMonthFormat;
			firstDayOfYearFormat = DefaultFirstDayOfYearFormat;
			OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.All);
		}

		internal override void SetCascadeStyles()
		{
			if (Calendar == null)
				return;

			Theme theme = Calendar.GetTheme();
			CellSettings themeSettings = null;

			switch (type)
			{
				case CellSettingsType.Month:
					if (theme.MonthSettings != null)
						themeSettings = theme.MonthSettings.DaySettings;
					break;
				case CellSettingsType.WeekRange:
					if (theme.WeekRangeSettings != null)
						themeSettings = theme.WeekRangeSettings.DaySettings;
					break;
				case CellSettingsType.List:
					if (theme.ListViewSettings != null)
						themeSettings = theme.ListViewSettings.CellSettings;
					break;
			}

			style.SetCascadeStyle(themeSettings != null ? themeSettings.Style : null);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
		}

		/// <summary>
		/// Tells the owning settings (through InternalSettingsChanged) that a value has changed.
		/// </summary>
		private void OnChanged()
		{
			OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
		}

		private MindFusion.Drawing.Brush BackgroundBrush { set { style.BackgroundBrush = value; } }
		private MindFusion.Drawing.Brush HeaderBrush { set { style.HeaderBrush = value; } }
		private MindFusion.Drawing.Brush TextBrush { set { style.TextBrush = value; } }
		private MindFusion.Drawing.Brush FrameBrush { set { style.FrameBrush = value; } }
		private Color TextFrameColor { set { style.TextFrameColor = value; } }
		private bool TextFrame { set { style.TextFrame = value; } }
		private TextAlignment TextAlignment { set { style.TextAlignment = value; } }
		private bool DoubleFrame { set { style.DoubleFrame = value; } }
		private Font Font { set { style.Font = value; } }
		private bool Frame { set { style.Frame = value; } }
	}

	public sealed partial class ListViewSettings
	{
		private CellSettings cellSettings;
		private Style style;
		private Style groupHeaderStyle;
		private TimeUnit cellUnits = TimeUnit.Day;
		private int totalCellsHorizontal = 7;
		private int totalCellsVertical = 7;
		private int visibleCellsHorizontal = 7;
		private int visibleCellsVertical = 7;
		private ListViewHeaderStyles headerStyle = ListViewHeaderStyles.Title | ListViewHeaderStyles.SubheaderPerCell;
		private int headerSize = 20;
		private int subHeaderSize = 18;
		private int margin = 0;
		private Orientation orientation = Orientation.Horizontal;
		private Orientation itemOrientation = Orientation.Horizontal;
		private MindFusion.Drawing.Brush oddWeeksBrush = new SolidBrush(Color.White);
		private MindFusion.Drawing.Brush evenWeeksBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
		private int cellSpacing = 0;
		private string titleFormat = "MMMM yyyy";
		private string subTitleFormat = "%d";
		private int visibleColumns = 1;
		private State showGroupHeader = State.Enabled;
		private int groupHeaderSize = 20;
		private State enableSnapping = State.Disabled;
		private State freeDrag = State.Disabled;
		private State useVirtualItemSpace = State.Disabled;
		private int totalLaneCountHorizontal = 5;
		private int totalLaneCountVertical = 5;
		private State showNavigationButtons = State.Enabled;
		private int scrollStep = 1;
		private int subHeaderDivisions = 1;
		private TimeUnit snapUnit = TimeUnit.Day;

		/// <summary>
		/// Creates the settings of a calendar, or of a theme when calendar is null.
		/// </summary>
		internal ListViewSettings(Calendar calendar)
			: base(calendar)
		{
			cellSettings = new CellSettings(calendar, CellSettingsType.List);
			cellSettings.InternalSettingsChanged += new SettingsEventHandler(OnCellSettingsChanged);
			style = new Style();
			style.Changed += new EventHandler(OnStyleChanged);
			groupHeaderStyle = new Style();
			groupHeaderStyle.Changed += new EventHandler(OnStyleChanged);

			FollowTheme();
		}

		internal override void SetCascadeStyles()
		{
			if (Calendar == null)
				return;

			ListViewSettings theme = Calendar.GetTheme().ListViewSettings;
			style.SetCascadeStyle(theme != null ? theme.Style : null);
			groupHeaderStyle.SetCascadeStyle(theme != null ? theme.GroupHeaderStyle : null);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
		}

		private void OnCellSettingsChanged(object sender, SettingsChangedArgs e)
		{
			OnInternalSettingsChanged(e.UpdateType, e.CellTypes);
		}

		private MindFusion.Drawing.Brush BackgroundBrush { set { style.BackgroundBrush = value; } }
		private MindFusion.Drawing.Brush HeaderBrush { set { style.HeaderBrush = value; } }
		private MindFusion.Drawing.Brush TextBrush { set { style.TextBrush = value; } }
		private MindFusion.Drawing.Brush FrameBrush { set { style.FrameBrush = value; } }
		private Color TextFrameColor { set { style.TextFrameColor = value; } }
		private bool TextFrame { set { style.TextFrame = value; } }
		private TextAlignment TextAlignment { set { style.TextAlignment = value; } }
		private bool DoubleFrame { set { style.DoubleFrame = value; } }
		private Font Font { set { style.Font = value; } }
		private bool Frame { set { style.Frame = value; } }
	}

	public sealed partial class Selection
	{
		private Calendar calendar;
		private ArrayList ranges = new ArrayList();
		private ArrayList dayRanges = new ArrayList();
		private Contact contact;
		private Resource resource;
		private Location location;
		private Task task;
		private State allowMultiple = State.Unspecified;
		private State continuous = State.Unspecified;
		private State enabled = State.Unspecified;
		private SelectionStyle selectionStyle = SelectionStyle.Unspecified;
		private Style selectedElementsStyle;

		/// <summary>
		/// Creates the selection of a calendar. AllowMultiple, Continuous, Enabled, Style and
		/// the unset members of SelectedElementsStyle come from the calendar's theme until they
		/// are set.
		/// </summary>
		internal Selection(Calendar calendar)
		{
			this.calendar = calendar;
			selectedElementsStyle = new Style();
			selectedElementsStyle.Changed += new EventHandler(OnSelectedElementsStyleChanged);

			if (calendar != null)
			{
				selectedElementsStyle.SetCascadeStyle(calendar.GetTheme().SelectionSelectedElementsStyle);
				calendar.ThemeChanged += new EventHandler(OnThemeChanged);
			}
		}

		private Theme CurrentTheme
		{
			get { return calendar != null ? calendar.GetTheme() : null; }
		}

		/// <summary>
		/// The local value if set, else the theme's value if set, else the fallback.
		/// </summary>
		private static State Pick(State local, State theme, State fallback)
		{
			if (local != State.Unspecified)
				return local;
			return theme != State.Unspecified ? theme : fallback;
		}

		private bool IsEnabled
		{
			get { return Enabled != State.Disabled; }
		}

		private void OnThemeChanged(object sender, EventArgs e)
		{
			if (calendar != null)
				selectedElementsStyle.SetCascadeStyle(calendar.GetTheme().SelectionSelectedElementsStyle);
		}

		/// <summary>
		/// A member of the selected-elements style has changed; SelectedElementsStyleChanged is
		/// raised by the property setter only.
		/// </summary>
		private void OnSelectedElementsStyleChanged(object sender, EventArgs e)
		{
			if (calendar != null)
				calendar.Invalidate();
		}

		/// <summary>
		/// Rebuilds the whole-day ranges, raises Changed and repaints the calendar.
		/// </summary>
		private void OnChanged()
		{
			dayRanges.Clear();

			foreach (DateRange range in ranges)
			{
				DateTime dayStart = range.Start.Date;
				DateTime dayEnd = range.End.Date;
				if (range.End > dayEnd || dayEnd <= dayStart)
					dayEnd = dayEnd.AddDays(1);
				if (dayEnd <= dayStart)
					dayEnd = dayStart.AddDays(1);

				DateRange last = dayRanges.Count > 0 ? (DateRange)dayRanges[dayRanges.Count - 1] : null;
				if (last != null && dayStart <= last.End)
				{
					dayRanges[dayRanges.Count - 1] = new DateRange(last.Start,
						dayEnd > last.End ? dayEnd : last.End);
				}
				else
				{
					dayRanges.Add(new DateRange(dayStart, dayEnd));
				}
			}

			if (Changed != null)
				Changed(this, EventArgs.Empty);

			if (calendar != null)
				calendar.Invalidate();
		}

		/// <summary>
		/// Adds a range to the ranges, keeping them ordered and joining the ones that overlap
		/// or touch.
		/// </summary>
		private void MergeRange(DateTime start, DateTime end)
		{
			if (end < start)
			{
				DateTime t = start;
				start = end;
				end = t;
			}

			int i = 0;
			while (i < ranges.Count)
			{
				DateRange range = (DateRange)ranges[i];
				if (range.End < start)
				{
					i++;
					continue;
				}
				if (range.Start > end)
					break;

				// The ranges overlap or touch: join them.
				if (range.Start < start)
					start = range.Start;
				if (range.End > end)
					end = range.End;
				ranges.RemoveAt(i);
			}

			ranges.Insert(i, new DateRange(start, end));
		}

		private void SetCore(DateTime start, DateTime end,
			Contact contact, Resource resource, Location location, Task task)
		{
			if (!IsEnabled)
				return;

			ranges.Clear();
			MergeRange(start, end);
			this.contact = contact;
			this.resource = resource;
			this.location = location;
			this.task = task;
			OnChanged();
		}

		private void AddCore(DateTime start, DateTime end, bool setReferences,
			Contact contact, Resource resource, Location location, Task task)
		{
			if (!IsEnabled)
				return;

			if (setReferences)
			{
				this.contact = contact;
				this.resource = resource;
				this.location = location;
				this.task = task;
			}

			if (AllowMultiple == State.Disabled)
			{
				// Only one element may be selected: the new range replaces the old ones.
				ranges.Clear();
				MergeRange(start, end);
			}
			else if (Continuous == State.Enabled && ranges.Count > 0)
			{
				// A continuous selection stays one range, extended to cover the new one.
				DateTime first = StartDate;
				DateTime last = EndDate;
				ranges.Clear();
				MergeRange(first, last);
				MergeRange(start, end);
				if (ranges.Count > 1)
				{
					first = ((DateRange)ranges[0]).Start;
					last = ((DateRange)ranges[ranges.Count - 1]).End;
					ranges.Clear();
					ranges.Add(new DateRange(first, last));
				}
			}
			else
			{
				MergeRange(start, end);
			}

			OnChanged();
		}

		private void RemoveCore(DateTime start, DateTime end)
		{
			if (end < start)
			{
				DateTime t = start;
				start = end;
				end = t;
			}

			ArrayList result = new ArrayList();
			foreach (DateRange range in ranges)
			{
				bool hit = range.Start == range.End ?
					range.Start >= start && range.Start < end :
					range.Start < end && range.End > start;
				if (!hit)
				{
					result.Add(range);
					continue;
				}

				// Keep the parts of the range outside the removed interval.
				if (range.Start < start)
					result.Add(new DateRange(range.Start, start));
				if (range.End > end)
					result.Add(new DateRange(end, range.End));
			}

			ranges.Clear();
			ranges.AddRange(result);
			if (ranges.Count == 0)
			{
				contact = null;
				resource = null;
				location = null;
				task = null;
			}

			OnChanged();
		}

		private MindFusion.Drawing.Brush BackgroundBrush { set { selectedElementsStyle.BackgroundBrush = value; } }
		private MindFusion.Drawing.Brush HeaderBrush { set { selectedElementsStyle.HeaderBrush = value; } }
		private MindFusion.Drawing.Brush TextBrush { set { selectedElementsStyle.TextBrush = value; } }
		private MindFusion.Drawing.Brush FrameBrush { set { selectedElementsStyle.FrameBrush = value; } }
		private Color TextFrameColor { set { selectedElementsStyle.TextFrameColor = value; } }
		private bool TextFrame { set { selectedElementsStyle.TextFrame = value; } }
		private TextAlignment TextAlignment { set { selectedElementsStyle.TextAlignment = value; } }
		private bool DoubleFrame { set { selectedElementsStyle.DoubleFrame = value; } }
		private Font Font { set { selectedElementsStyle.Font = value; } }
		private bool Frame { set { selectedElementsStyle.Frame = value; } }
	}

	public sealed partial class TimelineSettings
	{
		private Calendar calendar;
		private Style style;
		private TimeUnit unit = TimeUnit.Day;
		private int unitCount = 1;
		private string dateFormat = "%d";
		private int size = 18;
		private State showTicks = State.Enabled;
		private int tickSize = 3;
		private State spanTexts = State.Disabled;
		private int spanCellCount = 1;
		private State showCurrentTime = State.Disabled;
		private Color nowColor = Color.Red;

		/// <summary>
		/// Creates the settings of a timeline of a calendar, or of a theme when calendar is null.
		/// </summary>
		internal TimelineSettings(Calendar calendar)
		{
			this.calendar = calendar;
			style = new Style();
			style.Changed += new EventHandler(OnStyleChanged);
		}

		/// <summary>
		/// Creates the settings of a timeline with the given unit, format and size.
		/// </summary>
		internal TimelineSettings(Calendar calendar, TimeUnit unit, string format, int size)
			: this(calendar)
		{
			this.unit = unit;
			this.dateFormat = format;
			this.size = size;
		}

		/// <summary>
		/// The calendar that owns the timeline; null for the timelines of a theme.
		/// </summary>
		internal Calendar Calendar
		{
			get { return calendar; }
		}

		/// <summary>
		/// Makes the unset members of the style come from the given (theme) style.
		/// </summary>
		internal void SetCascadeStyle(Style cascade)
		{
			style.SetCascadeStyle(cascade);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			if (Calendar != null)
				Calendar.Invalidate();
		}
	}

	public partial class DayOfWeekStyle
	{
		private DayOfWeek dayOfWeek = DayOfWeek.Sunday;
		private Style style = new Style();
		private int priority = 0;
		private bool allowSelect = true;
		private bool allowItems = true;

		/// <summary>
		/// Raised when a value or the style has changed; the owning collection repaints its
		/// calendar.
		/// </summary>
		internal event EventHandler Changed;

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnChanged();
		}
	}
}
