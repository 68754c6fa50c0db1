/*
 * Stores report-mailing tasks for one company across three tables, each suffixed with the company
 * id. A header row goes in TAREAS_CONFIGURACION, key/value settings in TAREAS_CONF_FILTROS and the
 * reports to send in LISTADOS_EMAIL. Loading reads the headers of the report-mailing task type and
 * fills each setting from its filter and report rows. Saving writes all three tables in one
 * transaction, rolling back and throwing at the first failure. GetReportPaths turns a setting's
 * period into a date range, renders each report for it and exports those with rows to temporary
 * files with unique names.
 */
namespace TelneBex.Reports
{
	using System;
	using System.Collections.Generic;
	using Stimulsoft.Report;
	using Stimulsoft.Report.Export;
	using NorreTra.AutomatedTasks.ReportMailing;

	public class EnterpriseSettingManager : ISettingsManager
	{
		private string m_companyId;

		public EnterpriseSettingManager(string companyId, BD.DbManagerBase dbManager)
		{
			this.m_companyId = companyId;
		}

		#region Load from DB

		/// <summary>
		/// Throws DatabaseConnectionErrorException when the header query fails or a filter read
		/// fails. A task whose filter read fails is not added, and reading stops at that task.
		/// </summary>
		public List<ReportMailingSettings> LoadMailingSettingsFromDatabase()
		{
			List<ReportMailingSettings> result = new List<ReportMailingSettings>();
			BD.IDB dataBaseTask;
			BD.IDB dataBaseExtra;

			// The task type is written as two digits, so an enum value of 3 becomes '03'.
			string query = string.Format("SELECT * FROM TAREAS_CONFIGURACION{0} WHERE Tipo='{1}'", m_companyId, ((int)EnumTask.ReportMailing).ToString().PadLeft(2, '0'));

			dataBaseTask = BD.IDB.Create(query);
			// One extra handle serves the filter and report queries of every task, so its reader
			// is closed before each new query.
			dataBaseExtra = BD.IDB.Create();

			bool haveRows = !dataBaseTask.HasErrors;

			while (dataBaseTask.Read() && haveRows != false)
			{
				ReportMailingSettings aux = new ReportMailingSettings();
				// Code and Name go through the same switch as the filter rows, so a filter row
				// named Code or Name would overwrite them.
				AssignValueToSetting(ref aux, "Code", dataBaseTask.GetLong("Codigo").ToString());
				AssignValueToSetting(ref aux, "Name", dataBaseTask.GetString("Nombre"));

				query = string.Format("SELECT * FROM TAREAS_CONF_FILTROS{0} WHERE IdTarea = '{1}'", m_companyId, dataBaseTask.GetLong("Codigo").ToString());
				dataBaseExtra.Query(query);

				while (dataBaseExtra.Read())
				{
					// Filter names the switch does not know are ignored; each EmailTo row adds one
					// address.
					AssignValueToSetting(ref aux, dataBaseExtra.GetString("Filtro"), dataBaseExtra.GetString("Valor"));
				}

				dataBaseExtra.CloseReader();

				if (dataBaseExtra.HasErrors)
				{
					haveRows = false;
				}
				else
				{
					query = string.Format("SELECT * FROM LISTADOS_EMAIL{0} WHERE IdTarea = '{1}'", m_companyId, dataBaseTask.GetLong("Codigo").ToString());

					dataBaseExtra.Query(query);

					while (dataBaseExtra.Read())
					{
						// Enum.Parse on the integer text maps the stored number to
						// ReportMailingFormat, and it accepts numeric text even when no member has
						// that value.
						aux.AddReport(dataBaseExtra.GetLong("Reporte").ToString(), (ReportMailingFormat)Enum.Parse(typeof(ReportMailingFormat), dataBaseExtra.GetInt("Formato").ToString()));
					}

					dataBaseExtra.CloseReader();

					result.Add(aux);
				}
			}
			dataBaseTask.CloseReader();

			if (!haveRows)
			{
				throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
			}

			return result;
		}

