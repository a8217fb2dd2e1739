/*
 * Carries the per-item drawing state: calendar, item, graphics, bounds, style and layout flags. It
 * also paints the recurrence and reminder icons. Each Draw method takes the destination rectangle
 * by reference and shrinks it past the icon it places. Calling both in sequence therefore stacks
 * the icons, and the remaining area is left for the caller's content. Graphics is the only
 * settable member.
 */
using System;
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Keeps useful information about the item being drawn.
	/// </summary>
	internal class ItemDrawContext
	{
		private Calendar _calendar;
		private Item _item;
		private GraphicsEx _graphics;
		private Rectangle _bounds;
		private Style _style;
		private bool _allDayEvent;
		private bool _horizontal;
		private bool _startsHere;
		private bool _endsHere;
		private bool _pointed;

		public ItemDrawContext(
			Calendar calendar,
			Item item,
			GraphicsEx graphics,
			Rectangle bounds,
			Style style,
			bool allDayEvent,
			bool horizontal,
			bool startsHere,
			bool endsHere,
			bool pointed)
		{
			_calendar = calendar;
			_item = item;
			_graphics = graphics;
			_bounds = bounds;
			_style = style;
			_allDayEvent = allDayEvent;
			_horizontal = horizontal;
			_startsHere = startsHere;
			_endsHere = endsHere;
			_pointed = pointed;
		}

		public Calendar Calendar
		{
			get{return _calendar;}
		}

		public Item Item
		{
			get{return _item;}
		}

		public GraphicsEx Graphics
		{
			get{return _graphics;}
			set{_graphics = value;}
		}

		public Rectangle Bounds
		{
			get{return _bounds;}
		}

		public Style Style
		{
			get{return _style;}
		}

		public bool IsAllDayEvent
		{
			get{return _allDayEvent;}
		}

		public bool IsHorizontal
		{
			get{return _horizontal;}
		}

		public bool StartsHere
		{
			get{return _startsHere;}
		}

		public bool EndsHere
		{
			get{return _endsHere;}
		}

		public bool Pointed
		{
			get{return _pointed;}
		}

		/// <summary>
		/// Draws the item recurrence icon and recalculates the destination.
		/// </summary>
		public bool DrawRecurrenceIcon(ref Rectangle destination, bool useSettings)
		{
			// Both icons are looked up by key and cast with as, so a missing or non-bitmap entry
			// yields null.
			Bitmap occurrenceIcon = _calendar.Images["Recurrence"] as Bitmap;
			Bitmap exceptionIcon = _calendar.Images["RecurrenceException"] as Bitmap;
			ItemSettings settings = _calendar.ItemSettings;
			// When useSettings is false, the calendar's item settings are bypassed. The icon is
			// then both enabled and painted.
			bool renderDefault = !useSettings ||
				settings.EnableDefaultRendering == State.Enabled;

			Image icon = null;
			if (_item.RecurrenceState == RecurrenceState.Occurrence || 
				_item.RecurrenceState == RecurrenceState.Exception)
			{
				bool draw = false;

				switch (_item.RecurrenceState)
				{
					case RecurrenceState.Occurrence:
						icon = occurrenceIcon;
						if (settings.ShowRecurrenceIcons == State.Enabled || !useSettings)
						{
							draw = true;
						}
						break;
					case RecurrenceState.Exception:
						icon = exceptionIcon;
						if (settings.ShowRecurrenceExceptionIcons == State.Enabled || !useSettings)
						{
							draw = true;
						}
						break;
				}

				if (draw)
				{
					// In a horizontal right-to-left layout, nothing is painted and the destination
					// is left unchanged.
					if (IsHorizontal)
					{
						if (!_calendar.IsRightToLeft)
						{
							if (renderDefault)
							{
								// The icon is centred vertically with integer halves. For a
								// destination with top 10 and height 20, and a 16-pixel icon, it
								// is drawn at y = 10 + 10 - 8 = 12.
								_graphics.DrawImage(
									icon,
									destination.Left + 2,
									destination.Top + destination.Height / 2 - icon.Height / 2,
									Calendar.InternalColorKey);
							}

							// Space is reserved even when default rendering is off, so custom
							// drawing sees the same shifted area. For X = 10, width 100 and a
							// 16-pixel icon, the result is X 28 and width 82.
							destination.X += icon.Width + 2;
							destination.Width -= icon.Width + 2;
						}
					}
					else
					{
						if (renderDefault)
						{
							_graphics.DrawImage(
								icon,
								destination.Left + destination.Width / 2 - icon.Width / 2,
								destination.Top + 2,
								Calendar.InternalColorKey);
						}
						destination.Y += icon.Height + 2;
						destination.Height -= icon.Height + 2;
					}
				}
				// Returns true when the icon kind is enabled and default rendering applies. This
				// also holds in the right-to-left horizontal case, where nothing is painted.
				return draw && renderDefault;
			}
			return false;
		}

		/// <summary>
		/// Draws the item reminder icon and recalculates the destination.
		/// </summary>
		public bool DrawReminderIcon(ref Rectangle destination, bool useSettings)
		{
			ItemSettings settings = _calendar.ItemSettings;
			bool renderDefault = !useSettings ||
				settings.EnableDefaultRendering == State.Enabled;

			if (_item.Reminder != null)
			{
				Image icon = _calendar.Images["Bell"] as Bitmap;
				// A null reminder skips this method and returns false. The Bell image is fetched
				// only when a reminder exists.
				if (settings.ShowReminderIcons == State.Enabled || !useSettings)
				{
					if (IsHorizontal)
					{
						if (!_calendar.IsRightToLeft)
						{
							if (renderDefault)
							{
								_graphics.DrawImage(
									icon,
									destination.Left + 2,
									destination.Top + destination.Height / 2 - icon.Height / 2,
									Calendar.InternalColorKey);
							}

							destination.X += icon.Width + 2;
							destination.Width -= icon.Width + 2;
						}
					}
					else
					{
						if (renderDefault)
						{
							_graphics.DrawImage(
								icon,
								destination.Left + destination.Width / 2 - icon.Width / 2,
								destination.Top + 2,
								Calendar.InternalColorKey);
						}

						destination.Y += icon.Height + 2;
						destination.Height -= icon.Height + 2;
					}
				}
				// Unlike the recurrence method, this returns renderDefault whenever a reminder
				// exists, whether or not ShowReminderIcons permitted the icon.
				return renderDefault;
			}
			return false;
		}
	}
}
