namespace MindFusion.Drawing
{
	/// <summary>
	///   Whether text is drawn with a shadow.
	/// </summary>
	public enum ShadowStyle
	{
		None,
		/// <summary>A copy of the text in the shadow colour, offset by the shadow offset.</summary>
		Simple
	}
}
