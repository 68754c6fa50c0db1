/*
 * Lists access modes; BYGRUPOS is simply another name for Groups.
 */
namespace Utility.Clases.EmployeesUSB
{
	public enum AccessType { Groups = 0, TimeSlots = 1, BYGRUPOS = Groups }
}
