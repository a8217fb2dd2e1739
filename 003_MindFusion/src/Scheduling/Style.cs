using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using MindFusion.Drawing;

namespace MindFusion.Scheduling
{
	/// <summary>
	///   Controls the visual appearance of calendar elements.
	/// </summary>
	[TypeConverter("\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    ")]
	public class Style
	{
		/// <summary>
		///   Initializes a new instance of the Style class.
		/// </summary>
		public Style() {}

		/// <summary>
		///   Initializes a new instance of the Style class, and sets its
		///   contents to the result of the Serialize method of another
		///   style object.
		/// </summary>
		/// <param name="source">
		///   The Style object whose Serialize method will be used for 
		///   restoring the style of the associated element.
		/// </param>
		public Style(string source) {}

		/// <summary>
		///   Gets or sets the typeface of displayed text.
		/// </summary>
		[Description("The font used to display text contents.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font Font
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color of the drawn text.
		/// </summary>
		[Description("The color used to paint text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColor
		{
            set {}
		}

		/// <summary>
		/// Gets or sets the shadow style for text contents.
		/// </summary>
		public ShadowStyle TextShadowStyle
		{
			set
			{
			}
		}

		/// <summary>
		///  Gets or sets the color of the text shadow.
		/// </summary>
		public Color TextShadowColor
		{
			set
			{				
			}
		}
		
		/// <summary>
		///  Gets or sets the offset of the text shadow.
		/// </summary>
		public int TextShadowOffset
		{
			set
			{				
			}
		}

		/// <summary>
		///   Gets or sets how the text is aligned.
		/// </summary>
		[Description("The alignment of the text contents.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TextAlignment TextAlignment
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the light border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color BorderColorLight
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the dark border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color BorderColorDark
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the width of the border.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int BorderWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from left border to text.
		/// </summary>
		[Description("Left text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextLeftMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from top border to text.
		/// </summary>
		[Description("Top text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextTopMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from right border to text.
		/// </summary>
		[Description("Right text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextRightMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from bottom border to text.
		/// </summary>
		[Description("Bottom text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextBottomMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the top border.
		/// </summary>
		/// <remarks>
		///   Setting BorderTopColor to Color.Empty removes
		///   the top border.
		/// </remarks>
		[Description("The color used to paint the top border of a calendar element.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BorderTopColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the top border.
		/// </summary>
		[Description("The width of the top border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderTopWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the left border.
		/// </summary>
		/// <remarks>
		///   Setting BorderLeftColor to Color.Empty removes the left border.
		/// </remarks>
		[Description("The color used to paint the left border of a calendar element.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BorderLeftColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the left border.
		/// </summary>
		[Description("The width of the left border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderLeftWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the bottom border.
		/// </summary>
		/// <remarks>
		///   Setting BorderBottomColor to Color.Empty removes
		///   the bottom border.
		/// </remarks>
		[Description("The color used to paint the bottom border of a calendar element.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BorderBottomColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the bottom border.
		/// </summary>
		[Description("The width of the bottom border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderBottomWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the right border.
		/// </summary>
		/// <remarks>
		///   Setting BorderRightColor to Color.Empty removes
		///   the right border.
		/// </remarks>
		[Description("The color used to paint the right border of a calendar element.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color BorderRightColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the right border.
		/// </summary>
		[Description("The width of the right border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderRightWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the line color.
		/// </summary>
		/// <remarks>
		///   Setting LineColor to Color.Empty removes the lines.
		/// </remarks>
		[Description("The color used to paint lines.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color LineColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the fill color.
		/// </summary>
		[Description("The color used to fill spaces.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color FillColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the brush used for painting the background
		///   (interior) of the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush Brush
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the typeface of the element's header texts.
		/// </summary>
		[Description("The font used to paint header texts.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font HeaderFont
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the element's header texts.
		/// </summary>
		[Description("The color used to paint header texts.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color HeaderTextColor
		{
            set {}
		}

		/// <summary>
		///  Gets or sets the header text shadow style.
		/// </summary>
		public ShadowStyle HeaderTextShadowStyle
		{
			set
			{				
			}
		}

		/// <summary>
		///  Gets or sets the color of the header text shadow.
		/// </summary>
		public Color HeaderTextShadowColor
		{
			set
			{				
			}
		}
		
		/// <summary>
		///  Gets or sets the offset of the header text shadow.
		/// </summary>
		public int HeaderTextShadowOffset
		{
			set
			{				
			}
		}
		
		/// <summary>
		///   Gets or sets the distance from left border to header text.
		/// </summary>
		[Description("Left header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextLeftMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from top border to header text.
		/// </summary>
		[Description("Top header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextTopMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from right border to header text.
		/// </summary>
		[Description("Right header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextRightMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the distance from bottom border to header text.
		/// </summary>
		[Description("Bottom header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextBottomMargin
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the light header border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color HeaderBorderColorLight
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the dark header border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color HeaderBorderColorDark
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the width of header border.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int HeaderBorderWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the top border of headers.
		/// </summary>
		/// <remarks>
		///   Setting HeaderBorderTopColor to Color.Empty removes
		///   the header top border.
		/// </remarks>
		[Description("The color used to paint the top border of an element's header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color HeaderBorderTopColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's top border.
		/// </summary>
		[Description("The width of the top header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderTopWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the left border of headers.
		/// </summary>
		/// <remarks>
		///   Setting HeaderBorderLeftColor to Color.Empty removes
		///   the header left border.
		/// </remarks>
		[Description("The color used to paint the left border of an element's header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color HeaderBorderLeftColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's left border.
		/// </summary>
		[Description("The width of the left header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderLeftWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the bottom border of headers.
		/// </summary>
		/// <remarks>
		///   Setting HeaderBorderBottomColor to Color.Empty removes
		///   the header bottom border.
		/// </remarks>
		[Description("The color used to paint the bottom border of an element's header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color HeaderBorderBottomColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's bottom border.
		/// </summary>
		[Description("The width of the bottom header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderBottomWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the color used to draw the right border of headers.
		/// </summary>
		/// <remarks>
		///   Setting HeaderBorderRightColor to Color.Empty removes
		///   the header right border.
		/// </remarks>
		[Description("The color used to paint the right border of an element's header.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color HeaderBorderRightColor
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's right border.
		/// </summary>
		[Description("The width of the right header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderRightWidth
		{
            set {}
		}

		/// <summary>
		///   Gets or sets how the element's header texts are aligned.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The alignment of the header texts.")]
		public TextAlignment HeaderTextAlignment
		{
			set
			{
			}
		}

		/// <summary>
		///   Gets or sets the brush used for painting the background
		///   (interior) of the element's header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush HeaderBrush
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the image displayed in the element's header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image Image
		{
            set {}
		}

		/// <summary>
		///   Gets or sets the index of the image in the image list where
		///   the image appears.
		/// </summary>
		[Description("The index of the associated image.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int ImageIndex
		{
            set {}
		}

		/// <summary>
		///   Gets or sets how the image is displayed in the calendar element.
		/// </summary>
		[Description("The alignment of the image.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ImageAlignment ImageAlignment
		{
            set {}
		}

		/// <summary>
		///   Occurs when an aspect of the style has changed.
		/// </summary>
		/// <param name="args">
		///   An EventArgs that contains the event data.
		/// </param>
		/// <remarks>
		///   The OnChanged method is called when a member of the style has changed,
		///   either as a result of external changes or through code.
		/// </remarks>
		[Description("Occurs when an aspect of the style has changed.")]
		protected void OnChanged(System.EventArgs args)
		{
		}

		/// <summary>
		///   Occurs when an aspect of the style has changed.
		/// </summary>
		/// <remarks>
		///   This event allows derived classes to respond to style changes.
		///   The event can occur when a property of the style object has changed
		///   as a result of external changes or through code.
		/// </remarks>
		[Description("Occurs when an aspect of the style has changed.")]
		public event EventHandler Changed
		{
            // Attributes on the add and remove accessors target the accessor methods, not the
            // event; designers read the Description on the event declaration above.
            [Description("Occurs when an aspect of the style has changed.")]
            add {}
            [Description("Occurs when an aspect of the style has changed.")]
            remove {}
		}

		/// <summary>
		///   Assigns the same properties and values as those defined in source.
		/// </summary>
		/// <param name="source">
		///   The Style object to be restored into the current Style. 
		/// </param>
		/// <remarks>
		///   Calling the Restore method assigns the same properties and values
		///   as those defined by the specified source Style object.
		/// </remarks>
		public void Restore(string source) {}
	}
}
