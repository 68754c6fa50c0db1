/*
 * Maps a device locator's model type to a handler. Both ZMM models, fingerprint and card, share
 * HandlerZMM, and any other model throws NotImplementedException.
 */
using CommonData.Devices;
using CommonData.Devices.Models;
using System;

namespace Communication.NewDeviceHandlers
{
    public static class DeviceHandlerFactory
    {
        public static IHandler GetHandlerForDevice(DeviceLocator locator)
        {
            switch (locator.DeviceType)
            {
                case DeviceModel.ZkZMMFingerprint:
                case DeviceModel.ZkZMMCard:
                    return new HandlerZMM(locator);

                default:
                    throw new NotImplementedException();
            }

            
        }

        
    }
}
