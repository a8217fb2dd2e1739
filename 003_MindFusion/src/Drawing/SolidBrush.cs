namespace MindFusion.Drawing
{
    using System.Drawing;
    
    /// <summary>
    /// SolidBrush class represents a flat color brush that can be used to fill regions.
    /// </summary>
    public class SolidBrush : Brush
    {
        /// <summary>
        /// Initializes new instance of the SolidBrush class.
        /// </summary>
        public SolidBrush(Color clr)
        {
        }

        /// <summary>
        /// Gets or sets solid brush color.
        /// </summary>
        public Color Color
        {
            // The setter is empty, so an assigned colour is not stored.
            set
            {
            }
        }
    }
}
