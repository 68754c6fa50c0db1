/*
 * Checks the access-control schedule types: reading and writing weekly time slots, the defaults of
 * per-user settings, and how a database time band becomes a device time-zone record.
 */
using CommonData;
using CommonData.AccessSettings;
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Xunit;

namespace Tests.CommonDataPart
{
    public class AccessSettingsTests
    {
        [Fact]
        public void TimeSlotReadsEachDayStartAndStop()
        {
            // The slot string is seven groups of eight digits, each a start and a stop in HHmm.
            // Index 0 reads the first group, "0800"/"1700", and index 5 reads the sixth,
            // "1000"/"1400".
            var slot = new TimeSlot("08001700" + "09001800" + "00000000" + "00000000" + "00000000" + "10001400" + "00002359");

            Assert.Equal(new[] { "0800", "1700" }, slot.GetStartStopTime(0));
            Assert.Equal(new[] { "1000", "1400" }, slot.GetStartStopTime(5));

            slot.SetStartStopTime(2, "0730", "1530");
            Assert.Equal(new[] { "0730", "1530" }, slot.GetStartStopTime(2));
        }

        [Fact]
        public void DefaultUserSettingsUseTheGroupSlotsAndAreEmpty()
        {
            // A default value is used, so AccessMode holds its zero value, GroupSlots, and the
            // settings count as empty until the mode changes.
            var settings = default(UserAccessSettings);

            Assert.Equal(AccessMode.GroupSlots, settings.AccessMode);
            Assert.True(settings.IsEmpty);

            settings.AccessMode = AccessMode.UserSlots;
            Assert.False(settings.IsEmpty);
        }

        [Fact]
        public void DeviceTimeBandBecomesAnAccessTimeZoneWithItsClosedDaysAsZero()
        {
            // Days 1 to 7 map to Monday through Sunday. When Sin6 or Sin7 is true, that day is
            // written as 0 to 0 even though Desde6/Hasta6 are set.
            var band = new TerminalesFranjas
            {
                Codigo = "2",
                Desde1 = "0800", Hasta1 = "1700",
                Desde2 = "0800", Hasta2 = "1700",
                Desde3 = "0800", Hasta3 = "1700",
                Desde4 = "0800", Hasta4 = "1700",
                Desde5 = "0800", Hasta5 = "1500",
                Sin6 = true, Desde6 = "0900", Hasta6 = "1300",
                Sin7 = true,
            };

            var period = band.AdaptTo<AccessTimePeriod>();

            Assert.True(period.Validate().Success);
            // Codigo becomes UID, the payload starts at Sunday, and times lose their leading zero
            // ("0800" becomes 800).
            Assert.Equal("UID=2\tSunStart=0\tSunEnd=0\tMonStart=800\tMonEnd=1700\tTuesStart=800\tTuesEnd=1700\tWedStart=800\tWedEnd=1700" +
                         "\tThursStart=800\tThursEnd=1700\tFriStart=800\tFriEnd=1500\tSatStart=0\tSatEnd=0", period.GetDevicePayload());
        }

        [Fact]
        public void AccessTimeZoneWithAnImpossibleTimeIsRejected()
        {
            // Minute 60 makes "2460" impossible. The validation result, cast to string, names the
            // failing field.
            var period = new AccessTimePeriod { ID = "3", MonStart = "0800", MonEnd = "2460" };

            var validation = period.Validate();

            Assert.False(validation.Success);
            Assert.Contains("MonEnd", (string)validation);
        }
    }
}
