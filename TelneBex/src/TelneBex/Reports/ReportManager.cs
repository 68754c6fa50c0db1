/*
 * Creates report objects for one company and manages the saved ones. LoadReports and LoadReport
 * read rows from the company's listing tables, and GetReportFromType turns each row into the right
 * report class. It loads that report's settings unless only the title is wanted. The loaded list
 * is kept in m_reports and returned as the same object, so the next LoadReports call empties the
 * list the caller already holds. DeleteReport removes a report's rows from several tables in one
 * transaction, and database failures are raised as DatabaseConnectionErrorException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorreTra.Reports;
using BD;
using DB.Exceptions;
using UTILITY = Utils;
using Utils;
using TelneBex.Reports.Report_management.Reports;
using TelneBex.Reports.Report_management.Reports.Timepayroll;
using TelneBex.Reports.Report_management.Reports.Listings;

namespace TelneBex.Reports
{
	/// <summary>
	/// Defines how reports are going to be managed.
	/// </summary>
	public class ReportManager
	{
		/// <summary>
		/// Id of current company.
		/// </summary>
		private string m_companyId;

		/// <summary>
		/// Type of software (Professional, finger only, ...)
		/// </summary>
		private Shared.Common.SoftwareType m_softwareType;

		/// <summary>
		/// List of reports returned from LoadReports.
		/// </summary>
		private List<GeneralReport> m_reports;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public ReportManager(string companyId, Shared.Common.SoftwareType softwareType)
		{
			m_companyId = companyId;
			// Starts empty; LoadReports reuses this same list object on each call.
			m_reports = new List<GeneralReport>();
			m_softwareType = softwareType;
		}

		/// <summary>
		/// Escapes a value to be placed inside a quoted SQL literal.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Retrieves all of the current owner's reports already created.
		/// </summary>
		public List<GeneralReport> LoadReports(string reportTypeId, string userId)
		{
			// Loads each report with its full settings.
			return LoadReports(reportTypeId, userId, false);
		}

		/// <summary>
		/// Retrieves all of the current owner's reports already created.
		/// </summary>
		public List<GeneralReport> LoadReports(string reportTypeId, string userId, bool onlyDescription)
		{
			GeneralReport tmpReport;
			// Parsing first means a non-numeric type id throws FormatException before any query is
			// run.
			EnumReports reportType = (EnumReports)int.Parse(reportTypeId);

			//Remove any previous stored reports
			if (m_reports != null)
			{
				// This clears the list returned by the previous call, because the same object is
				// handed out each time.
				m_reports.Clear();
			}
			else
			{
				m_reports = new List<GeneralReport>();
			}

			// A report is listed if the user owns it or if a visibility row grants that user
			// access to it.
			string query = string.Format("SELECT IdListado, Titulo, IdUsuario FROM LISTADOS{0} WHERE Tipo = '{1}' AND (IdUsuario = '{2}' OR IdListado IN " +
									"(SELECT IdConfiguracion FROM LISTADOS_VISIBILIDAD{0} WHERE IdUsuario = '{2}'))", m_companyId, reportTypeId, EscapeSql(userId));

			IDB db = IDB.Create(query);
			while (db.Read())
			{
				// The owner id is passed to the constructor, and Title and OwnerId are then set
				// from the same row.
				tmpReport = GetReportFromType(reportType, db.GetLong("IdListado").ToString(), onlyDescription, db.GetLong("IdUsuario").ToString());
				tmpReport.Title = db.GetString("Titulo");
				tmpReport.OwnerId = db.GetLong("IdUsuario").ToString();
				m_reports.Add(tmpReport);
			}
			db.CloseReader();
			// Errors are checked only after reading; the throw discards any reports already read.
			if (db.HasErrors)
			{
				throw new DatabaseConnectionErrorException(IDB.Err.Description);
			}

			return m_reports;
		}

		/// <summary>
		/// Retrieves information of a certain report.
		/// </summary>
		public GeneralReport LoadReport(string reportId)
		{
			GeneralReport report = null;

			string query = string.Format("SELECT * FROM LISTADOS{0} WHERE IdListado = '{1}'", m_companyId, EscapeSql(reportId));
			IDB db = IDB.Create(query);
			// Only the first matching row is used; if no row matches, null is returned.
			if (db.Read())
			{
				EnumReports type = (EnumReports)db.GetInt("Tipo");
				// This overload loads the report's full settings.
				report = GetReportFromType(type, db.GetLong("IdListado").ToString(), db.GetLong("IdUsuario").ToString());
			}
			
			db.CloseReader();
			if (db.HasErrors)
			{
				throw new DatabaseConnectionErrorException(IDB.Err.Description);
			}

			return report;
		}

		public GeneralReport CreateEmptyReport(EnumReports reportType, string ownerId)
		{
			// An empty id marks the report as unsaved; Payroll.SaveReport, for example, assigns an
			// id on its first save.
			return GetReportFromType(reportType, string.Empty, false, ownerId);
		}

		/// <summary>
		/// Retrieves instance of recently created report object.
		/// </summary>
		private GeneralReport GetReportFromType(EnumReports type, string reportId, string ownerId)
		{
			return GetReportFromType(type, reportId, false, ownerId);
		}

		private bool IsPluginActivated()
		{
			Microsoft.Win32.RegistryKey MiRegistro =
				Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ZallaTec");
			// A missing key means the plugin is not active.
			if (MiRegistro == null)
				return false;

			object MiValorInstalado = null;

			MiValorInstalado = MiRegistro.GetValue(Utils.Encryption.Hash("IxdeTra"));

			// The value is read under a hashed name; a missing value or one that is not a string
			// gives null through as, and so false.
			return (MiValorInstalado as string) == "PLUGIN_ACTIVATION_VALUE";
		}

		/// <summary>
		/// Retrieves instance of recently created report object.
		/// </summary>
		/// <param name="onlyDescription">If true, only the report description (<see cref="GeneralReport.Title"/>) will be loaded.</param>
		private GeneralReport GetReportFromType(EnumReports type, string reportId, bool onlyDescription, string ownerId)
		{
			GeneralReport tmpReport;

			switch (type)
			{
				case EnumReports.Timepayroll:
					// The plugin check wins over the software type. The registry is read each time
					// a Timepayroll report is created.
					if (IsPluginActivated())
					{
						tmpReport = new TimePayrollIxdeTraReport(m_companyId, reportId, onlyDescription, ownerId);
					}
					else
					{
						if (m_softwareType == Shared.Common.SoftwareType.SmallBusiness)
						{
							// Small business : Not custom report
							tmpReport = new TimePayrollSmallBusinessGenerator(m_companyId, reportId, onlyDescription, ownerId);
						}
						else
						{
							tmpReport = new TimePayrollReportGenerator(m_companyId, reportId, onlyDescription, ownerId);
						}
					}
					break;
				case EnumReports.ExpectedWorkday:
					tmpReport = new ExpectedWorkday(m_companyId, reportId, ownerId);
					break;
				case EnumReports.AccrualsBalance:
					tmpReport = new AccrualsBalance(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Accruals:
					tmpReport = new AccrualsGenerator(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Absences:
					tmpReport = new AbsencesReportGenerator(m_companyId, reportId, ownerId);
					break;
				case EnumReports.AccessBreakdown:
					tmpReport = new AccessBreakdown(m_companyId, reportId, ownerId);
					break;
				case EnumReports.AccessPunches:
					tmpReport = new AccessPunches(m_companyId, reportId, ownerId);
					break;
				case EnumReports.GeneralPunchHistory:
					tmpReport = new GeneralLog(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Calendar:
					tmpReport = new Calendar(m_companyId, reportId, ownerId);
					break;
				case EnumReports.CalendarEvents:
					tmpReport = new CalendarEvents(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Employee:
					tmpReport = new Employee(m_companyId, reportId, ownerId);
					break;
				case EnumReports.EmployeeAccess:
					tmpReport = new EmployeeAccess(m_companyId, reportId, ownerId);
					break;
				case EnumReports.EmployeeNotes:
					tmpReport = new EmployeeNotes(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Event:
					tmpReport = new Event(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Payroll:
					tmpReport = new Payroll(m_companyId, reportId, ownerId);
					break;
				case EnumReports.StandardHours:
					tmpReport = new StandardHours(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Workday:
					tmpReport = new Workday(m_companyId, reportId, ownerId);
					break;
				case EnumReports.TimeCheck:
					tmpReport = new TimeCheck(m_companyId, reportId, ownerId);
					break;
				case EnumReports.TimeCheck2:
					tmpReport = new TimeCheck2(m_companyId, reportId, ownerId);
					break;
				case EnumReports.TimeCheck3:
					tmpReport = new TimeCheck3(m_companyId, reportId, ownerId);
					break;
				case EnumReports.TimeCheck4:
					tmpReport = new TimeCheck4(m_companyId, reportId, ownerId);
					break;
				case EnumReports.Antipanic:
					tmpReport = new Antipanic(m_companyId, reportId, ownerId);
					break;
				case EnumReports.ChangeLog:
					tmpReport = new ChangeLog(m_companyId, reportId, ownerId);
					break;
				case EnumReports.AttendancePercentage:
					tmpReport = new AttendancePercentage(m_companyId, reportId, ownerId);
					break;
				default:
					// Unlisted types throw before any settings are loaded.
					throw new ArgumentException("reportTypeNotContemplated");
					
			}

			if (!onlyDescription)
			{
				// Settings are skipped when only the title is needed, as when listing reports.
				tmpReport.LoadReportSettings();
			}

			return tmpReport;
		}

		/// <summary>
		/// Removes from database a report.
		/// </summary>
		public void DeleteReport(GeneralReport report)
		{
			// Deletes by the report's id and type.
			DeleteReport(report.ReportId, report.ReportType);
		}

		/// <summary>
		/// Removes from database a report.
		/// </summary>
		public void DeleteReport(string reportID, string reportTypeId)
		{
			// Ensure that our m_reports variable won't have any unsaved information of
			// the given report.
			m_reports.RemoveAll(
				delegate(GeneralReport x)
				{
					// Matches on both id and type. Cached entries are removed before the database
					// delete, so they stay removed even if that delete fails.
					return (x.ReportId == reportID && x.ReportType == reportTypeId);
				}
			);



			bool result;
			string query, FilterCondValue;
			// Every delete uses this connection's transaction, and each step runs only if all the
			// steps before it succeeded.
			IDB db = IDB.Create();

			FilterCondValue = String.Empty;

			result = db.TransactionDelete(string.Format("LISTADOS{0}", m_companyId), string.Format("Tipo = '{0}' AND IdListado = '{1}'", EscapeSql(reportTypeId), EscapeSql(reportID)));

			if (result)
			{
				result = db.TransactionDelete(string.Format("LISTADOS_COLUMNAS{0}", m_companyId), string.Format("IdListado = '{0}'", EscapeSql(reportID)));
			}

			// Filtro
			if (result)
			{
				// These filter rows are matched by the report type id, not by the report id.
				result = db.TransactionDelete("TAREAS_CONF_FILTROS" + m_companyId, string.Format("Filtro = '{0}' AND Valor = '{1}'", "Report", EscapeSql(reportTypeId)));
			}

			if (result)
			{
				query = string.Format("SELECT * FROM LISTADOS_FILTROS{0} WHERE IdListado = '{1}'", m_companyId, EscapeSql(reportID));
				db.Query(query, true);
				result = !db.HasErrors;
				// If several rows have Tipo "Condicion", the last one read wins; if there are
				// none, the value stays empty and the LISTADOS_FOR delete is skipped.
				while (db.Read())
				{
					if (db.GetString("Tipo") == "Condicion")
					{
						FilterCondValue = db.GetString("Valor");
					}
				}
				db.CloseReader();
	
				if (result && FilterCondValue != String.Empty)
				{
					// The condition row is deleted before the filter rows that reference it.
					result = db.TransactionDelete(string.Format("LISTADOS_FOR{0}", m_companyId), string.Format("Id = '{0}'", EscapeSql(FilterCondValue)));
				}
	
				if (result)
				{
					result = db.TransactionDelete(string.Format("LISTADOS_FILTROS{0}", m_companyId), string.Format("IdListado = '{0}'", EscapeSql(reportID)));
				}
			}

			if (result)
			{
				db.CommitTransaction();
			}
			else
			{
				db.RollbackTransaction();
				// After the rollback none of the deletes remain in effect, and the error is then
				// raised to the caller.
				throw new DatabaseConnectionErrorException(IDB.Err.Description);
			}
		}
	}
}
