using System;

namespace MindFusion.Drawing
{
	/// <summary>
	///   How an image is placed inside a rectangle. Left|Right stretches the width,
	///   Top|Bottom the height; no side flag centres the image on that axis.
	/// </summary>
	[Flags]
	public enum ImageAlignment
	{
		/// <summary>The image is not drawn.</summary>
		Unspecified = -1,
		Center = 0,
		Left = 1,
		Right = 2,
		Top = 4,
		Bottom = 8,
		/// <summary>Scaled to fit, keeping its proportions.</summary>
		Scaled = 16,
		/// <summary>Repeated over the rectangle.</summary>
		Tiled = 32
	}
}
