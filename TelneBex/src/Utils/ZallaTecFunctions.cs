using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using BD;
using TelneBex.Employees;
using TelneBex.Idioma;
using Miscelanea = Database.Enterprise.Language.Miscelanea;
using TelneBex.Punches;
using Database.Enterprise.Punches;

namespace Utils
{
	public class ZallaTecFunctions
	{
		/// <summary>
		/// An absolute tolerance of 1e-8 used by DoublesEqual. Example: 0.1 + 0.2 and 0.3 compare
		/// equal.
		/// </summary>
		public const double TRESHOLD = 0.00000001;
		/// <summary>
		/// Used as the table-name suffix by the queries that take no company argument, so it must
		/// be set through CompanyId before they run.
		/// </summary>
		private static string m_companyId;

		/// <summary>
		/// Gets task data for the specified employee.
		/// </summary>
		public static bool GetEmployeeProfile (string employeeId, bool closure, string companyId, out EmployeeProfile result)
		{
			result = new EmployeeProfile ();

			// obtain profile of the employee
			IDB dr = IDB.Create ("SELECT IdHorario, IdCalendario, IdPerfil, IdCentro, IdUbicacion FROM EMPLEADOS" + companyId
			                     + " WHERE Codigo = '" + Escape (employeeId) + "'");

			// When no employee row matches, the result keeps the empty profile and EmployeeId
			// stays unset, yet true is still returned if there was no error.
			if (dr.Read ()) {
				result.EmployeeId = employeeId;
				result.WorkdayId = dr.GetString ("IdHorario");
				result.CalendarId = dr.GetString ("IdCalendario");
				result.ProfileId = dr.GetString ("IdPerfil");
				result.CenterId = dr.GetString ("IdCentro");
				result.DepartmentId = dr.GetString ("IdUbicacion");
			}

			// Errors are captured before CloseReader. When the employee query fails, the closure
			// lookup is skipped and false is returned.
			bool noError = !dr.HasErrors;
			dr.CloseReader ();

			if (noError) {
				if (closure) {
					// obtain cost assignment and absence incident
					dr.Query ("SELECT AsignacionCostes, AusenciaIncidencia FROM PERFILES_VARIOS" + companyId
					          + " WHERE IdPerfil ='" + Escape (employeeId) + "' AND Publico = 0");
					// A private profile keyed by the employee code is looked up first. Only when
					// it has no rows is the public profile named in EMPLEADOS used instead.
					if (!dr.HasRows) {
						dr.CloseReader ();
						dr.Query ("SELECT AsignacionCostes, AusenciaIncidencia FROM PERFILES_VARIOS" + companyId
						          + " WHERE IdPerfil ='" + Escape (result.ProfileId) + "' AND Publico = 1");
					}
					noError = !dr.HasErrors;

					if (dr.Read ()) {
						result.CostsAssignment = dr.GetBool ("AsignacionCostes");
						result.AbsenceIncident = dr.GetString ("AusenciaIncidencia");
					} else {
						result.CostsAssignment = true;
						result.AbsenceIncident = "S004";
					}
					dr.CloseReader ();
				}
			}

			return noError;
		}

