/*
 * Delegate that returns the DeviceHandler to use, on demand.
 */
using Communication.DeviceHandlers;

namespace ZallaTec.Fingerprint
{
	public delegate DeviceHandler GetDevice();
}
