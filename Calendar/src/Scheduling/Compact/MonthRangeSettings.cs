// Settings of the MonthRange view: a grid of months with a common header.

using System;
using System.ComponentModel;

using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Represents the visualization settings of a MonthRange view. The months themselves are
	/// drawn with the calendar's MonthSettings.
	/// </summary>
	[TypeConverter("\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    ")]
	public sealed class MonthRangeSettings : ViewSettings
	{
		private Style style;
		private MonthRangeHeaderStyles headerStyle = MonthRangeHeaderStyles.Title | MonthRangeHeaderStyles.Buttons;
		private string titleFormat = "MMMM yyyy";
		private int headerHeight = 20;
		private int rows = 2;
		private int columns = 2;

		/// <summary>
		/// Creates the settings of a calendar, or of a theme when calendar is null. The unset
		/// members of the style of a calendar's settings come from its theme.
		/// </summary>
		internal MonthRangeSettings(Calendar calendar)
			: base(calendar)
		{
			style = new Style();
			style.Changed += new EventHandler(OnStyleChanged);

			FollowTheme();
		}

		internal override void SetCascadeStyles()
		{
			if (Calendar == null)
				return;

			MonthRangeSettings theme = Calendar.GetTheme().MonthRangeSettings;
			style.SetCascadeStyle(theme != null ? theme.Style : null);
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
		}

		/// <summary>
		/// The visual appearance of the view and its header.
		/// </summary>
		[Description("The default visual appearance of calendar elements.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override Style Style
		{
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
				OnInternalSettingsChanged(UpdateType.Rebound, CellTypes.All);
			}
		}

		/// <summary>
		/// The parts shown in the header of the view.
		/// </summary>
		[Description("The parts shown in the header of the view.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public MonthRangeHeaderStyles HeaderStyle
		{
			get { return headerStyle; }
			set
			{
				headerStyle = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.All);
			}
		}

		/// <summary>
		/// The format of the title in the header of the view.
		/// </summary>
		[Description("The format of the title in the header of the view.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string TitleFormat
		{
			get { return titleFormat; }
			set
			{
				// Formatting a date checks the pattern, so a bad format throws here.
				new DateTime(1, 1, 1).ToString(value);
				titleFormat = value;
				OnInternalSettingsChanged(UpdateType.Repaint, CellTypes.All);
			}
		}

		/// <summary>
		/// The height of the header of the view, in pixels.
		/// </summary>
		[Description("The height of the header of the view, in pixels.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderHeight
		{
			get { return headerHeight; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value", "Value should be non-negative");

				headerHeight = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.All);
			}
		}

		/// <summary>
		/// The number of rows of months visible at a time.
		/// </summary>
		[Description("The number of rows of months visible at a time.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Rows
		{
			get { return rows; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value", "Value should not be smaller than 1");

				rows = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.All);
			}
		}

		/// <summary>
		/// The number of columns of months visible at a time.
		/// </summary>
		[Description("The number of columns of months visible at a time.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Columns
		{
			get { return columns; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value", "Value should not be smaller than 1");

				columns = value;
				OnInternalSettingsChanged(UpdateType.Rebuild, CellTypes.All);
			}
		}

		/// <summary>
		/// The months are grids of weeks as in the SingleMonth view: the arrow keys move by one
		/// day horizontally and one week vertically; other keys do not move.
		/// </summary>
		internal override TimeSpan GetKeyOffset(DateTime current, System.Windows.Forms.Keys key, bool allowTurn,
			System.Drawing.Rectangle contents, RightToLeft rtl)
		{
			switch (key)
			{
				case System.Windows.Forms.Keys.Left:
					return TimeSpans.MinusDay;
				case System.Windows.Forms.Keys.Up:
					return TimeSpans.MinusWeek;
				case System.Windows.Forms.Keys.Right:
					return TimeSpans.Day;
				case System.Windows.Forms.Keys.Down:
					return TimeSpans.Week;
			}
			return TimeSpan.Zero;
		}
	}
}
