using CommonData;
using CommonData.PushSDK;
using Shared.Common;
using Shared.Exceptions;
using System;

namespace Communications.Kernel
{
    /// <summary>
    /// Exception data factory for the communications process; every record it builds carries the
    /// task type, process id, company and device from the current provider info.
    /// </summary>
    public class CommunicationExceptionDataProvider : ExceptionDataProvider<CommunicationProviderInfo>
    {
        /// <summary>
        /// Fixes the process type to Communications so records from this provider are never
        /// attributed to another process.
        /// </summary>
        public CommunicationExceptionDataProvider() : base(ProcessType.Communications) { }

        /// <summary>
        /// Retrieves error trace information about a raise
        /// </summary>
        /// <param name="className">Name of the class which raises the exception </param>
        /// <param name="methodName">Name of the method which raises the exception</param>
        /// <param name="exception">Exception object</param>
        /// <param name="description">Happening description</param>
        /// <param name="severity">Importance level of the exception</param>
        /// <returns>Error trace information but not raised</returns>
        public override ExceptionData GetExceptionInfo(string className, string methodName, Exception exception, string description = null, ImportanceLevel? severity = null)
            => new CommunicationExceptionData(
                m_providerInfo.TaskType,
                m_providerInfo.ProcessId,
                m_providerInfo.Company,
                m_providerInfo.Device,
                className, 
                methodName, 
                severity ?? DefaultSeverity, 
                exception, 
                description);
    }
}
