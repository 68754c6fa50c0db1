/*
 * Session in use: First (0), Second (1) or Both (2).
 */
namespace ZallaTec
{
	internal enum CurrentSession
	{
		First,
		Second,
		Both
	}
}