		/// <summary>
		/// Passed by ref so every assignment reaches the caller's variable, whether
		/// ReportMailingSettings is a class or a struct.
		/// </summary>
		private void AssignValueToSetting(ref ReportMailingSettings auxSetting, string filter, string value)
		{
			switch (filter)
			{
				case "Code":
					auxSetting.Code = value;
					break;
				case "Name":
					auxSetting.Name = value;
					break;
				case "EmailTo":
					auxSetting.AddEmailTo(value);
					break;
				case "EmailFrom":
					auxSetting.Sender = value;
					break;
				case "LastDate":
					auxSetting.LastDate = Utils.Conversor.StringToDate(value, true);
					break;
				case "Period":
					auxSetting.Period = (EnumPeriod)Utils.Conversor.StringToInt(value);
					break;
				case "DayOfPeriod":
					auxSetting.DayOfPeriod = (EnumDayPeriod)Utils.Conversor.StringToInt(value);
					break;
				case "Hour":
					auxSetting.Hour = Utils.Conversor.StringToTime(value);
					break;
				case "UseLastPeriod":
					auxSetting.ReportLastPeriod = Utils.Conversor.StringToBool(value);
					break;
				case "Subject":
					auxSetting.Subject = value;
					break;
				case "Body":
					auxSetting.Body = value;
					break;
			}
		}

		#endregion

		#region Save

		/// <summary>
		/// Writes on one handle, in order: the header, eight filter rows, the EmailTo list and the
		/// report list. Each step runs only while haveRows is still true, and the transaction
		/// commits only if every step succeeded.
		/// </summary>
		public void SaveReportMailingSetting(ReportMailingSettings setting)
		{
			string query = string.Format("SELECT COUNT(*) FROM TAREAS_CONFIGURACION{0} WHERE Codigo='{1}'", this.m_companyId, EscapeValue(setting.Code));
			string[] fields;
			string[] values;
			BD.IDB dataBase;
			bool newRecord;
			bool haveRows;

			// A zero count means the header and filter rows are inserted; otherwise they are
			// updated by key.
			newRecord = BD.IDB.Scalar(query) == 0;

			dataBase = BD.IDB.Create();

			fields = new string[] { "Codigo", "Nombre", "Tipo" };
			values = new string[] { setting.Code, setting.Name, ((int)setting.Type).ToString().PadLeft(2, '0') };

			if (newRecord)
			{
				haveRows = dataBase.TransactionSave("TAREAS_CONFIGURACION" + this.m_companyId, fields, values);
			}
			else
			{
				haveRows = dataBase.TransactionSave("TAREAS_CONFIGURACION" + this.m_companyId, fields, values, string.Format("Codigo='{0}'", EscapeValue(setting.Code)));
			}

			// Body
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "Body", setting.Body);
			}

