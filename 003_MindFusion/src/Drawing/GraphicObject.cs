namespace MindFusion.Drawing
{
	/// <summary>
	///   Base class for various graphic objects that can be used
	///   for filling various a calendar elements.
	/// </summary>
	public abstract class GraphicObject
	{
		/// <summary>
		///   Initializes a new instance of the GraphicObject class.
		/// </summary>
		public GraphicObject() {}

		/// <summary>
		///   Creates a copy of the graphic object.
		/// </summary>
		/// <returns>
		///   The clone of the GraphicObject.
		/// </returns>
		public abstract object Clone();
	}
}
