using System;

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

		/// <summary>
		///   Converts a graphic object to a string that Deserialize turns back into an equal
		///   object: "SolidBrush:" followed by the colour. A null object gives null.
		/// </summary>
		public static string Serialize(GraphicObject obj)
		{
			if (obj == null)
				return null;
			SolidBrush solid = obj as SolidBrush;
			if (solid != null)
				return SolidBrushPrefix + MindFusion.Convert.FromColor(solid.Color);
			throw new NotSupportedException("Cannot serialize a " + obj.GetType().Name + ".");
		}

		/// <summary>
		///   Creates the graphic object described by a string made by Serialize. A null or
		///   empty string gives null.
		/// </summary>
		public static object Deserialize(string data)
		{
			if (data == null || data.Length == 0)
				return null;
			if (data.StartsWith(SolidBrushPrefix, StringComparison.Ordinal))
				return new SolidBrush(MindFusion.Convert.ToColor(data.Substring(SolidBrushPrefix.Length)));
			throw new FormatException("Unknown graphic object: " + data);
		}

		private const string SolidBrushPrefix = "SolidBrush:";
	}
}
