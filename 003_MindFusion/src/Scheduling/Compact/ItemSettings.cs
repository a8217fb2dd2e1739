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
		/// <summary>
		/// The appearance Style used to paint schedule items that don't have 
		/// a distinct style assigned to them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The appearance Style used to paint schedule items that don't have a distinct style assigned to them.")]
		public Style Style
		{
			// Content visibility makes the designer write the style's members in place.
			set { }
		}

		/// <summary>
		/// The Style used to paint selected schedule items.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The Style used to paint selected schedule items.")]
		public Style SelectedItemStyle
		{
			set { }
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
			set { }
		}

		/// <summary>
		/// The amount of space between adjacent items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The amount of space between adjacent items.")]
		public int Spacing
		{
			set { }
		}

		/// <summary>
		/// The amount of space between each item and the frame lines of 
		/// the calendar cell that contains the item.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The amount of space between each item and the frame lines of the calendar cell that contains the item.")]
		public int Padding
		{
			set { }
		}

		/// <summary>
		/// Specifies whether to display a 'more items' icon in a calendar cell 
		/// which isn't big enough to contain all of its items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether to display a 'more items' icon in a calendar cell which isn't big enough to contain all of its items.")]
		public MindFusion.Scheduling.Compact.State ShowMoreItemsCue
		{
			set { }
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
			set { }
		}
		
		/// <summary>
		/// Specifies whether to cap incomplete item segments.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether to cap incomplete item segments.")]
		public MindFusion.Scheduling.Compact.State CapIncompleteSegments
		{
			set { }
		}

		/// <summary>
		/// Specifies whether to display schedule items in the calendar.
		/// </summary>
		[Description("Specifies whether to display schedule items in the calendar.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ItemsVisible
		{
			set { }
		}

		/// <summary>
		/// The style of the shadow cast by the items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The style of the shadow cast by the items.")]
		public ShadowStyle ShadowStyle
		{
			set { }
		}

		/// <summary>
		/// The color of the shadow cast by the items.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The color of the shadow cast by the items.")]
		public Color ShadowColor
		{
			// ShadowColor is a System.Drawing.Color, which the designer writes by value.
			set { }
		}

		/// <summary>
		/// The offset of the shadows from the items that cast them.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The offset of the shadows from the items that cast them.")]
		public int ShadowOffset
		{
			set { }
		}

		/// <summary>
		/// The size of the move band of items in the Timetable view.
		/// </summary>
		[Description("The size of the move band of items in the Timetable view.")]
		[RefreshProperties(RefreshProperties.All)]
		public int MoveBandSize
		{
			set { }
		}

		/// <summary>
		/// The size of the bands used to resize an item in the Timetable view.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The size of the bands used to resize an item in the Timetable view.")]
		public int ResizeBandSize
		{
			set { }
		}

		/// <summary>
		/// The size of the item header for non all-day items in the Timetable view.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The size of the item header for non all-day items in the Timetable view.")]
		public int HeaderSize
		{
			set { }
		}

		/// <summary>
		/// Specifies whether the recurrence icon of recurring items is displayed.
		/// </summary>
		[Description("Specifies whether the recurrence icon of recurring items is displayed.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ShowRecurrenceIcons
		{
			set { }
		}

		/// <summary>
		/// Specifies whether the icon of recurrence exception items is displayed.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether the icon of recurrence exception items is displayed.")]
		public MindFusion.Scheduling.Compact.State ShowRecurrenceExceptionIcons
		{
			set { }
		}

		/// <summary>
		/// Specifies whether the reminder icon of items is displayed.
		/// </summary>
		[Description("Specifies whether the reminder icon of items is displayed.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ShowReminderIcons
		{
			set { }
		}

		/// <summary>
		/// Specifies whether the default item rendering is enabled.
		/// </summary>
		[Description("Specifies whether the default item rendering is enabled.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State EnableDefaultRendering
		{
			set { }
		}

		protected virtual void OnSettingsChanged(EventArgs e)
		{
		}

		/// <summary>
		/// Occurs when a property of the Settings object changes.
		/// </summary>
		public event EventHandler SettingsChanged;
	}
}
