/*
 * Outcome of a device exchange, implicitly numbered from 0 (AllOk) to 2 (DatabaseError).
 */
namespace ZallaTec
{
	public enum CommunicationResult
	{
		AllOk,
		DeviceNotReplies,
		DatabaseError
	}
}
