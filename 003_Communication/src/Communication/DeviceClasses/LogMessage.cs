namespace Communication.DeviceClasses
{
  /// <summary>
  /// Enumerado para el mensaje del resultado de una operacion de comunicacion proveniente del terminal
  /// </summary>
  public enum LogMessage
  {
    Empty,
    DownloadComplete,
    NoChecks,
    DownloadIncomplete,
    EmployeesLoaded,
    EmployeeDeleted,
    EmployeeLoadIncomplete,
    EventsLoaded,
    EventsLoadIncomplete,
    EventsDeleted,
    EventsDeleteIncomplete,
    DeviceNotSupportFeature,
    SlotsGroupsLoaded,
    SlotsLoaded,
    SlotsLoadIncomplete,
    GroupsLoadIncomplete,
    GroupsLoaded,
    AttendanceOnly,
    PublicHolidaysLoaded,
    PublicHolidayLoadIncomplete,
    CommunicationError,
    EmployeeEnablingIncomplete,
    EmployeeDisablingIncomplete,
    UsersEnabled,
    UsersDisabled,
    DbError,
    EmployeesDeleted,
    NotAllEmpDeleted,
    LoadBellsErr,
    BellsLoaded,
    CopFileWriteErr,
    ProcessChecksFail
  }
}
