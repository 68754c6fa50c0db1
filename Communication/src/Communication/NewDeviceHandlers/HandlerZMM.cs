using System;
using CommonData.Devices;
using CommonData.Communications;
using Communication.Exceptions;
using ExtensionMethods;
using CommonData.Communications.FunctionKeys;
using zkemkeeper;

namespace Communication.NewDeviceHandlers
{

    internal class HandlerZMM : HandlerGeneral, IHandler
    {
        public HandlerZMM(DeviceLocator device)
            : base(device)
        {
            
        }

        public void CleanFunctionKeys()
        {
            FunctionKeysConfig config = FunctionKeysConfig.Clean( this.m_device.DeviceID , this.m_device.DeviceSN );
            SetFunctionKeys(config);
        }


        /// <summary>
        /// Keys whose StateCode is not an integer are skipped silently. On the first SetShortkey
        /// failure the connection is stopped and the exception is thrown, and keys already written
        /// stay on the device.
        /// </summary>
        public override void SetFunctionKeys(FunctionKeysConfig config)
        {
            CZKEMClass sdk = StartSDK();
            // DeviceID must be numeric, because it is used as the SDK machine number.
            int machineId = config.DeviceID.ToInt();
            foreach ( var key in config )
            {
                int machineState;
                if ( Int32.TryParse(key.StateCode, out machineState) )
                {
                    int functionKey = key.FunctionKey;
                    string functionKeyName = string.Format( "F{0}" , key.FunctionKey );
                    string stateName = string.Format( "state{0}" , key.StateCode );
                    int purpose = key.Purpose;
                    string stateText = key.StateName;
                    // The state name is passed twice, in the name argument and the state-name
                    // argument. The time string holds seven entries, one for each day of the week.
                    if ( !sdk.SetShortkey( machineId, functionKey, functionKeyName, stateName, purpose, machineState, stateName, stateText, 0, "2400;2400;2400;2400;2400;2400;2400" ) )
                    {
                        var keyError = GetLastError( sdk );
                        StopSDK( sdk );
                        throw new FunctionKeysException(keyError , null, this.m_device );
                    }
                }
            }

            // RefreshData is called after all keys are written, so the device applies the new
            // shortkeys in a single step.
            sdk.RefreshData( machineId );

            StopSDK( sdk );
        }

        /// <summary>
        /// Writes one option and refreshes the device. If the write fails, the connection is stopped
        /// before the exception is thrown.
        /// </summary>
        public void SetSystemOption(string parameter , string value)
        {
            CZKEMClass sdk = StartSDK();
            int machineId = int.Parse(m_device.DeviceID);
            if ( !sdk.SetSysOption(  machineId , parameter, value ) )
            {
                var optionError = GetLastError( sdk );
                StopSDK( sdk );
                throw new SysOptionException(optionError, m_device );
            }
            sdk.RefreshData( machineId );
            StopSDK( sdk );
        }


    }
}
