namespace MindFusion.Scheduling.Compact 
{
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Text;
	using System.ComponentModel;
	using System.Resources;
	using System.Globalization;
	using System;
  using System.Xml;

	/// Calendar and Scheduling component for the .NET Framework.
	/// 
	[DefaultEvent("DateClick")]
	[Description("Calendar and Scheduling component for the .NET Framework.")]
	[DefaultProperty("CurrentView")]
	public partial class Calendar : System.Windows.Forms.Control
	{
    /// <summary>
    /// Hidden from the property grid and never written by the designer, so the culture is set only
    /// from code at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CultureInfo Culture { get { return _culture != null ? _culture : CultureInfo.CurrentCulture; }
      set { _culture = value; Invalidate(); } }

    /// <summary>
    /// These attributes also keep the member out of IntelliSense, so the property grid, the
    /// designer and code completion all leave the control's font alone.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Drawing.Font Font { set {} }
    /// <summary>
    /// Text is hidden the same way as Font. The designer then never emits a Text assignment for the
    /// calendar.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string Text { 
      set {}
    }
    /// <summary>
    /// Hidden with ForeColor and BackColor because the colors shown come from the view settings and
    /// the Theme property, not from these members.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Color ForeColor { 
      set {}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Color BackColor { 
      set {}
    }

    /// <summary>
    /// Hidden from the property grid and from code completion together with TextChanged below,
    /// since Text itself is not exposed.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected virtual void OnTextChanged(EventArgs e) {}

    /// <summary>
    /// The add and remove accessors keep no handler, so subscribing to this event has no effect.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler TextChanged {
      add {
      }
      remove {
      }
    }

    /// <summary>
    /// In the Layout category of the property grid. Any value here is serialized by the designer,
    /// because no DefaultValue is given.
    /// </summary>
    [Category("Layout")]
    [Description("The current scroll position.")]
    public Point ScrollPosition
    {
      get { return new Point(_hScrollPos, _vScrollPos); }
      set { SetScrollPosition(value.X, value.Y); }
    }

    /// <summary>
    /// With no DefaultValue attribute, the designer always writes the chosen view into the
    /// generated code.
    /// </summary>
    [Category("Appearance")]
    [Description("The type of the calendar view.")]
    public CalendarView CurrentView
    {
      get { return _currentView; }
      set { if (_currentView == value) return; _currentView = value; _hScrollPos = _vScrollPos = 0; InvalidateView(); }
    }

		/// Provides visualization settings for the MonthRange view.
		/// 
    [Category("Appearance")]
    [Description("Provides visualization settings for the MonthRange view.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.MonthRangeSettings MonthRangeSettings { get {return _monthRangeSettings;} }

		/// Provides visualization settings for the MonthRange and the SingleMonth views.
		/// 
    [Category("Appearance")]
    [Description("Provides visualization settings for the MonthRange and the SingleMonth views.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MindFusion.Scheduling.Compact.MonthSettings MonthSettings { get {return _monthSettings;} }

		/// Provides visualization settings for the List view.
		/// 
    [Category("Appearance")]
    [Description("Provides visualization settings for the List view.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.ListViewSettings ListViewSettings { get {return _listViewSettings;} }

		/// Provides visualization settings for the WeekRange view.
		/// 
    [Category("Appearance")]
    [Description("Provides visualization settings for the WeekRange view.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.WeekRangeSettings WeekRangeSettings { get {return _weekRangeSettings;} }

		/// Provides visualization settings for the Timetable view.
		/// 
    [Category("Appearance")]
    [Description("Provides visualization settings for the Timetable view.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.TimetableSettings TimetableSettings { get {return _timetableSettings;} }

		/// Provides visualization settings for the Resource view.
		/// 
    [Category("Appearance")]
    [Description("Provides visualization settings for the Resource view.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.ResourceViewSettings ResourceViewSettings { get {return _resourceViewSettings;} }

		/// Settings used to visualize calendar items.
		/// 
    [Category("Appearance")]
    [Description("Settings used to visualize calendar items.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public MindFusion.Scheduling.Compact.ItemSettings ItemSettings { get {return _itemSettings;} }

		/// The image list associated with the calendar.
		/// 
    [Category("Appearance")]
    [Description("The image list associated with the calendar.")]
    public ImageList ImageList
    {
      // The image list is assigned by reference. The designer serializes the component name, not
      // the list's contents.
      get { return _imageList; }
      set { _imageList = value; Invalidate(); }
    }

    /// <summary>
    /// Hidden from the designer because a Schedule is bound at run time. The settings and
    /// collection properties above use Content visibility, so the designer writes their members
    /// rather than the object itself.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Schedule Schedule
    {
      get { return _schedule; }
      set { SetSchedule(value); }
    }

		/// The current selection in the calendar.
		/// 
		[Category("Appearance")]
    [Description("The current selection in the calendar.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.Selection Selection { get {return _selection;} }
    
    /// The date currently displayed in the calendar.
    [Description("The date currently displayed in the calendar.")]
    public DateTime Date
    {
      get { return _date; }
      set { if (_date == value) return; _date = value; _hScrollPos = _vScrollPos = 0; InvalidateView(); }
    }

    /// The last date displayed in the calendar.
    [Description("The last date displayed in the calendar.")]
    public DateTime EndDate
    {
      get { return _endDate; }
      set { if (_endDate == value) return; _endDate = value; InvalidateView(); }
    }

    /// <summary>
    /// Read only and hidden from serialization, because the selected items exist only at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ItemSelection ItemSelection  {
      get 
      {
        return _itemSelection;
      }
    }

		/// Collection with the currently defined day formats.
		/// 
    [Category("Styles")]
    [Description("Collection with the currently defined day formats.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.DateStyleCollection DayStyles { get {return _dayStyles;} }

		/// Collection with the currently defined month formats.
		/// 
    [Category("Styles")]
    [Description("Collection with the currently defined month formats.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.DateStyleCollection MonthStyles { get {return _monthStyles;} }

		/// Collection with the currently defined formats for days of the week.
		/// 
    [Category("Styles")]
    [Description("Collection with the currently defined formats for days of the week.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.DayOfWeekStyleCollection DayOfWeekStyles { get {return _dayOfWeekStyles;} }

		/// Specifies whether users are allowed to edit items interactively.
		/// 
    [Category("Behavior")]
    [Description("Specifies whether users are allowed to edit items interactively.")]
    [DefaultValue(true)]
    public bool AllowInplaceEdit
    {
      // DefaultValue(true) means the designer writes this property only when it is set to false,
      // and the property grid shows non-default values in bold.
      get { return _allowInplaceEdit; }
      set { _allowInplaceEdit = value; }
    }

		/// Specifies whether users are allowed to create items interactively.
		/// 
    [Category("Behavior")]
    [Description("Specifies whether users are allowed to create items interactively.")]
    [DefaultValue(true)]
    public bool AllowInplaceCreate
    {
      get { return _allowInplaceCreate; }
      set { _allowInplaceCreate = value; }
    }

		/// Specifies whether the control scrolls automatically its contents when users
    /// drag items near the edge of the client rectangle.
		/// 
    [Category("Behavior")]
    [Description("Specifies whether the control scrolls automatically its contents when users drag items near the edge of the client rectangle.")]
    [DefaultValue(true)]
    public bool AllowAutoScroll
    {
      get { return _allowAutoScroll; }
      set { _allowAutoScroll = value; }
    }

    /// <summary>
    /// Hidden from the designer, so date formatting is set from code only. DateTimeFormatInfo is
    /// culture data and does not belong in generated code.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Globalization.DateTimeFormatInfo DateTimeFormat 
    {
      get { return _dateTimeFormat != null ? _dateTimeFormat : Culture.DateTimeFormat; }
      set { _dateTimeFormat = value; Invalidate(); }
    }
    
    /// <summary>
    /// Takes a System.Type, which the designer cannot serialize, so it is hidden and has to be
    /// assigned in code.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Type InteractiveItemType
    {
      get { return _interactiveItemType; }
      set { _interactiveItemType = value; } 
    }
		
		/// Specifies which UI elements of the calendar should be custom drawn.
		/// 
    [Description("Specifies which UI elements of the calendar should be custom drawn.")]
    public CustomDrawElements CustomDraw
    {
      get { return _customDraw; }
      set { _customDraw = value; Invalidate(); }
    }

		/// The offset of the buttons, displayed in the MonthRange and SingleMonth views' headers.
		/// 
    [Description("The offset of the buttons, displayed in the MonthRange and SingleMonth views' headers.")]
    [DefaultValue(2)]
    public int ButtonOffset
    {
      // The default of 2 applies to the button offset in the MonthRange and SingleMonth headers.
      // Only other values are written by the designer.
      get { return _buttonOffset; }
      set { _buttonOffset = value; InvalidateView(); }
    }

		/// The theme applied to the calendar control UI elements.
		/// 
    [Category("Appearance")]
    [Description("The theme applied to the calendar control UI elements.")]
    public ThemeType Theme
    {
      get { return _themeType; }
      set { SetTheme(value); }
    }

		/// The size of the navigation buttons, displayed in the views' headers.
		/// 
    [Description("The size of the navigation buttons, displayed in the views' headers.")]
    [DefaultValue(0)]
    public int ButtonSize
    {
      // The default of 0 matches the designer's DefaultValue. The designer writes a size only when
      // it differs from 0.
      get { return _buttonSize; }
      set { _buttonSize = value; InvalidateView(); }
    }

		/// The first weekend day in the calendar.
		/// 
    [Description("The first weekend day in the calendar.")]
    [DefaultValue(DayOfWeek.Saturday)]
    public DayOfWeek FirstWeekendDay
    {
      // Saturday is the default, so the designer omits the assignment unless another day is
      // chosen.
      get { return _firstWeekendDay; }
      set { _firstWeekendDay = value; InvalidateView(); }
    }

		/// Specifies whether the in-place editing of an item is delayed 
		/// a second or two when the item is clicked.
		/// 
    [Category("Behavior")]
    [Description("Specifies whether the in-place editing of an item is delayed a second or two when the item is clicked.")]
    [DefaultValue(true)]
    public bool DelayInplaceEdit
    {
      get { return _delayInplaceEdit; }
      set { _delayInplaceEdit = value; }
    }

		/// The contacts whose schedule to display in the control when GroupType 
		/// is set to GroupByContacts.
		/// 
    [Category("Data")]
    [Description("The contacts whose schedule to display in the control when GroupType is set to GroupByContacts.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.ContactCollection Contacts { get {return _contacts;} }

		/// The resources whose schedule to display in the control when GroupType 
		/// is set to GroupByResources.
		/// 
    [Category("Data")]
    [Description("The resources whose schedule to display in the control when GroupType is set to GroupByResources.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.ResourceCollection Resources { get {return _resources;} }

		/// The locations whose schedule to display in the control when GroupType 
		/// is set to GroupByLocations.
		/// 
    [Category("Data")]
    [Description("The locations whose schedule to display in the control when GroupType is set to GroupByLocations.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.LocationCollection Locations { get {return _locations;} }

		/// The tasks whose schedule to display in the control when GroupType 
		/// is set to GroupByTasks.
		/// 
    [Category("Data")]
    [Description("The tasks whose schedule to display in the control when GroupType is set to GroupByTasks.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MindFusion.Scheduling.Compact.TaskCollection Tasks { get {return _tasks;} }

		/// Specifies a grouping criteria for the Timetable, WeekRange, List and 
		/// Resource views.
		/// 
    [Description("Specifies a grouping criteria for the Timetable, WeekRange, List and Resource views.")]
    public GroupType GroupType
    {
      // The property has no DefaultValue, so the designer always serializes the grouping. It
      // decides which of Contacts, Resources, Locations or Tasks is used.
      get { return _groupType; }
      set { if (_groupType == value) return; _groupType = value; _hScrollPos = _vScrollPos = 0; InvalidateView(); }
    }

		/// Specifies how to format and display contact names in the timetable header.
		/// 
    [Description("Specifies how to format and display contact names in the timetable header.")]
    [DefaultValue("F M L")]
    public string ContactNameFormat
    {
      // "F M L" is the designer's default format string, and only a different string is written
      // out.
      get { return _contactNameFormat; }
      set { _contactNameFormat = value; Invalidate(); }
    }

		/// The minimal length allowed for interactively created items, specified in 
		/// minutes.
		/// 
    [Description("The minimal length allowed for interactively created items, specified in minutes.")]
    [DefaultValue(0)]
    public int MinItemLength
    {
      // Given in minutes, with 0 as the default. The designer writes a value only when it is not
      // 0.
      get { return _minItemLength; }
      set { _minItemLength = value; }
    }

		/// Specifies whether the selected cells should be automatically brought 
		/// into view.
		/// 
    [Category("Behavior")]
    [Description("Specifies whether the selected cells should be automatically brought into view.")]
    [DefaultValue(true)]
    public bool EnsureVisibleSelection
    {
      get { return _ensureVisibleSelection; }
      set { _ensureVisibleSelection = value; }
    }

		/// Indicates whether items are created merely by dragging in the control.
		/// 
    [Category("Behavior")]
    [Description("Indicates whether items are created merely by dragging in the control.")]
    [DefaultValue(false)]
    public bool EnableDragCreate
    {
      get { return _enableDragCreate; }
      set { _enableDragCreate = value; }
    }

		/// The color key to use when drawing images.
		/// 
    [Category("Appearance")]
    [Description("The color key to use when drawing images.")]
    public Color ColorKey
    {
      get { return _colorKey; }
      set { _colorKey = value; Invalidate(); }
    }

		/// Indicates whether items are automatically in-place edited when they are 
		/// modified.
		/// 
    [Category("Behavior")]
    [Description("Indicates whether items are automatically in-place edited when they are modified.")]
    [DefaultValue(false)]
    public bool StartEditAfterModify
    {
      get { return _startEditAfterModify; }
      set { _startEditAfterModify = value; }
    }
		
		/// Specifies whether the horizontal scroller should always be visible, always 
		/// hidden or visible only when it is needed.
		/// 
    [Category("Layout")]
    [Description("Specifies whether the horizontal scroller should always be visible, always hidden or visible only when it is needed.")]
    public State HScrollerVisible
    {
      // Set through State, which selects whether the scroller is always visible, always hidden or
      // visible only when needed. No default is declared, so the value is always serialized.
      get { return _hScrollerVisible; }
      set { _hScrollerVisible = value; InvalidateView(); }
    }

		/// Specifies whether the vertical scroller should always be visible, always 
		/// hidden or visible only when it is needed.
		/// 
    [Category("Layout")]
    [Description("Specifies whether the vertical scroller should always be visible, always hidden or visible only when it is needed.")]
    public State VScrollerVisible
    {
      get { return _vScrollerVisible; }
      set { _vScrollerVisible = value; InvalidateView(); }
    }

		/// The current time.
		/// 
    [Description("The current time.")]
    public DateTime CurrentTime
    {
      get { return _currentTime; }
      set { _currentTime = value; Invalidate(); }
    }

		/// Indicates whether to update the position of items dragged over areas which 
		/// do not allow items.
		/// 
    [Description("Indicates whether to update the position of items dragged over areas which do not allow items.")]
    [DefaultValue(true)]
    public bool DragItemsOnDisabledAreas
    {
      get { return _dragItemsOnDisabledAreas; }
      set { _dragItemsOnDisabledAreas = value; }
    }

		/// Specifies the way items are processed when modified interactively.
		/// 
    [Category("Layout")]
    [Description("Specifies the way items are processed when modified interactively.")]
    public ItemModificationStyle ItemModificationStyle
    {
      get { return _itemModificationStyle; }
      set { _itemModificationStyle = value; }
    }

		/// The current scroll position in a List view whose EnableVirtualItemSpace 
		/// property is set to Enabled.
		/// 
    [Category("Layout")]
    [Description("The current scroll position in a List view whose EnableVirtualItemSpace property is set to Enabled.")]
    [DefaultValue(0)]
    public int ItemScroll
    {
      // The default is 0. The description ties this to List views with EnableVirtualItemSpace
      // enabled.
      get { return _itemScroll; }
      set { if (_itemScroll == value) return; _itemScroll = value; if (_currentView == CalendarView.List && ListCell.ScrollsLanes(this)) { if (_listViewSettings.ItemOrientation == Orientation.Vertical) _hScrollPos = value; else _vScrollPos = value; } InvalidateView(); }
    }

		/// The current vertical scroll position.
		/// 
    [Category("Layout")]
    [Description("The current vertical scroll position.")]
    [DefaultValue(0)]
    public int VScrollPos
    {
      // Vertical and horizontal positions both default to 0, so the designer writes them only
      // after the control has been scrolled.
      get { return _vScrollPos; }
      set { SetScrollPosition(_hScrollPos, value); }
    }

		/// The small step for the vertical scroll bar.
		/// 
    [Category("Layout")]
    [Description("The small step for the vertical scroll bar.")]
    [DefaultValue(1)]
    public int VScrollerSmallChange
    {
      // The small step defaults to 1. The same default applies to the horizontal scroller.
      get { return _vScrollBar.SmallChange; }
      set { _vScrollBar.SmallChange = value; }
    }

		/// The current horizontal scroll position.
		/// 
    [Category("Layout")]
    [Description("The current horizontal scroll position.")]
    [DefaultValue(0)]
    public int HScrollPos
    {
      get { return _hScrollPos; }
      set { SetScrollPosition(value, _vScrollPos); }
    }

		/// The small step for the horizontal scroll bar.
		/// 
    [Category("Layout")]
    [Description("The small step for the horizontal scroll bar.")]
    [DefaultValue(1)]
    public int HScrollerSmallChange
    {
      get { return _hScrollBar.SmallChange; }
      set { _hScrollBar.SmallChange = value; }
    }

		/// Occurs when a scrollbar value has changed.
		/// 
		[Description("Occurs when a scrollbar value has changed.")]
    public event System.EventHandler Scroll
    {
      add { _evScroll += value; }
      remove { _evScroll -= value; }
    }

    /// Raised when the user selects another date using the
    /// month or year navigation controls on the calendar header area.
    [Description("Raised when the user selects another date using the month or year navigation controls on the calendar header area.")]
    protected virtual void OnVisibleDateChanged(DateChangedEventArgs e)
    { if (_evVisibleDateChanged != null) _evVisibleDateChanged(this, e); }

    /// Raised when the user selects another date using the
    /// month or year navigation controls on the calendar header area.
    [Description("Raised when the user selects another date using the month or year navigation controls on the calendar header area.")]
    public event DateChangedEventHandler VisibleDateChanged
    {
      add { _evVisibleDateChanged += value; }
      remove { _evVisibleDateChanged -= value; }
    }   

		/// Occurs when the user clicks a date cell in the calendar.
		/// 
		[Description("Occurs when the user clicks a date cell in the calendar.")]
    protected virtual void OnDateClick(ResourceDateEventArgs e) { if (_evDateClick != null) _evDateClick(this, e); }

		/// Occurs when the user clicks a date cell in the calendar.
		/// 
		[Description("Occurs when the user clicks a date cell in the calendar.")]
		public event ResourceDateEventHandler DateClick
    {
      add { _evDateClick += value; }
      remove { _evDateClick -= value; }
    }

    /// <summary>
    /// No Description attribute is given here, so the property grid shows this event without help
    /// text.
    /// </summary>
    protected virtual void OnMonthCellClick(DateEventArgs e) { if (_evMonthCellClick != null) _evMonthCellClick(this, e); }
    /// <summary>
    /// MonthCellClick carries DateEventArgs, while DateClick carries ResourceDateEventArgs.
    /// </summary>
    public event DateEventHandler MonthCellClick
    {
      add { _evMonthCellClick += value; }
      remove { _evMonthCellClick -= value; }
    }

		/// Occurs when a hidden items icon is clicked.
		/// 
		[Description("Occurs when a hidden items icon is clicked.")]
		protected virtual void OnHiddenItemClick(DateEventArgs e) { if (_evHiddenItemClick != null) _evHiddenItemClick(this, e); }

		/// Occurs when a hidden items icon is clicked.
		/// 
		[Description("Occurs when a hidden items icon is clicked.")]
    public event DateEventHandler HiddenItemClick
    {
      add { _evHiddenItemClick += value; }
      remove { _evHiddenItemClick -= value; }
    }

		/// Occurs when the user clicks a schedule item.
		/// 
		[Description("Occurs when the user clicks a schedule item.")]
    protected virtual void OnItemClick(ItemMouseEventArgs e) { if (_evItemClick != null) _evItemClick(this, e); }

		/// Occurs when the user clicks a schedule item.
		/// 
		[Description("Occurs when the user clicks a schedule item.")]
    public event ItemMouseEventHandler ItemClick
    {
      add { _evItemClick += value; }
      remove { _evItemClick -= value; }
    }

		/// Occurs when the user is about to delete a schedule item.
		/// 
		[Description("Occurs when the user is about to delete a schedule item.")]
		protected virtual void OnItemDeleting(ItemConfirmEventArgs e) { if (_evItemDeleting != null) _evItemDeleting(this, e); }

		/// Occurs when the user is about to delete a schedule item.
		/// 
		[Description("Occurs when the user is about to delete a schedule item.")]
    public event ItemConfirmEventHandler ItemDeleting
    {
      add { _evItemDeleting += value; }
      remove { _evItemDeleting -= value; }
    }

		/// Occurs when the user is about to delete a recurring item.
		/// 
		[Description("Occurs when the user is about to delete a recurring item.")]
		protected virtual void OnRecurringItemDeleting(RecurringItemConfirmEventArgs e) { if (_evRecurringItemDeleting != null) _evRecurringItemDeleting(this, e); }

		/// Occurs when the user is about to delete a recurring item.
		/// 
		[Description("Occurs when the user is about to delete a recurring item.")]
    public event RecurringItemConfirmEventHandler RecurringItemDeleting
    {
      add { _evRecurringItemDeleting += value; }
      remove { _evRecurringItemDeleting -= value; }
    }

		/// Occurs when the user deletes a schedule item.
		/// 
		[Description("Occurs when the user deletes a schedule item.")]
		protected virtual void OnItemDeleted(ItemEventArgs e) { if (_evItemDeleted != null) _evItemDeleted(this, e); }

		/// Occurs when the user deletes a schedule item.
		/// 
		[Description("Occurs when the user deletes a schedule item.")]
		public event ItemEventHandler ItemDeleted
    {
      add { _evItemDeleted += value; }
      remove { _evItemDeleted -= value; }
    }

		/// Occurs when in-place editing of item's text is about to begin.
		/// 
		[Description("Occurs when in-place editing of item's text is about to begin.")]
		protected virtual void OnItemInplaceEditStarting(ItemConfirmEventArgs e) { if (_evItemInplaceEditStarting != null) _evItemInplaceEditStarting(this, e); }

		/// Occurs when in-place editing of item's text is about to begin.
		/// 
		[Description("Occurs when in-place editing of item's text is about to begin.")]
		public event ItemConfirmEventHandler ItemInplaceEditStarting
    {
      add { _evItemInplaceEditStarting += value; }
      remove { _evItemInplaceEditStarting -= value; }
    }

		/// Occurs when in-place editing of item's text is about to be accepted.
		/// 
		[Description("Occurs when in-place editing of item's text is about to be accepted.")]
    protected virtual void OnItemInplaceEditEnding(ItemEditConfirmEventArgs e) { if (_evItemInplaceEditEnding != null) _evItemInplaceEditEnding(this, e); }

		/// Occurs when in-place editing of item's text is about to be accepted.
		/// 
		[Description("Occurs when in-place editing of item's text is about to be accepted.")]
    public event ItemEditConfirmEventHandler ItemInplaceEditEnding
    {
      add { _evItemInplaceEditEnding += value; }
      remove { _evItemInplaceEditEnding -= value; }
    }

		/// Occurs when item's text is in-place edited.
		/// 
		[Description("Occurs when item's text is in-place edited.")]
    protected virtual void OnItemInplaceEdited(ItemEventArgs e) { if (_evItemInplaceEdited != null) _evItemInplaceEdited(this, e); }

		/// Occurs when item's text is in-place edited.
		/// 
		[Description("Occurs when item's text is in-place edited.")]
    public event ItemEventHandler ItemInplaceEdited
    {
      add { _evItemInplaceEdited += value; }
      remove { _evItemInplaceEdited -= value; }
    }

		/// Occurs when the user is about to create a new schedule item.
		/// 
		[Description("Occurs when the user is about to create a new schedule item.")]
		protected virtual void OnItemCreating(ItemConfirmEventArgs e) { if (_evItemCreating != null) _evItemCreating(this, e); }

		/// Occurs when the user is about to create a new schedule item.
		/// 
		[Description("Occurs when the user is about to create a new schedule item.")]
    public event ItemConfirmEventHandler ItemCreating
    {
      add { _evItemCreating += value; }
      remove { _evItemCreating -= value; }
    }

		/// Occurs when a schedule item is created by the user.
		/// 
		[Description("Occurs when a schedule item is created by the user.")]
    protected virtual void OnItemCreated(ItemEventArgs e) { if (_evItemCreated != null) _evItemCreated(this, e); }

		/// Occurs when a schedule item is created by the user.
		/// 
		[Description("Occurs when a schedule item is created by the user.")]
    public event ItemEventHandler ItemCreated
    {
      add { _evItemCreated += value; }
      remove { _evItemCreated -= value; }
    }

		/// Occurs when the user moves or resizes a schedule item, which would change 
		/// the item's scheduled start or end date and time.
		/// 
		[Description("Occurs when the user moves or resizes a schedule item, which would change the item's scheduled start or end date and time.")]
		protected virtual void OnItemModifying(ItemModifyConfirmEventArgs e) { if (_evItemModifying != null) _evItemModifying(this, e); }

		/// Occurs when the user moves or resizes a schedule item, which would change 
		/// the item's scheduled start or end date and time.
		/// 
		[Description("Occurs when the user moves or resizes a schedule item, which would change the item's scheduled start or end date and time.")]
		public event ItemModifyConfirmEventHandler ItemModifying
    {
      add { _evItemModifying += value; }
      remove { _evItemModifying -= value; }
    }

		/// Occurs when a schedule item is moved or resized by the user.
		/// 
		[Description("Occurs when a schedule item is moved or resized by the user.")]
		protected virtual void OnItemModified(ItemModifiedEventArgs e) { if (_evItemModified != null) _evItemModified(this, e); }

		/// Occurs when a schedule item is moved or resized by the user.
		/// 
		[Description("Occurs when a schedule item is moved or resized by the user.")]
		public event ItemModifiedEventHandler ItemModified
    {
      add { _evItemModified += value; }
      remove { _evItemModified -= value; }
    }

		/// Occurs when an item modification is canceled by the user.
		/// 
		[Description("Occurs when an item modification is canceled by the user.")]
    protected virtual void OnItemModificationCanceled(ItemEventArgs e) { if (_evItemModificationCanceled != null) _evItemModificationCanceled(this, e); }

		/// Occurs when an item modification is canceled by the user.
		/// 
		[Description("Occurs when an item modification is canceled by the user.")]
    public event ItemEventHandler ItemModificationCanceled
    {
      add { _evItemModificationCanceled += value; }
      remove { _evItemModificationCanceled -= value; }
    }

		/// Occurs when the header of a Month view is clicked.
		/// 
		[Description("Occurs when the header of a Month view is clicked.")]
		protected virtual void OnMonthHeaderClick(DateEventArgs e) { if (_evMonthHeaderClick != null) _evMonthHeaderClick(this, e); }

		/// Occurs when the header of a Month view is clicked.
		/// 
		[Description("Occurs when the header of a Month view is clicked.")]
		public event DateEventHandler MonthHeaderClick
    {
      add { _evMonthHeaderClick += value; }
      remove { _evMonthHeaderClick -= value; }
    }

		/// Occurs when a cell in the week header is clicked.
		/// 
		[Description("Occurs when a cell in the week header is clicked.")]
    protected virtual void OnMonthWeekHeaderClick(DateEventArgs e) { if (_evMonthWeekHeaderClick != null) _evMonthWeekHeaderClick(this, e); }

		/// Occurs when a cell in the week header is clicked.
		/// 
		[Description("Occurs when a cell in the week header is clicked.")]
		public event DateEventHandler MonthWeekHeaderClick
    {
      add { _evMonthWeekHeaderClick += value; }
      remove { _evMonthWeekHeaderClick -= value; }
    }

		/// Occurs when the header of a MonthRange view is clicked.
		/// 
		[Description("Occurs when the header of a MonthRange view is clicked.")]
		protected virtual void OnMonthRangeHeaderClick(DateEventArgs e) { if (_evMonthRangeHeaderClick != null) _evMonthRangeHeaderClick(this, e); }

		/// Occurs when the header of a MonthRange view is clicked.
		/// 
		[Description("Occurs when the header of a MonthRange view is clicked.")]
		public event DateEventHandler MonthRangeHeaderClick
    {
      add { _evMonthRangeHeaderClick += value; }
      remove { _evMonthRangeHeaderClick -= value; }
    }

		/// <summary>
		/// ListViewHeaderClick has no Description attribute, unlike the other header click events.
		/// </summary>
		protected virtual void OnListViewHeaderClick(DateEventArgs e) { if (_evListViewHeaderClick != null) _evListViewHeaderClick(this, e); }

    public event DateEventHandler ListViewHeaderClick
    {
      add { _evListViewHeaderClick += value; }
      remove { _evListViewHeaderClick -= value; }
    }

		/// Occurs when the header of a WeekRange view is clicked.
		/// 
		[Description("Occurs when the header of a WeekRange view is clicked.")]
    protected virtual void OnWeekRangeHeaderClick(DateEventArgs e) { if (_evWeekRangeHeaderClick != null) _evWeekRangeHeaderClick(this, e); }

		/// Occurs when the header of a WeekRange view is clicked.
		/// 
		[Description("Occurs when the header of a WeekRange view is clicked.")]
		public event DateEventHandler WeekRangeHeaderClick
    {
      add { _evWeekRangeHeaderClick += value; }
      remove { _evWeekRangeHeaderClick -= value; }
    }

		/// Occurs when the header of a Timetable column is clicked.
		/// 
		[Description("Occurs when the header of a Timetable column is clicked.")]
		protected virtual void OnTimetableColumnHeaderClick(DateEventArgs e) { if (_evTimetableColumnHeaderClick != null) _evTimetableColumnHeaderClick(this, e); }

		/// Occurs when the header of a Timetable column is clicked.
		/// 
		[Description("Occurs when the header of a Timetable column is clicked.")]
		public event DateEventHandler TimetableColumnHeaderClick
    {
      add { _evTimetableColumnHeaderClick += value; }
      remove { _evTimetableColumnHeaderClick -= value; }
    }

		/// Occurs to allow custom drawing of calendar UI elements.
		/// 
		[Description("Occurs to allow custom drawing of calendar UI elements.")]
		protected virtual void OnDraw(CustomDrawArgs e) { if (_evDraw != null) _evDraw(this, e); }

		/// Occurs to allow custom drawing of calendar UI elements.
		/// 
		[Description("Occurs to allow custom drawing of calendar UI elements.")]
		public event CustomDraw Draw
    {
      add { _evDraw += value; }
      remove { _evDraw -= value; }
    }

		/// Occurs when the top timeline of a Resource view is clicked.
		/// 
		[Description("Occurs when the top timeline of a Resource view is clicked.")]
		protected virtual void OnResourceViewTopTimelineClick(DateEventArgs e) { if (_evResourceViewTopTimelineClick != null) _evResourceViewTopTimelineClick(this, e); }

		/// Occurs when the top timeline of a Resource view is clicked.
		/// 
		[Description("Occurs when the top timeline of a Resource view is clicked.")]
		public event DateEventHandler ResourceViewTopTimelineClick
    {
      add { _evResourceViewTopTimelineClick += value; }
      remove { _evResourceViewTopTimelineClick -= value; }
    }

		/// Occurs when the middle timeline of a Resource view is clicked.
		/// 
		[Description("Occurs when the middle timeline of a Resource view is clicked.")]
		protected virtual void OnResourceViewMiddleTimelineClick(DateEventArgs e) { if (_evResourceViewMiddleTimelineClick != null) _evResourceViewMiddleTimelineClick(this, e); }

		/// Occurs when the middle timeline of a Resource view is clicked.
		/// 
		[Description("Occurs when the middle timeline of a Resource view is clicked.")]
		public event DateEventHandler ResourceViewMiddleTimelineClick
    {
      add { _evResourceViewMiddleTimelineClick += value; }
      remove { _evResourceViewMiddleTimelineClick -= value; }
    }

		/// Occurs when the bottom timeline of a Resource view is clicked.
		/// 
		[Description("Occurs when the bottom timeline of a Resource view is clicked.")]
		protected virtual void OnResourceViewBottomTimelineClick(DateEventArgs e) { if (_evResourceViewBottomTimelineClick != null) _evResourceViewBottomTimelineClick(this, e); }

		/// Occurs when the bottom timeline of a Resource view is clicked.
		/// 
		[Description("Occurs when the bottom timeline of a Resource view is clicked.")]
		public event DateEventHandler ResourceViewBottomTimelineClick
    {
      add { _evResourceViewBottomTimelineClick += value; }
      remove { _evResourceViewBottomTimelineClick -= value; }
    }

		/// Occurs when the header of a Resource view row is clicked.
		/// 
		[Description("Occurs when the header of a Resource view row is clicked.")]
		protected virtual void OnResourceViewRowHeaderClick(ResourceDateEventArgs e) { if (_evResourceViewRowHeaderClick != null) _evResourceViewRowHeaderClick(this, e); }

		/// Occurs when the header of a Resource view row is clicked.
		/// 
		[Description("Occurs when the header of a Resource view row is clicked.")]
		public event ResourceDateEventHandler ResourceViewRowHeaderClick
    {
      add { _evResourceViewRowHeaderClick += value; }
      remove { _evResourceViewRowHeaderClick -= value; }
    }

		/// Occurs when an item is selected or deselected.
		/// 
		[Description("Occurs when an item is selected or deselected.")]
		public event ItemSelectionEventHandler ItemSelectionChanged
    {
      // The event has no matching OnItemSelectionChanged next to it. Its dispatcher is in the
      // Event dispatchers region.
      add { _evItemSelectionChanged += value; }
      remove { _evItemSelectionChanged -= value; }
    }

		/// Occurs when an item is about to be selected.
		/// 
		[Description("Occurs when an item is about to be selected.")]
		protected virtual void OnItemSelecting(ItemConfirmEventArgs e) { if (_evItemSelecting != null) _evItemSelecting(this, e); }

		/// Occurs when an item is about to be selected.
		/// 
		[Description("Occurs when an item is about to be selected.")]
		public event ItemConfirmEventHandler ItemSelecting
    {
      add { _evItemSelecting += value; }
      remove { _evItemSelecting -= value; }
    }

		/// Occurs when an item is about to be deselected.
		/// 
		[Description("Occurs when an item is about to be deselected.")]
		protected virtual void OnItemDeselecting(ItemConfirmEventArgs e) { if (_evItemDeselecting != null) _evItemDeselecting(this, e); }

		/// Occurs when an item is about to be deselected.
		/// 
		[Description("Occurs when an item is about to be deselected.")]
		public event ItemConfirmEventHandler ItemDeselecting
    {
      add { _evItemDeselecting += value; }
      remove { _evItemDeselecting -= value; }
    }

		/// Occurs when the control has been scrolled horizontally.
		/// 
		[Description("Occurs when the control has been scrolled horizontally.")]
    public event System.EventHandler HScroll
    {
      add { _evHScroll += value; }
      remove { _evHScroll -= value; }
    }

		/// Occurs when the control has been scrolled vertically.
		/// 
		[Description("Occurs when the control has been scrolled vertically.")]
    public event System.EventHandler VScroll
    {
      add { _evVScroll += value; }
      remove { _evVScroll -= value; }
    }

		/// Occurs when the lane index of an item within a List view has changed.
		/// 
		[Description("Occurs when the lane index of an item within a List view has changed.")]
    protected virtual void OnItemListLaneChanged(ItemEventArgs e) { if (_evItemListLaneChanged != null) _evItemListLaneChanged(this, e); }

		/// Occurs when the lane index of an item within a List view has changed.
		/// 
		[Description("Occurs when the lane index of an item within a List view has changed.")]
		public event ItemEventHandler ItemListLaneChanged
    {
      add { _evItemListLaneChanged += value; }
      remove { _evItemListLaneChanged -= value; }
    }


		/// Starts in-place editing of an item.
		/// 
		/// The item whose associated text to edit.
		public void StartInplaceEdit(Item item)
    {
      StartInplaceEditCore(item, null);
    }

		/// Saves the settings of the calendar control into the given file.
		/// 
		public void SaveTo(string filename) { SaveToCore(filename); }
		
		/// Saves the settings of the calendar control into the given XML document.
		/// indent is the path of the element that holds the settings: element names separated
		/// by '/' from the document element down; null or empty means "calendar".
		/// 
		public void SaveViewSettings(System.Xml.XmlDocument xml, string indent) { SaveViewSettingsCore(xml, indent); }
		
		/// Loads the settings of the calendar control from the given XML document.
		/// indent is the path of the element that holds the settings, as in SaveViewSettings.
		/// 
		public void LoadViewSettings(System.Xml.XmlDocument xml, string indent) { LoadViewSettingsCore(xml, indent); }
    
		/// Loads the settings of the calendar control from the given file.
		/// 
		public void LoadFrom(string filename) { LoadFromCore(filename); }

		/// Resets current item view state.
		/// 
    public void ResetItemViewState()
    {
      _itemData.Clear(); InvalidateView();
    }

		/// Updates the layout of the calendar view.
		/// 
		public void UpdateLayout()
    {
      InvalidateView(); UpdateView();
    }

		#region Event dispatchers

		/// Raises the Scroll event.
		/// Inheriting controls must use this method to raise the Scroll event.
		protected virtual void OnScroll(System.EventArgs args)
    { if (_evScroll != null) _evScroll(this, args); }

		/// Raises the ItemSelectionChanged event.
		/// Inheriting controls must use this method to raise the ItemSelectionChanged event.
		protected virtual void OnItemSelectionChanged(ItemSelectionEventArgs args)
    { if (_evItemSelectionChanged != null) _evItemSelectionChanged(this, args); }

		/// Raises the HScroll event.
		/// Inheriting controls must use this method to raise the HScroll event.
		protected virtual void OnHScroll(System.EventArgs args)
    { if (_evHScroll != null) _evHScroll(this, args); }

		/// Raises the VScroll event.
		/// Inheriting controls must use this method to raise the VScroll event.
		protected virtual void OnVScroll(System.EventArgs args)
    { if (_evVScroll != null) _evVScroll(this, args); }

    #endregion

		/// Releases all resources used by this Calendar.
		protected override void Dispose( bool disposing )
    {
      if (disposing) { EndInplaceEdit(false); _editTimer.Dispose(); _scrollTimer.Dispose(); _selection.Changed -= new EventHandler(OnSelectionChanged); SetSchedule(null); } base.Dispose(disposing);
    }
		
		/// Indicates that multiple properties will be set.
		public void BeginInit() { _initializing++; }
		
		/// Indicates that mass property setup has completed.
		public void EndInit()
    {
      EndInitCore();
    }
    
 
		/// Applies the specified color palette on the object.
		public void ApplyTheme(Theme theme)
    {
      ApplyThemeCore(theme, false);
    }

		/// Applies the specified color palette on the object.
		public void ApplyTheme(Theme theme, bool keepLayout)
    {
      ApplyThemeCore(theme, keepLayout);
    }

		/// Raises the Paint event.
		protected override void OnPaint(PaintEventArgs e)
    {
      PaintView(e); base.OnPaint(e);
    }

		/// Raises the PaintBackground event.
		protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
    }

		/// Raises the LostFocus event.
		protected override void OnLostFocus(EventArgs e)
    {
      if (_editor == null) CancelTool(); base.OnLostFocus(e);
    }

    /// Raises the Resize event.
    protected override void OnResize(EventArgs e)
    {
      InvalidateView(); base.OnResize(e);
    }

    /// Raises the MouseDown event.
    protected override void OnMouseDown(MouseEventArgs e)
    {
      MouseDownCore(e); base.OnMouseDown(e);
    }

    /// Raises the MouseMove event.
    protected override void OnMouseMove(MouseEventArgs e)
    {
      MouseMoveCore(e); base.OnMouseMove(e);
    }
    
    /// Raises the MouseUp event.
    protected override void OnMouseUp(MouseEventArgs e)
    {
      MouseUpCore(e); base.OnMouseUp(e);
    }

    /// Raises the KeyPress event.
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e); KeyPressCore(e);
    }

		/// Scrolls the calendar so that the specified item is visible.
		public void EnsureVisible(Item item)
    {
      if (item != null) View.EnsureVisible(item.StartTime, null, item);
    }

		/// Scrolls the calendar so that the specified date is visible.
		public void EnsureVisible(DateTime date)
    {
      View.EnsureVisible(date, null, null);
    }

		/// Scrolls the calendar so that the specified date and
    /// resource are visible.
		public void EnsureVisible(DateTime date, Resource resource)
    {
      View.EnsureVisible(date, resource, null);
    }

    /// Resets current drag & drop operation.
    public void ResetDrag()
    {
      CancelTool();
    }

    /// Suspends the handling of drag & drop operations.
    public void SuspendDrag()
    {
      CancelTool(); _dragSuspended++;
    }

    /// Resumes the drag & drop handling.
    public void ResumeDrag()
    {
      if (_dragSuspended > 0) _dragSuspended--;
    }

    /// Expands a Resource view row.
    public void ExpandResourceRow(Resource resource)
    {
      if (resource != null && _collapsedRows.ContainsKey(resource)) { _collapsedRows.Remove(resource); InvalidateView(); }
    }

    /// Collapses a Resource view row.
    public void CollapseResourceRow(Resource resource)
    {
      if (resource != null && _resourceViewSettings.ExpandableRows == State.Enabled && !_collapsedRows.ContainsKey(resource)) { _collapsedRows[resource] = resource; InvalidateView(); }
    }
    
    /// Resizes lanes of all items in List view, so they fit
    /// in the ListView.ItemHeight, up to the ListView.MaxLanes value.
    public void CompactItemLanes()
    {
      CompactItemLanesCore();
    }

    /// Moves an item in the List view to a new lane.
    public void SetItemListLane(Item item, int lane)
    {
      if (item == null || GetItemData(item).ListLane == lane) return; GetItemData(item).ListLane = lane; OnItemListLaneChanged(new ItemEventArgs(item)); InvalidateView();
    }
  }
}
