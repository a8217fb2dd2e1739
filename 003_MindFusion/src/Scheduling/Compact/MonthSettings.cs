using System;
using System.ComponentModel;

using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Represents the visual appearance of the month view, 
	/// as well as Month and MonthRange views.
	/// </summary>
	[System.ComponentModel.TypeConverter("System.ComponentModel.ExpandableObjectConverter, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public sealed class MonthSettings : ViewSettings
	{
		/// <summary>
		/// Settings used to visualize days in SingleMonth and MonthRange views.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Settings used to visualize days in SingleMonth and MonthRange views.")]
		[System.ComponentModel.TypeConverter("System.ComponentModel.ExpandableObjectConverter, System, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
		public CellSettings DaySettings
		{
			// The getter alone is enough because Content visibility makes the designer write the
			// members of this object rather than assign a new one.
			get { return null; }
		}

		/// <summary>
		/// The default visual appearance of calendar elements.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The default visual appearance of calendar elements.")]
		public override Style Style
		{
			// Content visibility makes the designer write the nested members of the style, not a
			// reference to a style object.
			set { }
		}

		/// <summary>
		/// The appearance settings for the days from previous 
		/// and next months, shown when the ShowPaddingDays 
		/// property is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The appearance settings for the days from previous and next months, shown when the ShowPaddingDays property is enabled.")]
		public Style PaddingDaysStyle
		{
			// Content visibility makes the designer write the nested members of this style.
			set { }
		}
  
		/// <summary>
		/// The style of the month's header.
		/// </summary>
		[Description("The style of the month's header.")]
		[RefreshProperties(RefreshProperties.All)]
		public MonthHeaderStyles HeaderStyle
		{
			// RefreshProperties.All makes the property grid query every property again after a
			// change, because header changes can affect the values shown for other properties.
			set { }
		}

		/// <summary>
		/// Specifies whether the day names are displayed in the month's 
		/// header.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("Specifies whether the day names are displayed in the month's header.")]
		public MindFusion.Scheduling.Compact.State ShowDayOfWeek
		{
			set { }
		}

		/// <summary>
		/// The style of the week numbers header.
		/// </summary>
		[Description("The style of the week numbers header.")]
		[RefreshProperties(RefreshProperties.All)]
		public MonthWeekHeaderStyle WeekHeaderStyle
		{
			set { }
		}

		/// <summary>
		/// Specifies whether to display days from the previous and next months 
		/// at the beginning and the end of the current one, in order to fill 
		/// the whole grid of day cells.
		/// </summary>
		[Description("Specifies whether to display days from the previous and next months at the beginning and the end of the current one, in order to fill the whole grid of day cells.")]
		[RefreshProperties(RefreshProperties.All)]
		public MindFusion.Scheduling.Compact.State ShowPaddingDays
		{
			set { }
		}

		/// <summary>
		/// The amount of space between adjacent days.
		/// </summary>
		[Description("The amount of space between adjacent days.")]
		[RefreshProperties(RefreshProperties.All)]
		public int DaySpacing
		{
			// Spacing, margin and size values are integers, and the grid is asked to refresh
			// everything when any of them changes.
			set { }
		}

		/// <summary>
		/// The amount of space between the month's day cells and 
		/// the month's bounding rectangle.
		/// </summary>
		[Description("The amount of space between the month's day cells and the month's bounding rectangle.")]
		[RefreshProperties(RefreshProperties.All)]
		public int ContentsMargin
		{
			set { }
		}
		
		/// <summary>
		/// The amount of space between the outermost frame of the month 
		/// and the month's contents.
		/// </summary>
		[Description("The amount of space between the outermost frame of the month and the month's contents.")]
		[RefreshProperties(RefreshProperties.All)]
		public int Margin
		{
			set { }
		}

		/// <summary>
		/// The amount of space between headers.
		/// </summary>
		[Description("The amount of space between headers.")]
		[RefreshProperties(RefreshProperties.All)]
		public int HeaderSpacing
		{
			set { }
		}

		/// <summary>
		/// The height of the main header in a month view.
		/// </summary>
		[Description("The height of the main header in a month view.")]
		[RefreshProperties(RefreshProperties.All)]
		public int MainHeaderHeight
		{
			set { }
		}

		/// <summary>
		/// The height of the secondary header in a month view.
		/// </summary>
		[Description("The height of the secondary header in a month view.")]
		[RefreshProperties(RefreshProperties.All)]
		public int SubHeaderHeight
		{
			set { }
		}

		/// <summary>
		/// The width of the header, which displays week numbers.
		/// </summary>
		[Description("The width of the header, which displays week numbers.")]
		[RefreshProperties(RefreshProperties.All)]
		public int WeekNumbersHeaderWidth
		{
			set { }
		}

		/// <summary>
		/// The string used to format the month's title.
		/// </summary>
		[Description("The string used to format the month's title.")]
		[RefreshProperties(RefreshProperties.All)]
		public string TitleFormat
		{
			set { }
		}

		/// <summary>
		/// The format of the day names displayed in the day of week header.
		/// </summary>
		[Description("The format of the day names displayed in the day of week header.")]
		[RefreshProperties(RefreshProperties.All)]
		public DayOfWeekFormat DayOfWeekFormat
		{
			set { }
		}

		/// <summary>
		/// The format of the text displayed in the week header.
		/// </summary>
		[Description("The format of the text displayed in the week header.")]
		[RefreshProperties(RefreshProperties.All)]
		public string WeekHeaderFormat
		{
			set { }
		}

		/// <summary>
		/// The number of full weeks displayed from the previous month.
		/// </summary>
		[Description("The number of full weeks displayed from the previous month.")]
		[RefreshProperties(RefreshProperties.All)]
		public int LeadingWeekCount
		{
			// LeadingWeekCount and TrailingWeekCount count whole weeks, not days.
			set { }
		}

		/// <summary>
		/// The number of full weeks displayed from the next month.
		/// </summary>
		[Description("The number of full weeks displayed from the next month.")]
		[RefreshProperties(RefreshProperties.All)]
		public int TrailingWeekCount
		{
			set { }
		}


		/// <summary>
		/// The layout of the cells in SingleMonth and MonthRange views.
		/// </summary>
		[Description("The layout of the cells in SingleMonth and MonthRange views.")]
		[RefreshProperties(RefreshProperties.All)]
		public MonthCellLayout CellLayout
		{
			set { }
		}
	}
}
