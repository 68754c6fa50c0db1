using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;

namespace CommonData.Communications.FunctionKeys
{
    /// <summary>
    /// The function keys of one device, as a list of key settings.
    /// </summary>
    public class FunctionKeysConfig : IEnumerable<SimpleFunctionKeyConfig>
    {
        public string DeviceID { get; set; }
        public string DeviceSN { get; set; }
        public List<SimpleFunctionKeyConfig> Configurations { get; set; } = new List<SimpleFunctionKeyConfig>();

        /// <summary>
        /// Every key of the device (F1 to F9) set to do nothing, state 0 and no name, which clears
        /// what the device had.
        /// </summary>
        public static FunctionKeysConfig Clean(string deviceId, string deviceSN) =>
            new FunctionKeysConfig
            {
                DeviceID = deviceId,
                DeviceSN = deviceSN,
                Configurations = EnumExtensions.ToEnumerable<FunctionKey>().Select(key => new SimpleFunctionKeyConfig
                {
                    FunctionKey = key.GetHashCode(),
                    Purpose = FunctionKeyPurpose.Undefined.GetHashCode(),
                    StateCode = "0",
                    StateName = string.Empty
                }).ToList()
            };

        public IEnumerator<SimpleFunctionKeyConfig> GetEnumerator() => Configurations.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
