namespace MindFusion.Scheduling.Compact
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MindFusion.Drawing;

    /// <summary>
    /// Arguments controlling the custom drawing process of calendar elements.
    /// </summary>
    public sealed partial class CustomDrawArgs : EventArgs
    {
        /// <summary>
        /// The element that is about to be drawn.
        /// </summary>
        public CustomDrawElements Element
        {
            get { return element; }
        }

        /// <summary>
        /// Gets the style used to draw the element.
        /// </summary>
        public Style Style
        {
            get { return style; }
        }

        /// <summary>
        /// The area occupied by the element.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
        }

        /// <summary>
        /// The string that represents the element on the screen.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Provides methods used to draw the element.
        /// </summary>
        public GraphicsEx Graphics
        {
            get { return graphics; }
        }

        /// <summary>
        /// An index to the element being drawn.
        /// </summary>
        public int Index
        {
            get { return index; }
        }

        /// <summary>
        /// The date associated with the element being drawn.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>
        /// The start of the time range associated with the element being drawn.
        /// </summary>
        public TimeSpan StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// The end of the time range associated with the element being drawn.
        /// </summary>
        public TimeSpan EndTime
        {
            get { return endTime; }
        }

        /// <summary>
        /// The item associated with the element being drawn.
        /// </summary>
        public Item Item
        {
            get { return item; }
        }

        /// <summary>
        /// The current resource.
        /// </summary>
        public Resource Resource
        {
            get { return resource; }
        }
    }

    /// <summary>
    /// Arguments for the double click event of a calendar view.
    /// </summary>
    public partial class DateEventArgs : EventArgs
    {
        /// <summary>
        /// The date represented by the calendar cell under the mouse.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>
        /// The mouse button used to double-click over the calendar.
        /// </summary>
        public MouseButtons Button
        {
            get { return button; }
        }

        /// <summary>
        /// The area occupied by the cell specified by Date.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
        }

        /// <summary>
        /// The index of the cell specified by Date.
        /// </summary>
        public int Index
        {
            get { return index; }
        }
    }

    /// <summary>
    /// Arguments for the double click event of a calendar view.
    /// </summary>
    public partial class ResourceDateEventArgs : DateEventArgs
    {
        /// <summary>
        /// The resource under the mouse.
        /// </summary>
        public Resource Resource
        {
            get { return resource; }
        }
    }

    /// <summary>
    /// Arguments for the BeginItemCreate, BeginItemEdit, BeginItemResize,
    /// Click and Double-click events.
    /// </summary>
    public partial class ItemEventArgs : EventArgs
    {
        /// <summary>
        /// The item connected with the event.
        /// </summary>
        public Item Item
        {
            get { return item; }
        }
    }

    /// <summary>
    /// Arguments for the ItemSelect event.
    /// </summary>
    public partial class ItemSelectionEventArgs : ItemEventArgs
    {
        /// <summary>
        /// Specifies whether an new item has been selected.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
        }

        /// <summary>
        /// Specifies whether the currently selected item has been deselected.
        /// </summary>
        public bool IsDeselected
        {
            get { return isDeselected; }
        }
    }

    /// <summary>
    /// Arguments for the ItemMouseDown, ItemMouseUp and ItemMouseMove events.
    /// </summary>
    public partial class ItemMouseEventArgs : ItemEventArgs
    {
        /// <summary>
        /// The mouse button used to perform the appropriate mouse action.
        /// </summary>
        public global::System.Windows.Forms.MouseButtons Button
        {
            get { return button; }
        }

        /// <summary>
        /// The x-coordinate of the mouse pointer.
        /// </summary>
        public int X
        {
            get { return x; }
        }

        /// <summary>
        /// The y-coordinate of the mouse pointer.
        /// </summary>
        public int Y
        {
            get { return y; }
        }

        /// <summary>
        /// Specifies whether there is a resize-start action over the item under the mouse.
        /// </summary>
        public bool ResizeStart
        {
            get { return resizeStart; }
        }

        /// <summary>
        /// Specifies whether there is a resize-end action over the item under the mouse.
        /// </summary>
        public bool ResizeEnd
        {
            get { return resizeEnd; }
        }
    }

    /// <summary>
    /// Arguments for Item Delete and Item Drag confirmation events.
    /// </summary>
    public partial class ItemConfirmEventArgs : ItemEventArgs
    {
        /// <summary>
        /// Specifies whether to allow the operation to be performed.
        /// </summary>
        public bool Confirm
        {
            // Only set by handlers; the raiser reads the field afterwards to decide whether the
            // operation goes ahead.
            set { confirm = value; }
        }
    }

    /// <summary>
    /// Arguments for Delete confirmation of Recurring items.
    /// </summary>
    public partial class RecurringItemConfirmEventArgs : ItemEventArgs
    {
        /// <summary>
        /// Specifies whether the currently selected occurrence should be deleted.
        /// </summary>
        public bool ConfirmOccurrence
        {
            // Set by the handler to allow deleting only the occurrence; ConfirmAll covers the
            // whole recurring item.
            set { confirmOccurrence = value; }
        }

        /// <summary>
        /// Specifies whether the whole item should be deleted.
        /// </summary>
        public bool ConfirmAll
        {
            set { confirmAll = value; }
        }
    }

    /// <summary>
    /// Arguments for the ItemDrag and ItemResize confirmation events.
    /// </summary>
    public partial class ItemModifyConfirmEventArgs : ItemConfirmEventArgs
    {
        /// <summary>
        /// The new start time of the item during the move and resize operation.
        /// </summary>
        public DateTime NewStartTime
        {
            get { return newStartTime; }
            set { newStartTime = value; }
        }

        /// <summary>
        /// The new end time of the item during the move and resize operation.
        /// </summary>
        public DateTime NewEndTime
        {
            get { return newEndTime; }
            set { newEndTime = value; }
        }

        /// <summary>
        /// The new list-lane of the item during the move and resize operation.
        /// </summary>
        public int NewListLane
        {
            get { return newListLane; }
            set { newListLane = value; }
        }

        /// <summary>
        /// The resource the item occupies during the move and resize operation.
        /// </summary>
        public Resource Resource
        {
            get { return resource; }
        }

        /// <summary>
        /// Specifies whether the operation being confirmed is resizing, changing the start time of the item.
        /// </summary>
        public bool ResizeStart
        {
            get { return resizeStart; }
        }

        /// <summary>
        /// Specifies whether the operation being confirmed is resizing, changing the end time of the item.
        /// </summary>
        public bool ResizeEnd
        {
            get { return resizeEnd; }
        }
    }

    /// <summary>
    /// Arguments for the ItemModified event.
    /// </summary>
    public partial class ItemModifiedEventArgs : ItemEventArgs
    {
        /// <summary>
        /// The start time of the item before it was dragged or resized.
        /// </summary>
        public DateTime OldStartTime
        {
            get { return oldStartTime; }
        }

        /// <summary>
        /// The end time of the item before it was dragged or resized.
        /// </summary>
        public DateTime OldEndTime
        {
            get { return oldEndTime; }
        }

        /// <summary>
        /// The group of resource objects the Item occupied before it was dragged or dropped.
        /// </summary>
        public ResourceCollection OldResources
        {
            get { return oldResources; }
        }

        /// <summary>
        /// Specifies whether the operation performed on the item was resizing and changed the start time of the item.
        /// </summary>
        public bool ResizeStart
        {
            get { return resizeStart; }
        }

        /// <summary>
        /// Specifies whether the operation performed on the item was resizing and changed the end time of the item.
        /// </summary>
        public bool ResizeEnd
        {
            get { return resizeEnd; }
        }
    }

    /// <summary>
    /// Arguments for the ItemEdit confirmation event.
    /// </summary>
    public partial class ItemEditConfirmEventArgs : ItemConfirmEventArgs
    {
        /// <summary>
        /// The new text assigned to the item in its in-place editor.
        /// </summary>
        public string NewText
        {
            get { return newText; }
        }
    }

    /// <summary>
    /// Arguments for events raised when a date has changed.
    /// </summary>
    public partial class DateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The new date.
        /// </summary>
        public DateTime NewDate
        {
            get { return newDate; }
        }

        /// <summary>
        /// The date before the change.
        /// </summary>
        public DateTime PreviousDate
        {
            get { return previousDate; }
        }
    }
}
