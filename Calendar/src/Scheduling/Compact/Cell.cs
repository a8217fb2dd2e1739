using System;
using System.Collections;
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The parts of a calendar view that hit testing reports and GetElementRectangle finds.
	/// </summary>
	internal enum CalendarElement
	{
		None,
		/// <summary>The contents of a date or time cell.</summary>
		Cell,
		/// <summary>The header of a date cell.</summary>
		CellHeader,
		/// <summary>The title header of a view or month.</summary>
		Header,
		PrevButton,
		NextButton,
		/// <summary>A cell of the week-numbers header of a month.</summary>
		WeekHeader,
		/// <summary>The day-of-week names header.</summary>
		DayOfWeekHeader,
		/// <summary>The header of a timetable column.</summary>
		ColumnHeader,
		/// <summary>The border between two timetable column headers (AllowResizeColumns).</summary>
		ColumnBorder,
		/// <summary>The time ruler of the timetable.</summary>
		Timeline,
		TopTimeline,
		MiddleTimeline,
		BottomTimeline,
		/// <summary>The header of a resource view row.</summary>
		RowHeader,
		/// <summary>The header naming a reference (contact, resource, location, task).</summary>
		ReferenceHeader,
		Item
	}

	/// <summary>
	/// Flags describing what a point hits on an item or cue.
	/// </summary>
	[Flags]
	internal enum HitTestResults
	{
		None = 0,
		ItemMove = 1 << 0,
		ItemMoveOnly = 1 << 1,
		ItemNoMove = 1 << 2,
		ItemResizeStart = 1 << 3,
		ItemResizeEnd = 1 << 4,
		MoreIcon = 1 << 5,
		LessIcon = 1 << 6
	}

	/// <summary>
	/// The shared result of a hit test: the item, element, date range and reference at a point.
	/// </summary>
	internal class HitTestInfo
	{
		public Item Item;
		public Rectangle ItemBounds;
		public Rectangle ItemBoundsNoBands;
		public HitTestResults Result;
		/// <summary>The start of the date or time cell at the point.</summary>
		public DateTime Date;
		/// <summary>The end of the date or time cell at the point.</summary>
		public DateTime EndDate;
		/// <summary>The bounds of the element at the point.</summary>
		public Rectangle Bounds;
		public bool ShouldStop;
		public CalendarElement Element;
		public int Index;
		/// <summary>The reference (contact, resource, location or task) at the point.</summary>
		public Resource Resource;
		public ICell Cell;
		/// <summary>Whether the date cell at the point allows items (date styles).</summary>
		public bool AllowItems = true;
		/// <summary>Whether the date cell at the point can be selected (date styles).</summary>
		public bool AllowSelect = true;
		/// <summary>The List view lane at the point, or -1.</summary>
		public int Lane = -1;

		/// <summary>
		/// Records a date cell at the point.
		/// </summary>
		public void SetCell(ICell cell, CalendarElement element, DateTime date, DateTime endDate, Rectangle bounds)
		{
			Cell = cell;
			Element = element;
			Date = date;
			EndDate = endDate;
			Bounds = bounds;
		}
	}

	/// <summary>
	/// What a cell needs while it draws itself.
	/// </summary>
	internal class DrawContext
	{
		private GraphicsEx _graphics;
		private Painter _painter;
		private Rectangle _clip;

		public DrawContext(GraphicsEx graphics, Painter painter, Rectangle clip)
		{
			_graphics = graphics;
			_painter = painter;
			_clip = clip;
		}

		public GraphicsEx Graphics
		{
			get { return _graphics; }
		}

		public Painter Painter
		{
			get { return _painter; }
		}

		/// <summary>The area that needs repainting.</summary>
		public Rectangle ClipRectangle
		{
			get { return _clip; }
		}
	}

	/// <summary>
	/// The mouse state handed to an interactive tool: where the mouse is and what lies under it.
	/// </summary>
	internal class ToolInfo
	{
		private HitTestInfo _hitTest;
		private Point _mouse;

		public ToolInfo(HitTestInfo hitTest, Point mouse)
		{
			_hitTest = hitTest;
			_mouse = mouse;
		}

		public HitTestInfo HitTest
		{
			get { return _hitTest; }
		}

		/// <summary>The mouse position in the control (while dragging, kept within the view's contents).</summary>
		public Point Mouse
		{
			get { return _mouse; }
		}
	}

	/// <summary>
	/// Base of the cells that make up a calendar view: a tree of rectangles, each drawing and
	/// hit-testing itself and then its children.
	/// </summary>
	internal abstract class Cell : ICell
	{
		private Calendar _calendar;
		private ICell _parent;
		private ArrayList _children = new ArrayList();
		private Rectangle _bounds;
		private Point _scrollPosition;
		protected DateTime _date;
		protected DateTime _endDate;

		protected Cell(Calendar calendar, ICell parent)
		{
			_calendar = calendar;
			_parent = parent;
		}

		public Calendar Calendar
		{
			get { return _calendar; }
		}

		#region ICell

		public virtual void Draw(DrawContext context)
		{
			foreach (ICell child in _children)
			{
				if (IsVisible(child) && child.Bounds.IntersectsWith(context.ClipRectangle))
					child.Draw(context);
			}
		}

		public virtual void HitTest(Point point, HitTestInfo info)
		{
			foreach (ICell child in _children)
			{
				if (IsVisible(child) && child.Bounds.Contains(point))
				{
					child.HitTest(point, info);
					if (info.ShouldStop)
						return;
				}
			}
		}

		public virtual void GetVisibleItems(ItemCollection result)
		{
			foreach (ICell child in _children)
			{
				if (IsVisible(child))
					child.GetVisibleItems(result);
			}
		}

		public virtual Rectangle GetElementRectangle(CalendarElement element, int index)
		{
			foreach (ICell child in _children)
			{
				Rectangle rect = child.GetElementRectangle(element, index);
				if (!rect.IsEmpty)
					return rect;
			}
			return Rectangle.Empty;
		}

		public virtual Rectangle GetItemRectangle(Item item)
		{
			foreach (ICell child in _children)
			{
				if (!IsVisible(child))
					continue;
				Rectangle rect = child.GetItemRectangle(item);
				if (!rect.IsEmpty)
					return rect;
			}
			return Rectangle.Empty;
		}

		public virtual void UpdateBounds()
		{
			foreach (ICell child in _children)
				child.UpdateBounds();
		}

		public virtual void Rebuild()
		{
			foreach (ICell child in _children)
				child.Rebuild();
		}

		public abstract void Accept(ICellVisitor visitor);

		public bool VisitHierarchy(ICellVisitor visitor)
		{
			Accept(visitor);
			foreach (ICell child in _children)
			{
				if (!child.VisitHierarchy(visitor))
					return false;
			}
			return true;
		}

		public virtual DateTime GetFirstDate()
		{
			return _children.Count > 0 ? ((ICell)_children[0]).GetFirstDate() : _date;
		}

		public virtual DateTime GetFirstEndDate()
		{
			return _children.Count > 0 ? ((ICell)_children[0]).GetFirstEndDate() : _endDate;
		}

		public virtual DateTime GetLastStartDate()
		{
			return _children.Count > 0 ? ((ICell)_children[_children.Count - 1]).GetLastStartDate() : _date;
		}

		public virtual DateTime GetLastDate()
		{
			return _children.Count > 0 ? ((ICell)_children[_children.Count - 1]).GetLastDate() : _endDate;
		}

		public virtual bool Contains(DateTime date)
		{
			return GetFirstDate() <= date && date < GetLastDate();
		}

		public virtual DateTime GetFirstVisibleDate()
		{
			foreach (ICell child in _children)
			{
				if (IsVisible(child))
					return child.GetFirstVisibleDate();
			}
			return GetFirstDate();
		}

		public virtual DateTime GetLastVisibleDate()
		{
			for (int i = _children.Count - 1; i >= 0; i--)
			{
				ICell child = (ICell)_children[i];
				if (IsVisible(child))
					return child.GetLastVisibleDate();
			}
			return GetLastDate();
		}

		/// <summary>
		/// Scrolls so that the date (and reference, and item) is visible; returns whether the
		/// view shows it now.
		/// </summary>
		public virtual bool EnsureVisible(DateTime date, Resource resource, Item item)
		{
			return Contains(date);
		}

		/// <summary>
		/// Limits the rows and columns shown at a time (0 = no limit), for cells that show all
		/// of theirs otherwise.
		/// </summary>
		public virtual void OverrideVisibleRange(int rows, int columns)
		{
			_rowsOverride = rows;
			_columnsOverride = columns;
		}

		private int _rowsOverride;
		private int _columnsOverride;

		public virtual bool IsVisible(ICell child)
		{
			return child.Bounds.Width > 0 && child.Bounds.Height > 0 &&
				child.Bounds.IntersectsWith(ClientBounds);
		}

		public ICell Parent
		{
			get { return _parent; }
		}

		public IList Children
		{
			get { return _children; }
		}

		public virtual Rectangle Bounds
		{
			get { return _bounds; }
			set { _bounds = value; }
		}

		public virtual Rectangle ClientBounds
		{
			get { return _bounds; }
		}

		public virtual Rectangle ContentsBounds
		{
			get { return ClientBounds; }
		}

		public virtual Rectangle HeaderBounds
		{
			get { return Rectangle.Empty; }
		}

		public virtual int RowCount
		{
			get { return 1; }
		}

		public virtual int ColumnCount
		{
			get { return 1; }
		}

		public virtual int VisibleRowCount
		{
			get { return _rowsOverride > 0 ? Math.Min(_rowsOverride, RowCount) : RowCount; }
		}

		public virtual int VisibleColumnCount
		{
			get { return _columnsOverride > 0 ? Math.Min(_columnsOverride, ColumnCount) : ColumnCount; }
		}

		/// <summary>
		/// The first visible column (X) and row (Y); kept within the scrollable range.
		/// </summary>
		public virtual Point ScrollPosition
		{
			get { return _scrollPosition; }
			set
			{
				_scrollPosition = new Point(
					Math.Max(0, Math.Min(value.X, ColumnCount - VisibleColumnCount)),
					Math.Max(0, Math.Min(value.Y, RowCount - VisibleRowCount)));
			}
		}

		public virtual Orientation Orientation
		{
			get { return Orientation.Horizontal; }
		}

		#endregion

		/// <summary>
		/// The view-level handling of a navigation button: the date the view moves to.
		/// </summary>
		internal virtual DateTime Navigate(DateTime date, int direction)
		{
			return date;
		}

		/// <summary>
		/// The view-level handling of a click, after the calendar has raised its events.
		/// </summary>
		internal virtual void OnClick(HitTestInfo info, System.Windows.Forms.MouseButtons button)
		{
		}
	}
}
