/*
 * Tests that turn the push-protocol records into device command text, JSON settings or biometric
 * payloads and read them back, asserting the exact text each one produces. Each test builds a
 * value, converts it the way it would go to or come from a terminal, and checks the text and the
 * fields read back from it.
 */
using System.Linq;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.OperationTypeData;
using Shared.Common;
using Xunit;

namespace Tests.CommonDataPart
{
    public class PushDataTests
    {
        [Fact]
        public void DeviceRepliesAreReadOnePerLine()
        {
            // The body ends with a newline but gives exactly three records, so that trailing
            // newline adds no empty reply; Return=0 reads as success and Return=-1002 as failure.
            var replies = CommandRecords.FromDeviceCmdBody("ID=5&Return=0&CMD=DATA\nID=6&Return=-1002&CMD=DATA\nID=7&Return=0&CMD=CLEAR_LOG\n", null).ToList();

            Assert.Equal(3, replies.Count);
            Assert.Equal(CommandType.ClearLog, replies[2].Type);
            Assert.Equal(5, replies[0].GetIntId());
            Assert.True(replies[0].Success);
            Assert.Equal(CommandType.Data, replies[0].Type);
            Assert.Equal(6, replies[1].GetIntId());
            Assert.False(replies[1].Success);
        }

        [Fact]
        public void AccessHandshakeIsReadBackWithItsOwnPushVersion()
        {
            var handshake = new HandshakeAccess
            {
                ServerVersion = global::CommonData.Devices.Version.CreateFullVersion(VersionType.Server, "2.5.1"),
                PushVersion = global::CommonData.Devices.Version.CreateFullVersion(VersionType.PushService, "2.0.36"),
            };

            // The handshake is wrapped as an outgoing Handshake record and parsed back, so both
            // version strings must survive the trip unchanged.
            var read = CommandRecord.ToDevice(CommandType.Handshake, CommandOperation.None, handshake).AsHandshakeAccess();

            Assert.Equal("2.5.1", read.ServerVersion.VersionRaw);
            Assert.Equal("2.0.36", read.PushVersion.VersionRaw);
        }

        [Fact]
        public void EmployeeBecomesADataUpdateLineAndIsReadBack()
        {
            var employee = new Employee { EmployeeID = "000123", Alias = "Ana", Card = "0042", IsAccess = false };

            // Update on a Data command yields exactly one record; Single() fails the test if the
            // employee expands into more.
            var record = employee.As(CommandType.Data, CommandOperation.Update).Single();
            string line = record;

            // The line shows PIN=123 and, read back, Card 42, so leading zeros of the code
            // ("000123") and of the card ("0042") do not survive.
            Assert.StartsWith("DATA UPDATE USERINFO PIN=123\tName=Ana\t", line);
            var read = record.AsEmployee();
            Assert.Equal("123", read.EmployeeID);
            Assert.Equal("Ana", read.Alias.Value);
            Assert.Equal("42", read.Card.Value);
        }

        [Fact]
        public void QueuedCommandLineKeepsItsIdWhenReadAgain()
        {
            var record = new Employee { EmployeeID = "7", Alias = "Bo", IsAccess = false }.As(CommandType.Data, CommandOperation.Update).Single();
            // The id set here becomes the ID41 part of the queued line's "C:ID41:" prefix, and is
            // read back from it.
            record.SetIntId(41);

            var text = record.ToDevice();
            var again = CommandRecords.ToDevice(text).Single();

            Assert.StartsWith("C:ID41:DATA UPDATE USERINFO PIN=7\t", text);
            Assert.EndsWith("\n", text);
            Assert.Equal(41, again.GetIntId());
            Assert.Equal(CommandType.Data, again.Type);
            Assert.Equal(CommandOperation.Update, again.Info.Operation);
        }

