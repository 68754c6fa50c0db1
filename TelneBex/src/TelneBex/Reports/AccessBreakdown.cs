/*
 * Builds the access breakdown report from access punches, which carry a denied flag, merged with
 * ordinary punches, which count as granted. The AgruparPor setting chooses the grouping. Rows are
 * grouped either per employee and day, with one line per terminal, or per terminal and day, with
 * one line per employee. Each group's counts are gathered in a GroupItem list through AddTotal and
 * written to m_reportDataSet. RedrawReport then lays out the visible columns and picks the page
 * orientation from their total width.
 */
namespace TelneBex.Reports
{
	using System;
	using System.Collections.Generic;

	using Utils;
	using NorreTra.Punches;
	using Stimulsoft.Report.Components;

	public class AccessBreakdown : GeneralReport
	{
		#region Public properties

			/// <summary>
			/// Number of titColN/txtColN pairs that RedrawReport lays out, and of m_viewCols flags
			/// it reads.
			/// </summary>
			public int ColumnCount
			{
				get { return 5; }
			}

		#endregion


		#region Constructor

			public AccessBreakdown(string companyId, string reportId, string ownerId)
				: base(companyId, reportId,ownerId)
			{
				m_reportType = NorreTra.Reports.EnumReports.AccessBreakdown;
			}

		#endregion

		#region Overrided methods

			/// <summary>
			/// A new report gets a tick-based id, and general data and filters are saved on one
			/// connection. Both are committed only if both succeed. On failure everything is rolled
			/// back and the generated id is cleared.
			/// </summary>
			public override bool SaveReport()
			{
				bool retVal;
				BD.IDB dbConnection;
				bool isNewReport = string.IsNullOrEmpty(m_reportId);

				if (isNewReport)
				{
					m_reportId = DateTime.Now.Ticks.ToString();
				}

				dbConnection = BD.IDB.Create();
				retVal = SaveGeneralReportData(dbConnection, isNewReport);

				if (retVal)
				{
					retVal = SaveFilters(dbConnection, isNewReport);
				}

				if (retVal)
				{
					dbConnection.CommitTransaction();
				}
				else
				{
					dbConnection.RollbackTransaction();
					if (isNewReport)
					{
						m_reportId = null;
					}
				}

				return retVal;
			}


			/// <summary>
			/// Finds the item by a linear search on id. When nothing matches, i ends equal to
			/// Count, which is exactly the index of the item appended next. Example: with items
			/// [T1] and id T2, i is 1, so T2 is added at index 1 and counted. The description is
			/// kept from the first row seen for each id.
			/// </summary>
			private void AddTotal(ref List<GroupItem> items, string id, string description, bool accessDenied)
			{
				int i = 0;

				for (i = 0; i < items.Count; ++i)
				{
					if (items[i].Id == id)
					{
						break;
					}
				}

				if (i == items.Count)
				{
					items.Add(new GroupItem(id, description));
				}

				if (accessDenied)
				{
					items[i].AccessDenied++;
				}
				else
				{
					items[i].AccessGranted++;
				}
			}

			/// <summary>
			/// Recreates and starts the data set on every run. An AgruparPor value other than
			/// Employee or Terminal writes no rows and still returns true.
			/// </summary>
			protected override bool PrepareReportData()
			{
				bool retVal = true;
				m_reportDataSet = new ReportDataSet();
				m_reportDataSet.Start();
				switch (m_settings.GetSetting("AgruparPor").Value)
				{
					case "Employee":
						retVal = PrepareEmployeeBreakdown();
						break;
					case "Terminal":
						retVal = PrepareDeviceBreakdown();
						break;
				}

				return retVal;
			}


			/// <summary>
			/// Nine field names matching the nine-element values arrays. values[4] to values[7]
			/// hold the label, granted, denied and total counts, and values[8] holds the group's
			/// date string.
			/// </summary>
			private string[] SetFields()
			{
				return new string[]
				{
					"Id",
					"Codigo",
					"1", 
					"2", 
					"3", 
					"4", 
					"5",
					"6", 
					"70"
				};
			}

