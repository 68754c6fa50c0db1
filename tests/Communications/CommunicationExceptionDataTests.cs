/*
 * Configures the communication kernel's exception data provider with a task type, a petition id,
 * and company and device texts. The tests then check the data it builds and the concrete exception
 * that data turns into. The company text is "id:name" and the device text is
 * "serial:id:ip:platform:model"; missing parts leave fields null or drop the device header. Which
 * exception is reported depends on the task type's name and on whether the caught error is already
 * a reported one.
 */
using System;
using CommonData;
using Communications.Kernel;
using Shared.Common;
using Shared.Exceptions;
using Xunit;

namespace Tests.Communications
{
    /// <summary>
    /// The exception data the communication kernel builds when a push listener, handler or device
    /// task fails: the company and device it names, and the exception that is finally reported.
    /// </summary>
    public class CommunicationExceptionDataTests
    {
        // Task classes of the push listener and the device tasks, by the names the kernel matches.
        private class PushSDKHandler { }
        /// <summary>
        /// Only the class names matter: Report passes taskType.Name, so these empty nested classes
        /// stand for the kernel's tasks.
        /// </summary>
        private class PushSDKHTTPListener { }
        private class AutoSynchronizeDeviceTask { }

        private static ExceptionData Report(Type taskType, string company, string device, Exception error)
        {
            // A provider is obtained from the factory for every report and configured before
            // GetExceptionInfo builds the data.
            var provider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>(null);
            // "petition-7" becomes the ProcessId of the reported exception.
            provider.Configure(new CommunicationProviderInfo(taskType, "petition-7", company, device));
            return provider.GetExceptionInfo(taskType.Name, "Process", error);
        }

        [Fact]
        public void AListenerFailureIsReportedForItsCompanyAndDevice()
        {
            var data = (CommunicationExceptionData)Report(typeof(PushSDKHTTPListener), "C01:Acme", "SN123:7:10.0.0.5:ZEM:F18",
                new InvalidOperationException("socket closed"));

            Assert.Equal(ProcessType.Communications, data.Process);
            Assert.Equal(ImportanceLevel.Medium, data.Severity);
            Assert.Equal("C01", data.CompanyId);
            Assert.Equal("Acme", data.CompanyName);
            // The header shows platform=>model, then serial, id and IP, each taken from its place
            // in the colon-separated device text.
            Assert.Contains("for device ZEM=>F18 and SN: SN123 and ID: 7 and IP: 10.0.0.5", data.Message);
            Assert.Contains("socket closed", data.Message);

            var reported = Assert.IsType<PushSDKListenerException>(data.BuildConcreteException());
            Assert.Equal(ErrorCodes.PushSDKListenerInnerException, reported.ErrorCode);
            Assert.Equal("petition-7", reported.ProcessId);
            Assert.Equal("C01", reported.CompanyId);
            Assert.Equal("SN123", reported.TerminalId);
        }

        [Fact]
        public void ADeviceWithoutModelNamesNoPlatformAndAMissingDeviceNoHeader()
        {
            // The device text has four parts, so it holds no model and the header leaves out the
            // platform as well; a company with no name part gives a null CompanyName.
            var partial = (CommunicationExceptionData)Report(typeof(PushSDKHandler), "C01", "SN9:3:10.0.0.9:ZEM", new Exception("x"));
            Assert.Null(partial.CompanyName);
            Assert.Null(partial.DeviceModel);
            Assert.Contains("for device SN: SN9 and ID: 3 and IP: 10.0.0.9", partial.Message);
            Assert.DoesNotContain("ZEM", partial.Message);

            // With no company or device, the message has no device header at all.
            var none = Report(typeof(PushSDKHandler), null, null, new Exception("x"));
            Assert.DoesNotContain("for device", none.Message);
        }

        [Fact]
        public void ACommunicationFailureIsReportedWithTheCommandAndThePetitionSent()
        {
            var error = new CommunicationException("no answer", "10.0.0.5", "SN123", "7", "GET /iclock/cdata", "C:1:DATA USER");
            var data = Report(typeof(PushSDKHandler), "C01:Acme", "SN123:7", error);

            var reported = Assert.IsType<WatchdogException>(data.BuildConcreteException());
            Assert.Same(error, reported.InnerException);
            // The last two constructor arguments are added after the message on separate lines, in
            // reverse order, and the original error becomes the inner exception.
            Assert.EndsWith("\nC:1:DATA USER\nGET /iclock/cdata", reported.Message);
            Assert.Equal("SN123", reported.TerminalId);
        }

        [Fact]
        public void TheReportedExceptionFollowsTheFailingTask()
        {
            var handler = Report(typeof(PushSDKHandler), "C01", "SN1", new Exception("x")).BuildConcreteException();
            Assert.Equal(ErrorCodes.PushSDKHandlerInnerException, Assert.IsType<PushSDKHandlerException>(handler).ErrorCode);

            var sync = Report(typeof(AutoSynchronizeDeviceTask), "C01", "SN1", new Exception("x")).BuildConcreteException();
            Assert.Equal(ErrorCodes.AutoSynchronizationError, Assert.IsType<AutoSynchronizationException>(sync).ErrorCode);

            // A task type the kernel does not match falls back to a WatchdogException.
            Assert.IsType<WatchdogException>(Report(typeof(CommunicationExceptionDataTests), "C01", "SN1", new Exception("x")).BuildConcreteException());

            var passed = new WatchdogException("already reported", null, ImportanceLevel.High, "p", "C01", "SN1");
            // An error that is already a WatchdogException is reported as that same instance and
            // is not wrapped again.
            Assert.Same(passed, Report(typeof(PushSDKHandler), "C01", "SN1", passed).BuildConcreteException());
        }
    }
}
