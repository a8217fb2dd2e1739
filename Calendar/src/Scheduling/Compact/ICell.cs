/*
 * Declares the contract for a node in a tree of layout cells. Each cell exposes a Parent, a list
 * of Children, and rectangles for its bounds, client, contents and header areas. It also reports
 * row and column counts with their visible counts, and a scroll position and orientation. Its
 * methods cover drawing, hit testing, date range queries and visitor traversal through
 * ICellVisitor. Bounds and ScrollPosition are the only settable properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace MindFusion.Scheduling.Compact
{
  internal interface ICell
  {
    void Draw(DrawContext context);

    void HitTest(Point point, HitTestInfo info);

    void GetVisibleItems(ItemCollection result);

    Rectangle GetElementRectangle(CalendarElement element, int index);

    Rectangle GetItemRectangle(Item item);

    void UpdateBounds();

    void Rebuild();

    void Accept(ICellVisitor visitor);

    bool VisitHierarchy(ICellVisitor visitor);

    DateTime GetFirstDate();

    DateTime GetFirstEndDate();

    DateTime GetLastStartDate();

    DateTime GetLastDate();

    bool Contains(DateTime date);

    DateTime GetFirstVisibleDate();

    DateTime GetLastVisibleDate();

    /// <summary>
    /// Returns a bool, so callers can tell the outcome of bringing the date, resource or item into
    /// view.
    /// </summary>
    bool EnsureVisible(DateTime date, Resource resource, Item item);

    void OverrideVisibleRange(int rows, int columns);

    bool IsVisible(ICell child);

    ICell Parent { get; }

    /// <summary>
    /// Non-generic IList, so elements come back as object and callers must cast them.
    /// </summary>
    IList Children { get; }

    Rectangle Bounds { get; set; }

    Rectangle ClientBounds { get; }

    Rectangle ContentsBounds { get; }

    Rectangle HeaderBounds { get; }

    int RowCount { get; }

    int ColumnCount { get; }

    int VisibleRowCount { get; }

    int VisibleColumnCount { get; }

    Point ScrollPosition { get; set; }

    Orientation Orientation { get; }
  }
}
