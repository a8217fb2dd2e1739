using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace MindFusion.Drawing
{
	/// <summary>
	/// Wraps a System.Drawing.Graphics object with the drawing operations the calendar uses:
	/// text with a TextAlignment, the library's brushes and images drawn with a colour key.
	/// </summary>
	public class GraphicsEx
	{
		private Graphics _graphics;

		/// <summary>
		/// Initializes a new instance of the GraphicsEx class over the specified graphics.
		/// </summary>
		public GraphicsEx(Graphics graphics)
		{
			_graphics = graphics;
		}

		/// <summary>
		/// The underlying GDI+ graphics object.
		/// </summary>
		public Graphics Graphics
		{
			get { return _graphics; }
		}

		/// <summary>
		/// Measures the specified string, rounded up to whole pixels.
		/// </summary>
		public Size MeasureString(string text, Font font)
		{
			return Size.Ceiling(_graphics.MeasureString(text, font));
		}

		/// <summary>
		/// Measures the specified string wrapped within the given width.
		/// </summary>
		public Size MeasureString(string text, Font font, int width)
		{
			return Size.Ceiling(_graphics.MeasureString(text, font, width));
		}

		/// <summary>
		/// Draws a string inside a rectangle with the specified alignment.
		/// </summary>
		public void DrawString(string text, Font font, TextAlignment alignment, Brush brush, Rectangle rect)
		{
			if (brush == null || string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (System.Drawing.Brush gdiBrush = brush.CreateGdiBrush(rect))
			using (StringFormat format = CreateFormat(alignment))
				_graphics.DrawString(text, font, gdiBrush, rect, format);
		}

		/// <summary>
		/// Draws a string inside a rectangle with the specified alignment and colour.
		/// </summary>
		public void DrawString(string text, Font font, TextAlignment alignment, Color color, Rectangle rect)
		{
			if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0 || color.IsEmpty)
				return;
			using (System.Drawing.SolidBrush gdiBrush = new System.Drawing.SolidBrush(color))
			using (StringFormat format = CreateFormat(alignment))
				_graphics.DrawString(text, font, gdiBrush, rect, format);
		}

		/// <summary>
		/// Fills a rectangle with the specified brush.
		/// </summary>
		public void FillRectangle(Brush brush, Rectangle rect)
		{
			if (brush == null || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (System.Drawing.Brush gdiBrush = brush.CreateGdiBrush(rect))
				_graphics.FillRectangle(gdiBrush, rect);
		}

		/// <summary>
		/// Fills a rectangle with a solid colour.
		/// </summary>
		public void FillRectangle(Color color, Rectangle rect)
		{
			if (color.IsEmpty || rect.Width <= 0 || rect.Height <= 0)
				return;
			using (System.Drawing.SolidBrush gdiBrush = new System.Drawing.SolidBrush(color))
				_graphics.FillRectangle(gdiBrush, rect);
		}

		/// <summary>
		/// Draws the outline of a rectangle.
		/// </summary>
		public void DrawRectangle(Pen pen, Rectangle rect)
		{
			_graphics.DrawRectangle(pen, rect);
		}

		/// <summary>
		/// Draws a line with a pen of the specified colour and width.
		/// </summary>
		public void DrawLine(Color color, int width, int x1, int y1, int x2, int y2)
		{
			if (color.IsEmpty || width <= 0)
				return;
			using (Pen pen = new Pen(color, width))
				_graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		/// <summary>
		/// Draws an image at its own size; pixels of the colour key are transparent.
		/// </summary>
		public void DrawImage(Image image, int x, int y, Color colorKey)
		{
			if (image == null)
				return;
			DrawImage(image, new Rectangle(x, y, image.Width, image.Height),
				new Rectangle(0, 0, image.Width, image.Height), colorKey);
		}

		/// <summary>
		/// Draws a part of an image into a rectangle; pixels of the colour key are transparent.
		/// </summary>
		public void DrawImage(Image image, Rectangle destination, Rectangle source, Color colorKey)
		{
			if (image == null)
				return;
			using (ImageAttributes attributes = new ImageAttributes())
			{
				if (!colorKey.IsEmpty)
					attributes.SetColorKey(colorKey, colorKey);
				_graphics.DrawImage(image, destination, source.X, source.Y, source.Width, source.Height,
					GraphicsUnit.Pixel, attributes);
			}
		}

		/// <summary>
		/// Limits the drawing to the specified rectangle; returns the previous clip to restore.
		/// </summary>
		public Region SetClip(Rectangle rect)
		{
			Region previous = _graphics.Clip;
			_graphics.SetClip(rect, System.Drawing.Drawing2D.CombineMode.Intersect);
			return previous;
		}

		/// <summary>
		/// Restores a clip returned by SetClip.
		/// </summary>
		public void RestoreClip(Region previous)
		{
			_graphics.Clip = previous;
			previous.Dispose();
		}

		private static StringFormat CreateFormat(TextAlignment alignment)
		{
			StringFormat format = new StringFormat();
			int value = (int)alignment;
			format.Alignment = (StringAlignment)(value % 3);
			format.LineAlignment = (StringAlignment)(value / 3);
			format.Trimming = StringTrimming.EllipsisCharacter;
			return format;
		}
	}
}
