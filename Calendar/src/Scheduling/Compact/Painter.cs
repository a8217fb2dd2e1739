/*
 * Renders the compact calendar's visual pieces onto one shared GraphicsEx, driven by Style
 * objects: frames with fill, image and four borders, plain and header text with margins and
 * shadows, schedule items with icons and continuation arrows, and the more or less cue. Each view
 * creates a Painter for a calendar and a surface and calls its methods while drawing. Colours a
 * style leaves empty fall back to SystemColors.ControlText, and fonts fall back to the calendar
 * control's Font. CustomDraw hands an element to user handlers with a CustomDrawArgs built from
 * what the caller passes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// Draws styled frames, texts, headers and schedule items, and raises the calendar's Draw
	/// event for the elements that its CustomDraw flags name.
	/// </summary>
	internal class Painter
	{
		private Calendar _calendar;
		private GraphicsEx _graphics;

		public Painter(Calendar calendar, GraphicsEx graphics)
		{
			_calendar = calendar;
			_graphics = graphics;
		}

		public Calendar Calendar
		{
			get { return _calendar; }
		}

		public GraphicsEx Graphics
		{
			get { return _graphics; }
		}

		/// <summary>
		/// The font of a style, or the calendar's font when the style sets none.
		/// </summary>
		public Font GetFont(Style style, bool header)
		{
			// For headers the header font is tried first, then the style's plain font. A null
			// style, or a style with no fonts, falls back to the control's Font.
			Font font = style == null ? null : (header ? style.HeaderFont : style.Font);
			if (font == null && header && style != null)
				font = style.Font;
			return font != null ? font : ((Control)_calendar).Font;
		}

		/// <summary>
		/// Fills the background of a rectangle and draws its borders.
		/// </summary>
		public void DrawFrame(Rectangle rect, Style style)
		{
			// A null style draws nothing at all, not even a background.
			if (style == null)
				return;
			// A custom brush takes precedence over FillColor.
			if (style.Brush != null)
				_graphics.FillRectangle(style.Brush, rect);
			else
				_graphics.FillRectangle(style.FillColor, rect);
			// An explicit Image wins over ImageIndex. The index is used only when it lies within
			// the calendar's ImageList, so a negative or too large index just draws no image.
			if (style.Image != null)
				ImagePainter.Draw(_graphics, style.Image, rect, style.ImageAlignment, _calendar.InternalColorKey);
			else if (style.ImageIndex >= 0 && _calendar.ImageList != null &&
				style.ImageIndex < _calendar.ImageList.Images.Count)
				ImagePainter.Draw(_graphics, _calendar.ImageList.Images[style.ImageIndex], rect,
					style.ImageAlignment, _calendar.InternalColorKey);
			// Borders go last so the fill and the image cannot cover them.
			DrawBorders(rect, style.BorderLeftColor, style.BorderLeftWidth, style.BorderTopColor,
				style.BorderTopWidth, style.BorderRightColor, style.BorderRightWidth,
				style.BorderBottomColor, style.BorderBottomWidth);
		}

		/// <summary>
		/// Fills a header with the style's header brush and draws the header borders.
		/// </summary>
		public void DrawHeaderFrame(Rectangle rect, Style style)
		{
			if (style == null)
				return;
			// Unlike DrawFrame, this has no FillColor fallback: the header brush is used as it is.
			_graphics.FillRectangle(style.HeaderBrush, rect);
			DrawBorders(rect, style.HeaderBorderLeftColor, style.HeaderBorderLeftWidth,
				style.HeaderBorderTopColor, style.HeaderBorderTopWidth, style.HeaderBorderRightColor,
				style.HeaderBorderRightWidth, style.HeaderBorderBottomColor, style.HeaderBorderBottomWidth);
		}

		/// <summary>
		/// Draws the four borders inside a rectangle.
		/// </summary>
		public void DrawBorders(Rectangle r, Color left, int leftWidth, Color top, int topWidth,
			Color right, int rightWidth, Color bottom, int bottomWidth)
		{
			// Each border is a strip filled inside r, so borders take room from the content rather
			// than enlarging the rectangle, and the corners are filled twice. Example: a 100x20
			// rectangle with a left width of 2 fills columns 0 and 1 over all 20 rows.
			FillBorder(left, new Rectangle(r.Left, r.Top, leftWidth, r.Height));
			FillBorder(top, new Rectangle(r.Left, r.Top, r.Width, topWidth));
			FillBorder(right, new Rectangle(r.Right - rightWidth, r.Top, rightWidth, r.Height));
			FillBorder(bottom, new Rectangle(r.Left, r.Bottom - bottomWidth, r.Width, bottomWidth));
		}

		private void FillBorder(Color color, Rectangle rect)
		{
			// A zero or negative width gives an empty strip that draws nothing, so a width of 0
			// turns that border off.
			if (rect.Width > 0 && rect.Height > 0)
				_graphics.FillRectangle(color, rect);
		}

		/// <summary>
		/// Draws text with the style's font, colour, alignment, margins, shadow and text frame.
		/// </summary>
		public void DrawText(string text, Rectangle rect, Style style)
		{
			// Without a style, a default Style supplies the margins, font, colour and alignment.
			if (style == null)
				style = new Style();
			// The margins shrink the rectangle from each side. Example: a 100x20 rectangle with a
			// left margin of 3 and a right margin of 2 leaves a text area 95 wide.
			Rectangle r = Rectangle.FromLTRB(rect.Left + style.TextLeftMargin, rect.Top + style.TextTopMargin,
				rect.Right - style.TextRightMargin, rect.Bottom - style.TextBottomMargin);
			DrawText(text, r, GetFont(style, false), style.TextAlignment, TextColor(style.TextColor),
				style.TextShadowStyle, style.TextShadowColor, style.TextShadowOffset);
			// The text frame goes around the margin-reduced rectangle. It is 2 pixels thick with
			// DoubleFrame and 1 otherwise, and it is drawn only when a frame colour is set.
			if (style.TextFrame && !style.TextFrameColor.IsEmpty)
			{
				int width = style.DoubleFrame ? 2 : 1;
				DrawBorders(r, style.TextFrameColor, width, style.TextFrameColor, width,
					style.TextFrameColor, width, style.TextFrameColor, width);
			}
		}

		/// <summary>
		/// Draws header text with the style's header font, colour, alignment, margins and shadow.
		/// </summary>
		public void DrawHeaderText(string text, Rectangle rect, Style style)
		{
			if (style == null)
				style = new Style();
			Rectangle r = Rectangle.FromLTRB(rect.Left + style.HeaderTextLeftMargin,
				rect.Top + style.HeaderTextTopMargin, rect.Right - style.HeaderTextRightMargin,
				rect.Bottom - style.HeaderTextBottomMargin);
			// Header text with no colour of its own uses the style's text colour; if that is empty
			// too, TextColor gives ControlText.
			Color color = style.HeaderTextColor.IsEmpty ? style.TextColor : style.HeaderTextColor;
			DrawText(text, r, GetFont(style, true), style.HeaderTextAlignment, TextColor(color),
				style.HeaderTextShadowStyle, style.HeaderTextShadowColor, style.HeaderTextShadowOffset);
		}

		private void DrawText(string text, Rectangle r, Font font, TextAlignment alignment, Color color,
			ShadowStyle shadow, Color shadowColor, int shadowOffset)
		{
			// The shadow is drawn first, shifted right and down by the offset, so the real text
			// lies over it. An empty shadow colour turns it off even when a shadow style is set.
			if (shadow != ShadowStyle.None && !shadowColor.IsEmpty)
			{
				Rectangle shadowRect = r;
				shadowRect.Offset(shadowOffset, shadowOffset);
				_graphics.DrawString(text, font, alignment, shadowColor, shadowRect);
			}
			_graphics.DrawString(text, font, alignment, color, r);
		}

		private static Color TextColor(Color color)
		{
			return color.IsEmpty ? System.Drawing.SystemColors.ControlText : color;
		}

		/// <summary>
		/// Raises the Draw event for an element named by the calendar's CustomDraw flags.
		/// </summary>
		public void CustomDraw(CustomDrawElements element, Rectangle bounds, Style style, string text,
			DateTime date, Item item, Resource resource, int index)
		{
			// Element kinds are flags. When the calendar's CustomDraw mask shares no bit with this
			// element, no arguments are created and no event is raised.
			if ((_calendar.CustomDraw & element) == 0)
				return;
			// Without an item, both times are the date's time of day.
			TimeSpan start = item != null ? item.StartTime.TimeOfDay : date.TimeOfDay;
			TimeSpan end = item != null ? item.EndTime.TimeOfDay : date.TimeOfDay;
			_calendar.RaiseDraw(new CustomDrawArgs(element, style, bounds, text, _graphics, index,
				date, start, end, item, resource));
		}

		/// <summary>
		/// Draws a schedule item: shadow, frame, icons, header and description, continuation
		/// marks; then raises Draw for it when CustomDraw includes Custom.
		/// </summary>
		public void DrawItem(ItemDrawContext context)
		{
			ItemSettings settings = _calendar.ItemSettings;
			Item item = context.Item;
			Style style = context.Style;
			Rectangle bounds = context.Bounds;
			// an item being moved or resized in another modification style is drawn by the tool
			if (item == _calendar.ModifiedItem && _calendar.ItemModificationStyle != ItemModificationStyle.InPlace)
				return;
			// With default rendering off, only the icon calls made through the context and the
			// Custom draw event at the end remain.
			if (settings.EnableDefaultRendering == State.Enabled)
			{
				if (settings.ShadowStyle != ShadowStyle.None)
				{
					// The shadow is a solid rectangle under the frame, offset by ShadowOffset both
					// ways. With a positive offset it shows only along the right and bottom edges.
					Rectangle shadow = bounds;
					shadow.Offset(settings.ShadowOffset, settings.ShadowOffset);
					_graphics.FillRectangle(settings.ShadowColor, shadow);
				}
				// the ends of an item that continues into other cells are left open unless
				// CapIncompleteSegments asks for them to be closed
				bool cap = settings.CapIncompleteSegments != State.Disabled;
				// StartsHere and EndsHere tell whether the item starts and ends in this segment.
				// Unless capping is disabled, both ends are treated as closed.
				bool openStart = !cap && !context.StartsHere, openEnd = !cap && !context.EndsHere;
				bool horizontal = context.IsHorizontal;
				// The open ends are the left and right borders of a horizontal segment and the top
				// and bottom borders of a vertical one. Their widths are set to 0 on the style
				// that Layer returns, and that style is used only for the frame.
				Style frame = style;
				if (openStart || openEnd)
				{
					frame = Calendar.Layer(new Style(), style);
					if (openStart && horizontal) frame.BorderLeftWidth = 0;
					if (openStart && !horizontal) frame.BorderTopWidth = 0;
					if (openEnd && horizontal) frame.BorderRightWidth = 0;
					if (openEnd && !horizontal) frame.BorderBottomWidth = 0;
				}
				DrawFrame(bounds, frame);
			}

			// The content starts inside the item style's borders, with one more pixel of padding
			// at the left and at the right.
			Rectangle content = Rectangle.FromLTRB(bounds.Left + style.BorderLeftWidth + 1,
				bounds.Top + style.BorderTopWidth, bounds.Right - style.BorderRightWidth - 1,
				bounds.Bottom - style.BorderBottomWidth);
			// The context draws the recurrence and reminder icons on this surface. content is
			// passed by reference so the icon calls can take space from it before the image and
			// text are placed.
			context.Graphics = _graphics;
			context.DrawRecurrenceIcon(ref content, true);
			context.DrawReminderIcon(ref content, true);

			if (settings.EnableDefaultRendering == State.Enabled)
			{
				// The item's image comes from the calendar's ImageList only for an index within
				// range. The content then moves past the image plus a 2-pixel gap: to the right in
				// horizontal items, downward in vertical ones.
				if (item.ImageIndex >= 0 && _calendar.ImageList != null &&
					item.ImageIndex < _calendar.ImageList.Images.Count)
				{
					Image image = _calendar.ImageList.Images[item.ImageIndex];
					_graphics.DrawImage(image, content.Left, content.Top, _calendar.InternalColorKey);
					if (context.IsHorizontal)
					{
						content.X += image.Width + 2;
						content.Width -= image.Width + 2;
					}
					else
					{
						content.Y += image.Height + 2;
						content.Height -= image.Height + 2;
					}
				}

				// Horizontal and all-day items get a single line in the header font, centred
				// vertically. It holds the header and description joined by one space, or
				// whichever of the two is non-empty.
				if (context.IsHorizontal || context.IsAllDayEvent)
				{
					string text = item.HeaderText;
					if (!string.IsNullOrEmpty(item.DescriptionText))
						text = string.IsNullOrEmpty(text) ? item.DescriptionText : text + " " + item.DescriptionText;
					DrawText(text, content, GetFont(style, true), TextAlignment.MiddleLeft,
						TextColor(style.HeaderTextColor.IsEmpty ? style.TextColor : style.HeaderTextColor),
						style.HeaderTextShadowStyle, style.HeaderTextShadowColor, style.HeaderTextShadowOffset);
				}
				else
				{
					// Vertical items get a header band of HeaderSize, capped at the content
					// height, and the description fills the rest. Example: HeaderSize 18 in a
					// 12-pixel content leaves the description a zero-height rectangle.
					int headerSize = Math.Min(settings.HeaderSize, content.Height);
					Rectangle header = new Rectangle(content.X, content.Y, content.Width, headerSize);
					DrawHeaderFrame(header, style);
					DrawHeaderText(item.HeaderText, header, style);
					Rectangle description = Rectangle.FromLTRB(content.Left, header.Bottom, content.Right, content.Bottom);
					DrawText(item.DescriptionText, description, style);
				}

				// The arrows are placed on the full bounds, not the content, at the ends where the
				// item continues.
				if (settings.ShowContinuationArrows == State.Enabled)
					DrawContinuationMarks(bounds, context.IsHorizontal, context.StartsHere, context.EndsHere,
						TextColor(style.TextColor));
			}

			// The Custom event is raised even when default rendering is disabled. It gets the
			// item's index in Schedule.Items and the date part of the item's start.
			int index = _calendar.Schedule.Items.IndexOf(item);
			CustomDraw(CustomDrawElements.Custom, bounds, style, item.HeaderText, item.StartTime.Date,
				item, null, index);
		}

		private void DrawContinuationMarks(Rectangle r, bool horizontal, bool startsHere, bool endsHere, Color color)
		{
			// The arrow's half-height is a third of the smaller side, capped at 4; below 2,
			// nothing is drawn. Example: a 40x9 item gives 9 / 3 = 3, and a 40x5 item gives 1 and
			// no arrows.
			int size = Math.Min(4, Math.Min(r.Width, r.Height) / 3);
			if (size < 2)
				return;
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
			{
				// Each arrow is a triangle whose tip points outward, centred across the item. The
				// tip sits 1 pixel inside the start edge or 2 pixels inside the end edge.
				if (!startsHere)
					_graphics.Graphics.FillPolygon(brush, horizontal ?
						new Point[] { new Point(r.Left + 1, r.Top + r.Height / 2), new Point(r.Left + 1 + size, r.Top + r.Height / 2 - size), new Point(r.Left + 1 + size, r.Top + r.Height / 2 + size) } :
						new Point[] { new Point(r.Left + r.Width / 2, r.Top + 1), new Point(r.Left + r.Width / 2 - size, r.Top + 1 + size), new Point(r.Left + r.Width / 2 + size, r.Top + 1 + size) });
				if (!endsHere)
					_graphics.Graphics.FillPolygon(brush, horizontal ?
						new Point[] { new Point(r.Right - 2, r.Top + r.Height / 2), new Point(r.Right - 2 - size, r.Top + r.Height / 2 - size), new Point(r.Right - 2 - size, r.Top + r.Height / 2 + size) } :
						new Point[] { new Point(r.Left + r.Width / 2, r.Bottom - 2), new Point(r.Left + r.Width / 2 - size, r.Bottom - 2 - size), new Point(r.Left + r.Width / 2 + size, r.Bottom - 2 - size) });
			}
		}

		/// <summary>
		/// Draws the 'more items' (or 'less items') cue.
		/// </summary>
		public void DrawMark(Rectangle rect, bool more)
		{
			// A more cue is a triangle with its base on the top edge and its tip at the bottom
			// centre; a less cue is the same triangle flipped.
			Color color = System.Drawing.SystemColors.ControlText;
			int cx = rect.Left + rect.Width / 2;
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
				_graphics.Graphics.FillPolygon(brush, more ?
					new Point[] { new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top), new Point(cx, rect.Bottom) } :
					new Point[] { new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(cx, rect.Top) });
		}
	}
}
