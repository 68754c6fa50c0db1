/*
 * Names four privilege levels, each pinned to an explicit integer value.
 */
namespace Utility.Clases.EmployeesUSB
{
	public enum PrivilegesInDevice { Regular = 0, Recorder = 2, Administrator = 6, Supervisor = 14 }
}
