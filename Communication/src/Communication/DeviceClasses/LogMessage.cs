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
    ProcessChecksFail,
    // The messages of the extractor service's log that its warnings are filtered by (ExtractorServiceConf).
    NEW_PUNCHES_IN_DB,
    NEW_FINGERS_IN_POST_20,
    SLAVE_ONLINE,
    COMMUNICATION_CANCELLED,
    NEW_NAMES_IN_POST_20,
    EXTRACTOR_STARTED,
    PC_CAN_CONNECT,
    FAIL_GET_FINGERPRINT,
    FAIL_GET_ALARM_CLOCK,
    FIRST_BY_DEV,
    ON_LINE_DEV,
    ON_LINE,
    NEW_ENWORKRULE,
    FAIL_GET_DEVICE_EVENTS,
    SUCCESS_GET_TIMEZONE,
    FAIL_GET_TIMEZONE,
    UNIT_GET_TIMEZONE
  }
}