			// EmailFrom
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "EmailFrom", setting.Sender);
			}

			// LastDate
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "LastDate", Utils.Conversor.DateToString(setting.LastDate));
			}

			// Period
			if (haveRows)
			{
				// Period is padded to two digits and DayOfPeriod is not; both are read back with
				// StringToInt, so either form loads.
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "Period", ((int)setting.Period).ToString().PadLeft(2, '0'));
			}

			// Subject
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "Subject", setting.Subject);
			}

			// DayOfPeriod
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "DayOfPeriod", ((int)setting.DayOfPeriod).ToString());
			}

			// UseLastPeriod
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "UseLastPeriod", Utils.Conversor.BoolToString(setting.ReportLastPeriod));
			}

			// Hour
			if (haveRows)
			{
				haveRows = SaveFilter(dataBase, newRecord, setting.Code, "Hour", Utils.Conversor.TimeToString(setting.Hour));
			}

			// Filtro emails
			if (haveRows)
			{
				// EmailTo rows are replaced wholesale: the existing ones are deleted and the
				// current list is inserted, so removed addresses do not remain.
				haveRows = dataBase.TransactionDelete("TAREAS_CONF_FILTROS" + this.m_companyId, string.Format("IdTarea='{0}' AND Filtro='{1}'", EscapeValue(setting.Code), "EmailTo"));
			}

			for (int i = 0; i < setting.Emails.Count && haveRows != false; i++)
			{
				// A failed insert stops the loop and rolls back the whole save.
				haveRows = SaveFilter(dataBase, true, setting.Code, "EmailTo", setting.Emails[i]);
			}

			// Informes
			if (haveRows)
			{
				// Reports are replaced the same way, which is why SaveReport is always called with
				// newRecord true.
				haveRows = dataBase.TransactionDelete("LISTADOS_EMAIL" + this.m_companyId, string.Format("IdTarea='{0}'", EscapeValue(setting.Code)));
			}

			for (int i = 0; i < setting.Reports.Count && haveRows != false; i++)
			{
				haveRows = SaveReport(dataBase, true, setting.Code, setting.Reports[i].Report, ((int)setting.Reports[i].ExportFormat).ToString());
			}

			if (haveRows)
			{
				dataBase.CommitTransaction();
			}
			else
			{
				dataBase.RollbackTransaction();
				throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
			}
		}

		/// <summary>
		/// Inserts a LISTADOS_EMAIL row, or, when newRecord is false, updates the row matched on
		/// task id and report id.
		/// </summary>
		private bool SaveReport(BD.IDB dr, bool newRecord, string taskId, string reportId, string format)
		{
			string[] fields = new string[] { "IdTarea", "Reporte", "Formato" };
			string[] values = new string[] { taskId, reportId, format };

			if (newRecord)
			{
				return dr.TransactionSave("LISTADOS_EMAIL" + this.m_companyId, fields, values);
			}
			else
			{
				return dr.TransactionSave("LISTADOS_EMAIL" + this.m_companyId, fields, values, string.Format("IdTarea='{0}' AND Reporte='{1}'", EscapeValue(taskId), EscapeValue(reportId)));
			}
		}

		/// <summary>
		/// Writes one key/value setting for a task; the update path matches on task id and filter
		/// name.
		/// </summary>
		private bool SaveFilter(BD.IDB dr, bool newRecord, string taskId, string field, string value)
		{
			string[] fields = new string[] { "IdTarea", "Filtro", "Valor" };
			string[] values = new string[] { taskId, field, value };

			if (newRecord)
			{
				return dr.TransactionSave("TAREAS_CONF_FILTROS" + this.m_companyId, fields, values);
			}
			else
			{
				return dr.TransactionSave("TAREAS_CONF_FILTROS" + this.m_companyId, fields, values, string.Format("IdTarea='{0}' AND Filtro='{1}'", EscapeValue(taskId), EscapeValue(field)));
			}
		}

		/// <summary>
		/// Doubles single quotes for a quoted SQL literal, so it's becomes it''s. Null stays null,
		/// which string.Format renders as an empty literal ''.
		/// </summary>
		private static string EscapeValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#endregion

		#region Delete

		/// <summary>
		/// Deletes the header and then the filter rows in one transaction. If either delete fails,
		/// the transaction rolls back without an exception, unlike the save path.
		/// </summary>
		public void DeleteReportSetting(ReportMailingSettings setting)
		{
			BD.IDB idb = BD.IDB.Create();

			bool deleteOk = idb.TransactionDelete("TAREAS_CONFIGURACION" + this.m_companyId, string.Format("Codigo='{0}'", EscapeValue(setting.Code)));

			if (deleteOk)
			{
				deleteOk = idb.TransactionDelete("TAREAS_CONF_FILTROS" + this.m_companyId, string.Format("IdTarea='{0}'", EscapeValue(setting.Code)));
			}

			if (deleteOk)
			{
				idb.CommitTransaction();
			}
			else
			{
				idb.RollbackTransaction();
			}
		}

		#endregion

		/// <summary>
		/// Returns the paths of the files written. Reports whose HasRows is false are skipped, and
		/// an export format other than PDF or EXCEL throws.
		/// </summary>
		public List<string> GetReportPaths(ReportMailingSettings settings)
		{
			List<string> result;
			DateTime initDate;
			DateTime endDate;
			GeneralReport report;
			ReportManager reportManager;
			StiReport stiReport;

			string filePath;

			this.CalculateReportDates(settings, out initDate, out endDate);

			reportManager = new ReportManager(m_companyId, DrasaNix.Template.SoftwareType);
			result = new List<string>();

			foreach (ReportMailing report2 in settings.Reports)
			{
				report = reportManager.LoadReport(report2.Report);
				stiReport = null;
				// Exceptions from GetReport are caught and discarded, and stiReport stays null in
				// that case.
				try
				{
					stiReport = report.GetReport(initDate, endDate);
				}
				catch (Exception)
				{
				}

				if (report.HasRows)
				{
					filePath = this.GetFilePath(report.Title, report2.ExportFormat);

					switch (report2.ExportFormat)
					{
						case ReportMailingFormat.PDF:
							stiReport.ExportDocument(StiExportFormat.Pdf, filePath);
							break;
						case ReportMailingFormat.EXCEL:
							stiReport.ExportDocument(StiExportFormat.Excel, filePath);
							break;
						default:
							throw new System.Exception();
					}
					result.Add(filePath);
				}
			}

			return result;
		}

		/// <summary>
		/// Only EXCEL maps to xls; every other format gets pdf. Example: if Sales.pdf already
		/// exists in the temp folder, Sales(1).pdf is tried, then Sales(2).pdf, until a name is
		/// free. The name is only checked, and no file is created here.
		/// </summary>
		private string GetFilePath(string name, ReportMailingFormat reportFormat)
		{
			string filePath;
			string extension;
			bool fileExists;
			int i = 1;

			switch (reportFormat)
			{
				case ReportMailingFormat.EXCEL:
					extension = "xls";
					break;
				default:
					extension = "pdf";
					break;
			}

			filePath = string.Format("{0}{1}.{2}", System.IO.Path.GetTempPath(), name, extension);
			fileExists = System.IO.File.Exists(filePath);
			while (fileExists)
			{
				filePath = string.Format("{0}{1}({2}).{3}", System.IO.Path.GetTempPath(), name, i, extension);
				fileExists = System.IO.File.Exists(filePath);
				i++;
			}

			return filePath;
		}

		/// <summary>
		/// Daily gives a single day, today or yesterday. Weekly gives seven days starting on the
		/// chosen weekday, and Monthly gives one whole calendar month. Any other period throws
		/// ArgumentException.
		/// </summary>
		private void CalculateReportDates(ReportMailingSettings settings, out DateTime init, out DateTime end)
		{
			switch (settings.Period)
			{
				case EnumPeriod.Daily:
					if (settings.ReportLastPeriod)
					{
						init = System.DateTime.Today.AddDays(-1);
						end = System.DateTime.Today.AddDays(-1);
					}
					else
					{
						init = System.DateTime.Today;
						end = System.DateTime.Today;
					}
					break;
				case EnumPeriod.Weekly:
					// DayOfWeek counts Sunday as 0 through Saturday as 6. The extra 7 for the last
					// period moves the start back one more week.
					int days = (int)GetDayOfWeek(settings.DayOfPeriod);

					if (settings.ReportLastPeriod)
					{
						days = days + 7;
					}

					// Example: chosen Monday (1), today Wednesday (3): days = 2, so the range runs
					// from this Monday to Sunday.
					days = ((int)System.DateTime.Today.DayOfWeek - days % 7 + 7) % 7 + days - days % 7;

					// Example for the last period: Monday is chosen and today is Wednesday, so
					// days = 8 and 8 % 7 = 1. Then (3 - 1 + 7) % 7 = 2, plus 8 - 1 = 7, gives 9,
					// so the range runs from the previous week's Monday to its Sunday. When the
					// chosen weekday is today and the last period is off, the offset is 0 and the
					// range runs six days ahead.
					init = System.DateTime.Today.AddDays(-days);
					end = init.AddDays(6);

					break;
				case EnumPeriod.Monthly:
					DateTime today = System.DateTime.Today;

					// Subtracting Day - 1 lands on the 1st: on day 15, init is today minus 14
					// days.
					init = today.AddDays(-System.DateTime.Today.Day + 1);

					if (settings.ReportLastPeriod)
					{
						init = init.AddMonths(-1);
					}
					// DaysInMonth of init's month gives the last day, so a 30-day month ends on
					// day 30; after the previous-month step, it is that earlier month's length.
					end = init.AddDays(System.DateTime.DaysInMonth(init.Year, init.Month) - 1);
					break;
				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Maps each EnumDayPeriod weekday to the matching System.DayOfWeek; any other value throws
		/// ArgumentException.
		/// </summary>
		System.DayOfWeek GetDayOfWeek(EnumDayPeriod dayPeriod)
		{

			switch (dayPeriod)
			{
				case EnumDayPeriod.Monday:
					return System.DayOfWeek.Monday;
				case EnumDayPeriod.Tuesday:
					return System.DayOfWeek.Tuesday;
				case EnumDayPeriod.Wednesday:
					return System.DayOfWeek.Wednesday;
				case EnumDayPeriod.Thursday:
					return System.DayOfWeek.Thursday;
				case EnumDayPeriod.Friday:
					return System.DayOfWeek.Friday;
				case EnumDayPeriod.Saturday:
					return System.DayOfWeek.Saturday;
				case EnumDayPeriod.Sunday:
					return System.DayOfWeek.Sunday;
				default:
					throw new ArgumentException();
			}
		}
	}
}
