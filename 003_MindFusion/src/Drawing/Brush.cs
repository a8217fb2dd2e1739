using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Drawing
{
	/// <summary>
	///   Base class for various brushes that can be used for filling 
	///   calendar elements.
	/// </summary>
	public abstract class Brush : GraphicObject
	{
		/// <summary>
		///   Initializes a new instance of the Brush class.
		/// </summary>
		public Brush() {}

		/// <summary>
		///   Creates a GDI+ brush object based on the MindFusion.NET brush.
		/// </summary>
		public abstract System.Drawing.Brush CreateGdiBrush(RectangleF rc);
	}
}
