/*
 * Loads punches into a StandInTerminal and downloads them through the StandaloneSDK singleton with
 * a backup callback. The test checks their fields and order, and that the terminal is left empty
 * afterwards. A terminal that cannot be reached must fail the download task with the device error
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using StandaloneSDK.Exceptions;
using Shared.Common;
using Xunit;

namespace Tests.Communications
{
    /// <summary>
    /// Downloading a standalone terminal's punches through StandaloneSDK, against the terminal
    /// stand-in of this machine.
    /// </summary>
    public class StandaloneSDKDownloadTests
    {
        private static DeviceLocator Locator(string ip, int port)
        {
            // The locator describes an SDK-connected device whose serial is built from the port.
            var locator = DeviceLocator.CreateDevice(SoftwareType.Enterprise, DeviceType.AttendanceAccess, "SN" + port, "db", "1",
                ConnectionType.ZKSDK, 0, 0, false, IPAddress.Parse(ip), port, DeviceModel.TFT, 0, false, DateTime.Now, DateTime.Now,
                EventPunchType.Statecode);
            // Device is set with Ethernet on, so the download connects over the network.
            locator.Device = new Terminales { Ethernet = true };
            return locator;
        }

        [Fact]
        public void PunchesComeDownInOrderAndAreClearedWhenTheLocatorAsks()
        {
            var terminal = zkemkeeper.StandInTerminal.At("127.0.0.1", 14371);
            terminal.Punch("12", new DateTime(2026, 3, 29, 8, 5, 0), verifyMode: 1, inOutMode: 0, workCode: 3);
            terminal.Punch("7", new DateTime(2026, 3, 29, 17, 0, 30), verifyMode: 15, inOutMode: 1);
            var locator = Locator("127.0.0.1", 14371);
            // With this flag set, the download clears the terminal after reading it.
            locator.DeletePunchesAfterCapture = true;
            var backedUp = new List<StandaloneSDKPunch>();

            // Each punch is passed to backedUp.Add as it is downloaded; Result blocks until the
            // download task finishes.
            var punches = StandaloneSDK.StandaloneSDK.GetInstance().DownloadPunchesFromDevice(locator, backedUp.Add).Result.ToList();

            Assert.Equal(new[] { "12", "7" }, punches.Select(p => p.EmployeeID));
            Assert.Equal(new[] { new DateTime(2026, 3, 29, 8, 5, 0), new DateTime(2026, 3, 29, 17, 0, 30) }, punches.Select(p => p.Date));
            Assert.Equal(new[] { 0, 1 }, punches.Select(p => p.InOutMode));
            Assert.Equal(new[] { 1, 15 }, punches.Select(p => p.VerifyMode));
            Assert.Equal(3, punches[0].WorkCode);
            // The backup received the same punches, in the same order, as the returned list.
            Assert.Equal(punches, backedUp);
            var sdk = new zkemkeeper.CZKEMClass();
            int left = -1;
            // A new SDK connection reads the terminal's status back, and it must be 0 after the
            // punches were cleared.
            Assert.True(sdk.Connect_Net("127.0.0.1", 14371) && sdk.GetDeviceStatus(1, 6, ref left));
            Assert.Equal(0, left);
        }

        [Fact]
        public void ATerminalThatDoesNotAnswerFailsTheDownloadWithTheDeviceError()
        {
            // Wait wraps the task's failure in an AggregateException, so the SDK exception is its
            // inner exception.
            var error = Assert.Throws<AggregateException>(() =>
                StandaloneSDK.StandaloneSDK.GetInstance().DownloadPunchesFromDevice(Locator("192.0.2.10", 4370)).Wait());

            var failure = Assert.IsAssignableFrom<StandaloneSDKException>(error.InnerException);
            Assert.Equal((int)CommonData.Communications.DeviceError.NOT_CONNECTED, failure.ErrorCode);
            // The message is the name of the enum member.
            Assert.Equal("NOT_CONNECTED", failure.Message);
        }
    }
}