			/// <summary>
			/// Groups by employee and day. The query is ordered by employee, date and time, so each
			/// group is a run of consecutive rows, and the inner loop reads one row past the end of
			/// each run. Example: E1 d1 T1 granted, E1 d1 T1 denied, E1 d1 T2 granted, E1 d2 T1
			/// give two lines for E1 on d1, T1 1/1/2 and T2 1/0/1. The d2 group then starts from
			/// the row already read.
			/// </summary>
			private bool PrepareEmployeeBreakdown()
			{
				List<GroupItem> groups = new List<GroupItem>();
				bool noRowPending = true;
				string[] fields = SetFields();

				string[] values = null;
				string prevId = string.Empty;
				string dateFormat = "{0} <{1}>";

				string filterCondition;
				BD.IDB dbConnection = BD.IDB.Create();
				string q1, q2;
				filterCondition = SetConditions();

				q1 = string.Format("SELECT f.IdEmpleado, e.Nombre, e.Apellidos, f.Fecha, f.Hora, f.IdTerminal, t.Descripcion, f.Denegado FROM (FICHAJES_ACCESO{0} f INNER JOIN EMPLEADOS{0} e ON f.IdEmpleado = e.Codigo) LEFT OUTER JOIN TERMINALES{0} t ON f.IdTerminal = t.Codigo WHERE {1}",
				m_companyId, filterCondition);

				q2 = string.Format("SELECT f.IdEmpleado, e.Nombre, e.Apellidos, f.Fecha, f.Hora, f.IdTerminal, t.Descripcion, 0 as Denegado FROM (FICHAJES{0} f INNER JOIN EMPLEADOS{0} e ON f.IdEmpleado = e.Codigo) LEFT OUTER JOIN TERMINALES{0} t ON f.IdTerminal = t.Codigo WHERE {1}",
				m_companyId, filterCondition);

				// UNION, not UNION ALL, so rows that are identical in every selected column are
				// counted once.
				dbConnection.Query(string.Format("({0}) UNION ({1}) ORDER BY IdEmpleado ASC, Fecha ASC, Hora ASC",q1, q2));

				// noRowPending == false means the inner loop has already read the next row,
				// so it is handled without another Read.
				while (!noRowPending || dbConnection.Read())
				{
					// Visibility is checked on the group's first row only; the inner loop stays on
					// the same employee, so it needs no second check.
					if (ZallaTec.Privileges.IsInEmployees(dbConnection.GetString("IdEmpleado")))
					{
						groups.Clear();
						values = new string[9];

						values[0] = "0";
						values[1] = dbConnection.GetString("IdEmpleado");
						values[2] = NorreTra.IEmployeeManager.ParseEmployeeName(dbConnection.GetString("Nombre"), dbConnection.GetString("Apellidos"));

						DateTime date = Conversor.StringToDate(dbConnection.GetString("Fecha"));
						// The display date is the formatted date followed by the short day name in
						// angle brackets. values[8] keeps the DateToString form, which the inner
						// loop compares with the raw Fecha text. The two formats must agree for a
						// day's rows to stay together.
						values[3] = string.Format(dateFormat, Conversor.ToDateFormat(dbConnection.GetString("Fecha")), CalendarFunctions.GetShortDayName(date));

						values[8] = Conversor.DateToString(date);

						prevId = dbConnection.GetString("IdEmpleado");

						AddTotal(ref groups, dbConnection.GetString("IdTerminal"), dbConnection.GetString("Descripcion"), dbConnection.GetBool("Denegado"));

						// When this read finds no row, noRowPending becomes true, and the outer
						// condition falls back to calling Read.
						noRowPending = !dbConnection.Read();

						while (!noRowPending && prevId == dbConnection.GetString("IdEmpleado") && dbConnection.GetString("Fecha") == values[8])
						{
							prevId = dbConnection.GetString("IdEmpleado");
							AddTotal(ref groups, dbConnection.GetString("IdTerminal"), dbConnection.GetString("Descripcion"), dbConnection.GetBool("Denegado"));
							noRowPending = !dbConnection.Read();
						}

						for (int i = 0; i < groups.Count; i++)
						{
							// The manual-check terminal gets the localized manual punch text
							// instead of its joined description, which can be null through the
							// outer join.
							if (groups[i].Id != CommonData.Constants.Constants.DefaultValues.ManualCheck)
							{
								values[4] = groups[i].Id + " - " + groups[i].Description;
							}
							else
							{
								values[4] = CommonData.Constants.Constants.DefaultValues.ManualCheck + " - " + NorreTra.Idioma.PunchManagementTexts.ManualPunch;
							}
							values[5] = groups[i].AccessGranted.ToString();
							values[6] = groups[i].AccessDenied.ToString();
							values[7] = groups[i].TotalChecks.ToString();

							m_reportDataSet.Write(fields, values);
						}
					}
					else
					{
						// A hidden employee's row is skipped on its own; the next pass then calls
						// Read for a fresh row.
						noRowPending = true;
					}
				}

				return !dbConnection.HasErrors;

			}

