/*
 * Item that can be assigned: workday, calendar or profile, numbered 0 to 2.
 */
namespace ZallaTec
{
	public enum AssignItem
	{
		Workday = 0,
		Calendar = 1,
		Profile = 2
	}
}
