using System;

using MindFusion.Drawing;
using MindFusion.Scheduling;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	///   Base class for all view's settings.
	/// </summary>
	public abstract class ViewSettings
	{
		/// <summary>
		///   Initializes a new instance of the ViewSettings class.
		/// </summary>
		public ViewSettings() {}

		/// <summary>
		///   Initializes a new instance of the ViewSettings class owned by a calendar.
		/// </summary>
		internal ViewSettings(Calendar calendar)
		{
			_calendar = calendar;
		}

		private Calendar _calendar;
		private EventHandler _settingsChanged;

		/// <summary>
		///   The calendar that owns these settings; null for the settings of a theme.
		/// </summary>
		internal Calendar Calendar
		{
			get { return _calendar; }
		}

		/// <summary>
		///   Makes the unset values of the styles come from the calendar's theme, now and whenever
		///   another theme is applied; the settings of a theme follow nothing.
		/// </summary>
		internal void FollowTheme()
		{
			if (_calendar == null)
				return;
			SetCascadeStyles();
			_calendar.ThemeChanged += new EventHandler(OnThemeChanged);
		}

		/// <summary>
		///   Points the styles at the current theme's styles; settings without styles of their own
		///   have nothing to point.
		/// </summary>
		internal virtual void SetCascadeStyles()
		{
		}

		private void OnThemeChanged(object sender, EventArgs e)
		{
			SetCascadeStyles();
		}

		/// <summary>
		///   The direction in which the cells of the view follow each other.
		/// </summary>
		internal virtual Orientation Layout
		{
			get { return Orientation.Horizontal; }
		}

		/// <summary>
		///   The offset by which an arrow key moves the selection; zero for other keys.
		/// </summary>
		internal virtual TimeSpan GetKeyOffset(DateTime current, System.Windows.Forms.Keys key,
			bool allowTurn, System.Drawing.Rectangle contents, RightToLeft rtl)
		{
			return TimeSpan.Zero;
		}

		/// <summary>
		///   Occurs, for the calendar, when a setting has changed.
		/// </summary>
		internal event SettingsEventHandler InternalSettingsChanged;

		/// <summary>
		///   Raises InternalSettingsChanged and SettingsChanged and repaints the calendar.
		/// </summary>
		internal void OnInternalSettingsChanged(UpdateType updateType, CellTypes cellTypes)
		{
			if (InternalSettingsChanged != null)
				InternalSettingsChanged(this, new SettingsChangedArgs(updateType, cellTypes));
			if (_settingsChanged != null)
				_settingsChanged(this, EventArgs.Empty);
			if (_calendar != null)
				_calendar.Invalidate();
		}

		/// <summary>
		///   Gets or sets an object that defines the appearance of calendar
		///   elements.
		/// </summary>
		public abstract Style Style { get; set; }

		/// <summary>
		///   Occurs when a member of the settings object has changed.
		/// </summary>
		/// <remarks>
		///   The event can occur when any of the settings has changed.
		/// </remarks>
		public event EventHandler SettingsChanged
		{
            // Custom add and remove accessors keep the handlers in _settingsChanged, which
            // OnInternalSettingsChanged invokes.
            add { _settingsChanged += value; }
            remove { _settingsChanged -= value; }
		}
	}
}
