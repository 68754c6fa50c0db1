using System;

namespace Utils
{
  /// <summary>
  /// Chooses on which days a DateEvent applies.
  /// </summary>
  public enum EventDays
  {
    AllDays = 0,
    IgnoreHolidays = 1,
    OnlyWorkingDays = 2,
    // The employee form's names for the rules above.
    All = AllDays,
    NonWorking = IgnoreHolidays,
    Working = OnlyWorkingDays,
    // The calendar views' names (the year view, the employees' month view and the calendars form).
    WorkingDays = OnlyWorkingDays,
    NonWorkingDays = IgnoreHolidays,
    WorkDays = OnlyWorkingDays,
    NotWorkDays = IgnoreHolidays,
    Both_days = AllDays,
    Only_workday = OnlyWorkingDays,
    Only_nonworkday = IgnoreHolidays
  }

  public struct DateEvent
  {
    public DateTime Start;
    public DateTime Ending;
    public string EventId;
    public EventDays ApplyTo;
  }
}