			/// <summary>
			/// Mirrors PrepareEmployeeBreakdown, grouped by terminal and day with one line per
			/// employee. Here every row starts a group, and the visibility check only decides
			/// whether a row is counted. A terminal day whose punches all belong to hidden
			/// employees therefore writes no lines.
			/// </summary>
			private bool PrepareDeviceBreakdown()
			{
				List<GroupItem> groups = new List<GroupItem>();
				bool noRowPending = true;
				string[] fields = SetFields();

				string[] values = null;
				string prevId = string.Empty;
				string dateFormat = "{0} <{1}>";

				string filterCondition = SetConditions();
				string q1, q2;
				BD.IDB dbConnection = BD.IDB.Create();


				q1 = string.Format("SELECT f.IdEmpleado, e.Nombre, e.Apellidos, f.Fecha, f.Hora, f.IdTerminal, t.Descripcion, f.Denegado FROM (FICHAJES_ACCESO{0} f INNER JOIN EMPLEADOS{0} e ON f.IdEmpleado = e.Codigo) LEFT OUTER JOIN TERMINALES{0} t ON f.IdTerminal = t.Codigo WHERE {1}",
				m_companyId, filterCondition);

				q2 = string.Format("SELECT f.IdEmpleado, e.Nombre, e.Apellidos, f.Fecha, f.Hora, f.IdTerminal, t.Descripcion, 0 as Denegado FROM (FICHAJES{0} f INNER JOIN EMPLEADOS{0} e ON f.IdEmpleado = e.Codigo) LEFT OUTER JOIN TERMINALES{0} t ON f.IdTerminal = t.Codigo WHERE {1}",
				m_companyId, filterCondition);

				dbConnection.Query(string.Format("({0}) UNION ({1}) ORDER BY IdTerminal ASC, Fecha ASC, Hora ASC", q1, q2));

				while (!noRowPending || dbConnection.Read())
				{
					groups.Clear();
					values = new string[9];

					values[0] = "0";
					values[1] =  dbConnection.GetString("IdTerminal");
					// A manual-check terminal shows the manual punch text as its name.
					if (dbConnection.GetString("IdTerminal") != CommonData.Constants.Constants.DefaultValues.ManualCheck)
					{
						values[2] = dbConnection.GetString("Descripcion");
					}
					else
					{
						values[2] =  NorreTra.Idioma.PunchManagementTexts.ManualPunch;
					}

					DateTime date = Conversor.StringToDate(dbConnection.GetString("Fecha"));
					values[3] = string.Format(dateFormat, Conversor.ToDateFormat(dbConnection.GetString("Fecha")), CalendarFunctions.GetShortDayName(date));

					values[8] = Conversor.DateToString(date);

					prevId = dbConnection.GetString("IdTerminal");

					if (ZallaTec.Privileges.IsInEmployees(dbConnection.GetString("IdEmpleado")))
					{
						AddTotal(ref groups, dbConnection.GetString("IdEmpleado"), NorreTra.IEmployeeManager.ParseEmployeeName(dbConnection.GetString("Nombre"), dbConnection.GetString("Apellidos")), dbConnection.GetBool("Denegado"));
					}

					noRowPending = !dbConnection.Read();

					while (!noRowPending && prevId == dbConnection.GetString("IdTerminal") && dbConnection.GetString("Fecha") == values[8])
					{
						prevId = dbConnection.GetString("IdTerminal");
						if (ZallaTec.Privileges.IsInEmployees(dbConnection.GetString("IdEmpleado")))
						{
							AddTotal(ref groups, dbConnection.GetString("IdEmpleado"),NorreTra.IEmployeeManager.ParseEmployeeName(dbConnection.GetString("Nombre"), dbConnection.GetString("Apellidos")), dbConnection.GetBool("Denegado"));
						}
						noRowPending = !dbConnection.Read();
					}

					for (int i = 0; i < groups.Count; i++)
					{
						// Labels join id and name with "-" and no spaces, unlike the " - " used in
						// employee mode.
						values[4] = groups[i].Id + "-" + groups[i].Description;
						values[5] = groups[i].AccessGranted.ToString();
						values[6] = groups[i].AccessDenied.ToString();
						values[7] = groups[i].TotalChecks.ToString();

						m_reportDataSet.Write(fields, values);
					}
				}

				return !dbConnection.HasErrors;
			}

