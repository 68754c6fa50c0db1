/*
 * Sets options on a StandInTerminal through the zkemkeeper SDK, then runs DeviceAutoDetector
 * against it. The tests check the model, name, serial and valid-time flag it derives. Each case
 * uses its own port, so terminals set up by different cases do not share options. A terminal
 * reached without Ethernet that gives no answer must fail with the communication error.
 */
using System;
using Communication;
using Communication.AutoDetectDevices;
using CommonData.Devices;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// The terminals form's model detection (frmTerminals.DetectDeviceModel): a DeviceAutoDetector reads the
    /// terminal's options over the SDK and maps them onto a model, here against the terminal stand-in of this machine.
    /// </summary>
    public class DeviceAutoDetectorTests
    {
        /// <summary>What the installer set on the terminal, through the SDK as any program would.</summary>
        private static void SetUpTerminal(int port, bool tft, string serial, params string[] options)
        {
            // The terminal is looked up by address and port, and its TFT flag and serial are set
            // on it directly before any SDK connection is opened.
            var terminal = zkemkeeper.StandInTerminal.At("127.0.0.1", port);
            terminal.IsTFT = tft;
            terminal.SerialNumber = serial;
            var sdk = new zkemkeeper.CZKEMClass();
            Assert.True(sdk.Connect_Net("127.0.0.1", port));
            // Options come as name/value pairs, so the array must have an even length; each option
            // is set for machine number 1 and must succeed.
            for (int i = 0; i < options.Length; i += 2)
                Assert.True(sdk.SetSysOption(1, options[i], options[i + 1]));
            sdk.Disconnect();
        }

        /// <summary>
        /// The detector connects over Ethernet to the same address and port, as device 1.
        /// </summary>
        private static DeviceDetected Detect(int port) =>
            new DeviceAutoDetector().DetectDeviceModel(
                new DeviceToDetect { DeviceID = 1, DeviceIP = "127.0.0.1", DevicePort = port, UseEthernet = true });

        [Fact]
        public void DetectsAFingerprintTerminalWithItsNameSerialAndValidTimeFunction()
        {
            SetUpTerminal(14501, true, "CKJ1234567",
                "~DeviceName", "Lobby", "~Platform", "ZMM220_TFT", "~IsOnlyRFMachine", "0", "FingerFunOn", "1",
                "UserValidTimeFun", "1");

            var detected = Detect(14501);

            Assert.Equal(DeviceModel.ZKIClockFingerRF_TFT, detected.DeviceModel);
            Assert.Equal(DeviceModel.ZkZMMFingerprint, detected.DeviceModel);
            Assert.Equal("Lobby", detected.DeviceName);
            Assert.Equal("CKJ1234567", detected.DeviceSerialNumber);
            // UserValidTimeFun is set to "1" here, so the flag is on; the theory cases never set
            // it, so there it stays false.
            Assert.True(detected.IsUserValidTimeFunActivated);
        }

        /// <summary>
        /// Face comes before TFT, and the access platform before the others; a fingerprint reader outweighs
        /// "card only"; with no name the model type, then the model's description, names the terminal.
        /// </summary>
        [Theory]
        [InlineData(14511, true, "ZAM180", "1", "1", "0", null, DeviceModel.ZKFaceNoFingerRF, null)]
        [InlineData(14512, true, "ZAM180", "1", "1", "1", "F18", DeviceModel.ZKFaceFingerRF, "F18")]
        [InlineData(14513, true, "ZEM600", "1", "1", "1", null, DeviceModel.ZKIFace, null)]
        [InlineData(14514, true, "ZMM100_TFT", "0", "1", "0", null, DeviceModel.ZKIClockRF_TFT, null)]
        [InlineData(14515, true, "ZEM510_TFT", "0", "1", "0", null, DeviceModel.ZKIClockRF, null)]
        [InlineData(14516, false, "ZEM500", "0", "1", "1", null, DeviceModel.ZKFPRF, null)]
        [InlineData(14517, false, "ZEM500", "0", "1", "0", null, DeviceModel.ZKRF, null)]
        public void MapsWhatTheTerminalReportsOntoAModel(int port, bool tft, string platform, string face, string rfOnly,
            string finger, string modelType, DeviceModel expected, string expectedName)
        {
            // ~ModelType is set only when a case gives one, so the cases without it fall back to
            // the model's description for the name.
            var options = modelType == null
                ? new[] { "~Platform", platform, "FaceFunOn", face, "~IsOnlyRFMachine", rfOnly, "FingerFunOn", finger }
                : new[] { "~Platform", platform, "FaceFunOn", face, "~IsOnlyRFMachine", rfOnly, "FingerFunOn", finger, "~ModelType", modelType };
            SetUpTerminal(port, tft, "S" + port, options);

            var detected = Detect(port);

            Assert.Equal(expected, detected.DeviceModel);
            // No ~DeviceName is set in these cases, so the expected name is the ~ModelType when
            // given, else the model's description text.
            Assert.Equal(expectedName ?? DeviceFamilyModelDescriptions(expected), detected.DeviceName);
            Assert.False(detected.IsUserValidTimeFunActivated);
        }

        private static string DeviceFamilyModelDescriptions(DeviceModel model)
        {
            // The description must be non-empty, or two empty names would compare equal and hide a
            // missing text.
            string text = global::Communication.DeviceClasses.DeviceFamilyModelDescriptions.GetDeviceModelText(model);
            Assert.False(string.IsNullOrEmpty(text));
            return text;
        }

        [Fact]
        public void ATerminalThatDoesNotAnswerIsReportedAsNotCommunicating()
        {
            // UseEthernet is false and no IP is given, so detection has no terminal that answers.
            var serial = new DeviceToDetect { DeviceID = 1, DevicePort = 1, UseEthernet = false };

            var error = Assert.ThrowsAny<Exception>(() => new DeviceAutoDetector().DetectDeviceModel(serial));

            // The exception is checked by its full type name and its message, which must equal the
            // resource text for a terminal that cannot be reached.
            Assert.Equal("Communication.CommunicationException", error.GetType().FullName);
            Assert.Equal(global::Communication.Idioma.Error.CannotCommunicate, error.Message);
            Assert.False(string.IsNullOrEmpty(error.Message));
        }
    }
}
