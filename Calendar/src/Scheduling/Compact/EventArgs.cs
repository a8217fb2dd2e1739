/*
 * Keeps the values that each calendar event-argument class receives through its internal
 * constructor in private fields, so only code in this assembly creates these arguments and
 * handlers read them afterwards. Derived item arguments pass the item to their base constructor
 * and keep only their extra values. The confirm classes add internal flags that start at fixed
 * defaults.
 */
namespace MindFusion.Scheduling.Compact
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using MindFusion.Drawing;

	// Storage and constructors of the event-argument classes whose properties lie in EventArgsProperties.cs.

	public sealed partial class CustomDrawArgs
	{
		/// <summary>
		/// Takes everything a Draw handler may need about one element: its kind, style and bounds,
		/// its text, the surface to draw on, its index, date and time span, and the item or
		/// resource it belongs to. Painter.CustomDraw passes null text, item or resource for
		/// elements that have none.
		/// </summary>
		internal CustomDrawArgs(CustomDrawElements element, Style style, Rectangle bounds, string text,
			GraphicsEx graphics, int index, DateTime date, TimeSpan startTime, TimeSpan endTime,
			Item item, Resource resource)
		{
			this.element = element;
			this.style = style;
			this.bounds = bounds;
			this.text = text;
			this.graphics = graphics;
			this.index = index;
			this.date = date;
			this.startTime = startTime;
			this.endTime = endTime;
			this.item = item;
			this.resource = resource;
		}

		private CustomDrawElements element;
		private Style style;
		private Rectangle bounds;
		private string text;
		private GraphicsEx graphics;
		/// <summary>
		/// The element's position among its kind as the caller gives it, such as a cell number, a
		/// timeline unit index or an item's index in Schedule.Items.
		/// </summary>
		private int index;
		private DateTime date;
		/// <summary>
		/// Times of day: the item's start and end, or the date's time of day for both when there is
		/// no item, so start then equals end.
		/// </summary>
		private TimeSpan startTime;
		private TimeSpan endTime;
		private Item item;
		private Resource resource;
	}

	public partial class DateEventArgs
	{
		internal DateEventArgs(DateTime date, MouseButtons button, Rectangle bounds, int index)
		{
			this.date = date;
			this.button = button;
			this.bounds = bounds;
			this.index = index;
		}

		private DateTime date;
		private MouseButtons button;
		private Rectangle bounds;
		private int index;
	}

	public partial class ResourceDateEventArgs
	{
		/// <summary>
		/// Adds the resource of the row under the date to the date arguments; the other four values
		/// go to the DateEventArgs constructor.
		/// </summary>
		internal ResourceDateEventArgs(DateTime date, MouseButtons button, Rectangle bounds, int index,
			Resource resource) : base(date, button, bounds, index)
		{
			this.resource = resource;
		}

		private Resource resource;
	}

	public partial class DateChangedEventArgs
	{
		/// <summary>
		/// Keeps both the date being moved to and the one being left, so handlers can compare them.
		/// </summary>
		internal DateChangedEventArgs(DateTime newDate, DateTime previousDate)
		{
			this.newDate = newDate;
			this.previousDate = previousDate;
		}

		private DateTime newDate;
		private DateTime previousDate;
	}

	public partial class ItemEventArgs
	{
		internal ItemEventArgs(Item item)
		{
			this.item = item;
		}

		private Item item;
	}

	public partial class ItemSelectionEventArgs
	{
		/// <summary>
		/// Both flags are stored as given; nothing here makes them exclude each other.
		/// </summary>
		internal ItemSelectionEventArgs(Item item, bool isSelected, bool isDeselected) : base(item)
		{
			this.isSelected = isSelected;
			this.isDeselected = isDeselected;
		}

		private bool isSelected;
		private bool isDeselected;
	}

	public partial class ItemMouseEventArgs
	{
		/// <summary>
		/// The mouse position and the two resize flags are stored exactly as passed, next to the
		/// item kept by the base.
		/// </summary>
		internal ItemMouseEventArgs(Item item, MouseButtons button, int x, int y, bool resizeStart,
			bool resizeEnd) : base(item)
		{
			this.button = button;
			this.x = x;
			this.y = y;
			this.resizeStart = resizeStart;
			this.resizeEnd = resizeEnd;
		}

		private MouseButtons button;
		private int x;
		private int y;
		private bool resizeStart;
		private bool resizeEnd;
	}

	public partial class ItemConfirmEventArgs
	{
		internal ItemConfirmEventArgs(Item item) : base(item)
		{
		}

		/// <summary>Read by the raiser after the handlers have run.</summary>
		internal bool confirm = true;
	}

	public partial class RecurringItemConfirmEventArgs
	{
		internal RecurringItemConfirmEventArgs(Item item) : base(item)
		{
		}

		/// <summary>By default only the occurrence is deleted.</summary>
		internal bool confirmOccurrence = true;
		/// <summary>
		/// Starts false, so together with confirmOccurrence the single occurrence rather than the
		/// series is the default.
		/// </summary>
		internal bool confirmAll;
	}

	public partial class ItemModifyConfirmEventArgs
	{
		/// <summary>
		/// Describes a proposed change before it takes effect: the new start and end, the lane and
		/// resource, and which ends are being resized.
		/// </summary>
		internal ItemModifyConfirmEventArgs(Item item, DateTime newStartTime, DateTime newEndTime,
			int newListLane, Resource resource, bool resizeStart, bool resizeEnd) : base(item)
		{
			this.newStartTime = newStartTime;
			this.newEndTime = newEndTime;
			this.newListLane = newListLane;
			this.resource = resource;
			this.resizeStart = resizeStart;
			this.resizeEnd = resizeEnd;
		}

		private DateTime newStartTime;
		private DateTime newEndTime;
		private int newListLane;
		private Resource resource;
		private bool resizeStart;
		private bool resizeEnd;
	}

	public partial class ItemModifiedEventArgs
	{
		/// <summary>
		/// Carries the start, end and resources from before the change, next to the item.
		/// </summary>
		internal ItemModifiedEventArgs(Item item, DateTime oldStartTime, DateTime oldEndTime,
			ResourceCollection oldResources, bool resizeStart, bool resizeEnd) : base(item)
		{
			this.oldStartTime = oldStartTime;
			this.oldEndTime = oldEndTime;
			this.oldResources = oldResources;
			this.resizeStart = resizeStart;
			this.resizeEnd = resizeEnd;
		}

		private DateTime oldStartTime;
		private DateTime oldEndTime;
		private ResourceCollection oldResources;
		private bool resizeStart;
		private bool resizeEnd;
	}

	public partial class ItemEditConfirmEventArgs
	{
		/// <summary>
		/// The edited text is kept for the handler to confirm; the item goes to the base
		/// constructor.
		/// </summary>
		internal ItemEditConfirmEventArgs(Item item, string newText) : base(item)
		{
			this.newText = newText;
		}

		private string newText;
	}
}
