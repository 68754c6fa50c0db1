/*
 * Handler for ZMM terminals that writes function-key settings and single system options over the
 * network. Each write opens its own SDK connection through StartSDK and parses the locator's
 * DeviceID as the machine number. It then applies the change and refreshes the device. The
 * disconnect sits in a finally block, so a failure still closes the connection. CleanFunctionKeys
 * builds a reset configuration and sends it through SetFunctionKeys.
 */
using CommonData.Devices;
using System;
using System.Collections.Generic;
using CommonData.Communications;
using Communication.Exceptions;
using zkemkeeper;
using CommonData.Communications.FunctionKeys;

namespace Communication.NewDeviceHandlers
{
    internal class HandlerZMM : HandlerGeneral, IHandler
    {
        public HandlerZMM(DeviceLocator device) : base(device)
        {
        }

        /// <summary>
        /// Covers keys F1 to F8, each set to purpose NO with state code 0 and an empty name.
        /// </summary>
        public void CleanFunctionKeys()
        {
            FunctionKeysConfig config = new FunctionKeysConfig();
            List<SimpleFunctionKeyConfig> keys = new List<SimpleFunctionKeyConfig>();
            for (int i = 1; i < 9; i++)
            {
                keys.Add(new SimpleFunctionKeyConfig() { FunctionKey = i, Purpose = FunctionKeyPurpose.NO, StateCode = 0, StateName = string.Empty });
            }
            config.Configurations = keys;
            SetFunctionKeys(config);
        }

        public override void SetFunctionKeys(FunctionKeysConfig config)
        {
            CZKEMClass sdk = StartSDK();
            try
            {
            // Int32.Parse throws if DeviceID is not numeric. Because the connection is already
            // open, the finally block still disconnects.
            int dwMachineNumber = Int32.Parse(m_device.DeviceID);
            foreach (SimpleFunctionKeyConfig device in config.Configurations)
            {
                int iKeyID = device.FunctionKey;
                // The labels come from the numbers: function key 3 with state code 2 gives F3 and
                // state2.
                string iKey = $"F{device.FunctionKey}";
                string iState = $"state{device.StateCode}";
                int iFun = (int)device.Purpose;
                int statusNo = device.StateCode;
                string statusName = device.StateName;
                string scripts = "2400;2400;2400;2400;2400;2400;2400";

                // The first failing key stops the loop. Earlier keys stay written, and RefreshData
                // is skipped.
                if (!sdk.SetShortkey(dwMachineNumber, iKeyID, iKey, iState, iFun, statusNo, iState, statusName, 0, scripts))
                {
                    throw new FunctionKeysException(GetLastError(sdk), null, m_device);
                }
            }
            sdk.RefreshData(dwMachineNumber);
            }
            finally
            {
                StopSDK(sdk);
            }
        }

        public void SetSystemOption(string parameter, string value)
        {
            CZKEMClass sdk = StartSDK();
            try
            {
            int dwMachineNumber = Int32.Parse(m_device.DeviceID);
            // A failed write throws SysOptionException before RefreshData runs. The finally block
            // then disconnects.
            if (!sdk.SetSysOption(dwMachineNumber, parameter, value))
            {
                throw new SysOptionException(GetLastError(sdk), m_device);
            }
            sdk.RefreshData(dwMachineNumber);
            }
            finally
            {
                StopSDK(sdk);
            }
        }
    }
}
