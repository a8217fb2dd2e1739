using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Xml;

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
		public Style(string source) { Restore(source); }

		/// <summary>
		///   Initializes a new instance of the Style class whose values not set locally
		///   are those of the cascade style.
		/// </summary>
		public Style(Style cascade) { SetCascadeStyle(cascade); }

		/// <summary>
		///   Gets or sets the typeface of displayed text.
		/// </summary>
		[Description("The font used to display text contents.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font Font
		{
            get { return Get<Font>(nameof(Font), null); }
            set { Set(nameof(Font), value); }
		}

		/// <summary>
		///   Gets or sets the color of the drawn text.
		/// </summary>
		[Description("The color used to paint text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColor
		{
            get { return Get(nameof(TextColor), Color.Empty); }
            set { Set(nameof(TextColor), value); }
		}

		/// <summary>
		/// Gets or sets the shadow style for text contents.
		/// </summary>
		public ShadowStyle TextShadowStyle
		{
			get { return Get(nameof(TextShadowStyle), ShadowStyle.None); }
			set
			{
				Set(nameof(TextShadowStyle), value);
			}
		}

		/// <summary>
		///  Gets or sets the color of the text shadow.
		/// </summary>
		public Color TextShadowColor
		{
			get { return Get(nameof(TextShadowColor), Color.Empty); }
			set
			{				
				Set(nameof(TextShadowColor), value);
			}
		}
		
		/// <summary>
		///  Gets or sets the offset of the text shadow.
		/// </summary>
		public int TextShadowOffset
		{
			get { return Get(nameof(TextShadowOffset), 0); }
			set
			{				
				Set(nameof(TextShadowOffset), value);
			}
		}

		/// <summary>
		///   Gets or sets how the text is aligned.
		/// </summary>
		[Description("The alignment of the text contents.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TextAlignment TextAlignment
		{
            get { return Get(nameof(TextAlignment), TextAlignment.TopLeft); }
            set { Set(nameof(TextAlignment), value); }
		}

		/// <summary>
		///   Gets or sets the light border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color BorderColorLight
		{
            get { return Get(nameof(BorderColorLight), Color.Empty); }
            set { Set(nameof(BorderColorLight), value); }
		}

		/// <summary>
		///   Gets or sets the dark border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color BorderColorDark
		{
            get { return Get(nameof(BorderColorDark), Color.Empty); }
            set { Set(nameof(BorderColorDark), value); }
		}

		/// <summary>
		///   Gets or sets the width of the border.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int BorderWidth
		{
            get { return Get(nameof(BorderWidth), 0); }
            set { Set(nameof(BorderWidth), value); }
		}

		/// <summary>
		///   Gets or sets the distance from left border to text.
		/// </summary>
		[Description("Left text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextLeftMargin
		{
            get { return Get(nameof(TextLeftMargin), 0); }
            set { Set(nameof(TextLeftMargin), value); }
		}

		/// <summary>
		///   Gets or sets the distance from top border to text.
		/// </summary>
		[Description("Top text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextTopMargin
		{
            get { return Get(nameof(TextTopMargin), 0); }
            set { Set(nameof(TextTopMargin), value); }
		}

		/// <summary>
		///   Gets or sets the distance from right border to text.
		/// </summary>
		[Description("Right text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextRightMargin
		{
            get { return Get(nameof(TextRightMargin), 0); }
            set { Set(nameof(TextRightMargin), value); }
		}

		/// <summary>
		///   Gets or sets the distance from bottom border to text.
		/// </summary>
		[Description("Bottom text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int TextBottomMargin
		{
            get { return Get(nameof(TextBottomMargin), 0); }
            set { Set(nameof(TextBottomMargin), value); }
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
            get { return Get(nameof(BorderTopColor), Color.Empty); }
            set { Set(nameof(BorderTopColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the top border.
		/// </summary>
		[Description("The width of the top border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderTopWidth
		{
            get { return Get(nameof(BorderTopWidth), 0); }
            set { Set(nameof(BorderTopWidth), value); }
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
            get { return Get(nameof(BorderLeftColor), Color.Empty); }
            set { Set(nameof(BorderLeftColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the left border.
		/// </summary>
		[Description("The width of the left border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderLeftWidth
		{
            get { return Get(nameof(BorderLeftWidth), 0); }
            set { Set(nameof(BorderLeftWidth), value); }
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
            get { return Get(nameof(BorderBottomColor), Color.Empty); }
            set { Set(nameof(BorderBottomColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the bottom border.
		/// </summary>
		[Description("The width of the bottom border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderBottomWidth
		{
            get { return Get(nameof(BorderBottomWidth), 0); }
            set { Set(nameof(BorderBottomWidth), value); }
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
            get { return Get(nameof(BorderRightColor), Color.Empty); }
            set { Set(nameof(BorderRightColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the right border.
		/// </summary>
		[Description("The width of the right border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int BorderRightWidth
		{
            get { return Get(nameof(BorderRightWidth), 0); }
            set { Set(nameof(BorderRightWidth), value); }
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
            get { return Get(nameof(LineColor), Color.Empty); }
            set { Set(nameof(LineColor), value); }
		}

		/// <summary>
		///   Gets or sets the fill color.
		/// </summary>
		[Description("The color used to fill spaces.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color FillColor
		{
            get { return Get(nameof(FillColor), Color.Empty); }
            set { Set(nameof(FillColor), value); }
		}

		/// <summary>
		///   Gets or sets the brush used for painting the background
		///   (interior) of the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush Brush
		{
            get { return Get<MindFusion.Drawing.Brush>(nameof(Brush), null); }
            set { Set(nameof(Brush), value); }
		}

		/// <summary>
		///   Gets or sets the typeface of the element's header texts.
		/// </summary>
		[Description("The font used to paint header texts.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font HeaderFont
		{
            get { return Get<Font>(nameof(HeaderFont), null); }
            set { Set(nameof(HeaderFont), value); }
		}

		/// <summary>
		///   Gets or sets the color used to draw the element's header texts.
		/// </summary>
		[Description("The color used to paint header texts.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color HeaderTextColor
		{
            get { return Get(nameof(HeaderTextColor), Color.Empty); }
            set { Set(nameof(HeaderTextColor), value); }
		}

		/// <summary>
		///  Gets or sets the header text shadow style.
		/// </summary>
		public ShadowStyle HeaderTextShadowStyle
		{
			get { return Get(nameof(HeaderTextShadowStyle), ShadowStyle.None); }
			set
			{				
				Set(nameof(HeaderTextShadowStyle), value);
			}
		}

		/// <summary>
		///  Gets or sets the color of the header text shadow.
		/// </summary>
		public Color HeaderTextShadowColor
		{
			get { return Get(nameof(HeaderTextShadowColor), Color.Empty); }
			set
			{				
				Set(nameof(HeaderTextShadowColor), value);
			}
		}
		
		/// <summary>
		///  Gets or sets the offset of the header text shadow.
		/// </summary>
		public int HeaderTextShadowOffset
		{
			get { return Get(nameof(HeaderTextShadowOffset), 0); }
			set
			{				
				Set(nameof(HeaderTextShadowOffset), value);
			}
		}
		
		/// <summary>
		///   Gets or sets the distance from left border to header text.
		/// </summary>
		[Description("Left header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextLeftMargin
		{
            get { return Get(nameof(HeaderTextLeftMargin), 0); }
            set { Set(nameof(HeaderTextLeftMargin), value); }
		}

		/// <summary>
		///   Gets or sets the distance from top border to header text.
		/// </summary>
		[Description("Top header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextTopMargin
		{
            get { return Get(nameof(HeaderTextTopMargin), 0); }
            set { Set(nameof(HeaderTextTopMargin), value); }
		}

		/// <summary>
		///   Gets or sets the distance from right border to header text.
		/// </summary>
		[Description("Right header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextRightMargin
		{
            get { return Get(nameof(HeaderTextRightMargin), 0); }
            set { Set(nameof(HeaderTextRightMargin), value); }
		}

		/// <summary>
		///   Gets or sets the distance from bottom border to header text.
		/// </summary>
		[Description("Bottom header text margin.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderTextBottomMargin
		{
            get { return Get(nameof(HeaderTextBottomMargin), 0); }
            set { Set(nameof(HeaderTextBottomMargin), value); }
		}

		/// <summary>
		///   Gets or sets the light header border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color HeaderBorderColorLight
		{
            get { return Get(nameof(HeaderBorderColorLight), Color.Empty); }
            set { Set(nameof(HeaderBorderColorLight), value); }
		}

		/// <summary>
		///   Gets or sets the dark header border color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Color HeaderBorderColorDark
		{
            get { return Get(nameof(HeaderBorderColorDark), Color.Empty); }
            set { Set(nameof(HeaderBorderColorDark), value); }
		}

		/// <summary>
		///   Gets or sets the width of header border.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int HeaderBorderWidth
		{
            get { return Get(nameof(HeaderBorderWidth), 0); }
            set { Set(nameof(HeaderBorderWidth), value); }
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
            get { return Get(nameof(HeaderBorderTopColor), Color.Empty); }
            set { Set(nameof(HeaderBorderTopColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's top border.
		/// </summary>
		[Description("The width of the top header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderTopWidth
		{
            get { return Get(nameof(HeaderBorderTopWidth), 0); }
            set { Set(nameof(HeaderBorderTopWidth), value); }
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
            get { return Get(nameof(HeaderBorderLeftColor), Color.Empty); }
            set { Set(nameof(HeaderBorderLeftColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's left border.
		/// </summary>
		[Description("The width of the left header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderLeftWidth
		{
            get { return Get(nameof(HeaderBorderLeftWidth), 0); }
            set { Set(nameof(HeaderBorderLeftWidth), value); }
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
            get { return Get(nameof(HeaderBorderBottomColor), Color.Empty); }
            set { Set(nameof(HeaderBorderBottomColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's bottom border.
		/// </summary>
		[Description("The width of the bottom header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderBottomWidth
		{
            get { return Get(nameof(HeaderBorderBottomWidth), 0); }
            set { Set(nameof(HeaderBorderBottomWidth), value); }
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
            get { return Get(nameof(HeaderBorderRightColor), Color.Empty); }
            set { Set(nameof(HeaderBorderRightColor), value); }
		}

		/// <summary>
		///   Gets or sets the pixel width of the header's right border.
		/// </summary>
		[Description("The width of the right header border (in pixels).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int HeaderBorderRightWidth
		{
            get { return Get(nameof(HeaderBorderRightWidth), 0); }
            set { Set(nameof(HeaderBorderRightWidth), value); }
		}

		/// <summary>
		///   Gets or sets how the element's header texts are aligned.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The alignment of the header texts.")]
		public TextAlignment HeaderTextAlignment
		{
			get { return Get(nameof(HeaderTextAlignment), TextAlignment.TopLeft); }
			set
			{
				Set(nameof(HeaderTextAlignment), value);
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
            get { return Get<MindFusion.Drawing.Brush>(nameof(HeaderBrush), null); }
            set { Set(nameof(HeaderBrush), value); }
		}

		/// <summary>
		///   Gets or sets the image displayed in the element's header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image Image
		{
            get { return Get<Image>(nameof(Image), null); }
            set { Set(nameof(Image), value); }
		}

		/// <summary>
		///   Gets or sets the index of the image in the image list where
		///   the image appears.
		/// </summary>
		[Description("The index of the associated image.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int ImageIndex
		{
            get { return Get(nameof(ImageIndex), -1); }
            set { Set(nameof(ImageIndex), value); }
		}

		/// <summary>
		///   Gets or sets how the image is displayed in the calendar element.
		/// </summary>
		[Description("The alignment of the image.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ImageAlignment ImageAlignment
		{
            get { return Get(nameof(ImageAlignment), ImageAlignment.Center); }
            set { Set(nameof(ImageAlignment), value); }
		}

		/// <summary>
		///   Gets or sets the background brush; the same value as Brush.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush BackgroundBrush
		{
			get { return Brush; }
			set { Brush = value; }
		}

		/// <summary>
		///   Gets or sets the text colour as a solid brush; the same value as TextColor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush TextBrush
		{
			get
			{
				Color color = TextColor;
				return color.IsEmpty ? null : new MindFusion.Drawing.SolidBrush(color);
			}
			set { Set(nameof(TextColor), ColorOf(value)); }
		}

		/// <summary>
		///   Gets or sets the colour of the four borders as a solid brush. The getter
		///   gives the top border's colour; the setter sets all four.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MindFusion.Drawing.Brush FrameBrush
		{
			get
			{
				Color color = BorderTopColor;
				return color.IsEmpty ? null : new MindFusion.Drawing.SolidBrush(color);
			}
			set
			{
				object color = ColorOf(value);
				Set(nameof(BorderTopColor), color);
				Set(nameof(BorderLeftColor), color);
				Set(nameof(BorderBottomColor), color);
				Set(nameof(BorderRightColor), color);
			}
		}

		/// <summary>
		///   Gets or sets the colour of the frame drawn around the text.
		/// </summary>
		[Description("The color of the frame around the text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextFrameColor
		{
			get { return Get(nameof(TextFrameColor), Color.Empty); }
			set { Set(nameof(TextFrameColor), value); }
		}

		/// <summary>
		///   Gets or sets whether a frame is drawn around the text.
		/// </summary>
		[Description("Whether a frame is drawn around the text.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool TextFrame
		{
			get { return Get(nameof(TextFrame), false); }
			set { Set(nameof(TextFrame), value); }
		}

		/// <summary>
		///   Gets or sets whether the frame is drawn twice (2 pixels wide).
		/// </summary>
		[Description("Whether the frame is drawn twice.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool DoubleFrame
		{
			get { return Get(nameof(DoubleFrame), false); }
			set { Set(nameof(DoubleFrame), value); }
		}

		/// <summary>
		///   Gets or sets whether the element has borders: true when any border is
		///   wider than 0. Setting true gives width 1 to the borders of width 0;
		///   setting false sets every border width to 0.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Frame
		{
			get { return BorderTopWidth > 0 || BorderLeftWidth > 0 || BorderBottomWidth > 0 || BorderRightWidth > 0; }
			set
			{
				if (!value || BorderTopWidth == 0) BorderTopWidth = value ? 1 : 0;
				if (!value || BorderLeftWidth == 0) BorderLeftWidth = value ? 1 : 0;
				if (!value || BorderBottomWidth == 0) BorderBottomWidth = value ? 1 : 0;
				if (!value || BorderRightWidth == 0) BorderRightWidth = value ? 1 : 0;
			}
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
			if (changed != null)
				changed(this, args);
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
            add { ListenToCascade(false); changed += value; ListenToCascade(true); }
            [Description("Occurs when an aspect of the style has changed.")]
            remove { ListenToCascade(false); changed -= value; ListenToCascade(true); }
		}

		/// <summary>
		///   Assigns the same properties and values as those defined in source.
		/// </summary>
		/// <param name="source">
		///   The Style object to be restored into the current Style. 
		/// </param>
		/// <remarks>
		///   Calling the Restore method assigns the same properties and values
		///   as those defined by the specified source Style object. Values the
		///   source does not define keep their local value.
		/// </remarks>
		public void Restore(string source)
		{
			if (source == null || source.Length == 0)
				return;
			XmlDocument document = new XmlDocument();
			document.LoadXml(source);
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				System.Reflection.PropertyInfo property = typeof(Style).GetProperty(node.Name);
				if (node.NodeType == XmlNodeType.Element && property != null)
					values[node.Name] = MindFusion.Convert.ToValue(property.PropertyType, node.InnerText);
			}
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		///   Returns the locally set values as a string from which Style(string) and
		///   Restore create an equal style: an XML element with one child per value.
		///   Fonts, colours and brushes are written as text, images as base64 PNG.
		/// </summary>
		public string Store()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("style");
			ArrayList names = new ArrayList(values.Keys);
			names.Sort(StringComparer.Ordinal);
			foreach (string name in names)
				root.AppendChild(document.CreateElement(name)).InnerText = MindFusion.Convert.FromValue(values[name]);
			return root.OuterXml;
		}

		/// <summary>
		///   Sets the style whose values are used where this style has no local value,
		///   or null; Changed is raised now and whenever the cascade style changes.
		/// </summary>
		public void SetCascadeStyle(Style style)
		{
			for (Style s = style; s != null; s = s.cascade)
			{
				if (s == this)
					throw new ArgumentException("A style cannot cascade from itself.", "style");
			}
			ListenToCascade(false);
			cascade = style;
			ListenToCascade(true);
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		///   Whether any value is set locally.
		/// </summary>
		public bool ShouldSerialize()
		{
			return values.Count > 0;
		}

		/// <summary>
		///   Clears every local value, so all values come from the cascade style.
		/// </summary>
		public void Reset()
		{
			values.Clear();
			OnChanged(EventArgs.Empty);
		}

		/// <summary>
		///   A copy with the same local values (brushes copied) and cascade style.
		/// </summary>
		internal Style Clone()
		{
			Style result = new Style(cascade);
			foreach (DictionaryEntry entry in values)
			{
				GraphicObject graphic = entry.Value as GraphicObject;
				result.values[entry.Key] = graphic != null ? graphic.Clone() : entry.Value;
			}
			return result;
		}

		/// <summary>
		///   The local value of a property, else the cascade style's, else the default.
		/// </summary>
		private T Get<T>(string name, T defaultValue)
		{
			for (Style style = this; style != null; style = style.cascade)
			{
				object value = style.values[name];
				if (value != null)
					return (T)value;
			}
			return defaultValue;
		}

		/// <summary>
		///   Sets a local value; null clears it.
		/// </summary>
		private void Set(string name, object value)
		{
			if (value == null)
				values.Remove(name);
			else
				values[name] = value;
			OnChanged(EventArgs.Empty);
		}

		private void OnCascadeChanged(object sender, EventArgs e)
		{
			OnChanged(e);
		}

		/// <summary>
		///   Attaches to (or detaches from) the cascade style's Changed event. Only a
		///   style with Changed handlers of its own listens, so a short-lived style
		///   built on a long-lived one is not kept alive by it.
		/// </summary>
		private void ListenToCascade(bool listen)
		{
			if (cascade == null || changed == null)
				return;
			if (listen)
				cascade.Changed += new EventHandler(OnCascadeChanged);
			else
				cascade.Changed -= new EventHandler(OnCascadeChanged);
		}

		/// <summary>
		///   The brush colour stored for TextBrush and FrameBrush; null for a null brush.
		/// </summary>
		private static object ColorOf(MindFusion.Drawing.Brush brush)
		{
			if (brush == null)
				return null;
			MindFusion.Drawing.SolidBrush solid = brush as MindFusion.Drawing.SolidBrush;
			if (solid == null)
				throw new ArgumentException("Only a solid brush can give a colour.", "value");
			return solid.Color;
		}

		// The locally set values by property name; a missing name is read from the cascade.
		private Hashtable values = new Hashtable();
		private Style cascade;
		private EventHandler changed;
	}
}
