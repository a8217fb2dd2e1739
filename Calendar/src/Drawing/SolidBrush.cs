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
            color = clr;
        }

        /// <summary>
        /// Gets or sets solid brush color.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Creates a new GDI+ solid brush of this brush's colour.
        /// </summary>
        public override System.Drawing.Brush CreateGdiBrush(RectangleF rc)
        {
            CheckDisposed();
            return new System.Drawing.SolidBrush(color);
        }

        /// <summary>
        /// Creates a copy of the brush.
        /// </summary>
        public override object Clone()
        {
            return new SolidBrush(color);
        }

        private Color color;
    }
}
