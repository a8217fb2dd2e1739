using MindFusion.Drawing;

namespace MindFusion.Scheduling
{
	/// <summary>
	/// A pair of brushes saved and loaded together.
	/// </summary>
	internal class CustomBrushes
	{
		public CustomBrushes()
		{
		}

		public Brush PrimaryBrush
		{
			get { return primaryBrush; }
			set { primaryBrush = value; }
		}

		public Brush SecondaryBrush
		{
			get { return secondaryBrush; }
			set { secondaryBrush = value; }
		}

		private Brush primaryBrush;
		private Brush secondaryBrush;
	}
}
