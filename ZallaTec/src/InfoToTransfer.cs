/*
 * Kinds of information to transfer, numbered from 0 (Access) to 9 (Terminals).
 */
namespace ZallaTec
{
	internal enum InfoToTransfer
	{
		Access = 0,
		Calendars,
		Checks,
		Closures,
		DepartmentsAndCenters,
		Employees,
		Incidents,
		Profiles,
		Reports,
		Terminals
	}
}
