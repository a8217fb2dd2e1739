using System;
using System.Drawing;
using System.ComponentModel;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The ItemSettings type summarizes the visual appearance 
	/// of items and their interface elements.
	/// </summary>
	[TypeConverter("System.ComponentModel.ExpandableObjectConverter, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class ItemSettings
	{
		private Calendar calendar;
		private Style style;
		private Style selectedItemStyle;
		private int size = 16;
		private int spacing = 2;
		private int padding = 2;
		private State showMoreItemsCue = State.Enabled;
		private State showContinuationArrows = State.Enabled;
		private State capIncompleteSegments = State.Disabled;
		private State itemsVisible = State.Enabled;
		private ShadowStyle shadowStyle = ShadowStyle.None;
		private Color shadowColor = Color.Black;
		private int shadowOffset = 3;
		private int moveBandSize = 3;
		private int resizeBandSize = 3;
		private int headerSize = 16;
		private State showRecurrenceIcons = State.Enabled;
		private State showRecurrenceExceptionIcons = State.Enabled;
		private State showReminderIcons = State.Enabled;
		private State enableDefaultRendering = State.Enabled;

		/// <summary>
		/// Creates the item settings of a calendar, or of a theme when calendar is null. The
		/// unset members of the styles of a calendar's settings come from its theme.
		/// </summary>
		internal ItemSettings(Calendar calendar)
		{
			this.calendar = calendar;
			style = new Style();
			selectedItemStyle = new Style();
			style.Changed += new EventHandler(OnStyleChanged);
			selectedItemStyle.Changed += new EventHandler(OnStyleChanged);

			if (calendar != null)
			{
				SetCascadeStyles();
				calendar.ThemeChanged += new EventHandler(OnThemeChanged);
			}
		}

		private void SetCascadeStyles()
		{
			if (calendar == null)
				return;

			ItemSettings theme = calendar.GetTheme().ItemSettings;
			style.SetCascadeStyle(theme != null ? theme.Style : null);
			selectedItemStyle.SetCascadeStyle(theme != null ? theme.SelectedItemStyle : null);
		}

		private void OnThemeChanged(object sender, EventArgs e)
		{
			SetCascadeStyles();
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnSettingsChanged(EventArgs.Empty);
		}

		/// <summary>
		/// The appearance Style used to paint schedule items that don't have 
		/// a distinct style assigned to them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The appearance Style used to paint schedule items that don't have a distinct style assigned to them.")]
		public Style Style
		{
			// Content visibility makes the designer write the style's members in place.
			get { return style; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				style.Changed -= new EventHandler(OnStyleChanged);
				style.SetCascadeStyle(null);
				style = value;
				SetCascadeStyles();
				style.Changed += new EventHandler(OnStyleChanged);
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The Style used to paint selected schedule items.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The Style used to paint selected schedule items.")]
		public Style SelectedItemStyle
		{
			get { return selectedItemStyle; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");

				selectedItemStyle.Changed -= new EventHandler(OnStyleChanged);
				selectedItemStyle.SetCascadeStyle(null);
				selectedItemStyle = value;
				SetCascadeStyles();
				selectedItemStyle.Changed += new EventHandler(OnStyleChanged);
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The size of schedule items drawn in the calendar.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The size of schedule items drawn in the calendar.")]
		public int Size
		{
			// Every layout value here carries RefreshProperties.All, so editing one refreshes the
			// whole grid.
			get { return size; }
			set
			{
				size = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The amount of space between adjacent items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The amount of space between adjacent items.")]
		public int Spacing
		{
			get { return spacing; }
			set
			{
				spacing = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The amount of space between each item and the frame lines of 
		/// the calendar cell that contains the item.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The amount of space between each item and the frame lines of the calendar cell that contains the item.")]
		public int Padding
		{
			get { return padding; }
			set
			{
				padding = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Specifies whether to display a 'more items' icon in a calendar cell 
		/// which isn't big enough to contain all of its items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether to display a 'more items' icon in a calendar cell which isn't big enough to contain all of its items.")]
		public MindFusion.Scheduling.Compact.State ShowMoreItemsCue
		{
			get { return showMoreItemsCue; }
			set
			{
				showMoreItemsCue = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}


		/// <summary>
		/// Specifies whether to display small arrows at the beginning or 
		/// at the end of each incomplete segment to indicate that the 
		/// schedule item continues in an adjacent calendar cell.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether to display small arrows at the beginning or at the end of each incomplete segment to indicate that the schedule item continues in an adjacent calendar cell.")]
		public MindFusion.Scheduling.Compact.State ShowContinuationArrows
		{
			get { return showContinuationArrows; }
			set
			{
				showContinuationArrows = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Specifies whether to cap incomplete item segments.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether to cap incomplete item segments.")]
		public MindFusion.Scheduling.Compact.State CapIncompleteSegments
		{
			get { return capIncompleteSegments; }
			set
			{
				capIncompleteSegments = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Specifies whether to display schedule items in the calendar.
		/// </summary>
		[Description("Specifies whether to display schedule items in the calendar.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ItemsVisible
		{
			get { return itemsVisible; }
			set
			{
				itemsVisible = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The style of the shadow cast by the items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The style of the shadow cast by the items.")]
		public ShadowStyle ShadowStyle
		{
			get { return shadowStyle; }
			set
			{
				shadowStyle = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The color of the shadow cast by the items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The color of the shadow cast by the items.")]
		public Color ShadowColor
		{
			// ShadowColor is a System.Drawing.Color, which the designer writes by value.
			get { return shadowColor; }
			set
			{
				shadowColor = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The offset of the shadows from the items that cast them.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The offset of the shadows from the items that cast them.")]
		public int ShadowOffset
		{
			get { return shadowOffset; }
			set
			{
				shadowOffset = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The size of the move band of items in the Timetable view.
		/// </summary>
		[Description("The size of the move band of items in the Timetable view.")]
		[RefreshProperties(RefreshProperties.All)]
		public int MoveBandSize
		{
			get { return moveBandSize; }
			set
			{
				moveBandSize = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The size of the bands used to resize an item in the Timetable view.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The size of the bands used to resize an item in the Timetable view.")]
		public int ResizeBandSize
		{
			get { return resizeBandSize; }
			set
			{
				resizeBandSize = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The size of the item header for non all-day items in the Timetable view.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The size of the item header for non all-day items in the Timetable view.")]
		public int HeaderSize
		{
			get { return headerSize; }
			set
			{
				headerSize = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Specifies whether the recurrence icon of recurring items is displayed.
		/// </summary>
		[Description("Specifies whether the recurrence icon of recurring items is displayed.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ShowRecurrenceIcons
		{
			get { return showRecurrenceIcons; }
			set
			{
				showRecurrenceIcons = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Specifies whether the icon of recurrence exception items is displayed.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether the icon of recurrence exception items is displayed.")]
		public MindFusion.Scheduling.Compact.State ShowRecurrenceExceptionIcons
		{
			get { return showRecurrenceExceptionIcons; }
			set
			{
				showRecurrenceExceptionIcons = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Specifies whether the reminder icon of items is displayed.
		/// </summary>
		[Description("Specifies whether the reminder icon of items is displayed.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ShowReminderIcons
		{
			get { return showReminderIcons; }
			set
			{
				showReminderIcons = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Specifies whether the default item rendering is enabled.
		/// </summary>
		[Description("Specifies whether the default item rendering is enabled.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State EnableDefaultRendering
		{
			get { return enableDefaultRendering; }
			set
			{
				enableDefaultRendering = value;
				OnSettingsChanged(EventArgs.Empty);
			}
		}

		protected virtual void OnSettingsChanged(EventArgs e)
		{
			if (SettingsChanged != null)
				SettingsChanged(this, e);

			if (calendar != null)
				calendar.Invalidate();
		}

		/// <summary>
		/// Occurs when a property of the Settings object changes.
		/// </summary>
		public event EventHandler SettingsChanged;
	}
}
