namespace MindFusion.Drawing
{
	/// <summary>
	///   Where text is placed inside its rectangle. The values run row by row (top, middle,
	///   bottom) and left to right within a row, so value % 3 is the horizontal and
	///   value / 3 the vertical alignment.
	/// </summary>
	public enum TextAlignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
