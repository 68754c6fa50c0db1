/*
 * Builds a report listing the company's work schedules from the HORARIOS table, with a user-chosen
 * set of extra columns after code, description and type. SaveReport stores the report definition,
 * filters and columns inside one database transaction. PrepareReportData reads the schedules,
 * optionally limited to a code range, skips those the current user may not see, and writes one
 * dataset row per schedule. SetLocalizedText fills captions and marks which column slots are
 * visible in ViewCols. RedrawReport then lays the visible slots out left to right and chooses page
 * orientation from their total width.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorreTra.Reports;
using Stimulsoft.Report.Components;
using Idioma = TelneBex.Idioma;

namespace TelneBex.Reports
{

	/// <summary>
	/// Schedule-listing report built on GeneralReport, whose shared fields (m_columns, m_settings,
	/// m_report, m_reportDataSet, ViewCols) carry the state between the steps below.
	/// </summary>
	public class Workday : GeneralReport
	{

		private const string user_dateKey = "{0};{1}";
		private const int m_firstCustomColumn = 4;

		private string[] m_columnNames;
		private string[] m_columnKeys;

		/// <summary>
		/// Fixed number of column slots in the report layout: RedrawReport walks m_titleLbl1 to
		/// m_titleLbl11 and m_txtCol1 to m_txtCol11 using this count.
		/// </summary>
		public int ColumnCount
		{
			get
			{
				return 11;
			}
		}

		/// <summary>
		/// Sets the report type, creates the column model and loads the column selection stored for
		/// reportId. The first three captions are always code, description and type.
		/// </summary>
		public Workday(string companyId, string reportId, string ownerId)
			: base(companyId, reportId, ownerId)
		{
			m_reportType = EnumReports.eWorkday;
			m_columns = new WorkdayColumnModel(companyId, this.m_ownerId);
			m_columns.LoadColumnsFromReport(reportId);
			m_columnNames = new string[ColumnCount];
			m_columnNames[0] = Idioma.Reporte.Code;
			m_columnNames[1] = Idioma.Reporte.Description;
			m_columnNames[2] = Idioma.Reporte.Type;
			// Sized 8, the 11 slots minus the three fixed columns.
			m_columnKeys = new string[ColumnCount - 3];
		}

		/// <summary>
		/// A null or empty m_reportId marks a new report, which receives the current tick count as
		/// its id. Report data, filters and columns are saved in that order, each only if the step
		/// before succeeded, all through one database object so a single commit or rollback covers
		/// every step. On failure a new report's id is reset to null, so the next save again treats
		/// it as new.
		/// </summary>
		public override bool SaveReport()
		{
			bool result;
			bool isNew;
			BD.IDB database;
			isNew = String.IsNullOrEmpty(this.m_reportId);
			if (isNew)
			{
				this.m_reportId = DateTime.Now.Ticks.ToString();
			}
			database = BD.IDB.Create();
			result = this.SaveGeneralReportData(database, isNew);
			if (result)
			{
				result = this.SaveFilters(database, isNew);
			}
			if (result)
			{
				result = this.SaveColumns(database, isNew);
			}
			if (result)
			{
				database.CommitTransaction();
			}
			else
			{
				database.RollbackTransaction();
				if (isNew)
				{
					this.m_reportId = null;
				}
			}
			return result;
		}

		public override void InitializeReport()
		{
			this.m_report.Load(Properties.Resources.workdayReport);
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
		/// O'Neil becomes O''Neil. Null is returned unchanged.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds the WHERE fragment from the DesdeHorario and HastaHorario settings. An empty or
		/// "All" start gives an empty string and no filter, whatever the end is. A start plus an
		/// end gives an inclusive range compared as text; for example "A01" and "B05" give h.Codigo
		/// &gt;= 'A01' AND h.Codigo &lt;= 'B05'. A start alone gives an exact match.
		/// </summary>
		private string GetWorkdaySelection()
		{
			string result = String.Empty;
			string desdeHorario;
			string hastaHorario;
			SingleReportSetting toDesdeHorario = this.m_settings.GetSetting("DesdeHorario");
			desdeHorario = toDesdeHorario.Value;
			hastaHorario = this.m_settings.GetSetting("HastaHorario").Value;
			if (!String.IsNullOrEmpty(desdeHorario) && desdeHorario != "All")
			{
				if (!String.IsNullOrEmpty(hastaHorario) && hastaHorario != "All")
				{
					result = "h.Codigo >= '" + EscapeSqlValue(desdeHorario) + "' AND h.Codigo <= '" + EscapeSqlValue(hastaHorario) + "'";
				}
				else
				{
					result = "h.Codigo = '" + EscapeSqlValue(desdeHorario) + "'";
				}
			}
			return result;
		}

		/// <summary>
		/// Writes one dataset row per schedule the user may see. Columns are the three fixed
		/// values, then the selected custom column values, then the sort value. Returns false if
		/// the main query reports errors.
		/// </summary>
		protected override bool PrepareReportData()
		{
			BD.IDB database;
			List<ReportColumn> columns;
			database = BD.IDB.Create();
			columns = m_columns.GetColumns();
			m_reportDataSet.Start();
			bool prepared;
			prepared = false;
			string selection;
			selection = this.GetWorkdaySelection();

			// With no selection the WHERE clause is left out; rows come ordered by code either
			// way.
			if (selection != string.Empty)
			{
				database.Query(string.Format("SELECT * FROM HORARIOS{0} h WHERE {1} ORDER BY h.Codigo ASC", this.m_companyId, selection));
			}
			else
			{
				database.Query(string.Format("SELECT * FROM HORARIOS{0} h ORDER BY h.Codigo ASC", this.m_companyId));
			}
			string code;
			string description;
			string strType;
			string orderValue;
			string[] colValues;
			string[] colNames;
			// Indexed from 1 so that col matches the column's position in the list plus one.
			colValues = new string[ColumnCount + 1];
			code = string.Empty;
			description = string.Empty;
			strType = string.Empty;
			// Dataset field names, matched by position with the values array below. "1" gets the
			// description, "2" the type, "3" to "10" the first eight custom values and "80" the
			// sort value.
			colNames = new string[] {
				"Id",
				"Codigo",
				"1",
				"2",
				"3",
				"4",
				"5",
				"6",
				"7",
				"8",
				"9",
				"10",
				"80"
			};
			string[] values;
			// Second connection for the per-row lookups, so the main reader stays open while they
			// run.
			BD.IDB parentDb = BD.IDB.Create();
			// The loop starts only if the main query succeeded; a lookup error later clears
			// prepared and ends both loops.
			prepared = !database.HasErrors;
			while (prepared && database.Read())
			{
				// Schedules the current user may not see get no dataset row at all.
				if (ZallaTec.Privileges.CanSeeWorkday(database.GetString("Codigo")))
				{
					code = database.GetString("Codigo");
					description = database.GetString("Descripcion");
					// OrdenarPor "Code" sorts by code; any other value sorts by description. The
					// chosen text goes to field "80".
					SingleReportSetting orderBy = m_settings.GetSetting("OrdenarPor");
					if (orderBy.Value == "Code")
					{
						orderValue = database.GetString("Codigo");
					}
					else
					{
						orderValue = database.GetString("Descripcion");
					}
					// Types 0, 1 and 2 map to day shift, night shift and rotative. Any other value
					// leaves strType as it was for the previous row, which starts as empty.
					int intType = database.GetInt("TipoHorario");
					switch (intType)
					{
						case 0:
							strType = Idioma.Reporte.DayShift;
							break;
						case 1:
							strType = Idioma.Reporte.NightShift;
							break;
						case 2:
							strType = Idioma.Reporte.Rotative;
							break;
					}
					// One pass per selected column. The column's Info.Value code picks the source
					// field or lookup for that cell.
					for (int col = 1; prepared && col < (columns.Count + 1); col++)
					{
						// Cleared first, so an unmatched code or an empty lookup leaves the cell
						// blank.
						colValues[col] = string.Empty;


						switch (columns[col - 1].Info.Value)
						{
							case "03":
								colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("InicioEntrada1"), false); break;
							case "04":
								colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("FinEntrada1"), false); break;
							case "18":
								colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("EntradaTeorica1"), false); break;
							case "05":
								colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("InicioSalida1"), false); break;
							case "06":
								colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("FinSalida1"), false); break;
							case "19":
								colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("SalidaTeorica1"), false); break;
							case "08":
								// Second-block fields, including Desde and Hasta, are filled only
								// when EntradaTeorica2 is non-empty; otherwise the cell stays
								// blank.
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("InicioEntrada2"), false);
								} break;
							case "09":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("FinEntrada2"), false);
								} break;
							case "20":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("EntradaTeorica2"), false);
								} break;
							case "10":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("InicioSalida2"), false);
								} break;
							case "11":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("FinSalida2"), false);
								} break;
							case "21":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("SalidaTeorica2"), false);
								} break;
							case "01":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("Desde"), false);
								} break;
							case "02":
								if (database.GetString("EntradaTeorica2") != String.Empty)
								{
									colValues[col] = Utils.Conversor.ToTimeFormat(database.GetString("Hasta"), false);
								} break;
							case "07":
								// Totals are stored as minutes and shown as time text with ":" as
								// separator. Code 13 adds both totals; for example 240 and 180
								// minutes give 420 minutes, seven hours.
								colValues[col] = Utils.Conversor.TimeToString(Utils.Conversor.MinutesToTime(database.GetInt("TotalPrimera")), false, ":"); break;
							case "12":
								colValues[col] = Utils.Conversor.TimeToString(Utils.Conversor.MinutesToTime(database.GetInt("TotalSegunda")), false, ":"); break;
							case "13":
								colValues[col] = Utils.Conversor.TimeToString(Utils.Conversor.MinutesToTime(database.GetInt("TotalPrimera") + database.GetInt("TotalSegunda")), false, ":"); break;
							case "14":
								colValues[col] = database.GetBool("ControlVariante") ? ZallaTec.Idioma.Miscelanea.Yes : ZallaTec.Idioma.Miscelanea.No; break;
							case "15":
								// Codes 15 to 17 show rotative turns 1 to 3 taken from
								// HORARIO_ROTATIVOS with this schedule as parent. The first
								// matching row is shown as Codigo-Descripcion.
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_ROTATIVOS{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.Turno = 1", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "16":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_ROTATIVOS{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.Turno = 2", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "17":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_ROTATIVOS{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.Turno = 3", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "24":
								// Codes 24 to 32 do the same for variants 1 to 9 from
								// HORARIO_VARIANTES.
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 1", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "25":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 2", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "26":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 3", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "27":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 4", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "28":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 5", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "29":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 6", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "30":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 7", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "31":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 8", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "32":
								parentDb.Query(string.Format("SELECT h.Codigo, h.Descripcion FROM HORARIOS{0} h INNER JOIN HORARIO_VARIANTES{0} hr ON h.Codigo = hr.IdHorario WHERE hr.IdHorarioPadre='{1}' AND hr.IdVariante = 9", this.m_companyId, EscapeSqlValue(database.GetString("Codigo"))));
								if (parentDb.Read())
								{
									colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
								} break;
							case "23":
								// A schedule without an interruption shows the "none" text;
								// otherwise the interruption's code and description are looked up.
								if (database.GetString("IdInterrupcion") == String.Empty)
									colValues[col] = ZallaTec.Idioma.Miscelanea.NoneF;
								else
								{
									parentDb.Query(string.Format("SELECT i.Codigo, i.Descripcion FROM INTERRUPCIONES{0} i WHERE i.Codigo = '{1}'", this.m_companyId, EscapeSqlValue(database.GetString("IdInterrupcion"))));
									if (parentDb.Read())
									{
										colValues[col] = parentDb.GetString("Codigo") + "-" + parentDb.GetString("Descripcion");
									}
								} break;
						}
						// Runs after every column, including those that ran no query, so each
						// lookup starts with a closed reader. Any lookup error ends the column
						// loop and, through the while condition, the row loop too.
						parentDb.CloseReader();
						prepared = !parentDb.HasErrors;
					}
					// Id is "0" on every row; only colValues[1] to colValues[8] reach the dataset.
					values = new string[] {
						"0",
						code,
						description,
						strType,
						colValues[1],
						colValues[2],
						colValues[3],
						colValues[4],
						colValues[5],
						colValues[6],
						colValues[7],
						colValues[8],
						orderValue
					};
					m_reportDataSet.Write(colNames, values);
				}
			}
			database.CloseReader();
			// The result reflects the error state of the main connection.
			return !database.HasErrors;
		}

		/// <summary>
		/// Places each slot at the running left edge, starting from the first title's position.
		/// Every slot's title and text are enabled or disabled from ViewCols, and only enabled
		/// slots add their title width. The final edge decides the orientation and is returned. For
		/// example, a start of 0.5 and three visible widths of 6 end at 18.5, which gives portrait.
		/// </summary>
		public override double RedrawReport()
		{
			double left;
			left = ((StiText)m_report.CompiledReport.GetComponentByName("m_titleLbl1")).Left;
			for (int i = 0; i < this.ColumnCount; i++)
			{
				((StiText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1))).Left = left;
				((StiText)m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1))).Left = left;
				((StiText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1))).Enabled = ViewCols[i];
				((StiText)m_report.CompiledReport.GetComponentByName("m_txtCol" + (i + 1))).Enabled = ViewCols[i];
				if (ViewCols[i])
				{
					left += ((StiText)m_report.CompiledReport.GetComponentByName("m_titleLbl" + (i + 1))).Width;

				}
			}
			// Widths from 0 to 19 fit portrait, and the user may still switch orientation. Wider
			// layouts force landscape and lock it.
			if (left <= 19 && left >= 0)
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
			return left;
		}

		/// <summary>
		/// Stretches the header band to the page width and shifts the date and time labels 8.8 left
		/// for portrait or 8.8 right for landscape. The shift is applied to their current
		/// positions, so each call moves them again.
		/// </summary>
		protected override void RelocateControlsWithOrientation()
		{
			m_report.CompiledReport.Pages[0].Components["HeaderBand"].Width = PageWidth;
			switch (m_orientation)
			{
				case StiPageOrientation.Portrait:
					((StiText)m_report.CompiledReport.GetComponentByName("m_lblDate")).Left -= 8.8;
					((StiText)m_report.CompiledReport.GetComponentByName("m_dateTxt")).Left -= 8.8;
					((StiText)m_report.CompiledReport.GetComponentByName("m_lblTime")).Left -= 8.8;
					((StiText)m_report.CompiledReport.GetComponentByName("m_timeTxt")).Left -= 8.8;
					break;
				case StiPageOrientation.Landscape:
					((StiText)m_report.CompiledReport.GetComponentByName("m_lblDate")).Left += 8.8;
					((StiText)m_report.CompiledReport.GetComponentByName("m_dateTxt")).Left += 8.8;
					((StiText)m_report.CompiledReport.GetComponentByName("m_lblTime")).Left += 8.8;
					((StiText)m_report.CompiledReport.GetComponentByName("m_timeTxt")).Left += 8.8;
					break;
			}
		}

		/// <summary>
		/// Loads the company description shown in valCompany, sets the captions, then titles the
		/// custom column slots and records their visibility in ViewCols for RedrawReport.
		/// </summary>
		protected override void SetLocalizedText()
		{
			List<ReportColumn> cols;
			cols = m_columns.GetColumns();
			this.GetCompanyDescriptionFromDatabase();
			base.SetLocalizedText();
			this.m_report["lblFrom"] = Idioma.Reporte.From;
			this.m_report["lblTo"] = Idioma.Reporte.To;
			this.m_report["CodeTitle"] = Idioma.Reporte.Code;
			this.m_report["LblDescription"] = Idioma.Reporte.Description;
			this.m_report["lblCompany"] = Idioma.Reporte.Company;
			this.m_report["valCompany"] = this.m_companyId + " - " + this.m_companyDescription;
			this.m_report["LblType"] = Idioma.Reporte.Type;
			// The From caption shows the looked-up name unless that lookup returns "All". The To
			// caption is compared against "None" instead.
			if (GetEmployeeNameFromDatabase(this.m_settings.GetSetting("DesdeHorario").Value) != "All")
			{
				this.m_report["From"] = GetEmployeeNameFromDatabase(this.m_settings.GetSetting("DesdeHorario").Value);
			}
			else
			{
				this.m_report["From"] = Idioma.Reporte.All;
			}
			if (GetEmployeeNameFromDatabase(this.m_settings.GetSetting("HastaHorario").Value) != "None")
			{
				this.m_report["To"] = GetEmployeeNameFromDatabase(this.m_settings.GetSetting("HastaHorario").Value);
			}
			else
			{
				this.m_report["To"] = Idioma.Reporte.None;
			}
			// Custom columns fill title slots from m_titleLbl4 onward. ViewCols is zero-based, so
			// slot i+4 is ViewCols[i+3]. For example, two columns title slots 4 and 5 and set
			// ViewCols[3] and ViewCols[4].
			for (int i = 0; i < cols.Count; i++)
			{
				((StiSimpleText)this.m_report.CompiledReport.GetComponentByName("m_titleLbl" + (4 + i))).TextValue = cols[i].Name;
				ViewCols[i + 4 - 1] = true;
			}
			// Hides the unused custom slots up to index 9. With two columns this sets ViewCols[5]
			// through ViewCols[9] to false.
			for (int j = ((4 + cols.Count) - 1); j < 10; j++)
			{
				ViewCols[j] = false;
			}
		}
	}
}
