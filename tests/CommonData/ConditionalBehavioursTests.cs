/*
 * Checks that conditional behaviours come from the program's configuration file and fall back to
 * defaults when a setting is missing. It also checks which database layout each software edition
 * uses.
 */
using System;
using System.IO;
using CommonData;
using CommonData.Devices.DST;
using Configuration.Common;
using Xunit;

namespace Tests.CommonDataPart
{
    /// <summary>
    /// The behaviours are read once per process from the program's configuration file, so each
    /// case reads them in an application domain of its own with the configuration it is given.
    /// </summary>
    public class ConditionalBehavioursTests
    {
        /// <summary>
        /// Deriving from MarshalByRefObject makes calls from the test's domain go through a proxy,
        /// so the values are read inside the child domain with that domain's configuration.
        /// </summary>
        public class Probe : MarshalByRefObject
        {
            /// <summary>
            /// The values are joined with "|" in a fixed order (DST mode as an int, week behaviour,
            /// calculation rule, disconnect threshold, hash behaviour, ViewSQL), so each test
            /// compares a single string.
            /// </summary>
            public string Read() =>
                $"{(int)ConditionalBehaviours.PushSDK.DSTMode}|{ConditionalBehaviours.PushSDK.DSTWeekBehaviour}|" +
                $"{ConditionalBehaviours.PushSDK.DSTCalculationRuleType}|{ConditionalBehaviours.PushSDK.DeviceDisconnectedThreshold}|" +
                $"{ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour}|{ConditionalBehaviours.Standalone.Database.ViewSQL}";
        }

        private static string ReadWith(string configuration)
        {
            var file = Path.Combine(Path.GetTempPath(), $"behaviours-{Guid.NewGuid():N}.config");
            File.WriteAllText(file, configuration);
            // ApplicationBase points at the test assembly's folder so the child domain can load
            // Probe. ConfigurationFile swaps in the temporary file as the domain's configuration.
            var domain = AppDomain.CreateDomain(file, null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(typeof(Probe).Assembly.Location),
                ConfigurationFile = file,
            });
            try
            {
                var probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
                return probe.Read();
            }
            finally
            {
                // The domain is unloaded before the file is deleted, and the finally block runs
                // both steps even when reading fails.
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        [Fact]
        public void ConfiguredPushSettingsAreRead()
        {
            // The section type is written assembly-qualified so the configuration system in the
            // child domain can find and load it.
            var section = typeof(PushSDKSection).AssemblyQualifiedName;

            var read = ReadWith($@"<?xml version=""1.0""?>
<configuration>
  <configSections>
    <section name=""pushSDK"" type=""{section}"" />
  </configSections>
  <pushSDK useCommandsHashBehaviour=""true"" deviceDisconnectedThreshold=""000200"">
    <dstConfig dstMode=""ClientWay"" dstCalculationRuleType=""Floating"" dstDeviceRuleType=""Fixed""
               dstWeekBehaviour=""DayOfWeekNumber"" keepDatabaseConfiguredDSTOffSet=""false"" />
  </pushSDK>
  <appSettings>
    <add key=""ViewSQL"" value=""1"" />
  </appSettings>
</configuration>");

            // "000200" is read as a threshold of 00:02:00 and ViewSQL "1" as True.
            Assert.Equal($"{(int)DSTBehaviour.ClientWay}|DayOfWeekNumber|Floating|00:02:00|True|True", read);
        }

        [Fact]
        public void MissingSettingsFallBackToTheDefaults()
        {
            var read = ReadWith(@"<?xml version=""1.0""?><configuration></configuration>");

            // An empty configuration yields the defaults: server-way DST, WeekNumber, Fixed rule,
            // 00:01:30, and both flags False.
            Assert.Equal($"{(int)DSTBehaviour.ServerWay}|WeekNumber|Fixed|00:01:30|False|False", read);
        }

        [Theory]
        [InlineData(Shared.Common.SoftwareType.Tx1814, false, true)]
        [InlineData(Shared.Common.SoftwareType.Tx1811, true, false)]
        public void EditionFamilyDecidesTheDatabaseLayout(Shared.Common.SoftwareType software, bool aldenor, bool selnolix)
        {
            // Each edition answers true to exactly one of the two checks.
            Assert.Equal(aldenor, ConditionalBehaviours.DatabaseCommon.Use1811(software));
            Assert.Equal(selnolix, ConditionalBehaviours.DatabaseCommon.Use1814(software));
        }
    }
}