		public static bool ExistsPrivateConf (string szUserId, DateTime dateTime)
		{
			IDB dr = IDB.Create (string.Format ("SELECT IdCalendario FROM CALENDARIO{0} WHERE IdCalendario = '{1}' "
			                                    + "AND Publico = 0 AND Fecha = '{2}'", m_companyId, Escape (szUserId), Conversor.DateToString (dateTime)));
			bool result = false;

			if (dr.Read ()) {
				result = true;
			}
			dr.CloseReader ();

			// The error is shown only after the reader is closed, and in that case the method
			// returns false.
			if (dr.HasErrors) {
				MessageBox.Show (IDB.Err.Description, "VelsaFen Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return result;
		}

		/// <summary>
		/// Gets the last event of employee at 'date'.
		/// </summary>
		public static bool GetLastIncident (string employeeId, string date, out string incidentId, out bool isExtensible, out int nMaxDays)
		{
			string query = string.Empty;
			// Each server needs its own way to limit the result to the latest punch: TOP, LIMIT or
			// ROWNUM. With any other server the query stays empty.
			switch (IDB.CurrentServer) {
				case ServerType.SqlServer:
					query = string.Format ("SELECT TOP 1 f.IdIncidencia, i.Extensible, i.MaximoDias FROM INCIDENCIAS{0} i "
					                       + "INNER JOIN FICHAJES{0} f ON i.Codigo = f.IdIncidencia WHERE "
					                       + "(f.FechaValor = '{2}' AND f.IdEmpleado = '{1}') ORDER BY f.Fecha DESC, f.Hora DESC",
					                       m_companyId, Escape (employeeId), Escape (date));
					break;
				case ServerType.MySql:
					query = string.Format ("SELECT f.IdIncidencia, i.Extensible, i.MaximoDias FROM INCIDENCIAS{0} i "
					                       + "INNER JOIN FICHAJES{0} f ON i.Codigo = f.IdIncidencia WHERE "
					                       + "(f.FechaValor = '{2}' AND f.IdEmpleado = '{1}') ORDER BY f.Fecha DESC, f.Hora DESC LIMIT 0, 1",
					                       m_companyId, Escape (employeeId), Escape (date));
					break;
				case ServerType.Oracle:
					query = string.Format ("SELECT * FROM (SELECT f.IdIncidencia, i.Extensible, i.MaximoDias FROM INCIDENCIAS{0} i "
					                       + "INNER JOIN FICHAJES{0} f ON i.Codigo = f.IdIncidencia WHERE "
					                       + "(f.FechaValor = '{2}' AND f.IdEmpleado = '{1}') ORDER BY f.Fecha DESC, f.Hora DESC) "
					                       + "WHERE ROWNUM = 1", m_companyId, Escape (employeeId), Escape (date));
					break;
				default:
					break;
			}
			IDB dr = IDB.Create (query);
			// A day with no punches falls back to the closure row of type 'I' for that date. The
			// fallback runs only when the first query raised no error.
			if (!dr.HasRows && !dr.HasErrors) {
				dr.CloseReader ();
				dr.Query (string.Format ("SELECT c.Incidencia As IdIncidencia, i.Extensible, i.MaximoDias FROM CIERRE{0}"
				                         + " c INNER JOIN INCIDENCIAS{0} i ON c.Incidencia = i.Codigo WHERE IdEmpleado = '{1}'"
				                         + " AND Fecha  = '{2}' AND TipoDia = 'I'", m_companyId, Escape (employeeId), Escape (date)));
			}
			if (dr.Read ()) {
				incidentId = dr.GetString ("IdIncidencia");
				isExtensible = dr.GetBool ("Extensible");
				nMaxDays = dr.GetInt ("MaximoDias");
			} else {
				incidentId = "0000";
				isExtensible = false;
				nMaxDays = 0;
			}
			dr.CloseReader ();

			return !dr.HasErrors;
		}

		/// <summary>
		/// Gets the schedule of employee at the specified day.
		/// </summary>
		/// <param name="szEmpId">ID employee</param>
		/// <param name="day">Day</param>
		/// <returns>Schedule</returns>
		public static string GetSchedule (string szEmpId, DateTime day)
		{
			IDB dr = IDB.Create ();
			string result = string.Empty;

			// Closure rows of type 'I' and 'D' are left out here. When several rows match, only
			// the first one read is returned.
			dr.Query (string.Format ("SELECT Incidencia FROM CIERRE{0} WHERE Fecha = '{1}' AND IdEmpleado = '{2}'"
			                         + " AND TipoDia <> 'I' AND TipoDia <> 'D'",
			                         m_companyId, Conversor.DateToString (day), Escape (szEmpId)));
			if (dr.Read ()) {
				result = dr.GetString ("Incidencia");
			}

			dr.CloseReader ();

			if (dr.HasErrors) {
				MessageBox.Show (IDB.Err.Description, "VelsaFen Enterprise", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return result;
		}

		/// <summary>
		/// Gets the total number of checks that has the employee '(szEmpId) after a date.
		/// </summary>
		public static long GetTotalChecksAfterDate (DateTime date, string szEmpId)
		{
			// Fecha > date is a strict comparison, so punches on 'date' itself are not counted.
			string szWhereClause = string.Format ("IdEmpleado = '{0}' AND Fecha > '{1}'", Escape (szEmpId), Conversor.DateToString (date));

			return IDB.Scalar (string.Format ("SELECT COUNT(*) FROM FICHAJES{0} WHERE {1}", m_companyId, szWhereClause));
		}

		/// <summary>
		/// Gets punches performed by the employee after the specified date.
		/// </summary>
		/// <param name="date">Date</param>
		/// <param name="szEmpId">ID employee</param>
		/// <param name="punches">Punches</param>
		/// <returns>True when success</returns>
		public static bool GetChecksAfterDate (DateTime date, string szEmpId, out List<SimplePunch> punches)
		{
			IDB dr = IDB.Create ();

			string szWhereClause = string.Format ("IdEmpleado = '{0}' AND Fecha > '{1}'", Escape (szEmpId), Conversor.DateToString (date));

			dr.Query (string.Format ("SELECT IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, Estado, IdIncidencia, IdTerminal "
			                         + "FROM FICHAJES{0} WHERE {1} ORDER BY Fecha, Hora", m_companyId, szWhereClause));

			punches = new List<SimplePunch> ();
			while (dr.Read ()) {
				// The constructor takes the original date and time, and DateTime then holds the
				// possibly edited Fecha/Hora, so both values are kept.
				SimplePunch item = new SimplePunch (dr.GetString ("IdEmpleado"), dr.GetString ("IdTerminal"),
				                                    Conversor.StringToDateTime (dr.GetString ("FechaOriginal"), dr.GetString ("HoraOriginal")));
				item.EventId = dr.GetString ("IdIncidencia");
				item.DateTime = Conversor.StringToDateTime (dr.GetString ("Fecha"), dr.GetString ("Hora"));
				punches.Add (item);
			}
			dr.CloseReader ();

			return !dr.HasErrors;
		}

		/// <summary>
		/// Gets punches performed by the employee at the specified date.
		/// </summary>
		/// <param name="date">Date</param>
		/// <param name="szEmpId">ID employee</param>
		/// <param name="punches">Punches</param>
		/// <returns>True when success</returns>
		public static bool GetChecksAtDate (DateTime date, string szEmpId, out List<SimplePunch> punches)
		{
			IDB dr = IDB.Create ();

			string szWhereClause = string.Format ("IdEmpleado = '{0}' AND Fecha = '{1}'", Escape (szEmpId), Conversor.DateToString (date));

			dr.Query (string.Format ("SELECT IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, Estado, IdIncidencia, IdTerminal "
			                         + "FROM FICHAJES{0} WHERE {1} ORDER BY Fecha, Hora", m_companyId, szWhereClause));

			punches = new List<SimplePunch> ();
			while (dr.Read ()) {
				// The constructor takes the original date and time, and DateTime then holds the
				// possibly edited Fecha/Hora, so both values are kept.
				SimplePunch item = new SimplePunch (dr.GetString ("IdEmpleado"), dr.GetString ("IdTerminal"),
				                                    Conversor.StringToDateTime (dr.GetString ("FechaOriginal"), dr.GetString ("HoraOriginal")));
				item.DateTime = Conversor.StringToDateTime (dr.GetString ("Fecha"), dr.GetString ("Hora"));
				item.EventId = dr.GetString ("IdIncidencia");
				punches.Add (item);
			}
			dr.CloseReader ();

			return !dr.HasErrors;
		}

		/// <summary>
		/// Retrieves whether employee is hired or not.
		/// </summary>
		public static bool EmployeeHired (string szEmpId, string szCompId)
		{
			long nResult = IDB.Scalar ("SELECT COUNT(*) FROM EMPLEADOS_ALTABAJA" + szCompId + " WHERE IdEmpleado = '" + Escape (szEmpId) + "'");
			// Parity rule: each hire or leave adds one row to EMPLEADOS_ALTABAJA, so an odd count
			// means the last row was a hire. Example: hire, leave, hire gives 3 rows, which is
			// odd, so hired. An employee with no rows counts 0 and is reported as not hired.
			return (nResult % 2 == 1); // is hired when entries are odd valued
		}

		public static bool CheckIfError (IDB dr)
		{
			return CheckIfError (dr, Miscelanea.EmpacWin2);
		}

		public static bool CheckIfError (IDB dr, string szText)
		{
			bool result = false;
			if (dr.HasErrors) {
				MessageBox.Show (IDB.Err.Description, szText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				result = true;
			}
			return result;
		}

		#region Strings

		/// <summary>
		/// Transform all the element in a string separate using the character 'sep'.
		/// </summary>
		/// <param name="c">Character</param>
		/// <param name="sep">Separator Character</param>
		/// <returns>ID converted to string</returns>
		public static string TransformToString (char c, char sep, StringCollection szItems)
		{
			string[] szResult = new string[szItems.Count];

			for (int i = 0; i < szResult.Length; i++) {
				// Each item is wrapped on both sides by 'c'. Example: c = '\'', sep = ',' and
				// items A, B give 'A','B'. An empty collection gives an empty string.
				szResult [i] = c + szItems [i] + c;
			}

			return string.Join (new string (sep, 1), szResult);
		}

		/// <summary>
		/// Doubles the single quotes of a value placed inside a SQL literal.
		/// </summary>
		/// <param name="value">Value</param>
		/// <returns>Escaped value</returns>
		private static string Escape (string value)
		{
			// Every value placed inside a quoted SQL literal in this class passes through here.
			// Null is returned as null.
			return value == null ? null : value.Replace ("'", "''");
		}
		#endregion Strings

		#region Doubles

		/// <summary>
		/// Compares two doubles for equality
		/// </summary>
		/// <param name="d1">The first double</param>
		/// <param name="d_2">The second double</param>
		/// <returns>True when both are equals using the default treshold, false otherwise.</returns>
		public static bool DoublesEqual (double d1, double d_2)
		{
			return DoublesEqual (d1, d_2, TRESHOLD);
		}

		/// <summary>
		/// Compares two doubles for equality
		/// </summary>
		/// <param name="d1">The first double</param>
		/// <param name="d_2">The second double</param>
		/// <param name="dTreshold">Compares for equality treshold</param>
		/// <returns>True when both are equals using the given treshold, false otherwise.</returns>
		private static bool DoublesEqual (double d1, double d_2, double dTreshold)
		{
			// The threshold is absolute and not relative, and equal values only pass when the
			// threshold is greater than zero.
			return (Math.Abs (d1 - d_2) < dTreshold);
		}
		#endregion Doubles

		#region Array

		/// <summary>
		/// Remove specified elements in a generic array.
		/// </summary>
		/// <param name="indices">Positions that will be removed</param>
		/// <param name="a">Array</param>
		/// <returns>New array</returns>
		public static T[] RemoveElementsAt<T> (int[] indices, T[] a)
		{
			// Indices must be distinct and within range of 'a'. A duplicate or out-of-range index
			// shrinks the result too much and causes an IndexOutOfRangeException.
			T[] result = new T[a.Length - indices.Length];

			int i = 0;
			for (int j = 0; j < a.Length; j ++) {
				if (Array.IndexOf (indices, j) == -1) {
					result [i] = a [j];
					i ++;
				}
			}

			return result;
		}
		#endregion Array

		#region Zone Logic

		/// <summary>
		/// Checks if an employee is inside the zone at the specified time.
		/// </summary>
		public static bool EmployeeIsIn (string szEmp, string szDate, TimeSpan time, string szCompanyId)
		{
			long nCount = IDB.Scalar (string.Format ("SELECT COUNT(*) FROM FICHAJES{0} WHERE IdEmpleado = '{1}' AND "
			                                         + "Fecha = '{2}' AND Hora <= '{3}'", szCompanyId, Escape (szEmp), Escape (szDate), Conversor.TimeToString (time, true)));
			// Punches are taken as alternating in and out starting with an entry, so an odd count
			// up to 'time' means inside. Example: 08:00, 13:00 and 14:00 give 3, so inside at
			// 15:00. One missed punch flips the result for the rest of that day.
			return (nCount % 2 == 1); // inside when counts are odd valued
		}

		/// <summary>
		/// Checks if an visitor is inside the zone at the specified time.
		/// </summary>
		public static bool VisitorIsIn (string szId, string szDate, TimeSpan time, string szCompanyId)
		{
			long nCount = IDB.Scalar (string.Format ("SELECT COUNT(*) FROM VISITANTES_FICHAJES{0} WHERE IdVisitante = '{1}'"
			                                         + " AND Fecha = '{2}' AND Hora <= '{3}'", szCompanyId, Escape (szId), Escape (szDate), Conversor.TimeToString (time, true)));
			// Same parity rule as for employees, applied to visitor punches on that date up to
			// 'time'.
			return (nCount % 2 == 1); // inside when counts are odd valued
		}
		#endregion Zone Logic

		#region TimeZone Logic

		/// <summary>
		/// Gets the number of punches of the employee using an time zone in the users zone at the specified time.
		/// </summary>
		public static int GetAccessPunchesCount (string szEmp, string szDate, TimeSpan time, string szCompanyId)
		{
			long nCount = IDB.Scalar (string.Format ("SELECT COUNT(*) FROM FICHAJES_ACCESO{0} WHERE IdEmpleado = '{1}'"
			                                         + " AND Fecha = '{2}' AND Hora <= '{3}'", szCompanyId, Escape (szEmp), Escape (szDate), Conversor.TimeToString (time, true)));
			return (int)nCount;
		}

		/// <summary>
		/// Gets or sets the enterprice ID.
		/// </summary>
		public static string CompanyId {
			get { return m_companyId; }
			set { m_companyId = value; }
		}

		#endregion TimeZone Logic
	}
}
