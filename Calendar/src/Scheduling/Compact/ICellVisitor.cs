/*
 * Gives a visitor one method for each of thirteen cell classes. Adding a cell class here forces
 * every implementing visitor to provide the new method.
 */
namespace MindFusion.Scheduling.Compact
{
  internal interface ICellVisitor
  {
    void VisitUnitCell(UnitCell cell);

    void VisitPaddingDayCell(PaddingDayCell cell);

    void VisitMonthCell(MonthCell cell);

    void VisitCalendarCell(CalendarCell cell);

    void VisitMultiCalendarCell(MultiCalendarCell cell);

    void VisitYearCell(YearCell cell);

    void VisitListCell(ListCell cell);

    void VisitScheduleCell(ScheduleCell cell);

    void VisitScheduleColumnCell(ScheduleColumnCell cell);

    void VisitResourceViewCell(ResourceViewCell cell);

    void VisitResourceRowCell(ResourceRowCell cell);

    void VisitListColumnCell(ListColumnCell cell);

    void VisitWeekRangeCell(WeekRangeCell cell);
  }
}
