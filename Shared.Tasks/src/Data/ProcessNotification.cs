/*
 * Holds one immutable notification about a process: its message, process id, the process
 * importance, the notification importance and an optional process exception. All values are set
 * once through a tuple assignment in the constructor and are exposed only through getters.
 */
#nullable enable
using System;
using Shared.Common;
using Shared.Tasks.Exceptions;

namespace Shared.Tasks.Data
{
    public class ProcessNotification
    {
        public ProcessNotification(string notificationMessage,
            string processId, Enum.ProcessImportance processImportance,
            ImportanceLevel notificationImportance, ProcessException exception) =>
            (m_notificationMessage, m_processId, m_processImportance, m_notificationImportance, m_exception) = 
            (notificationMessage, processId, processImportance, notificationImportance, exception);

        private ProcessException m_exception;
        private ImportanceLevel m_notificationImportance;
        private string m_processId;
        private Enum.ProcessImportance m_processImportance;
        private string m_notificationMessage;

        /// <summary>
        /// The getter is nullable, so readers should expect notifications that carry no exception.
        /// </summary>
        public ProcessException? Exception => m_exception;
        public ImportanceLevel NotificationImportance => m_notificationImportance;
        public string ProcessId => m_processId;
        public string NotificationMessage => m_notificationMessage;
        public Enum.ProcessImportance ProcessImportance => m_processImportance;
    }
}