			/// <summary>
			/// WHERE body shared by both query halves. The date range on f always comes first, then
			/// the employee filters on e. "All" skips a filter, and a Hasta value of "None" turns
			/// the code range into an exact match.
			/// </summary>
			private string SetConditions()
			{

				System.Collections.Generic.List<string> filters = new System.Collections.Generic.List<string>();

				string dateFrom = EscapeSqlValue(m_settings.GetSetting("FechaDesde").Value);
				string dateTo = EscapeSqlValue(m_settings.GetSetting("FechaHasta").Value);
				string idFrom = EscapeSqlValue(m_settings.GetSetting("Desde").Value);
				string idTo = EscapeSqlValue(m_settings.GetSetting("Hasta").Value);
				string idCenter = EscapeSqlValue(m_settings.GetSetting("Centro").Value);
				string idUbication = EscapeSqlValue(m_settings.GetSetting("Departamento").Value);

				filters.Add(string.Format("f.Fecha >= '{0}' AND f.Fecha <= '{1}'", dateFrom, dateTo));

				if (!string.IsNullOrEmpty(idFrom) && idFrom != "All")
				{
					if (!string.IsNullOrEmpty(idTo) && idTo == "None")
					{
						filters.Add("e.Codigo = '" + idFrom + "'");
					}
					else
					{
						filters.Add("e.Codigo >= '" + idFrom + "' AND e.Codigo <= '" + idTo + "'");
					}
				}

				if (!string.IsNullOrEmpty(idUbication) && idUbication != "All")
				{
					filters.Add("e.IdUbicacion = '" + idUbication + "'");
				}

				if (!string.IsNullOrEmpty(idCenter) && idCenter != "All")
				{
					filters.Add("e.IdCentro = '" + idCenter + "'");
				}

				return string.Join(" AND ", filters.ToArray());
			}

			/// <summary>
			/// Doubles single quotes for the quoted SQL literals built in SetConditions; null is
			/// returned as null.
			/// </summary>
			private static string EscapeSqlValue(string value)
			{
				return value == null ? null : value.Replace("'", "''");
			}

			/// <summary>
			/// Places titColN and txtColN left to right from txtCol1's position. A hidden column
			/// takes the current position but does not advance it. Example: with widths 2, 3 and 1
			/// and column 2 hidden, column 3 sits where column 2 does and the result is 3 units
			/// past the start. Within MinWidthLimit..MaxWidthLimit the page is portrait and its
			/// orientation can be switched; otherwise it is landscape and locked.
			/// </summary>
			public override double RedrawReport()
			{
				double colsLeft;


				colsLeft = m_report.CompiledReport.GetComponentByName("txtCol1").Left;

				int i;
				StiText title;
				StiText text;
				for (i = 0; i < ColumnCount; ++i)
				{
					title = m_report.CompiledReport.GetComponentByName(string.Format("titCol{0}", (i + 1))) as StiText;
					text = m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}", (i + 1))) as StiText;

					title.Left = colsLeft;
					text.Left = colsLeft;

					text.Enabled = m_viewCols[i];
					title.Enabled = m_viewCols[i];

					if (m_viewCols[i])
					{
						colsLeft += title.Width;
					}
				}

