/*
 * Defines the result codes a device operation can report and TerminalLog, the record storing one
 * result. That record holds the device, order, message code, five counters, time and company.
 * Every constructor gives Id a fresh Guid, so two logs never share an Id even with identical
 * content. TaskExecResultItem.ToTerminalLog builds one through the parameterless constructor and
 * object initializer, stamping DateTime.Now.
 */
using System;
using NorreTra.Communication;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Members take implicit values in declaration order, so inserting one anywhere but the end
    /// renumbers every later member.
    /// </summary>
    public enum LogMessage {
        /// <summary>
        /// Empty is the first member, value 0, so an unset LogMessage equals Empty;
        /// TaskExecResultItem.IsEmpty tests for it.
        /// </summary>
        Empty,
        DownloadComplete,
        NoChecks,
        DownloadIncomplete,
        // Empleados
        EmployeesLoaded,
        EmployeeDeleted,
        EmployeeLoadIncomplete,
        // Eventos
        EventsLoaded,
        EventsLoadIncomplete,
        EventsDeleted,
        EventsDeleteIncomplete,
        // Generic member
        DeviceNotSupportFeature,
        // Slots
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
    };

    /// <summary>
    /// Estructura para cargar los eventos que se reciben del checador
    /// </summary>
    public class TerminalLog
    {
        public string DeviceId;
        public Orders order;
        public LogMessage messageId;
        /// <summary>
        /// These five counters are stored as given by the constructors, with no check for negative
        /// values or for how they relate.
        /// </summary>
        public int newData;
        public int ignored;
        public int updated;
        public int invalid;
        public int misc;
        public DateTime DateAndTime;
        /// <summary>
        /// Null whenever the nine-argument or parameterless constructor is used.
        /// </summary>
        public string CompanyId;
        public Guid Id;
        
        public TerminalLog(
            string szDevId,
            Orders ord,
            LogMessage msg,
            int nNewData,
            int nIgnored,
            int nUpdated,
            int nInvalid,
            int nMisc,
            DateTime date,
            string szCompanyId)
        {
            this.DeviceId = szDevId;
            this.order = ord;
            this.messageId = msg;
            this.newData = nNewData;
            this.ignored = nIgnored;
            this.updated = nUpdated;
            this.invalid = nInvalid;
            this.misc = nMisc;
            this.DateAndTime = date;
            this.CompanyId = szCompanyId;
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Same as the first constructor but without a company, so CompanyId is set to null.
        /// </summary>
        public TerminalLog(
            string szDevId,
            Orders ord,
            LogMessage msg,
            int nNewData,
            int nIgnored,
            int nUpdated,
            int nInvalid,
            int nMisc,
            DateTime date)
        {
            this.DeviceId = szDevId;
            this.order = ord;
            this.messageId = msg;
            this.newData = nNewData;
            this.ignored = nIgnored;
            this.updated = nUpdated;
            this.invalid = nInvalid;
            this.misc = nMisc;
            this.DateAndTime = date;
            this.CompanyId = null;
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Sets only Id. Counters are 0, messageId is Empty, DateAndTime is DateTime.MinValue and
        /// strings are null until an object initializer fills them.
        /// </summary>
        public TerminalLog() {
            Id = Guid.NewGuid();
        }
    }
}
