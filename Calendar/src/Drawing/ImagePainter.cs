/*
 * Draws an image into a rectangle according to alignment flags: scaled to fit while keeping its
 * aspect ratio, pinned to edges or centred, stretched along an axis when both opposite edge flags
 * are set, or tiled. It first works out an offset (x, y) inside rect and a draw size. It then
 * makes one DrawImage call, or a grid of them when tiling. Every call passes the whole source
 * image and the color key.
 */
using System;
using System.Drawing;

namespace MindFusion.Drawing
{
	internal sealed class ImagePainter
	{
		private ImagePainter()
		{
		}

		public static void Draw(GraphicsEx g, Image image, Rectangle rect, ImageAlignment align, Color colorKey)
		{
			// An empty target, a missing image or graphics object, or unspecified alignment draws
			// nothing.
			if (rect.Width == 0 || rect.Height == 0)
			{
				return;
			}

			if (image == null || g == null || align == ImageAlignment.Unspecified)
			{
				return;
			}

			float x = 0;
			float y = 0;
			float width = 0;
			float height = 0;
			float imageWidth = 0;
			float imageHeight = 0;

			imageWidth = image.Width;
			imageHeight = image.Height;

			width = imageWidth;
			height = imageHeight;

			if (imageWidth == 0 || imageHeight == 0)
			{
				return;
			}

			// Fits the image inside rect along the tighter axis; e.g. rect 200x100 (ratio 2) and
			// image 50x50 (ratio 1) give width 1*100=100, height 100.
			if ((align & ImageAlignment.Scaled) > 0)
			{
				float rectWidth = rect.Width;
				float rectHeight = rect.Height;
				float rectRatio = rectWidth / rectHeight;
				float imageRatio = imageWidth / imageHeight;

				if (rectRatio == 0 || imageRatio == 0)
				{
					return;
				}

				if (rectRatio > imageRatio)
				{
					width = imageRatio * rectHeight;
					height = rectHeight;
					y = 0;
				}
				else
				{
					width = rectWidth;
					height = rectWidth / imageRatio;
					x = 0;
				}
			}

			if ((align & ImageAlignment.Left) > 0)
			{
				x = 0;
				// Left and Right together stretch the image across the full rect width.
				if ((align & ImageAlignment.Right) > 0)
				{
					width = rect.Width;
				}
			}
			else if ((align & ImageAlignment.Right) > 0)
			{
				x = rect.Width - width;
			}

			if ((align & ImageAlignment.Top) == 0 && (align & ImageAlignment.Bottom) == 0)
			{
				// With neither Top nor Bottom set, the image is centred vertically, rounded to
				// whole pixels.
				y = (float)Math.Round((rect.Height - height) / 2);
			}

			if ((align & ImageAlignment.Top) > 0)
			{
				y = 0;
				if ((align & ImageAlignment.Bottom) > 0)
				{
					height = rect.Height;
				}
			}
			else if ((align & ImageAlignment.Bottom) > 0)
			{
				y = rect.Height - height;
			}

			if ((align & ImageAlignment.Left) == 0 && (align & ImageAlignment.Right) == 0)
			{
				x = (float)Math.Round((rect.Width - width) / 2);
			}

			Rectangle sourceRect = new Rectangle(0, 0, image.Width, image.Height);

			if ((align & ImageAlignment.Tiled) > 0)
			{
				float left = rect.X + x;
				float top = rect.Y + y;

				// Steps the first tile back to or before the rect's left edge so tiles cover it;
				// e.g. an offset of 30 with width 50 starts at rect.X-20.
				while (left > rect.X)
				{
					left -= width;
				}

				while (top > rect.Y)
				{
					top -= height;
				}

				float i = left;
				while (i < rect.Right)
				{
					float j = top;
					while (j < rect.Bottom)
					{
						// Coordinates and size are truncated to int.
						Rectangle dstRect = new Rectangle((int)i, (int)j, (int)width, (int)height);
						g.DrawImage(image, dstRect, sourceRect, colorKey);
						j += height;
					}
					i += width;
				}
			}
			else
			{
				Rectangle dstRect = new Rectangle((int)(rect.X + x), (int)(rect.Y + y), (int)width, (int)height);
				g.DrawImage(image, dstRect, sourceRect, colorKey);
			}
		}
	}
}
