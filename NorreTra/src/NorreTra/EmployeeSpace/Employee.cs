/*
 * Plain data record for one employee's identifiers and flags, with a short code-and-name text for
 * tracing.
 */
#region


#endregion

namespace NorreTra.EmployeeSpace
{
	public class Employee
	{
		public string Code;

		public string Card;

		public string Name;

		public string DepartmentId;

		public string CenterId;

		public string WorkdayId;

		public string CalendarId;

		public bool HasNightShift;

		public bool Exists;

		#region Methods

		public virtual string AsTraceable() { return Code + " - " + Name; }

		#endregion
	}
}
