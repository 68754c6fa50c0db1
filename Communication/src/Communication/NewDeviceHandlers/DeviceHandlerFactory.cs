/*
 * Chooses the newer handler implementation for a device from its model.
 */
using System;


namespace Communication.NewDeviceHandlers
{
    using CommonData.Communications.FunctionKeys;
    using CommonData.Devices;

    public static class DeviceHandlerFactory
    {
        /// <summary>
        /// Only the two TFT iClock models get a HandlerZMM. Any other model, or a Model that is not
        /// a DeviceModel (including null, since the is-test is false), throws
        /// NotSupportedException.
        /// </summary>
        public static IHandler GetHandlerForDevice ( DeviceLocator locator )
        {
            var oModel = locator.Model;

            if ( oModel is DeviceModel )
            {
                DeviceModel deviceModel = (DeviceModel)oModel;

                switch ( deviceModel )
                {
                    case DeviceModel.ZKIClockFingerRF_TFT:
                    case DeviceModel.ZKIClockRF_TFT:
                        {
                            return new HandlerZMM( locator );
                        }
                }
            }

            throw new NotSupportedException();
        }
    }

}
