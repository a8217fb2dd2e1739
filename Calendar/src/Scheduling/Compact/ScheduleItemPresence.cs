/*
 * How a schedule item appears: NotVisible is 0, then WholeDay, then Inside.
 */
namespace MindFusion.Scheduling.Compact
{
  internal enum ScheduleItemPresence
  {
    NotVisible,
    WholeDay,
    Inside
  }
}