				// The a and b companions of columns 2 to ColumnCount copy the position and
				// visibility of their main text.
				for (i = 2; i <= ColumnCount; ++i)
				{
					m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}a", (i))).Left = m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}", (i))).Left;
					m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}b", (i))).Left = m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}", (i))).Left;

					m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}a", (i))).Enabled = m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}", (i))).Enabled;
					m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}b", (i))).Enabled = m_report.CompiledReport.GetComponentByName(string.Format("txtCol{0}", (i))).Enabled;
				}

				// The breakdown band shows only when Desglose is "Breakdown", and the footer
				// follows VerTotal.
				m_report.CompiledReport.GetComponentByName("GroupHeader2").Enabled = m_settings.GetSetting("Desglose").Value == "Breakdown";
				m_report.CompiledReport.GetComponentByName("EmployeeFooter").Enabled = Conversor.StringToBool(m_settings.GetSetting("VerTotal").Value);

				if (colsLeft >= MinWidthLimit && colsLeft <= MaxWidthLimit)
				{
					SetOrientation(StiPageOrientation.Portrait);
					m_enableOrientation = true;
				}
				else
				{
					SetOrientation(StiPageOrientation.Landscape);
					m_enableOrientation = false;
				}

				m_report.Render(false);
				return colsLeft;
			}

			/// <summary>
			/// Department and center values are looked up unless the setting is "All". From and To
			/// show the looked-up employee name unless that lookup returns "All" or "None", in
			/// which case the localized text is used.
			/// </summary>
			protected override void SetLocalizedText()
			{
				base.SetLocalizedText();
				m_report["lblFrom"] = TelneBex.Idioma.Reporte.From;
				m_report["lblTo"] = TelneBex.Idioma.Reporte.To;
				m_report["DateCaption"] = TelneBex.Idioma.Reporte.Date;
				m_report["TimeCaption"] = TelneBex.Idioma.Reporte.Time;
				m_report["NoteCaption"] = TelneBex.Idioma.Reporte.Notes;
				m_report["lblCompany"] = TelneBex.Idioma.Reporte.Company;
				m_report["valCompany"] = m_companyId + " - " + m_companyDescription;
				//Depart
				m_report["lblDepartment"] = m_departmentLabel;


				if (m_settings.GetSetting("Departamento").Value != "All")
				{
					m_report["valDepartment"] = GetDepartmentLabelFromDatabase(m_settings.GetSetting("Departamento").Value);
				}
				else
				{
					m_report["valDepartment"] = TelneBex.Idioma.Reporte.All;
				}
				//Centro
				m_report["lblCenter"] = m_centreLabel;

				if (m_settings.GetSetting("Centro").Value != "All")
				{
					m_report["valCenter"] = GetCenterLabelFromDatabase(m_settings.GetSetting("Centro").Value);
				}
				else
				{
					m_report["valCenter"] = TelneBex.Idioma.Reporte.All;
				}

				if (GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value) != "All")
				{
					m_report["From"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Desde").Value);
				}
				else
				{
					m_report["From"] = TelneBex.Idioma.Reporte.All;
				}

				if (GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value) != "None")
				{
					m_report["To"] = GetEmployeeNameFromDatabase(m_settings.GetSetting("Hasta").Value);
				}
				else
				{
					m_report["To"] = TelneBex.Idioma.Reporte.None;
				}
				m_report["All"] = TelneBex.Idioma.Reporte.DayChecks;
				m_report["ValueDate"] =  TelneBex.Idioma.Reporte.Date;
				m_report["Terminal"] = TelneBex.Idioma.Reporte.Terminal;
				m_report["Granted"] = TelneBex.Idioma.Reporte.Granted;
				m_report["Denied"] = TelneBex.Idioma.Reporte.Denied;
				m_report["Total"] = TelneBex.Idioma.Reporte.Total;
				m_report["GroupTotals"] = TelneBex.Idioma.Reporte.TotalChecks;
			}

			/// <summary>
			/// Only the header band follows the page width here.
			/// </summary>
			protected override void RelocateControlsWithOrientation()
			{
				m_report.CompiledReport.Pages[0].Components["HeaderBand"].Width = PageWidth;
			}

			public override void InitializeReport()
			{
				m_report.Load(TelneBex.Properties.Resources.accessBreakdownReport);
			}
		#endregion
	}

	/// <summary>
	/// Counters for one terminal or employee within a day group. AddTotal creates and updates them,
	/// and TotalChecks is derived, so 3 granted and 1 denied give 4.
	/// </summary>
	internal class GroupItem
	{
		#region Public properties

			public int TotalChecks
			{
				get { return this.AccessGranted + this.AccessDenied; }
			}

		#endregion

		#region Constructor

			public GroupItem(string id, string description)
			{
				this.Id = id;
				this.Description = description;
				this.AccessGranted = 0;
				this.AccessDenied = 0;
			}

		#endregion

		#region Public fields

			/// <summary>
			/// Public fields, incremented directly by AddTotal.
			/// </summary>
			public string Id;
			public string Description;
			public int AccessGranted;
			public int AccessDenied;

		#endregion
	}
}
