/*
 * PushListenerFixture starts one PushSDKHTTPListener on a free loopback port for a single
 * registered device with serial PUSHTEST01, and queues the punches, employees and biometries it
 * raises. xUnit shares that one instance across all tests of PushListenerTests and disposes it
 * after them. Each test plays a terminal: it sends an HTTP request through Send, then checks the
 * status and body of the answer and, through Next, what the listener raised. Because the listener
 * and its queues are shared, a test that stops the listener starts it again, and a test removes
 * any handler it adds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using PushSDK;
using PushSDK.Homologation;
using Shared.Common;
using Shared.Tasks;
using Shared.Tasks.Core;
using Tests.SharedTasks;
using Xunit;

namespace Tests.PushSDK
{
    /// <summary>
    /// A listener on this machine, set up as the listener sample's start does, with its one known
    /// terminal; the terminal's pushes are sent over HTTP as the terminal sends them.
    /// </summary>
    public sealed class PushListenerFixture : IDisposable
    {
        public const string Serial = "PUSHTEST01";

        /// <summary>
        /// Holds the software type from before the fixture ran; the constructor sets PushSDK, and
        /// Dispose puts this value back.
        /// </summary>
        private readonly SoftwareType m_software = CommonData.ConditionalBehaviours.Software;

        public PushListenerFixture()
        {
            CommonData.ConditionalBehaviours.Software = SoftwareType.PushSDK;
            // The listener's tasks run on the default scheduler (a program's start in this process may have registered it).
            try { TaskSchedulers.AddScheduler<MortalTask>(TaskScheduler.Default); }
            catch (InvalidOperationException) { }

            // Port 0 makes the system pick a free port, which is read and then released so the
            // listener can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUri = $"http://127.0.0.1:{port}/";

            // The listener knows only this device, so requests carrying any other serial fail in
            // the locator, as the last test checks.
            var device = DeviceInfo.Create(SoftwareType.dSTAR, DeviceType.MTK, CloudDeviceModel.iFace302, "000", Serial, "001", 1, 1, true, false, 1, true, EventPunchType.Statecode);
            Listener = new PushSDKHTTPListener(new List<string> { BaseUri }, false, device, "1", new CultureInfo("es"));
            // The handlers copy each event's data into a list and enqueue it, so tests can wait
            // for it from their own thread.
            Listener.NewPunchEvent += (s, a) => Punches.Enqueue(a.Data.ToList());
            Listener.NewEmployeeEvent += (s, a) => Employees.Enqueue(a.Data.ToList());
            Listener.NewBiometryEvent += (s, a) => Biometries.Enqueue(a.Data.ToList());
            Listener.StartListening();

            // Waits up to 600 × 50 ms, about 30 seconds, for the listener to report IsListening.
            // Construction does not fail if it never does.
            for (var i = 0; i < 600 && !Listener.IsListening; i++)
                Thread.Sleep(50);
        }

        public string BaseUri { get; }
        public PushSDKHTTPListener Listener { get; }
        public ConcurrentQueue<List<Punch>> Punches { get; } = new ConcurrentQueue<List<Punch>>();
        public ConcurrentQueue<List<Employee>> Employees { get; } = new ConcurrentQueue<List<Employee>>();
        public ConcurrentQueue<List<UnifiedBioData>> Biometries { get; } = new ConcurrentQueue<List<UnifiedBioData>>();

        /// <summary>
        /// Sends the request and gives the status and body of the answer.
        /// </summary>
        public (HttpStatusCode Status, string Body) Send(string method, string pathAndQuery, string body = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(BaseUri + pathAndQuery);
            request.Method = method;
            request.Timeout = 15000;
            // A body is written as UTF-8 text/plain only when one is given, so GET requests go out
            // without one.
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "text/plain";
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }

            HttpWebResponse response;
            try
            {
                // An error status makes GetResponse throw, so the response inside the WebException
                // is used instead and callers see codes such as 501 as a normal result. Exceptions
                // without a response, such as a timeout after 15 seconds, still propagate.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse failed)
            {
                response = failed;
            }

            using (response)
            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                return (response.StatusCode, reader.ReadToEnd());
        }

        /// <summary>
        /// Polls the queue every 50 ms, up to 100 times or about 5 seconds. When nothing arrives it
        /// returns default: null for the lists and false for booleans.
        /// </summary>
        public static T Next<T>(ConcurrentQueue<T> queue)
        {
            for (var i = 0; i < 100; i++)
            {
                if (queue.TryDequeue(out var item))
                    return item;
                Thread.Sleep(50);
            }
            return default;
        }

        public void Dispose()
        {
            Listener.StopListening();
            CommonData.ConditionalBehaviours.Software = m_software;
        }
    }

    /// <summary>
    /// Joins the TaskSchedulersUse collection, so these tests do not run in parallel with the other
    /// tests in that collection.
    /// </summary>
    [Collection(TaskSchedulersUse.Name)]
    public class PushListenerTests : IClassFixture<PushListenerFixture>
    {
        private readonly PushListenerFixture m_listener;
        private const string Cdata = "iclock/cdata?SN=" + PushListenerFixture.Serial;

        public PushListenerTests(PushListenerFixture listener)
        {
            m_listener = listener;
        }

        [Fact]
        public void Handshake_IsAnsweredWithTheTerminalsOptions()
        {
            // The handshake answer starts with the serial on its first line, followed by option
            // lines that include ATTLOGStamp and TransFlag.
            var (status, body) = m_listener.Send("GET", Cdata + "&options=all&pushver=2.4.1&language=69");

            Assert.Equal(HttpStatusCode.OK, status);
            var lines = body.Split('\n');
            Assert.Equal("GET OPTION FROM: " + PushListenerFixture.Serial, lines[0]);
            Assert.Contains(lines, l => l.StartsWith("ATTLOGStamp="));
            Assert.Contains(lines, l => l.StartsWith("TransFlag="));
        }

        [Fact]
        public void PunchLog_IsCountedAndRaisedPunchByPunch()
        {
            // Each line is tab-separated: employee, date and time, state code, a further field,
            // and work code. The answer counts the lines as "OK:2", and both punches arrive in one
            // list in order.
            var (status, body) = m_listener.Send("POST", Cdata + "&table=rtlog&Stamp=9999",
                "1\t2026-12-13 08:00:00\t0\t1\t0\n22\t2026-12-13 17:30:00\t1\t15\t4\n");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("OK:2", body);
            var punches = PushListenerFixture.Next(m_listener.Punches);
            Assert.NotNull(punches);
            Assert.Equal(new[] { "1", "22" }, punches.Select(p => p.EmployeeId));
            Assert.Equal("2026-12-13 17:30:00", punches[1].Date);
            Assert.Equal("1", punches[1].Statecode);
            Assert.Equal("4", punches[1].Workcode);
        }

        [Fact]
        public void UserLines_AreRaisedAsEmployees()
        {
            // A USER line of OPERLOG is acknowledged with "OK:1" and raised as one employee whose
            // EmployeeID is the PIN.
            var (status, body) = m_listener.Send("POST", Cdata + "&table=OPERLOG&Stamp=9999",
                "USER PIN=7\tName=Ana Ruiz\tPri=0\tPasswd=\tCard=\tGrp=1\tTZ=0000000100000000\tVerify=0\n");

            Assert.Equal("OK:1", body);
            var employees = PushListenerFixture.Next(m_listener.Employees);
            Assert.Equal("7", Assert.Single(employees).EmployeeID);
        }

        [Fact]
        public void FingerprintLines_AreRaisedAsBiometriesWithTheirTemplate()
        {
            // An FP line is raised as a Fingerprint biometry whose template is the TMP value
            // unchanged.
            var (status, _) = m_listener.Send("POST", Cdata + "&table=OPERLOG&Stamp=9999",
                "FP PIN=7\tFID=6\tSize=8\tValid=1\tTMP=QUJDREVGR0g=\n");

            Assert.Equal(HttpStatusCode.OK, status);
            var fingerprint = Assert.Single(PushListenerFixture.Next(m_listener.Biometries));
            Assert.Equal("7", fingerprint.EmployeeID);
            Assert.Equal(CommonData.PushSDK.BioData.BioDataType.Fingerprint, fingerprint.BioType);
            Assert.Equal("QUJDREVGR0g=", fingerprint.Template);
        }

        [Fact]
        public void CommandRequest_WithNothingQueued_IsAnsweredOK()
        {
            var (status, body) = m_listener.Send("GET", "iclock/getrequest?SN=" + PushListenerFixture.Serial);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("OK", body);
        }

        [Fact]
        public void CommandRequest_WithTheTerminalsInfo_IsAnsweredOKAndKeepsItsFirmware()
        {
            // The first comma-separated part of INFO, after URL decoding, is stored in
            // DeviceStatusLocator as the device's firmware version.
            var (status, body) = m_listener.Send("GET", "iclock/getrequest?SN=" + PushListenerFixture.Serial + "&INFO=Ver%206.60%20Apr%2028%202017,2,1,4,127.0.0.1,10,7,0,0,111");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("OK", body);
            Assert.Equal("Ver 6.60 Apr 28 2017", DeviceStatusLocator.GetDeviceStatus(PushListenerFixture.Serial).FirmwareVersion);
        }

        [Fact]
        public void CommandResults_AreAcknowledged()
        {
            var (status, body) = m_listener.Send("POST", "iclock/devicecmd?SN=" + PushListenerFixture.Serial, "ID=1&Return=0&CMD=DATA\n");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("OK", body);
        }

        [Fact]
        public void Listener_StoppedAndStartedAgain_AnswersTheTerminal()
        {
            var states = new ConcurrentQueue<bool>();
            // A local function is used so that the same delegate can be removed in finally.
            void OnState(object sender, bool listening) => states.Enqueue(listening);
            m_listener.Listener.InitializationSuccessEvent += OnState;
            try
            {
                m_listener.Listener.StopListening();
                // The listening loop closes the port on its own thread.
                Thread.Sleep(500);
                m_listener.Listener.StartListening();
                // Next returns false if no event arrives, so this also fails when the restart
                // never raises InitializationSuccessEvent with true.
                Assert.True(PushListenerFixture.Next(states));

                Assert.Equal("OK", m_listener.Send("GET", "iclock/getrequest?SN=" + PushListenerFixture.Serial).Body);
                Assert.True(m_listener.Listener.IsListening);
            }
            finally
            {
                m_listener.Listener.InitializationSuccessEvent -= OnState;
            }
        }

        [Fact]
        public void UnknownPath_IsRefusedAsNotImplemented()
        {
            var (status, _) = m_listener.Send("POST", "iclock/nosuchpath?SN=" + PushListenerFixture.Serial, "garbage\n");

            Assert.Equal(HttpStatusCode.NotImplemented, status);
        }

        [Fact]
        public void UnknownTerminal_IsNotAnsweredAndRaisedAsNotFound()
        {
            var errors = new ConcurrentQueue<object>();
            void OnError(object sender, object error) => errors.Enqueue(error);
            m_listener.Listener.NewErrorOcurredEvent += OnError;
            try
            {
                // The same punch as in the counted test, sent under an unregistered serial, must
                // not be acknowledged or raised. The error event must carry the locator's
                // not-found exception.
                var (status, body) = m_listener.Send("POST", "iclock/cdata?SN=NOTREGISTERED&table=rtlog&Stamp=9999", "1\t2026-12-13 08:00:00\t0\t1\t0\n");

                Assert.NotEqual("OK:1", body);
                // Next may return null after about 5 seconds with nothing queued; the
                // null-conditional operator makes that count as not raised.
                Assert.False(PushListenerFixture.Next(m_listener.Punches)?.Any(p => p.EmployeeId == "1" && p.DeviceSN == "NOTREGISTERED") == true);
                Assert.Contains(errors, e => (e as Shared.Exceptions.ExceptionData)?.ConcreteException is CommonData.Exceptions.LocatorNotFoundException found
                    && found.Message == "SerialNumber NOTREGISTERED not found.");
            }
            finally
            {
                m_listener.Listener.NewErrorOcurredEvent -= OnError;
            }
        }
    }
}
