using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MindFusion.Drawing
{
	/// <summary>
	///   Base class for various brushes that can be used for filling 
	///   calendar elements.
	/// </summary>
	public abstract class Brush : GraphicObject, IDisposable
	{
		/// <summary>
		///   Initializes a new instance of the Brush class.
		/// </summary>
		public Brush() {}

		/// <summary>
		///   Creates a GDI+ brush object based on the MindFusion.NET brush.
		/// </summary>
		/// <remarks>
		///   Every call returns a new GDI+ brush that belongs to the caller, who disposes it.
		/// </remarks>
		public abstract System.Drawing.Brush CreateGdiBrush(RectangleF rc);

		/// <summary>
		///   Releases the brush. The brush holds no GDI+ object between calls (each
		///   CreateGdiBrush result is the caller's), so disposing marks it unusable:
		///   CreateGdiBrush then throws an ObjectDisposedException.
		/// </summary>
		public void Dispose()
		{
			disposed = true;
			GC.SuppressFinalize(this);
		}

		/// <summary>
		///   Throws if the brush has been disposed; called by CreateGdiBrush overrides.
		/// </summary>
		internal void CheckDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException(GetType().Name);
		}

		private bool disposed;
	}
}
