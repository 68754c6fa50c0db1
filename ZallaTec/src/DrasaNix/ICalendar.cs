using System.Collections.Generic;
using Utils;

namespace DrasaNix
{
    /// <summary>
    /// A calendar grid that CalendarBase edits through its ActiveCalendar: the year view
    /// (CalendarExtended) and the employees' month view (CalendarEmployees).
    /// </summary>
    public interface ICalendar
    {
        List<EmployeeDay> ListEmployeesDaysWithoutData { get; set; }

        void Clear();
        void ClearSelection();
        void ClearListDayInfoModified();
        bool LoadCalendarData();
        bool LoadSelectedCellCalendarData();
        bool SearchCellsWithoutData();
        bool SaveListDayInfoModificated();
        void ChangeDataCell(DayInfo cellsModifications);
        void SelectCell(int index);
        void SelectNextCell();
        void SelectPrevCell();
        void SelectAndModifyCell(string date, string incidence, EventDays applyTo);
    }
}
