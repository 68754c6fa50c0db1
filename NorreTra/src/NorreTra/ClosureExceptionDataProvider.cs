/*
 * Exception data provider for the closure process. It turns whatever ClosureProviderInfo was last
 * passed to Configure into ClosureExceptionData, so callers configure it just before each capture.
 */
using Shared.Common;
using Shared.Exceptions;
using System;

namespace NorreTra
{
    public class ClosureExceptionDataProvider:ExceptionDataProvider<ClosureProviderInfo>
    {
        public ClosureExceptionDataProvider()
            :base(ProcessType.ClosureProcess)
        {
            
        }
        /// <summary>
        /// Every field comes from the current m_providerInfo. When no severity is given, the base
        /// DefaultSeverity is used.
        /// </summary>
        public override ExceptionData GetExceptionInfo(string className, string methodName, Exception exception, string description = null, 
                                                       ImportanceLevel? severity = null) {
            return new ClosureExceptionData(m_providerInfo.TaskType, m_providerInfo.ProcessId,
                m_providerInfo.Company, m_providerInfo.EmployeeId, m_providerInfo.ClosureDates, m_providerInfo.Range,
                className, methodName, severity ?? base.DefaultSeverity, exception, description);
        }
    }
}
