namespace MindFusion.Scheduling.Compact
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.Reflection;
	using System.Windows.Forms;
	using MindFusion.Drawing;

	// The state and the internal machinery of the Calendar control: settings objects, the cell
	// tree of the current view, painting, scrolling, mouse and keyboard handling, interactive
	// tools and in-place editing.
	public partial class Calendar : ISupportInitialize
	{
		#region Fields

		private CultureInfo _culture;
		private CalendarView _currentView = CalendarView.SingleMonth;
		private MonthRangeSettings _monthRangeSettings;
		private MonthSettings _monthSettings;
		private ListViewSettings _listViewSettings;
		private WeekRangeSettings _weekRangeSettings;
		private TimetableSettings _timetableSettings;
		private ResourceViewSettings _resourceViewSettings;
		private ItemSettings _itemSettings;
		private ImageList _imageList;
		private Schedule _schedule;
		private Selection _selection;
		private DateTime _date = DateTime.Today;
		private DateTime _endDate = DateTime.Today.AddDays(30);
		private ItemSelection _itemSelection = new ItemSelection();
		private DateStyleCollection _dayStyles = new DateStyleCollection();
		private DateStyleCollection _monthStyles = new DateStyleCollection();
		private DayOfWeekStyleCollection _dayOfWeekStyles = new DayOfWeekStyleCollection();
		private bool _allowInplaceEdit = true;
		private bool _allowInplaceCreate = true;
		private bool _allowAutoScroll = true;
		private DateTimeFormatInfo _dateTimeFormat;
		private Type _interactiveItemType = typeof(Appointment);
		private CustomDrawElements _customDraw = CustomDrawElements.None;
		private int _buttonOffset = 2;
		private ThemeType _themeType = ThemeType.Standard;
		private Theme _theme;
		private int _buttonSize;
		private DayOfWeek _firstWeekendDay = DayOfWeek.Saturday;
		private bool _delayInplaceEdit = true;
		private ContactCollection _contacts = new ContactCollection();
		private ResourceCollection _resources = new ResourceCollection();
		private LocationCollection _locations = new LocationCollection();
		private TaskCollection _tasks = new TaskCollection();
		private GroupType _groupType = GroupType.None;
		private string _contactNameFormat = "F M L";
		private int _minItemLength;
		private bool _ensureVisibleSelection = true;
		private bool _enableDragCreate;
		private Color _colorKey = Color.Empty;
		private bool _startEditAfterModify;
		private State _hScrollerVisible = State.Unspecified;
		private State _vScrollerVisible = State.Unspecified;
		private DateTime _currentTime = DateTime.Now;
		private bool _dragItemsOnDisabledAreas = true;
		private ItemModificationStyle _itemModificationStyle = ItemModificationStyle.InPlace;
		private int _itemScroll;
		private int _vScrollPos;
		private int _hScrollPos;

		private EventHandler _evScroll, _evHScroll, _evVScroll;
		private DateChangedEventHandler _evVisibleDateChanged;
		private ResourceDateEventHandler _evDateClick, _evResourceViewRowHeaderClick;
		private DateEventHandler _evMonthCellClick, _evHiddenItemClick, _evMonthHeaderClick,
			_evMonthWeekHeaderClick, _evMonthRangeHeaderClick, _evListViewHeaderClick,
			_evWeekRangeHeaderClick, _evTimetableColumnHeaderClick, _evResourceViewTopTimelineClick,
			_evResourceViewMiddleTimelineClick, _evResourceViewBottomTimelineClick;
		private ItemMouseEventHandler _evItemClick;
		private ItemConfirmEventHandler _evItemDeleting, _evItemInplaceEditStarting, _evItemCreating,
			_evItemSelecting, _evItemDeselecting;
		private RecurringItemConfirmEventHandler _evRecurringItemDeleting;
		private ItemEventHandler _evItemDeleted, _evItemInplaceEdited, _evItemCreated,
			_evItemModificationCanceled, _evItemListLaneChanged;
		private ItemEditConfirmEventHandler _evItemInplaceEditEnding;
		private ItemModifyConfirmEventHandler _evItemModifying;
		private ItemModifiedEventHandler _evItemModified;
		private CustomDraw _evDraw;
		private ItemSelectionEventHandler _evItemSelectionChanged;

		private HScrollBar _hScrollBar = new HScrollBar();
		private VScrollBar _vScrollBar = new VScrollBar();
		private ICell _view;
		private bool _layoutStale = true;
		private int _initializing;
		private Hashtable _itemData = new Hashtable();
		private Hashtable _images = new Hashtable();
		private Hashtable _collapsedRows = new Hashtable();

		private Point _downPoint;
		private MouseButtons _downButton;
		private ITool _pendingTool;
		private ITool _tool;
		private bool _dragging;
		private int _dragSuspended;
		private Item _pendingEdit;
		private Timer _editTimer = new Timer();
		private Timer _scrollTimer = new Timer();
		private Point _lastMouse;
		private TextBox _editor;
		private Item _editedItem;
		private Item _modifiedItem;

		/// <summary>Flags of the List view parts that must be laid out again.</summary>
		internal int invalid;
		internal const int INVALID_HEADER = 1;
		internal const int INVALID_CONTENT = 2;
		internal const int INVALID_VIEW = 4;
		internal const int INVALID_EVERYTHING = INVALID_HEADER | INVALID_CONTENT | INVALID_VIEW;

		#endregion

		/// <summary>
		/// Initializes a new instance of the Calendar class.
		/// </summary>
		public Calendar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			_theme = MindFusion.Scheduling.Compact.Theme.Standard;
			_itemSettings = new ItemSettings(this);
			_monthSettings = new MonthSettings(this);
			_monthRangeSettings = new MonthRangeSettings(this);
			_listViewSettings = new ListViewSettings(this);
			_weekRangeSettings = new WeekRangeSettings(this);
			_timetableSettings = new TimetableSettings(this);
			_resourceViewSettings = new ResourceViewSettings(this);
			_selection = new Selection(this);
			_selection.Changed += new EventHandler(OnSelectionChanged);
			_dayStyles.Calendar = this;
			_monthStyles.Calendar = this;
			_dayOfWeekStyles.Calendar = this;
			SetSchedule(new Schedule());
			CopySettings(_theme, null, true);

			foreach (string name in new string[] { "Recurrence", "RecurrenceException", "Bell" })
				_images[name] = new Bitmap(11, 11);

			_hScrollBar.Visible = false;
			_vScrollBar.Visible = false;
			_hScrollBar.Scroll += new ScrollEventHandler(OnScrollBarScroll);
			_vScrollBar.Scroll += new ScrollEventHandler(OnScrollBarScroll);
			Controls.Add(_hScrollBar);
			Controls.Add(_vScrollBar);

			_editTimer.Interval = 1000;
			_editTimer.Tick += new EventHandler(OnEditTimer);
			_scrollTimer.Interval = 100;
			_scrollTimer.Tick += new EventHandler(OnScrollTimer);
		}

		/// <summary>
		/// Gets the contact whose row or column lies at the specified point of the control, or
		/// null when the view is not grouped by contacts or no contact is there.
		/// </summary>
		public Contact GetContactAt(Point point)
		{
			if (RealGroupType != GroupType.Contacts)
				return null;
			return HitTest(point).Resource as Contact;
		}

		#region Internal members used by settings, cells and tools

		/// <summary>The theme whose values settings fall back to.</summary>
		internal Theme GetTheme()
		{
			return _theme;
		}

		/// <summary>Raised when another theme is applied.</summary>
		internal event EventHandler ThemeChanged;

		/// <summary>The icons drawn on items, by name.</summary>
		internal Hashtable Images
		{
			get { return _images; }
		}

		internal bool IsRightToLeft
		{
			get { return RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
		}

		/// <summary>The colour treated as transparent when images are drawn.</summary>
		internal Color InternalColorKey
		{
			get { return _colorKey; }
		}

		/// <summary>
		/// The grouping in effect: GroupType in views that group, when the calendar holds
		/// references of that kind; None otherwise.
		/// </summary>
		internal GroupType RealGroupType
		{
			get
			{
				if (_currentView == CalendarView.SingleMonth || _currentView == CalendarView.MonthRange)
					return GroupType.None;
				return GetReferences(_groupType).Count > 0 ? _groupType : GroupType.None;
			}
		}

		/// <summary>The references (contacts, resources, locations or tasks) of a grouping.</summary>
		internal IList GetReferences(GroupType groupType)
		{
			switch (groupType)
			{
				case GroupType.Contacts: return _contacts;
				case GroupType.Resources: return _resources;
				case GroupType.Locations: return _locations;
				case GroupType.Tasks: return _tasks;
			}
			return new ArrayList();
		}

		/// <summary>
		/// The references the current view shows, one group each; a single null reference
		/// when the view is not grouped.
		/// </summary>
		internal IList GetViewReferences()
		{
			GroupType groupType = RealGroupType;
			if (groupType == GroupType.None)
				return new Resource[] { null };
			return GetReferences(groupType);
		}

		/// <summary>The display name of a reference; contacts follow ContactNameFormat.</summary>
		internal string GetReferenceName(Resource reference)
		{
			if (reference == null)
				return "";
			Contact contact = reference as Contact;
			if (contact == null)
				return reference.Name;
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			foreach (char c in _contactNameFormat)
			{
				if (c == 'F')
					result.Append(contact.FirstName);
				else if (c == 'M')
					result.Append(contact.MiddleName);
				else if (c == 'L')
					result.Append(contact.LastName);
				else
					result.Append(c);
			}
			return System.Text.RegularExpressions.Regex.Replace(result.ToString(), " {2,}", " ").Trim();
		}

		/// <summary>
		/// The schedule items (recurring items expanded) between two times that belong to a
		/// reference of the current grouping, ordered for layout.
		/// </summary>
		internal SortedList GetItems(DateTime startTime, DateTime endTime, Resource reference)
		{
			IComparer comparer = new ItemPriorityComparer(this, null);
			ItemCollection source = _itemSettings.ItemsVisible == State.Disabled ?
				new ItemCollection(true) : _schedule.Items;
			if (reference != null)
			{
				switch (RealGroupType)
				{
					case GroupType.Contacts:
						return ItemFinder.GetAllItems(source, startTime, endTime, (Contact)reference, comparer);
					case GroupType.Resources:
						return ItemFinder.GetAllItems(source, startTime, endTime, reference, comparer);
					case GroupType.Locations:
						return ItemFinder.GetAllItems(source, startTime, endTime, (Location)reference, comparer);
					case GroupType.Tasks:
						return ItemFinder.GetAllItems(source, startTime, endTime, (Task)reference, comparer);
				}
			}
			return ItemFinder.GetAllItems(source, startTime, endTime, comparer);
		}

		/// <summary>Formats a date with the calendar's DateTimeFormat.</summary>
		internal string FormatDate(DateTime date, string format)
		{
			return date.ToString(format, DateTimeFormat);
		}

		/// <summary>
		/// The style of a day cell: the base style overlaid, in ascending priority, by the
		/// DayOfWeekStyles and DayStyles that cover the date (MonthStyles too when
		/// includeMonths is true); the covering style of the highest priority decides whether
		/// the day can be selected and can hold items.
		/// </summary>
		internal Style GetDayStyle(DateTime date, Style baseStyle, bool includeMonths,
			out bool allowSelect, out bool allowItems)
		{
			allowSelect = allowItems = true;
			ArrayList matches = new ArrayList();
			foreach (DayOfWeekStyle style in _dayOfWeekStyles)
			{
				if (style.DayOfWeek == date.DayOfWeek)
					matches.Add(new object[] { style.Priority, matches.Count, style.Style, style.AllowSelect, style.AllowItems });
			}
			foreach (DateStyleCollection collection in includeMonths ?
				new DateStyleCollection[] { _monthStyles, _dayStyles } : new DateStyleCollection[] { _dayStyles })
			{
				foreach (DateStyle style in collection)
				{
					if (style.From.Date <= date.Date && date.Date <= style.To.Date)
						matches.Add(new object[] { style.Priority, matches.Count, style.Style, style.AllowSelect, style.AllowItems });
				}
			}
			if (matches.Count == 0)
				return baseStyle;
			matches.Sort(new PriorityComparer());
			Style result = baseStyle;
			foreach (object[] match in matches)
			{
				result = Layer((Style)match[2], result);
				allowSelect = (bool)match[3];
				allowItems = (bool)match[4];
			}
			return result;
		}

		private class PriorityComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				object[] a = (object[])x, b = (object[])y;
				int result = ((int)a[0]).CompareTo((int)b[0]);
				return result != 0 ? result : ((int)a[1]).CompareTo((int)b[1]);
			}
		}

		/// <summary>The view data kept for an item.</summary>
		internal ItemAttachedData GetItemData(Item item)
		{
			ItemAttachedData data = _itemData[item] as ItemAttachedData;
			if (data == null)
			{
				data = new ItemAttachedData();
				_itemData[item] = data;
			}
			return data;
		}

		/// <summary>The style an item is drawn with: its own values over the item settings.</summary>
		internal Style GetItemStyle(Item item, bool selected)
		{
			Style style = Layer(item.Style, _itemSettings.Style);
			if (!selected)
				return style;
			// the selected style's values are the theme's, overlaid by those set locally
			return Layer(item.SelectedStyle, Layer(_itemSettings.SelectedItemStyle,
				Layer(_theme.ItemSettings.SelectedItemStyle, style)));
		}

		/// <summary>A style with the local values of top over the values of under.</summary>
		internal static Style Layer(Style top, Style under)
		{
			if (top == null)
				return under;
			Style layered = top.Clone();
			layered.SetCascadeStyle(under);
			return layered;
		}

		/// <summary>The item being moved or resized, if any.</summary>
		internal Item ModifiedItem
		{
			get { return _modifiedItem; }
			set { _modifiedItem = value; }
		}

		/// <summary>What is being done to ModifiedItem.</summary>
		internal ItemAction ModifiedAction
		{
			get { return _modifiedAction; }
			set { _modifiedAction = value; }
		}

		private ItemAction _modifiedAction = ItemAction.None;

		/// <summary>
		/// The item a view lays out over the whole of its column or row, ignoring the others: the
		/// modified item while one of the actions the view's ExpandActiveItemOn names is done to it.
		/// </summary>
		internal Item GetExpandedItem(ItemAction on)
		{
			return on != ItemAction.Unspecified && (on & _modifiedAction) != 0 ? _modifiedItem : null;
		}

		/// <summary>
		/// The Timetable's column borders as dragged (AllowResizeColumns), from the start of its
		/// body, and the columns (ScheduleCell.ColumnLayout) they hold for.
		/// </summary>
		internal int[] ColumnEdges;
		internal string ColumnLayout;

		/// <summary>Whether a date range (of a reference) is selected.</summary>
		internal bool IsSelected(DateTime start, DateTime end, Resource reference)
		{
			if (_selection.IsEmpty || _selection.Enabled == State.Disabled)
				return false;
			if (reference != null && !ReferenceSelected(reference))
				return false;
			foreach (DateRange range in _selection.Ranges)
			{
				if (range.Start < end && start < range.End)
					return true;
			}
			return false;
		}

		private bool ReferenceSelected(Resource reference)
		{
			switch (RealGroupType)
			{
				case GroupType.Contacts: return _selection.Contact == null || _selection.Contact == reference;
				case GroupType.Resources: return _selection.Resource == null || _selection.Resource == reference;
				case GroupType.Locations: return _selection.Location == null || _selection.Location == reference;
				case GroupType.Tasks: return _selection.Task == null || _selection.Task == reference;
			}
			return true;
		}

		/// <summary>Selects a date range with the reference of the current grouping.</summary>
		internal void SelectRange(DateTime start, DateTime end, Resource reference)
		{
			GroupType groupType = reference == null ? GroupType.None : RealGroupType;
			_selection.Set(start, end,
				groupType == GroupType.Contacts ? reference as Contact : null,
				groupType == GroupType.Resources ? reference : null,
				groupType == GroupType.Locations ? reference as Location : null,
				groupType == GroupType.Tasks ? reference as Task : null);
		}

		/// <summary>The reference the selection belongs to in the current grouping.</summary>
		internal Resource SelectedReference
		{
			get
			{
				switch (RealGroupType)
				{
					case GroupType.Contacts: return _selection.Contact;
					case GroupType.Resources: return _selection.Resource;
					case GroupType.Locations: return _selection.Location;
					case GroupType.Tasks: return _selection.Task;
				}
				return null;
			}
		}

		/// <summary>Whether a resource view row is collapsed.</summary>
		internal bool IsRowCollapsed(Resource resource)
		{
			return resource != null && _collapsedRows.ContainsKey(resource);
		}

		internal void RaiseDraw(CustomDrawArgs e)
		{
			OnDraw(e);
		}

		/// <summary>
		/// Packs the lanes of the List view's items: keeping their order, each item takes the
		/// first lane free over its cells and keeps it; raises ItemListLaneChanged for each item
		/// that moved.
		/// </summary>
		private void CompactItemLanesCore()
		{
			ListCell list = new ListCell(this);
			list.Rebuild();
			ArrayList moved = new ArrayList();
			foreach (DictionaryEntry entry in list.PackLanes(moved))
				GetItemData((Item)entry.Key).ListLane = (int)entry.Value;
			foreach (Item item in moved)
				OnItemListLaneChanged(new ItemEventArgs(item));
			InvalidateView();
		}

		/// <summary>The settings of the current view.</summary>
		internal ViewSettings CurrentSettings
		{
			get
			{
				switch (_currentView)
				{
					case CalendarView.MonthRange: return _monthRangeSettings;
					case CalendarView.WeekRange: return _weekRangeSettings;
					case CalendarView.Timetable: return _timetableSettings;
					case CalendarView.List: return _listViewSettings;
					case CalendarView.Resources: return _resourceViewSettings;
				}
				return _monthSettings;
			}
		}

		/// <summary>Lays out the List view's navigation buttons again.</summary>
		internal void ArrangeScrollButtons()
		{
			invalid |= INVALID_HEADER;
			InvalidateView();
		}

		#endregion

		#region View

		/// <summary>
		/// The root cell of the current view, laid out for the current size and settings.
		/// </summary>
		internal ICell View
		{
			get
			{
				UpdateView();
				return _view;
			}
		}

		private void InvalidateView()
		{
			_layoutStale = true;
			Invalidate();
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			_layoutStale = true;
			base.OnInvalidated(e);
		}

		private ICell CreateView()
		{
			switch (_currentView)
			{
				case CalendarView.Timetable: return new ScheduleCell(this);
				case CalendarView.Resources: return new ResourceViewCell(this);
				case CalendarView.List: return new ListCell(this);
				case CalendarView.WeekRange: return new WeekRangeCell(this);
				case CalendarView.MonthRange: return new MultiCalendarCell(this);
			}
			return new CalendarCell(this);
		}

		private static bool ShowScroller(State state, bool needed)
		{
			return state == State.Enabled || (state == State.Unspecified && needed);
		}

		/// <summary>
		/// Builds the cell tree of the current view when something changed since the last time,
		/// and sets the scroll bars up for it.
		/// </summary>
		internal void UpdateView()
		{
			if (!_layoutStale && _view != null)
				return;
			_layoutStale = false;
			_view = CreateView();
			for (int pass = 0; pass < 3; pass++)
			{
				Rectangle area = ClientRectangle;
				if (_vScrollBar.Visible)
					area.Width -= _vScrollBar.Width;
				if (_hScrollBar.Visible)
					area.Height -= _hScrollBar.Height;
				_view.Bounds = area;
				_view.Rebuild();
				_view.ScrollPosition = new Point(_hScrollPos, _vScrollPos);
				_hScrollPos = _view.ScrollPosition.X;
				_vScrollPos = _view.ScrollPosition.Y;
				_view.UpdateBounds();
				bool needV = ShowScroller(_vScrollerVisible, _view.RowCount > _view.VisibleRowCount);
				bool needH = ShowScroller(_hScrollerVisible, _view.ColumnCount > _view.VisibleColumnCount);
				if (needV == _vScrollBar.Visible && needH == _hScrollBar.Visible)
					break;
				_vScrollBar.Visible = needV;
				_hScrollBar.Visible = needH;
			}
			SetupScrollBar(_vScrollBar, _view.RowCount, _view.VisibleRowCount, _vScrollPos);
			SetupScrollBar(_hScrollBar, _view.ColumnCount, _view.VisibleColumnCount, _hScrollPos);
			Rectangle client = ClientRectangle;
			int vWidth = _vScrollBar.Visible ? _vScrollBar.Width : 0;
			int hHeight = _hScrollBar.Visible ? _hScrollBar.Height : 0;
			Rectangle vBounds = new Rectangle(client.Right - vWidth, client.Top, vWidth, client.Height - hHeight);
			Rectangle hBounds = new Rectangle(client.Left, client.Bottom - hHeight, client.Width - vWidth, hHeight);
			if (_vScrollBar.Bounds != vBounds)
				_vScrollBar.Bounds = vBounds;
			if (_hScrollBar.Bounds != hBounds)
				_hScrollBar.Bounds = hBounds;
			invalid = 0;
			_layoutStale = false;
		}

		private static void SetupScrollBar(ScrollBar bar, int count, int visible, int position)
		{
			int maximum = Math.Max(0, count - 1);
			int large = Math.Max(1, Math.Min(visible, count));
			if (bar.Maximum != maximum)
				bar.Maximum = maximum;
			if (bar.LargeChange != large)
				bar.LargeChange = large;
			int value = Math.Max(0, Math.Min(position, maximum));
			if (bar.Value != value)
				bar.Value = value;
		}

		private void OnScrollBarScroll(object sender, ScrollEventArgs e)
		{
			if (sender == _hScrollBar)
				SetScrollPosition(e.NewValue, _vScrollPos);
			else
				SetScrollPosition(_hScrollPos, e.NewValue);
		}

		/// <summary>
		/// Scrolls the view to the given column and row, raising HScroll, VScroll and Scroll.
		/// </summary>
		internal void SetScrollPosition(int h, int v)
		{
			bool hChanged = h != _hScrollPos, vChanged = v != _vScrollPos;
			if (!hChanged && !vChanged)
				return;
			_hScrollPos = h;
			_vScrollPos = v;
			InvalidateView();
			UpdateView();
			if (hChanged && _hScrollPos == h)
				OnHScroll(EventArgs.Empty);
			if (vChanged && _vScrollPos == v)
				OnVScroll(EventArgs.Empty);
			OnScroll(EventArgs.Empty);
		}

		/// <summary>Shows another date range after a navigation button, raising VisibleDateChanged.</summary>
		internal void Navigate(int direction)
		{
			DateTime newDate = ((Cell)View).Navigate(_date, direction);
			if (newDate == _date)
				return;
			DateTime previous = _date;
			TimeSpan span = _endDate - _date;
			_date = newDate;
			_endDate = newDate + span;
			_hScrollPos = _vScrollPos = 0;
			InvalidateView();
			OnVisibleDateChanged(new DateChangedEventArgs(newDate, previous));
		}

		/// <summary>Finds what lies at a point of the control.</summary>
		internal HitTestInfo HitTest(Point point)
		{
			HitTestInfo info = new HitTestInfo();
			ICell view = View;
			if (view.Bounds.Contains(point))
				view.HitTest(point, info);
			return info;
		}

		private void PaintView(PaintEventArgs e)
		{
			UpdateView();
			GraphicsEx graphics = new GraphicsEx(e.Graphics);
			Painter painter = new Painter(this, graphics);
			graphics.FillRectangle(System.Drawing.SystemColors.Window, ClientRectangle);
			if (_initializing > 0)
				return;
			_view.Draw(new DrawContext(graphics, painter, e.ClipRectangle));
			if (_tool != null)
				_tool.Draw(graphics);
		}

		#endregion

		#region Schedule, theme and settings

		private void SetSchedule(Schedule schedule)
		{
			if (_schedule != null)
				_schedule.Changed -= new EventHandler(OnScheduleChanged);
			_schedule = schedule;
			if (_schedule != null)
				_schedule.Changed += new EventHandler(OnScheduleChanged);
			_itemSelection.Clear();
			_itemData.Clear();
			InvalidateView();
		}

		private void OnScheduleChanged(object sender, EventArgs e)
		{
			foreach (Item item in _itemSelection.Items)
			{
				// occurrences and exceptions belong to the schedule through their master
				Item owner = item.Recurrence != null ? item.Recurrence.Master : item;
				if (!_schedule.Items.Contains(owner))
					_itemSelection.Remove(item);
			}
			InvalidateView();
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private static Theme ThemeOf(ThemeType type)
		{
			switch (type)
			{
				case ThemeType.LightBlue: return MindFusion.Scheduling.Compact.Theme.LightBlue;
				case ThemeType.LightBrown: return MindFusion.Scheduling.Compact.Theme.LightBrown;
				case ThemeType.Green: return MindFusion.Scheduling.Compact.Theme.Green;
				default: return MindFusion.Scheduling.Compact.Theme.Standard;
			}
		}

		private void SetTheme(ThemeType type)
		{
			ApplyThemeCore(ThemeOf(type), true);
		}

		/// <summary>
		/// Makes a theme current. Styles and the MonthSettings values cascade: what is not set
		/// locally is read from the current theme. The other values of the settings objects are
		/// copied from the theme. With keepLayout (the Theme property too) only the appearance
		/// (colours, fonts, brushes) is copied, and only where the calendar still has the value
		/// of the previous theme: a value that differs from it was set locally and is kept.
		/// Without keepLayout the calendar takes every value of the theme: layout values are
		/// copied as well, and the local values of styles, MonthSettings and Selection cleared.
		/// </summary>
		private void ApplyThemeCore(Theme theme, bool keepLayout)
		{
			if (theme == null)
				throw new ArgumentNullException("theme");
			if (theme.MonthSettings == null)
				throw new ArgumentException("The theme has no settings to apply.", "theme");
			Theme previous = _theme;
			_theme = theme;
			foreach (ThemeType type in Enum.GetValues(typeof(ThemeType)))
			{
				if (ThemeOf(type) == theme)
					_themeType = type;
			}
			CopySettings(theme, previous, keepLayout);
			if (ThemeChanged != null)
				ThemeChanged(this, EventArgs.Empty);
			InvalidateView();
		}

		private void CopySettings(Theme theme, Theme previous, bool keepLayout)
		{
			if (!keepLayout)
			{
				_monthSettings.Reset();
				_selection.SelectedElementsStyle.Reset();
				_selection.Style = SelectionStyle.Unspecified;
				_selection.Enabled = State.Unspecified;
				_selection.AllowMultiple = State.Unspecified;
				_selection.Continuous = State.Unspecified;
			}
			object[] targets = SettingsOf(this);
			object[] sources = SettingsOf(theme);
			object[] olds = previous != null ? SettingsOf(previous) : new object[targets.Length];
			for (int i = 0; i < targets.Length; i++)
				CopyValues(targets[i], sources[i], olds[i], keepLayout);
		}

		/// <summary>
		/// The settings objects whose values a theme gives by copying, of a calendar or a theme.
		/// </summary>
		private static object[] SettingsOf(object owner)
		{
			Calendar c = owner as Calendar;
			Theme t = owner as Theme;
			return c != null ?
				new object[] { c._itemSettings, c._monthSettings.DaySettings, c._monthRangeSettings, c._listViewSettings,
					c._weekRangeSettings, c._timetableSettings, c._resourceViewSettings } :
				new object[] { t.ItemSettings, t.MonthSettings.DaySettings, t.MonthRangeSettings, t.ListViewSettings,
					t.WeekRangeSettings, t.TimetableSettings, t.ResourceViewSettings };
		}

		private static bool IsAppearance(Type type)
		{
			return type == typeof(Color) || type == typeof(Font) ||
				typeof(MindFusion.Drawing.Brush).IsAssignableFrom(type);
		}

		/// <summary>
		/// Whether two values are equal; solid brushes are equal when their colours are.
		/// </summary>
		private static bool SameValue(object a, object b)
		{
			MindFusion.Drawing.SolidBrush x = a as MindFusion.Drawing.SolidBrush;
			MindFusion.Drawing.SolidBrush y = b as MindFusion.Drawing.SolidBrush;
			return x != null && y != null ? x.Color == y.Color : Equals(a, b);
		}

		/// <summary>
		/// Copies the public read/write properties of a theme's settings object into the
		/// calendar's (see ApplyThemeCore); nested settings objects are copied member by member.
		/// Styles are not copied: they cascade, and without keepLayout lose their local values.
		/// Brushes are cloned, so the calendar never changes the theme's.
		/// </summary>
		private static void CopyValues(object target, object source, object previous, bool keepLayout)
		{
			if (target == null || source == null)
				return;
			foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanRead || property.GetIndexParameters().Length > 0 ||
					property.GetGetMethod() == null)
					continue;
				Type type = property.PropertyType;
				object value = property.GetValue(source, null);
				object old = previous != null ? property.GetValue(previous, null) : null;
				if (type == typeof(Style))
				{
					if (!keepLayout)
						((Style)property.GetValue(target, null)).Reset();
				}
				else if (type == typeof(CellSettings) || type == typeof(TimelineSettings))
					CopyValues(property.GetValue(target, null), value, old, keepLayout);
				else if (property.CanWrite && property.GetSetMethod() != null && type != typeof(DateCollection) &&
					(!keepLayout || IsAppearance(type) && (previous == null || SameValue(property.GetValue(target, null), old))))
					property.SetValue(target, value is GraphicObject ? ((GraphicObject)value).Clone() : value, null);
			}
		}

		#endregion

		#region Items

		/// <summary>
		/// Creates an item of InteractiveItemType over a time range, raising ItemCreating and
		/// ItemCreated; null when the creation is refused.
		/// </summary>
		internal Item CreateItem(DateTime start, DateTime end, Resource reference, bool edit, string text)
		{
			if (_interactiveItemType == null)
				return null;
			if (end - start < TimeSpan.FromMinutes(_minItemLength))
				end = start + TimeSpan.FromMinutes(_minItemLength);
			Item item = (Item)Activator.CreateInstance(_interactiveItemType);
			item.StartTime = start;
			item.EndTime = end;
			AssignReference(item, reference);
			ItemConfirmEventArgs args = new ItemConfirmEventArgs(item);
			OnItemCreating(args);
			if (!args.confirm)
				return null;
			_schedule.Items.Add(item);
			OnItemCreated(new ItemEventArgs(item));
			SelectItem(item, false);
			if (edit)
				StartInplaceEditCore(item, text);
			return item;
		}

		/// <summary>Makes the item belong to a reference of the current grouping only.</summary>
		internal void AssignReference(Item item, Resource reference)
		{
			if (reference == null)
				return;
			switch (RealGroupType)
			{
				case GroupType.Contacts:
					item.Contacts.Clear();
					item.Contacts.Add((Contact)reference);
					break;
				case GroupType.Resources:
					item.Resources.Clear();
					item.Resources.Add(reference);
					break;
				case GroupType.Locations:
					item.Location = (Location)reference;
					break;
				case GroupType.Tasks:
					item.Task = (Task)reference;
					break;
			}
		}

		/// <summary>
		/// Selects an item (adding to the selection when add is true), raising ItemSelecting,
		/// ItemDeselecting and ItemSelectionChanged.
		/// </summary>
		internal void SelectItem(Item item, bool add)
		{
			if (!add)
			{
				foreach (Item selected in _itemSelection.Items)
				{
					if (selected != item)
						DeselectItem(selected);
				}
			}
			if (item == null || _itemSelection.Contains(item))
				return;
			ItemConfirmEventArgs args = new ItemConfirmEventArgs(item);
			OnItemSelecting(args);
			if (!args.confirm)
				return;
			_itemSelection.Add(item);
			OnItemSelectionChanged(new ItemSelectionEventArgs(item, true, false));
			Invalidate();
		}

		internal void DeselectItem(Item item)
		{
			if (!_itemSelection.Contains(item))
				return;
			ItemConfirmEventArgs args = new ItemConfirmEventArgs(item);
			OnItemDeselecting(args);
			if (!args.confirm)
				return;
			_itemSelection.Remove(item);
			OnItemSelectionChanged(new ItemSelectionEventArgs(item, false, true));
			Invalidate();
		}

		/// <summary>
		/// Deletes the selected items, asking ItemDeleting (RecurringItemDeleting for the
		/// occurrences of recurring items) and raising ItemDeleted.
		/// </summary>
		internal void DeleteSelectedItems()
		{
			foreach (Item item in _itemSelection.Items)
			{
				if (item.RecurrenceState == RecurrenceState.Occurrence || item.RecurrenceState == RecurrenceState.Exception)
				{
					RecurringItemConfirmEventArgs recurring = new RecurringItemConfirmEventArgs(item);
					OnRecurringItemDeleting(recurring);
					if (recurring.confirmAll)
					{
						Item master = item.Recurrence.Master;
						_itemSelection.Remove(item);
						_schedule.Items.Remove(master);
						OnItemDeleted(new ItemEventArgs(master));
					}
					else if (recurring.confirmOccurrence)
					{
						item.Recurrence.MarkException(item, true);
						_itemSelection.Remove(item);
						OnItemDeleted(new ItemEventArgs(item));
					}
					continue;
				}
				ItemConfirmEventArgs args = new ItemConfirmEventArgs(item);
				OnItemDeleting(args);
				if (!args.confirm)
					continue;
				_itemSelection.Remove(item);
				_schedule.Items.Remove(item);
				_itemData.Remove(item);
				OnItemDeleted(new ItemEventArgs(item));
			}
			InvalidateView();
		}

		internal bool RaiseItemModifying(ItemModifyConfirmEventArgs args)
		{
			OnItemModifying(args);
			return args.confirm;
		}

		internal void RaiseItemModified(ItemModifiedEventArgs args)
		{
			OnItemModified(args);
		}

		internal void RaiseItemModificationCanceled(Item item)
		{
			OnItemModificationCanceled(new ItemEventArgs(item));
		}

		#endregion

		#region In-place editing

		/// <summary>
		/// Opens a text box over the item to edit its header text, after ItemInplaceEditStarting.
		/// </summary>
		internal void StartInplaceEditCore(Item item, string text)
		{
			if (item == null)
				return;
			EndInplaceEdit(true);
			ItemConfirmEventArgs args = new ItemConfirmEventArgs(item);
			OnItemInplaceEditStarting(args);
			if (!args.confirm)
				return;
			EnsureVisible(item);
			Rectangle bounds = View.GetItemRectangle(item);
			if (bounds.IsEmpty)
				return;
			_editedItem = item;
			_editor = new TextBox();
			_editor.Multiline = true;
			_editor.BorderStyle = BorderStyle.FixedSingle;
			_editor.Bounds = new Rectangle(bounds.X, bounds.Y, Math.Max(bounds.Width, 40),
				Math.Max(bounds.Height, _editor.PreferredHeight));
			_editor.Text = text != null ? text : item.HeaderText;
			_editor.KeyDown += new KeyEventHandler(OnEditorKeyDown);
			_editor.LostFocus += new EventHandler(OnEditorLostFocus);
			Controls.Add(_editor);
			_editor.Focus();
			_editor.SelectionStart = _editor.Text.Length;
		}

		/// <summary>
		/// Closes the in-place editor, keeping the text (after ItemInplaceEditEnding) or not.
		/// </summary>
		internal void EndInplaceEdit(bool accept)
		{
			TextBox editor = _editor;
			Item item = _editedItem;
			if (editor == null)
				return;
			_editor = null;
			_editedItem = null;
			if (accept)
			{
				ItemEditConfirmEventArgs args = new ItemEditConfirmEventArgs(item, editor.Text);
				OnItemInplaceEditEnding(args);
				if (args.confirm)
				{
					item.HeaderText = editor.Text;
					OnItemInplaceEdited(new ItemEventArgs(item));
				}
			}
			editor.LostFocus -= new EventHandler(OnEditorLostFocus);
			Controls.Remove(editor);
			editor.Dispose();
			Focus();
			Invalidate();
		}

		/// <summary>The item whose text is being edited in place.</summary>
		internal Item EditedItem
		{
			get { return _editedItem; }
		}

		/// <summary>The in-place editor while it is open.</summary>
		internal TextBox Editor
		{
			get { return _editor; }
		}

		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && !e.Shift)
			{
				e.SuppressKeyPress = true;
				EndInplaceEdit(true);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				EndInplaceEdit(false);
			}
		}

		private void OnEditorLostFocus(object sender, EventArgs e)
		{
			EndInplaceEdit(true);
		}

		private void OnEditTimer(object sender, EventArgs e)
		{
			_editTimer.Stop();
			Item item = _pendingEdit;
			_pendingEdit = null;
			if (item != null && _itemSelection.Contains(item))
				StartInplaceEditCore(item, null);
		}

		#endregion

		#region Mouse and keyboard

		private void MouseDownCore(MouseEventArgs e)
		{
			if (!Focused && (_editor == null || !_editor.Focused))
				Focus();
			EndInplaceEdit(true);
			CancelTool();
			_editTimer.Stop();
			_pendingEdit = null;
			HitTestInfo info = HitTest(e.Location);
			_downPoint = e.Location;
			_downButton = e.Button;
			_lastMouse = e.Location;
			_dragging = false;

			if (info.Item != null)
			{
				Item item = info.Item;
				bool wasSelected = _itemSelection.Contains(item);
				if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != 0 && wasSelected)
					DeselectItem(item);
				else if (!wasSelected)
					SelectItem(item, (ModifierKeys & Keys.Control) != 0);
				if (e.Button == MouseButtons.Left && _dragSuspended == 0 && !item.Locked)
				{
					ItemToolAction action = ItemToolAction.None;
					if ((info.Result & HitTestResults.ItemResizeStart) != 0)
						action = ItemToolAction.ResizeStart;
					else if ((info.Result & HitTestResults.ItemResizeEnd) != 0)
						action = ItemToolAction.ResizeEnd;
					else if ((info.Result & HitTestResults.ItemMoveOnly) != 0)
						action = ItemToolAction.MoveOnly;
					else if ((info.Result & HitTestResults.ItemMove) != 0)
						action = ItemToolAction.Move;
					if (action != ItemToolAction.None)
						_pendingTool = new ItemTool(this, item, action, info);
				}
				if (e.Button == MouseButtons.Left && wasSelected && _allowInplaceEdit && !item.Locked)
					_pendingEdit = item;
				OnItemClick(new ItemMouseEventArgs(item, e.Button, e.X, e.Y,
					(info.Result & HitTestResults.ItemResizeStart) != 0,
					(info.Result & HitTestResults.ItemResizeEnd) != 0));
				return;
			}

			if ((info.Result & (HitTestResults.MoreIcon | HitTestResults.LessIcon)) != 0)
			{
				OnHiddenItemClick(new DateEventArgs(info.Date, e.Button, info.Bounds, info.Index));
				return;
			}

			DateEventArgs dateArgs = new DateEventArgs(info.Date, e.Button, info.Bounds, info.Index);
			switch (info.Element)
			{
				case CalendarElement.PrevButton:
					Navigate(-Math.Max(1, info.Index));
					return;
				case CalendarElement.NextButton:
					Navigate(Math.Max(1, info.Index));
					return;
				case CalendarElement.Header:
					if (_currentView == CalendarView.SingleMonth)
						OnMonthHeaderClick(dateArgs);
					else if (_currentView == CalendarView.MonthRange)
						OnMonthRangeHeaderClick(dateArgs);
					else if (_currentView == CalendarView.WeekRange)
						OnWeekRangeHeaderClick(dateArgs);
					else if (_currentView == CalendarView.List)
						OnListViewHeaderClick(dateArgs);
					break;
				case CalendarElement.WeekHeader:
					OnMonthWeekHeaderClick(dateArgs);
					break;
				case CalendarElement.ColumnHeader:
					OnTimetableColumnHeaderClick(dateArgs);
					break;
				case CalendarElement.TopTimeline:
					OnResourceViewTopTimelineClick(dateArgs);
					break;
				case CalendarElement.MiddleTimeline:
					OnResourceViewMiddleTimelineClick(dateArgs);
					break;
				case CalendarElement.BottomTimeline:
					OnResourceViewBottomTimelineClick(dateArgs);
					break;
				case CalendarElement.ColumnBorder:
					if (e.Button == MouseButtons.Left && _dragSuspended == 0)
						_pendingTool = ((ScheduleCell)info.Cell).CreateColumnTool(info.Index);
					break;
				case CalendarElement.RowHeader:
					OnResourceViewRowHeaderClick(new ResourceDateEventArgs(info.Date, e.Button, info.Bounds,
						info.Index, info.Resource));
					break;
				case CalendarElement.Cell:
				case CalendarElement.CellHeader:
					if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) == 0)
						SelectItem(null, false);
					if (e.Button == MouseButtons.Left && info.AllowSelect && _dragSuspended == 0)
					{
						_pendingTool = new SelectionTool(this, info);
						_tool = _pendingTool;
						_tool.Update(new ToolInfo(info, e.Location));
					}
					OnDateClick(new ResourceDateEventArgs(info.Date, e.Button, info.Bounds, info.Index, info.Resource));
					if (_currentView == CalendarView.SingleMonth || _currentView == CalendarView.MonthRange)
						OnMonthCellClick(dateArgs);
					break;
			}
			if (_view is Cell)
				((Cell)_view).OnClick(info, e.Button);
		}

		private void MouseMoveCore(MouseEventArgs e)
		{
			_lastMouse = e.Location;
			if (_pendingTool != null && !_dragging && (e.Button & _downButton) != 0)
			{
				Size drag = SystemInformation.DragSize;
				if (Math.Abs(e.X - _downPoint.X) > drag.Width / 2 || Math.Abs(e.Y - _downPoint.Y) > drag.Height / 2)
				{
					_dragging = true;
					_tool = _pendingTool;
					_pendingEdit = null;
					Capture = true;
					if (_allowAutoScroll && !(_tool is ColumnTool))
						_scrollTimer.Start();
				}
			}
			if (_tool != null && _dragging)
			{
				UpdateTool(e.Location);
				return;
			}
			if (e.Button == MouseButtons.None)
				Cursor = GetCursor(HitTest(e.Location));
		}

		private void UpdateTool(Point point)
		{
			Rectangle contents = View.ContentsBounds;
			Point clamped = new Point(Math.Max(contents.Left, Math.Min(contents.Right - 1, point.X)),
				Math.Max(contents.Top, Math.Min(contents.Bottom - 1, point.Y)));
			HitTestInfo info = HitTest(clamped);
			_tool.Update(new ToolInfo(info, clamped));
			if (_tool != null && _tool.RequiresRedraw)
				InvalidateView();
		}

		private Cursor GetCursor(HitTestInfo info)
		{
			if (info.Element == CalendarElement.ColumnBorder && _dragSuspended == 0)
				return info.Cell.Orientation == Orientation.Vertical ? Cursors.SizeWE : Cursors.SizeNS;
			if (info.Item == null || _dragSuspended > 0)
				return Cursors.Default;
			bool vertical = info.Cell != null && info.Cell.Orientation == Orientation.Vertical &&
				_currentView == CalendarView.Timetable;
			if ((info.Result & (HitTestResults.ItemResizeStart | HitTestResults.ItemResizeEnd)) != 0)
				return vertical ? Cursors.SizeNS : Cursors.SizeWE;
			if ((info.Result & (HitTestResults.ItemMove | HitTestResults.ItemMoveOnly)) != 0)
				return Cursors.SizeAll;
			return Cursors.Default;
		}

		private void MouseUpCore(MouseEventArgs e)
		{
			_scrollTimer.Stop();
			ITool tool = _tool;
			bool dragged = _dragging;
			_tool = null;
			_pendingTool = null;
			_dragging = false;
			Capture = false;
			if (tool != null && (dragged || tool is SelectionTool))
			{
				tool.Complete(e.Location);
				InvalidateView();
			}
			if (!dragged && _pendingEdit != null)
			{
				if (_delayInplaceEdit)
					_editTimer.Start();
				else
					OnEditTimer(this, EventArgs.Empty);
			}
		}

		private void OnScrollTimer(object sender, EventArgs e)
		{
			if (_tool == null || !_dragging)
			{
				_scrollTimer.Stop();
				return;
			}
			Rectangle contents = View.ContentsBounds;
			int dx = _lastMouse.X < contents.Left + 4 ? -1 : _lastMouse.X > contents.Right - 4 ? 1 : 0;
			int dy = _lastMouse.Y < contents.Top + 4 ? -1 : _lastMouse.Y > contents.Bottom - 4 ? 1 : 0;
			if (dx == 0 && dy == 0)
				return;
			int v = _vScrollPos;
			SetScrollPosition(_hScrollPos + dx, _vScrollPos + dy);
			// at the top or bottom of the timetable the view can move to the day before or after
			if (dy != 0 && v == _vScrollPos && _currentView == CalendarView.Timetable &&
				_timetableSettings.EnableAutoDayChange == State.Enabled && _tool is ItemTool)
				Navigate(dy);
			UpdateTool(_lastMouse);
		}

		/// <summary>Cancels the drag in progress, if any.</summary>
		internal void CancelTool()
		{
			_scrollTimer.Stop();
			ITool tool = _tool != null ? _tool : _pendingTool;
			_tool = null;
			_pendingTool = null;
			bool dragged = _dragging;
			_dragging = false;
			Capture = false;
			if (tool != null && dragged)
			{
				tool.Cancel();
				InvalidateView();
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			switch (e.KeyCode)
			{
				case Keys.Delete:
					DeleteSelectedItems();
					e.Handled = true;
					break;
				case Keys.Escape:
					CancelTool();
					e.Handled = true;
					break;
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					MoveSelection(e.KeyCode);
					e.Handled = true;
					break;
			}
		}

		/// <summary>Moves the date selection by the current view's offset for an arrow key.</summary>
		private void MoveSelection(Keys key)
		{
			if (_selection.Enabled == State.Disabled)
				return;
			DateTime first = View.Contains(_date) ? _date : View.GetFirstVisibleDate();
			DateTime start = _selection.IsEmpty ? first : _selection.StartDate;
			DateTime end = _selection.IsEmpty ? first.AddDays(1) : _selection.EndDate;
			TimeSpan offset = CurrentSettings.GetKeyOffset(start, key, false, View.ContentsBounds,
				MindFusion.Scheduling.Compact.RightToLeft.WhoCares);
			if (offset == TimeSpan.Zero)
				return;
			if (_selection.IsEmpty || end - start > offset.Duration() && offset.Duration() < TimeSpan.FromDays(1))
				end = start + (offset.Duration() < TimeSpan.FromDays(1) ? offset.Duration() : TimeSpan.FromDays(1));
			bool allowSelect, allowItems;
			GetDayStyle(start + offset, null, true, out allowSelect, out allowItems);
			if (!allowSelect)
				return;
			Resource reference = SelectedReference;
			SelectRange(start + offset, end + offset, reference);
			if (_ensureVisibleSelection)
				EnsureVisible(start + offset, reference);
		}

		private void KeyPressCore(KeyPressEventArgs e)
		{
			if (e.Handled || char.IsControl(e.KeyChar) || !_allowInplaceCreate || _selection.IsEmpty ||
				_itemSelection.Count > 0)
				return;
			e.Handled = true;
			CreateItem(_selection.StartDate, _selection.EndDate, SelectedReference, _allowInplaceEdit,
				e.KeyChar.ToString());
		}

		#endregion

		#region ISupportInitialize

		private void EndInitCore()
		{
			if (_initializing > 0)
				_initializing--;
			if (_initializing == 0)
				InvalidateView();
		}

		#endregion
	}
}
