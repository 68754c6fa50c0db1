/*
 * Registers a DST rule for a device serial through DSTInfoLocator and checks what the zone derives
 * from it. These are the year's three UTC periods, the next change after a given moment, and the
 * offset a change applies. Small subclasses of the task manager, device task and zone manager
 * record their steps instead of reaching devices or a database, so the order of steps for each
 * action can be asserted. These tests share the task schedulers with the rest of their xUnit
 * collection, so they do not run in parallel with those tests.
 */
using System;
using System.Linq;
using System.Net;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK.OperationTypeData;
using Communications.DST;
using Shared.Common;
using Shared.Tasks;
using Shared.Tasks.Core;
using Shared.Tasks.Extensions;
using Xunit;

namespace Tests.Communications
{
    /// <summary>
    /// The daylight-saving task: the periods a device's DST rule gives for the year, the minute its
    /// zone manager fires on, and the UTC offset and action a device's change applies.
    /// </summary>
    [Collection(Tests.SharedTasks.TaskSchedulersUse.Name)]
    public class DaylightSavingTests
    {
        /// <summary>
        /// A static constructor runs once, before the first test builds a DeviceChange, which needs
        /// a scheduler registered for its type.
        /// </summary>
        static DaylightSavingTests()
        {
            // The program that runs the DST task gives its device changes a scheduler.
            TaskSchedulers.AddScheduler<DeviceChange>(System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>
        /// UTC+1 with DST from the last Sunday of March at 02:00 (the clock goes forward) to the last
        /// Sunday of October at 03:00 (it goes back), as a device stores it.
        /// </summary>
        private static DSTInfoDevices Register(string deviceSN)
        {
            // Months, weeks, days and hours are held as strings, the hour as four digits.
            var rule = new DSTInfo(ConnectionType.PushSDK)
            {
                ApplyDST = true,
                ForwardMonth = "3", ForwardWeek = "5", ForwardDay = "0", ForwardHour = "0200",
                BackwardMonth = "10", BackwardWeek = "5", BackwardDay = "0", BackwardHour = "0300",
            };
            // The device's UTC offset of 1 hour is set on the rule before the rule is stored.
            rule.SetUtcDST(1f, 0f, ConnectionType.PushSDK);
            // The rule is registered under the serial and read back through GetDeviceDSTInfo,
            // which gives the zone object the tests work on.
            DSTInfoLocator.AddOrUpdateDSTInfo(rule, deviceSN);
            return DSTInfoLocator.GetDeviceDSTInfo(deviceSN);
        }

        private static DateTime LastSunday(int month)
        {
            // The current UTC year is used, so the expected periods follow the year in which the
            // test runs.
            int year = DateTime.UtcNow.Year;
            // The search starts at the month's last day and steps back one day at a time, so it
            // reaches the last Sunday in at most six steps; if that day is already a Sunday, no
            // step is taken.
            var day = new DateTime(year, month, DateTime.DaysInMonth(year, month), 0, 0, 0, DateTimeKind.Utc);
            while (day.DayOfWeek != DayOfWeek.Sunday) day = day.AddDays(-1);
            return day;
        }

        private static DeviceLocator Device(string deviceSN) =>
            DeviceLocator.CreateDevice(SoftwareType.Enterprise, DeviceType.AttendanceOnly, deviceSN, "db1", "1", ConnectionType.Push,
                1f, 0f, true, IPAddress.Loopback, 0, DeviceModel.Undefined, 0, true, DateTime.MinValue, DateTime.MinValue, EventPunchType.Statecode);

        /// <summary>The change of a device to its zone's time, with the action the device is to take.</summary>
        private static DeviceChange Change(DeviceLocator device, DSTInfoDevices zone, DSTAction action) =>
            new DeviceChange(Command<Utc>.CreateCommand(device, zone.TimeZone.ConfigureUtc(ConnectionType.Push, action)));

        // 02:00 at UTC+1 and 03:00 at UTC+2 are both 01:00 UTC.
        private static readonly DateTime DSTStart = LastSunday(3).AddHours(1);
        private static readonly DateTime DSTEnd = LastSunday(10).AddHours(1);

        [Fact]
        public void ADeviceRuleGivesTheYearsStandardDaylightAndStandardPeriodsInUtc()
        {
            var zone = Register("DST-RULE-1");

            // The three ranges are contiguous, each ending one second before the next begins, from
            // the previous autumn change through summer to the next spring change.
            Assert.Equal(new[]
            {
                DateTimeRange.Create(DSTEnd.AddYears(-1), DSTStart.AddSeconds(-1)),
                DateTimeRange.Create(DSTStart, DSTEnd.AddSeconds(-1)),
                DateTimeRange.Create(DSTEnd, DSTStart.AddYears(1).AddSeconds(-1)),
            }, zone.ChangePeriods.ToArray());
        }

        [Fact]
        public void TheZoneManagerFiresOnTheMinuteOfTheChangeOnly()
        {
            var zone = Register("DST-RULE-2");
            var manager = new ZoneManager(zone.TimeZone.Id);
            var wakeUp = TimeSpan.FromMinutes(1);

            // A moment 40 seconds before the change, or 80 seconds after it, is not the change
            // minute; 20 seconds after it is, so only the minute that starts at the change fires.
            foreach (var (now, fires) in new[] { (DSTStart.AddSeconds(-40), false), (DSTStart.AddSeconds(20), true), (DSTStart.AddSeconds(80), false) })
                Assert.Equal(fires, manager.IsChangeMinute(now, zone.GetNextDSTChange(now, wakeUp)));

            // Once the spring change is past, the next change found is the autumn one.
            Assert.Equal(DSTEnd, zone.GetNextDSTChange(DSTStart.AddSeconds(80), wakeUp));
        }

        [Fact]
        public void AChangeAppliesTheOffsetInForceAtTheChangeStamp()
        {
            var zone = Register("DST-RULE-3");
            var device = Device("DST-RULE-3");

            // The stamp decides which offset is in force: 20 seconds after the spring change gives
            // a DST offset of 1, and 20 seconds after the autumn change gives 0.
            zone.SetLastChangeStamp(DSTStart.AddSeconds(20));
            var summer = Change(device, zone, DSTAction.On);
            // An On change goes through ChangeDST, which computes the offsets, and then
            // ChangeApplied, with no database step.
            summer.ApplyChange();
            Assert.Equal(new[] { "ChangeDST", "ChangeApplied" }, summer.Steps);
            Assert.Equal(1f, summer.Applied.DeviceUtc.Value);
            Assert.Equal(1f, summer.Applied.DeviceDSTOffset.Value);

            zone.SetLastChangeStamp(DSTEnd.AddSeconds(20));
            var winter = Change(device, zone, DSTAction.On);
            winter.ApplyChange();
            Assert.Equal(0f, winter.Applied.DeviceDSTOffset.Value);
        }

        [Fact]
        public void AnOffChangeIsAppliedToTheDeviceAtOnceAndAPushChangeIsStored()
        {
            var zone = Register("DST-RULE-4");
            var device = Device("DST-RULE-4");

            var off = Change(device, zone, DSTAction.Off);
            // An Off change has already sent its UTC to the device by the time it is built, before
            // ApplyChange is called.
            Assert.Equal(new[] { "ApplyCommandUtcToDevice" }, off.Steps);
            off.ApplyChange();
            // ApplyChange then stores the change in the database and marks it applied.
            Assert.Equal(new[] { "ApplyCommandUtcToDevice", "ApplyChangeInDb", "ChangeApplied" }, off.Steps);

            var push = Change(device, zone, DSTAction.Push);
            push.ApplyChange();
            // A Push change only saves the command and marks it applied; here it is not sent to
            // the device.
            Assert.Equal(new[] { "SaveCommandInDb", "ChangeApplied" }, push.Steps);
        }

        [Fact]
        public void TheHolderKeepsOneManagerAZoneAndHoldsBackStoredChangesUntilAZoneGivesItRoom()
        {
            var zone = Register("DST-RULE-5");
            var device = Device("DST-RULE-5");
            var holder = new DSTHolder();
            try
            {
                // Before the holder starts its tasks, a Push change is refused and an On change is
                // let through.
                Assert.False(holder.Allows(Change(device, zone, DSTAction.Push)));
                Assert.True(holder.Allows(Change(device, zone, DSTAction.On)));

                holder.StartHoldingTasks();
                Register("DST-RULE-6");

                // After the tasks start and another rule is registered, exactly one manager is
                // held for this zone's id, and a Push change is then allowed.
                Assert.Equal(1, holder.CountTasks<TimeZoneDSTManager>(t => t.ProcessId == zone.TimeZone.Id));
                Assert.True(holder.Allows(Change(device, zone, DSTAction.Push)));
            }
            finally
            {
                // Disposing in finally releases the holder even when an assertion fails.
                holder.Dispose();
            }
        }

        /// <summary>The DST task as the terminal communication implements it: 10 changes a zone.</summary>
        private class DSTHolder : DSTTaskManager
        {
            public DSTHolder() : base(() => new[] { "10", "30" }) { }

            /// <summary>
            /// MustProcess is protected, so this wrapper exposes the holder's decision to the test.
            /// </summary>
            public bool Allows(ApplyDeviceDSTTask change) => MustProcess(change);
            /// <summary>
            /// The device and database effects are left empty, so only the holder's task
            /// bookkeeping runs.
            /// </summary>
            public override void ApplyDSTToDevice(IDSTChangeable dstChangeable, Utc newUtc) { }
            public override void OnDeviceUtcChanged(object sender, DeviceUtcChangedEventArgs e) { }
            protected override TimeZoneDSTManager CreateTimeZoneManager(string idTimeZone) => new ZoneManager(idTimeZone);
            protected override void ManageException(Exception ex, DeviceUtcChangedEventArgs e, string member = null) { }
            /// <summary>
            /// Zone managers are added as continuous tasks of the holder, which is where CountTasks
            /// finds them.
            /// </summary>
            protected override void AddTimeZoneManager(TimeZoneDSTManager timeZoneManager) => AddContinuousTaskToHolder(timeZoneManager);
        }

        /// <summary>A device's change as the terminal communication implements it: it records each step.</summary>
        private class DeviceChange : ApplyDeviceDSTTask
        {
            /// <summary>
            /// Steps starts as null and is created by the first Step call; Applied holds the
            /// offsets that ChangeDST computed.
            /// </summary>
            public System.Collections.Generic.List<string> Steps;
            public Utc Applied;

            public DeviceChange(Command<Utc> command) : base(command) { }

            /// <summary>
            /// Each override records its own name, so the list shows the exact order in which the
            /// base class called them.
            /// </summary>
            private void Step(string name) => (Steps = Steps ?? new System.Collections.Generic.List<string>()).Add(name);

            /// <summary>
            /// The action comes from the command built in Change, so each test picks it for each
            /// change.
            /// </summary>
            protected override DSTAction ChoiceDSTAction() => Command.DeviceCommand.ActionDST;
            protected override void ChangeDST() { Step(nameof(ChangeDST)); Applied = CalculateUtc(); }
            protected override void SaveCommandInDb() => Step(nameof(SaveCommandInDb));
            protected override void ApplyChangeInDb() => Step(nameof(ApplyChangeInDb));
            protected override void ApplyCommandUtcToDevice(Utc utc) => Step(nameof(ApplyCommandUtcToDevice));
            protected override void ChangeApplied() => Step(nameof(ChangeApplied));
            protected override string GetProcessInfo() => DeviceSN;
        }

        /// <summary>A zone manager as the terminal communication implements it.</summary>
        private class ZoneManager : TimeZoneDSTManager
        {
            /// <summary>
            /// The manager gets a device lookup that finds nothing and fixed timer spans.
            /// CreateTask returns null and ProcessTasks is empty, so the manager never acts on a
            /// device; the tests use only its Compare.
            /// </summary>
            public ZoneManager(string idTimeZone)
                : base(idTimeZone, sn => null, new TimerInterval(() => TimeSpan.FromMinutes(5), () => TimeSpan.FromMinutes(5), () => TimeSpan.Zero, () => TimeSpan.FromMinutes(1)), 10, TimeSpan.FromSeconds(1)) { }

            /// <summary>
            /// Exposes the base class's protected Compare of a moment against a change time.
            /// </summary>
            public bool IsChangeMinute(DateTime now, DateTime change) => Compare(now, change);
            public override void ProcessTasks(params ApplyDeviceDSTTask[] tasks) { }
            protected override ApplyDeviceDSTTask CreateTask(string deviceSN, Utc newUtc) => null;
        }
    }
}