        [Fact]
        public void QueuedEmployeeLineKeepsANameWithSpacesWhenReadAgain()
        {
            var record = new Employee { EmployeeID = "7", Alias = "Bo Li Ma", Card = "0042", IsAccess = false }.As(CommandType.Data, CommandOperation.Update).Single();
            record.SetIntId(42);

            // A tab separates the fields, so the spaces in "Bo Li Ma" must stay inside the Name
            // field; the card again loses its leading zeros and Grp=1 appears.
            string again = CommandRecords.ToDevice(record.ToDevice()).Single();

            Assert.StartsWith("DATA UPDATE USERINFO PIN=7\tName=Bo Li Ma\tCard=42\tGrp=1\t", again);
        }

        [Fact]
        public void UtcSettingTravelsAsJsonWithOnlyItsPresentFields()
        {
            var offsets = Utc.Create(ConnectionType.PushSDK, 1f, 1f);
            var zone = Utc.Create(ConnectionType.PushSDK, "1;1;3;5;0;0200;10;5;0;0300", DSTAction.Set);

            // The offsets-only setting serializes just utc and dst, and the zone-rule setting
            // carries its timezone string without a dst key.
            Assert.Equal("{\"utc\":1.0,\"dst\":1.0}", offsets.SerializeData());
            Assert.StartsWith("{\"timezone\":\"1;1;3;5;0;0200;10;5;0;0300\"", zone.SerializeData());
            Assert.DoesNotContain("\"dst\"", zone.SerializeData());

            // Stored command data is tagged SetDeviceUtc and parses back equal to the original,
            // with ApplyTimeZone false.
            var stored = offsets.GetComandosData(null);
            var read = stored.ParseData<Utc>();
            Assert.Equal(global::CommonData.FENVOVIO.CommandTaskType.SetDeviceUtc, stored.Accion);
            Assert.Equal(offsets, read);
            Assert.False(read.ApplyTimeZone);
        }

        [Fact]
        public void MultiBiometricSupportLineIsReadAndWrittenBack()
        {
            const string line = "MultiBioDataSupport=0:1:1:0:0:0:0:0:0:1";

            // The line converts implicitly to MultiBio; AsString must reproduce the same ten
            // colon-separated flags.
            MultiBio support = line;
            var supports = support.AsSupports();

            Assert.Equal(MultiBioType.BioData, support.Type);
            Assert.Equal(MultiBioSubType.Support, support.SubType);
            Assert.True(supports.Fingerprint);
            Assert.True(supports.Face);
            Assert.True(supports.VisibleLightFace);
            Assert.False(supports.PalmVein);
            Assert.Equal(line, support.AsString());
        }

        [Fact]
        public void BiometricRecordFromTheDatabaseIsCheckedQueuedAndReadBack()
        {
            var stored = new EmpleadosBiometrias { IdEmpleado = "12", Tipo = (int)BioDataType.Fingerprint, Numero = 3, Indice = 0, Formato = 0, Algoritmo = "10", Cadena = "TPL" };

            // Numero 3 becomes Right_RingFinger, and Algoritmo "10" appears in the payload as
            // MajorVer=10 with MinorVer=0.
            var bio = stored.AdaptTo<UnifiedBioData>();

            Assert.Equal(FingerType.Right_RingFinger, bio.BioNumber);
            Assert.True(bio.Validate().Success, (string)bio.Validate());
            Assert.Equal("Pin=12\tNo=3\tIndex=0\tValid=1\tDuress=0\tType=1\tMajorVer=10\tMinorVer=0\tFormat=0\tTmp=TPL", bio.GetDevicePayload());

            // The queued command data converts implicitly back to UnifiedBioData, keeping the
            // finger and the raw version "10".
            UnifiedBioData queued = bio.GetComandosData(null);
            Assert.Equal(FingerType.Right_RingFinger, queued.BioNumber);
            Assert.Equal("10", queued.BioVersion.VersionRaw);

            // Setting a fingerprint version of "15.0" makes Validate report failure, while the
            // version "10" above passed.
            bio.BioVersion = global::CommonData.Devices.Version.CreateFullVersion(BioDataType.Fingerprint, "15.0");
            Assert.False(bio.Validate().Success);
        }
    }
}
