// Stand-in for the terminals' .NET SDK class ZkSoftwareEU.CZKEUEMNetClass (a device SDK, not rebuilt): the members the
// suite calls, answered by the zkemkeeper stand-in on the same in-memory terminal of this machine.
namespace ZkSoftwareEU
{
    public class CZKEUEMNetClass
    {
        private readonly zkemkeeper.CZKEMClass m_sdk = new zkemkeeper.CZKEMClass();

        public bool Connect_Net(string IPAdd, int Port) => m_sdk.Connect_Net(IPAdd, Port);

        /// <summary>The serial port is given by its number as text.</summary>
        public bool Connect_Com(string ComPort, int MachineNumber, int BaudRate)
            => int.TryParse(ComPort, out int port) && m_sdk.Connect_Com(port, MachineNumber, BaudRate);

        public void Disconnect() => m_sdk.Disconnect();

        public bool IsTFTMachine(int dwMachineNumber) => m_sdk.IsTFTMachine(dwMachineNumber);

        /// <summary>Gives the serial number as the "~SerialNumber=" option pair.</summary>
        public bool GetSerialNumber(int dwMachineNumber, ref string dwSerialNumber)
        {
            if (!m_sdk.GetSerialNumber(dwMachineNumber, out string serialNumber)) return false;
            dwSerialNumber = "~SerialNumber=" + serialNumber;
            return true;
        }
    }
}
