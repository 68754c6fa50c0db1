/*
 * Base for objects that turn a caught exception into ExceptionData for one process, plus a factory
 * that creates and configures them. A provider starts with its process enum and a default severity
 * of Medium. It receives its provider info through Configure and then answers GetExceptionInfo
 * calls.
 */
namespace Shared.Exceptions
{
    using Shared.Common;
    using System;

    public abstract class ExceptionDataProvider<TProviderInfo> : IExceptionDataCreator
        where TProviderInfo : IProviderInfo
    {
        protected Enum m_process;
        protected TProviderInfo m_providerInfo;
        protected ImportanceLevel m_defaultSeverity;

        protected ExceptionDataProvider(Enum process)
        {
            m_process = process;
            m_defaultSeverity = ImportanceLevel.Medium;
        }

        public Enum Process => m_process;
        public ImportanceLevel DefaultSeverity => m_defaultSeverity;

        /// <summary>
        /// Returns this so calls can be chained; calling it again replaces the stored info.
        /// </summary>
        public ExceptionDataProvider<TProviderInfo> Configure(TProviderInfo providerInfo)
        {
            m_providerInfo = providerInfo;
            return this;
        }

        public abstract ExceptionData GetExceptionInfo(string className, string methodName, Exception exception,
            string description = null, ImportanceLevel? severity = null);

        /// <summary>
        /// Forwards only the ExtendedError's description, not its code or sender; a default
        /// ExtendedError supplies a null description.
        /// </summary>
        public ExceptionData GetExceptionInfo(string className, string methodName, Exception exception, ExtendedError err, ImportanceLevel? severity = null)
        {
            return GetExceptionInfo(className, methodName, exception, err.Description, severity);
        }
    }

    public static class ExceptionDataProviderFactory
    {
        /// <summary>
        /// Activator.CreateInstance is called with no arguments, so TProvider needs a parameterless
        /// constructor. The finally block configures the provider only if one was created. A null
        /// result raises ArgumentNullException naming both types.
        /// </summary>
        public static ExceptionDataProvider<TProviderInfo> GetProvider<TProvider, TProviderInfo>(
            TProviderInfo providerInfo = default)
            where TProvider : ExceptionDataProvider<TProviderInfo>
            where TProviderInfo : IProviderInfo
        {
            ExceptionDataProvider<TProviderInfo> provider = null;
            try
            {
                provider = Activator.CreateInstance(typeof(TProvider)) as ExceptionDataProvider<TProviderInfo>;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                provider?.Configure(providerInfo);
            }

            return provider ?? throw new ArgumentNullException(nameof(provider),
                $"There was an error trying to initialize {typeof(TProvider).Name} with {typeof(TProviderInfo).Name}");
        }
    }
}
