/*
 * Describes a mouse-driven tool that is updated, completed at a point or cancelled, and can draw
 * itself.
 */
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Scheduling.Compact
{
  internal interface ITool
  {
    void Update(ToolInfo info);

    void Cancel();

    void Complete(Point mouse);

    void Draw(GraphicsEx graphics);

    bool RequiresRedraw { get; }
  }
}
