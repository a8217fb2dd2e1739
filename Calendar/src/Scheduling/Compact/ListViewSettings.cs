namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using MindFusion.Drawing;

    /// <summary>
    /// Represents the visualization settings of a list view.
    /// </summary>
    [TypeConverter(
      "\r\n      System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
      "      Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n    "
    )]
    public sealed partial class ListViewSettings : ViewSettings
    {
        /// <summary>
        /// Settings used to visualize cells in the List view.
        /// </summary>
        [TypeConverter(
          "\r\n        System.ComponentModel.ExpandableObjectConverter, System,\r\n" +
          "        Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\r\n      "
        )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Settings used to visualize cells in the List view.")]
        public CellSettings CellSettings
        {
            get { return cellSettings; }
        }

        /// <summary>
        /// The default visual appearance of calendar elements.
        /// </summary>
        [Description("The default visual appearance of calendar elements.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override Style Style
        {
            get { return style; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                BackgroundBrush = value.BackgroundBrush;
                HeaderBrush = value.HeaderBrush;
                TextBrush = value.TextBrush;
                FrameBrush = value.FrameBrush;
                TextFrameColor = value.TextFrameColor;
                TextFrame = value.TextFrame;
                TextAlignment = value.TextAlignment;
                DoubleFrame = value.DoubleFrame;
                Font = value.Font;
                Frame = value.Frame;
            }
        }

        /// <summary>
        /// The group header style.
        /// </summary>
        [Description("The group header style.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style GroupHeaderStyle
        {
            get { return groupHeaderStyle; }
            set
            {
                // copy fields that are unlikely to be changed individually anyway
                groupHeaderStyle.BackgroundBrush = value.BackgroundBrush;
                groupHeaderStyle.HeaderBrush = value.HeaderBrush;
                groupHeaderStyle.TextBrush = value.TextBrush;
                groupHeaderStyle.FrameBrush = value.FrameBrush;
                groupHeaderStyle.TextFrameColor = value.TextFrameColor;
                groupHeaderStyle.TextFrame = value.TextFrame;
                groupHeaderStyle.TextAlignment = value.TextAlignment;
                groupHeaderStyle.DoubleFrame = value.DoubleFrame;
                groupHeaderStyle.Font = value.Font;
                groupHeaderStyle.Frame = value.Frame;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The resolution of the list view.
        /// </summary>
        [Description("The resolution of the list view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeUnit CellUnits
        {
            get { return cellUnits; }
            set
            {
                cellUnits = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The total number of cells to be displayed in the list view.
        /// </summary>
        [Description("The total number of cells to be displayed in the list view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int NumberOfCells
        {
            get { return ItemOrientation == Orientation.Vertical ? totalCellsHorizontal : totalCellsVertical; }
            set
            {
                // At least one cell is required; the check runs before the no-change test.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                // value will be set both in ListView and in Timeline
                if (ItemOrientation == Orientation.Vertical)
                {
                    // Setting the current value again returns early, so neither the content flags
                    // nor a repaint are triggered.
                    if (value == totalCellsHorizontal)
                        return;
                    totalCellsHorizontal = value;
                    totalCellsVertical = value;
                }
                else
                {
                    if (value == totalCellsVertical)
                        return;
                    totalCellsHorizontal = value;
                    totalCellsVertical = value;
                }

                if (Calendar != null)
                {
                    // Assignment rather than OR: any other pending invalidation flags are replaced
                    // by content and view.
                    Calendar.invalid = Calendar.INVALID_CONTENT | Calendar.INVALID_VIEW;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The number of cells to be visible at once.
        /// </summary>
        [Description("The number of cells to be visible at once.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int VisibleCells
        {
            get { return ItemOrientation == Orientation.Vertical ? visibleCellsHorizontal : visibleCellsVertical; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                // value will be set both in ListView and in Timeline
                if (ItemOrientation == Orientation.Vertical)
                {
                    visibleCellsHorizontal = value;
                    visibleCellsVertical = value;
                }
                else
                {
                    visibleCellsHorizontal = value;
                    visibleCellsVertical = value;
                }

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The style of the list view header.
        /// </summary>
        [Description("The style of the list view header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ListViewHeaderStyles HeaderStyle
        {
            get { return headerStyle; }
            set
            {
                headerStyle = value;

                if (Calendar != null)
                {
                    Calendar.ArrangeScrollButtons();
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The size of the header (in pixels).
        /// </summary>
        [Description("The size of the header (in pixels).")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int HeaderSize
        {
            get { return headerSize; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 0");

                headerSize = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the subheader (in pixels).
        /// </summary>
        [Description("The size of the subheader (in pixels).")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int SubHeaderSize
        {
            get { return subHeaderSize; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 0");

                subHeaderSize = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The spacing between the contents border and the actual contents of the view.
        /// </summary>
        [Description("The spacing between the contents border and the actual contents of the view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ContentsMargin
        {
            get { return margin; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 0");

                // ContentsMargin is stored in the margin field.
                margin = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The orientation of the view.
        /// </summary>
        [Description("The orientation of the view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
            }
        }

        /// <summary>
        /// The orientation of the items in the view.
        /// </summary>
        [Description("The orientation of the items in the view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Orientation ItemOrientation
        {
            get { return itemOrientation; }
            set
            {
                itemOrientation = value;

                if (Calendar != null)
                {
                    // Item orientation affects layout, content and header alike, so every part is
                    // marked for rebuild.
                    Calendar.invalid = Calendar.INVALID_EVERYTHING;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The brush used to paint the cell backgrounds in odd weeks, when the grid has <b>HighlightWeeks</b> style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MindFusion.Drawing.Brush OddWeeksBrush
        {
            get { return oddWeeksBrush; }
            set
            {
                oddWeeksBrush = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The brush used to paint the cell backgrounds in even weeks, when the grid has <b>HighlightWeeks</b> style.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MindFusion.Drawing.Brush EvenWeeksBrush
        {
            get { return evenWeeksBrush; }
            set
            {
                evenWeeksBrush = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The spacing between adjacent cells.
        /// </summary>
        [Description("The spacing between adjacent cells.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int CellSpacing
        {
            get { return cellSpacing; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", "Cell spacing should be non-negative.");

                cellSpacing = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format the cell titles.
        /// </summary>
        [Description("The string used to format the cell titles.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string TitleFormat
        {
            get { return titleFormat; }
            set
            {
                // new DateTime() is the minimum date; formatting it only checks the pattern, so a
                // malformed title format throws from the setter before it is stored.
                new DateTime().ToString(value);
                titleFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The string used to format the cell subtitles.
        /// </summary>
        [Description("The string used to format the cell subtitles.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string SubTitleFormat
        {
            get { return subTitleFormat; }
            set
            {
                // The output of this call is discarded; it only checks the subtitle format against
                // a default date so errors surface when the property is assigned.
                new DateTime().ToString(value);
                subTitleFormat = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The number of visible group columns in a list view.
        /// </summary>
        [Description("The number of visible group columns in a list view.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int VisibleColumns
        {
            get { return visibleColumns; }
            set
            {
                // At least one group column is required.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                visibleColumns = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether to display the reference grouping header.
        /// </summary>
        [Description("Specifies whether to display the reference grouping header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowGroupHeader
        {
            get { return showGroupHeader; }
            set
            {
                showGroupHeader = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// The size of the group header.
        /// </summary>
        [Description("The size of the group header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int GroupHeaderSize
        {
            get { return groupHeaderSize; }
            set
            {
                // Zero is rejected as well, so the group header size must be at least 1 even
                // though the message speaks of non-negative values.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("Value should be non-negative");

                groupHeaderSize = value;

                if (Calendar != null)
                    Calendar.Invalidate();
            }
        }

        /// <summary>
        /// Specifies whether whether custom snapping is enabled.
        /// </summary>
        [Description("Specifies whether whether custom snapping is enabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State EnableSnapping
        {
            get { return enableSnapping; }
            set
            {
                enableSnapping = value;
            }
        }

        /// <summary>
        /// Specifies whether users can drag items anywhere in the view,
        /// not only in the first unoccupied row.
        /// </summary>
        [Description("Specifies whether users can drag items anywhere in the view, " +
          "not only in the first unoccupied row.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State FreeDrag
        {
            get { return freeDrag; }
            set
            {
                freeDrag = value;
            }
        }

        /// <summary>
        /// Specifies whether items in the list view can be scrolled through.
        /// </summary>
        [Description("Specifies whether items in the list view can be scrolled through.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State EnableVirtualItemSpace
        {
            get { return useVirtualItemSpace; }
            set
            {
                useVirtualItemSpace = value;

                if (Calendar != null)
                {
                    // Turning virtual item space on or off changes how items are laid out, so the
                    // content is marked for rebuild before the repaint.
                    Calendar.invalid = Calendar.INVALID_CONTENT;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The number of lanes in a List view whose EnableVirtualItemSpace is set to Enabled.
        /// </summary>
        [Description("The number of lanes in a List view whose EnableVirtualItemSpace is set to Enabled.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int TotalLaneCount
        {
            get { return ItemOrientation == Orientation.Vertical ? totalLaneCountHorizontal : totalLaneCountVertical; }
            set
            {
                // At least one lane is required.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                // value will be set both in ListView and in Timeline
                if (ItemOrientation == Orientation.Vertical)
                {
                    if (value == totalLaneCountHorizontal)
                        return;
                    totalLaneCountHorizontal = value;
                    totalLaneCountVertical = value;
                }
                else
                {
                    if (value == totalLaneCountVertical)
                        return;
                    totalLaneCountHorizontal = value;
                    totalLaneCountVertical = value;
                }

                if (Calendar != null)
                {
                    // Changing the lane count only needs the content rebuilt, and this assignment
                    // clears any other pending flags.
                    Calendar.invalid = Calendar.INVALID_CONTENT;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// Specifies whether the List view displays navigation buttons.
        /// </summary>
        [Description("Specifies whether the List view displays navigation buttons.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public State ShowNavigationButtons
        {
            get { return showNavigationButtons; }
            set
            {
                showNavigationButtons = value;

                if (Calendar != null)
                {
                    // The navigation buttons take space from the content area, so the content is
                    // laid out again.
                    Calendar.invalid = Calendar.INVALID_CONTENT;
                    Calendar.Invalidate();
                }
            }
        }

        /// <summary>
        /// The number of units to scroll when the user clicks the navigation buttons.
        /// </summary>
        [Description("The number of units to scroll when the user clicks the navigation buttons.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ScrollStep
        {
            get { return scrollStep; }
            set
            {
                // No check and no repaint; the value is only read when the navigation buttons are
                // used, and zero or negative values are accepted as given.
                scrollStep = value;
            }
        }

        /// <summary>
        /// The number of divisions in the sub-header.
        /// </summary>
        [Description("The number of divisions in the sub-header.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int SubHeaderDivisions
        {
            get { return subHeaderDivisions; }
            set
            {
                // A sub-header needs at least one division.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Value should not be smaller than 1");

                subHeaderDivisions = value;

                // Only the header flag is ORed into the pending set without repainting, so the
                // change shows on the next paint caused by something else.
                if (Calendar != null)
                    Calendar.invalid |= Calendar.INVALID_HEADER;
            }
        }

        /// <summary>
        /// The time unit of the snap value.
        /// </summary>
        [Description("The time unit of the snap value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeUnit SnapUnit
        {
            get { return snapUnit; }
            set
            {
                snapUnit = value;
            }
        }
    }
}
