/*
 * Builds a weekly absences report with one row per employee and week and one cell per weekday.
 * PrepareReportData runs three stages that share the reportData dictionary, which is keyed by
 * employee and date. PreLoadDictionary adds an empty entry for every visible employee and every
 * day in the range. PrepareAbsentData fills the entries that have a closing record, and InsertData
 * folds the entries into week rows written to m_reportDataSet. SaveReport separately stores the
 * report definition and its filters in one transaction.
 */
namespace TelneBex.Reports
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Data.SqlClient;
	using System.Data.Odbc;

	using Microsoft.VisualBasic;

	using Utils;

	using Stimulsoft.Report;
	using Stimulsoft.Report.Components;
	using Stimulsoft.Report.Export;
	using NorreTra.ExtensionMethods;
	using ExtensionMethods;

	public class AbsencesReportGenerator : GeneralReport
	{
		#region Constant fields

			/// <summary>
			/// Key format shared by both GetDictionaryKey overloads and split again on ';' in
			/// InsertData: the employee id first, then the date string.
			/// </summary>
			private const string user_dateKey = "{0};{1}";
			/// <summary>
			/// Monday and Sunday are indexes into the values row that InsertData writes, not
			/// DayOfWeek values: cells 3 through 9 hold Monday through Sunday.
			/// </summary>
			private const int Monday = 3;
			private const int Sunday = 9;

		#endregion

		#region Private fields

			/// <summary>
			/// One entry per employee and day. Entries are created in PreLoadDictionary;
			/// PrepareAbsentData only updates keys that already exist, and InsertData only reads
			/// them.
			/// </summary>
			private Dictionary<string, AbsenteeismData> reportData;
			private Dictionary<string, string> employeeNames;
			
			/// <summary>
			/// dr carries the main result set of each stage, while drAux runs the incident lookups
			/// as dr still has its CIERRE reader open.
			/// </summary>
			private BD.IDB dr;
			private BD.IDB drAux;//Para las incidencias
		#endregion

		#region Public properties

			/// <summary>
			/// Sizes m_viewCols in the constructor; it is a count of column flags, not of the 11
			/// fields InsertData writes.
			/// </summary>
			public int ColumnCount
			{
				get { return 8; }
			}

		#endregion

		#region Constructor

			/// <summary>
			/// Creates the two connections that every stage reuses and allocates one visibility
			/// flag per column.
			/// </summary>
			public AbsencesReportGenerator(string companyId, string reportId, string ownerId)
				: base (companyId, reportId, ownerId)
			{
				drAux = BD.IDB.Create();
				dr = BD.IDB.Create();
				m_reportType = NorreTra.Reports.EnumReports.Absences;//Cambiamos el tipo de informe
				m_viewCols = new bool[ColumnCount];
			}

		#endregion

		#region Overrided methods

			/// <summary>
			/// A new report, one with no id yet, gets an id from the current tick count before
			/// anything is written. General data and filters are saved on the same connection and
			/// committed together. If either step fails, both are rolled back and a generated id is
			/// cleared, so the next save is again treated as new.
			/// </summary>
			public override bool SaveReport()
			{
				bool retVal;
				BD.IDB dbConnection;
				bool isNewReport = string.IsNullOrEmpty(m_reportId);

				if(isNewReport)
				{
					m_reportId = DateTime.Now.Ticks.ToString();
				}

				dbConnection = BD.IDB.Create();
				retVal = SaveGeneralReportData(dbConnection, isNewReport);

				if(retVal)
				{
					retVal = SaveFilters(dbConnection, isNewReport);
				}

				if(retVal)
				{
					dbConnection.CommitTransaction();
				}
				else
				{
					dbConnection.RollbackTransaction();
					if(isNewReport)
					{
						m_reportId = null;
					}
				}

				return retVal;
			}

			/// <summary>
			/// Builds the WHERE body on the EMPLEADOS alias e. A setting that is "All" or empty
			/// adds no filter, and a "Hasta" value of "None" turns the code range into an exact
			/// match on "Desde". With every setting at "All" the result is an empty string, which
			/// PreLoadDictionary checks before deciding whether to append a WHERE clause.
			/// </summary>
			protected override string GetEmployeeSelection()
			{
				System.Collections.Generic.List<string> filters;
				string from;
				string to;
				string idCenter;
				string idUbication;
				filters = new System.Collections.Generic.List<string>();

				from = EscapeSqlValue(m_settings.GetSetting("Desde").Value);
				to = EscapeSqlValue(m_settings.GetSetting("Hasta").Value);
				idCenter = EscapeSqlValue(m_settings.GetSetting("Centro").Value);
				idUbication = EscapeSqlValue(m_settings.GetSetting("Departamento").Value);

				if(!string.IsNullOrEmpty(from) && from != "All")
				{
					if(!string.IsNullOrEmpty(to) && to == "None")
					{
						filters.Add("e.Codigo = '" + from + "'");
					}
					else
					{
						// Example: Desde 0010 and Hasta 0020 give e.Codigo >= '0010' AND e.Codigo
						// <= '0020'.
						filters.Add("e.Codigo >= '" + from + "' AND e.Codigo <= '" + to + "'");
					}
				}

				if(!string.IsNullOrEmpty(idUbication) && idUbication != "All")
				{
					filters.Add("e.IdUbicacion = '" + idUbication + "'");
				}

				if(!string.IsNullOrEmpty(idCenter) && idCenter != "All")
				{
					filters.Add("e.IdCentro = '" + idCenter + "'");
				}

				return string.Join(" AND ", filters.ToArray());
			}
			
			/// <summary>
			/// Applies the same filters as GetEmployeeSelection but on the CIERRE alias c. A date
			/// range is always added first, so the result is never empty and can follow WHERE
			/// unconditionally.
			/// </summary>
			private string GetGeneralSelection()
			{
				System.Collections.Generic.List<string> filters;
				string from;
				string to;
				string idCenter;
				string idUbication;
				filters = new System.Collections.Generic.List<string>();

				from = EscapeSqlValue(m_settings.GetSetting("Desde").Value);
				to = EscapeSqlValue(m_settings.GetSetting("Hasta").Value);
				idCenter = EscapeSqlValue(m_settings.GetSetting("Centro").Value);
				idUbication = EscapeSqlValue(m_settings.GetSetting("Departamento").Value);

				filters.Add(String.Format("c.Fecha >= '{0}' AND c.Fecha <= '{1}'", EscapeSqlValue(m_settings.GetSetting("FechaDesde").Value), EscapeSqlValue(m_settings.GetSetting("FechaHasta").Value)));

				if(!string.IsNullOrEmpty(from) && from != "All")
				{
					if(!string.IsNullOrEmpty(to) && to == "None")
					{
						filters.Add("c.IdEmpleado = '" + from + "'");
					}
					else
					{
						filters.Add("c.IdEmpleado >= '" + from + "' AND c.IdEmpleado <= '" + to + "'");
					}
				}

				if(!string.IsNullOrEmpty(idUbication) && idUbication != "All")
				{
					filters.Add("c.IdUbicacion = '" + idUbication + "'");
				}

				if(!string.IsNullOrEmpty(idCenter) && idCenter != "All")
				{
					filters.Add("c.IdCentro = '" + idCenter + "'");
				}

				return string.Join(" AND ", filters.ToArray());
			}

			/// <summary>
			/// Doubles each single quote so that a'b becomes a''b inside a quoted SQL literal; null
			/// is returned as null.
			/// </summary>
			private static string EscapeSqlValue(string value)
			{
				return value == null ? null : value.Replace("'", "''");
			}
			
			/// <summary>
			/// Looks up the text of one incident code through drAux. An unknown code still yields a
			/// description built from the code and the unknown-event text. The return value
			/// therefore reports only database errors, not a missing row.
			/// </summary>
			private bool GetIncidentDescription(string incidentId, out string incidentDescription)
			{
				drAux.Query("SELECT Descripcion FROM INCIDENCIAS" + m_companyId + " WHERE Codigo = '" + EscapeSqlValue(incidentId) + "'");

				if(drAux.Read())
				{
					incidentDescription = drAux.GetString("Descripcion");
				}
				else
				{
					incidentDescription = string.Format("{0} - {1}", incidentId, NorreTra.Idioma.GeneralTexts.UnknownEvent);
				}

				drAux.CloseReader();
				return !drAux.HasErrors;
			}
			/// Esto es para meter todos los dias a las personas del reporte para mirar luego si hay ausencia sin dia festivo 
			private bool PreLoadDictionary()
			{
				string filterCondition;
				string query;
				DateTime from;
				DateTime to;
				string keyDic;

				// The range is inclusive at both ends: three days and two visible employees give
				// six entries.
				from = Conversor.StringToDate(m_settings.GetSetting("FechaDesde").Value);
				to = Conversor.StringToDate(m_settings.GetSetting("FechaHasta").Value);

				// Both dictionaries are recreated, so a second run starts empty.
				reportData = new Dictionary<string, AbsenteeismData>();
				employeeNames = new Dictionary<string, string>();

				filterCondition = GetEmployeeSelection();
				
				//Primero mete las personas que quiere el reporte dentro del diccionario
				if(filterCondition == String.Empty)
				{
					query = string.Format("SELECT e.Codigo, e.IdUbicacion, e.IdCentro FROM EMPLEADOS{0} e",m_companyId);
				}
				else
				{
					query = string.Format("SELECT e.Codigo, e.IdUbicacion, e.IdCentro FROM EMPLEADOS{0} e WHERE {1}", m_companyId, filterCondition);
				}
				
				dr.Query(query);

				while(dr.Read())
				{
					// Employees that fail the CanSeeEmployee check get no entries.
					// PrepareAbsentData then ignores their closing rows because their keys are
					// missing.
					if (ZallaTec.Privileges.CanSeeEmployee(dr.GetString("Codigo"), dr.GetString("IdUbicacion"), dr.GetString("IdCentro")))
					{
						//Ahora por cada persona del diccionario mete los dias del rango
						for(DateTime i = from; i <= to; i = i.AddDays(1))
						{
							keyDic = GetDictionaryKey(dr.GetString("Codigo"), i); 
							// Dictionary.Add throws on a repeated key, so the employee query must
							// return each code only once.
							reportData.Add(keyDic, new AbsenteeismData());
						}
					}
				}

				dr.CloseReader();
				return !dr.HasErrors;
			}

			/// <summary>
			/// Reads the closing rows in the range and updates the matching preloaded entries; rows
			/// without an entry are ignored. The key is built from the raw Fecha text, so it
			/// matches only when that text equals what Conversor.DateToString produced in
			/// PreLoadDictionary. Incident descriptions are cached in assocDictionary, so each code
			/// costs one query. A database error or a DayType.Error stops the loop and is returned
			/// as false.
			/// </summary>
			private bool PrepareAbsentData()
			{
				string description;//Aqui guardamos la descripcion de la incidencia
				bool continueProcessing;
				string query;
				Dictionary<string, string> assocDictionary;
				string keyDic;
				string filterCondition;

				filterCondition = GetGeneralSelection();
				CalendarManager calendarManager = new CalendarManager(m_companyId);
				assocDictionary = new Dictionary<string,string>();

				query = string.Format("SELECT c.IdEmpleado, c.Fecha, c.TipoDia, c.Incidencia FROM CIERRE{0} c WHERE {1}", m_companyId, filterCondition);
				dr.Query(query);
				continueProcessing = dr.HasErrors == false;

				// Read runs before the flag is tested, so after a failure one more row is fetched
				// but not handled.
				while(dr.Read() && continueProcessing != false)
				{
					keyDic = GetDictionaryKey(dr.GetString("IdEmpleado"), dr.GetString("Fecha"));
					//Solo los que esten en el rango
					if(reportData.ContainsKey(keyDic))
					{
						//Con esto se diferencia de la consulta
						reportData[keyDic].HasCome = dr.GetString("TipoDia").StartsWith("H");
						// Marks that a closing record exists for this day. InsertData shows the
						// unprocessed text for entries that never receive this flag.
						reportData[keyDic].IsProcessed = true;
			
						if(continueProcessing)
						{
							switch(dr.GetString("TipoDia"))
							{
								// Incident day: the description comes from the cache or from one
								// lookup, and the day counts as expected unless the calendar marks
								// it as not working.
								case"I":
								{
									if(!assocDictionary.TryGetValue(dr.GetString("Incidencia"), out description))
									{
										continueProcessing = GetIncidentDescription(dr.GetString("Incidencia"), out description);
										// The text is cached even when the lookup failed, and the
										// loop then stops at its next condition check.
										assocDictionary.Add(dr.GetString("Incidencia"), description);
									}
									reportData[keyDic].Description = description;
									DayType type = calendarManager.IsWorkingDay(dr.GetString("IdEmpleado"), dr.GetString("Fecha"));
									reportData[keyDic].IsExpected = !(type == DayType.NotWorking);
									break;
								}
								// A holiday is never expected, so it can never on its own make
								// InsertData include the row.
								case "D":
									reportData[keyDic].Description = ZallaTec.Idioma.Miscelanea.Holiday;
									reportData[keyDic].IsExpected = false;
									break;
								// Any other day type is shown as present. Whether it was expected
								// comes from the calendar, and a calendar error ends processing.
								default:
								{
									DayType type = calendarManager.IsWorkingDay(dr.GetString("IdEmpleado"), dr.GetString("Fecha"));
									reportData[keyDic].IsExpected = !(type == DayType.NotWorking);
									reportData[keyDic].Description = ZallaTec.Idioma.Miscelanea.Present;
									continueProcessing = !(type == DayType.Error);
									break;
								 }
							}
						}
					}
				}

				dr.CloseReader();
				return continueProcessing;
			}

			/// <summary>
			/// Walks the entries and folds each employee's days into one row per week. Grouping
			/// assumes entries come out employee by employee and day by day, the order in which
			/// PreLoadDictionary added them. A row is written only if it holds at least one
			/// processed day. When the AlmenosConUnaAusencia filter is on, the row also needs at
			/// least one day that was expected but not attended.
			/// </summary>
			private bool InsertData()//Con esto meto los datos en el report data set
			{
				// Field names for the values array: Codigo holds the employee id, 1 the name, 2
				// the week limits, 3 to 9 Monday to Sunday, and 10 the week number.
				string[] fields = new string[] 
				{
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
				};
				string[] values;
				string curId = string.Empty;
				string dateString;
				DateTime date;
				int selectedWeek;

				values = new string[fields.Length];
				// prevWeek starts at 0, so the first group has nothing to flush; weekCount holds
				// the cell index of the current day.
				int prevWeek = 0;
				int weekCount = 0;

				m_reportDataSet.Start();

				int i;
				bool mustIncludeRow = false;

				bool continueProcessing = true;
				bool hasAbsences = false;
				bool filterAbsences = (m_settings.GetSetting("AlmenosConUnaAusencia").Value.ToBool());

				foreach(KeyValuePair<string, AbsenteeismData> keyValue in reportData)
				{
					if(!continueProcessing)
						break;


					string[] keyValues = keyValue.Key.Split(';');

					// The second part of the key is the date string.
					dateString = keyValues[1];
					
					date = Conversor.StringToDate(dateString);
					selectedWeek = CalendarFunctions.GetYearWeek(date);
					//Metemos el dia de la semana
					switch(date.DayOfWeek)
					{
						// Sunday is 0 in DayOfWeek, so it is special-cased to cell 9. Other days
						// map to (int)DayOfWeek + 2, so Monday (1) goes to cell 3 and Saturday (6)
						// to cell 8.
						case System.DayOfWeek.Sunday:
							weekCount = Sunday;
							break;
						default:
							weekCount = (int)date.DayOfWeek + Monday -1;
							break;
					}

					// A change of employee or of week number closes the current row. Example:
					// seven days of one employee followed by the next Monday flush the first week
					// when the week number changes.
					if((curId != keyValues[0]) || (prevWeek != selectedWeek))
					{
						if(prevWeek != 0 )
						{
							//Si tiene ausencia y filtramos meto los datos
							if(hasAbsences == true)
							{
								//Si no hay nada en la semana o no hay un dia de por medio que se ausento entonces ingresamos la fila
								if(mustIncludeRow == true || filterAbsences == false)
								{
									//Ahora insertamos los datos en el data set
									m_reportDataSet.Write(fields, values);
								}
							}
						}
						// Resets the reused values array for the new row. Every day cell starts as
						// " ---", so days outside the range keep that mark.
						hasAbsences = false;
						prevWeek = selectedWeek;
						values[0] = keyValues[0];
					
						// Runs one database query per row group. A missing employee leaves the
						// name empty, and a database error throws.
						GetEmployeeName(keyValues[0], out values[1]);
						values[2] = CalendarFunctions.SetWeekLimits(prevWeek, date.Year);
						// Week number as two-digit text, so week 5 becomes "05".
						values[10] = prevWeek.ToString().PadLeft(2, '0');//Lo mandamos con una cadena al principio

						//Esto quiere decir que no ha entrado ningun dia a la semana => Inicializamos el vector
						mustIncludeRow = false;
						for(i = Monday; i <= Sunday; ++i)
						{
							values[i] = " ---";
						}
					}
					//Chequeamos si hubo una semana sin flag de entrada y la dia se sabia que tenia que entrar
					mustIncludeRow |= (!keyValue.Value.HasCome && keyValue.Value.IsExpected);

					curId = keyValues[0];
					// hasAbsences is set by any processed day, whatever its type, so a week with
					// only unprocessed days is never written.
					if(keyValue.Value.IsProcessed)
					{
						values[weekCount] = keyValue.Value.Description;
						hasAbsences = true;
					}
					else
					{
						values[weekCount] = ZallaTec.Idioma.Miscelanea.Unprocessed;
					}
				}			
				
				
				// The loop flushes only when a new group starts, so the last group is written here
				// under the same conditions.
				if(prevWeek != 0)
				{
					// Example: a range ending on a Wednesday (cell 5) marks cells 6 to 9.
					FillOutOfRangeDays(weekCount, ref values);

					if(hasAbsences == true)
					{
						if(mustIncludeRow == true || filterAbsences == false)
						{
							m_reportDataSet.Write(fields, values);
						}
					}
				}

				return continueProcessing;
			}

			/// <summary>
			/// Walks down from Sunday's cell and stops before curDay, so curDay itself keeps its
			/// value.
			/// </summary>
			private void FillOutOfRangeDays(int curDay, ref string[] values)
			{
				for(int i = Sunday; i > curDay ; --i)
				{
					values[i] = " ---";
				}
			}

			/// <summary>
			/// Queries through a fresh BD.IDB.Create(query) instead of dr or drAux; the name is the
			/// first name and the surname joined by a space.
			/// </summary>
			private void GetEmployeeName(string employeeId, out string employeeName)
			{
				employeeName = string.Empty;
				string query = string.Format("SELECT * FROM EMPLEADOS{0} WHERE Codigo='{1}'", m_companyId, EscapeSqlValue(employeeId));
				BD.IDB dbConnection = BD.IDB.Create(query);
				if(dbConnection.Read())
				{
					employeeName = string.Format("{0} {1}", dbConnection.GetString("Nombre"), dbConnection.GetString("Apellidos"));
				}
				dbConnection.CloseReader();

				if(dbConnection.HasErrors)
				{
					// Errors surface as an exception rather than as a return value, and the
					// exception ends InsertData.
					throw new DB.Exceptions.DatabaseConnectionErrorException(BD.IDB.Err.Description);
				}
			}

			/// <summary>
			/// The stages must run in this order and stop at the first failure, because
			/// PreLoadDictionary creates the entries the other two stages read.
			/// </summary>
			protected override bool PrepareReportData()
			{
				
				bool retVal = PreLoadDictionary();

				if(retVal)
				{
					retVal = PrepareAbsentData();
				}

				if(retVal)
				{
					retVal = InsertData();
				}

				return retVal;
			}

			/// <summary>
			/// Both overloads must give the same text for the same day; this one formats the date
			/// through Conversor.DateToString.
			/// </summary>
			private string GetDictionaryKey(string employeeId, DateTime date)
			{
				return GetDictionaryKey(employeeId, Conversor.DateToString(date));
			}

			private string GetDictionaryKey(string employeeId, string date)
			{
		
				return string.Format(user_dateKey, employeeId, date);
			}

			/// <summary>
			/// Stretches the header band and then the header line to the current page width.
			/// </summary>
			protected override void RelocateControlsWithOrientation()
			{
				m_report.CompiledReport.Pages[0].Components["HeaderBand"].Width = PageWidth;

				switch(m_orientation)
				{
					case StiPageOrientation.Portrait:
						m_report.CompiledReport.GetComponentByName("HeaderLine").Width = PageWidth;
						break;
					case StiPageOrientation.Landscape:
						m_report.CompiledReport.GetComponentByName("HeaderLine").Width = PageWidth;
						break;
				}
			}

			/// <summary>
			/// A Totalizar value of 2 selects the totals captions. Any other value selects the
			/// weekly captions, with one label per weekday.
			/// </summary>
			protected override void SetLocalizedText()
			{
				base.SetLocalizedText();
				m_report["Unprocessed"] = ZallaTec.Idioma.Miscelanea.Unprocessed;
				m_report["Holiday"] = ZallaTec.Idioma.Miscelanea.Holiday;

				if(Conversor.StringToInt(m_settings.GetSetting("Totalizar").Value) == 2)
				{
					m_report["Code"] = TelneBex.Idioma.Reporte.Code;
					m_report["Name"] = TelneBex.Idioma.Reporte.Name;
					// Capitalizes only the first letter of the trimmed total text; an empty text
					// would make Substring(0,1) throw.
					m_report["Absences"] = TelneBex.Idioma.Reporte.TotalTimes.Trim().Substring(0,1).ToUpper() + TelneBex.Idioma.Reporte.TotalTimes.Trim().Substring(1);
				}
				else
				{
					m_report["Week"] = TelneBex.Idioma.Reporte.Week;
					m_report["Day1"] = CalendarFunctions.GetDayName(DayOfWeek.Monday);
					m_report["Day2"] = CalendarFunctions.GetDayName(DayOfWeek.Tuesday);
				
					//Para acortar el dia miercoles
					m_report["Day3"] = Functions.Substring(CalendarFunctions.GetDayName(DayOfWeek.Wednesday), 0, 7) + ".";
				
					m_report["Day4"] = CalendarFunctions.GetDayName(DayOfWeek.Thursday);

					m_report["Day5"] = CalendarFunctions.GetDayName(DayOfWeek.Friday);

					m_report["Day6"] = CalendarFunctions.GetDayName(DayOfWeek.Saturday);

					m_report["Day7"] = CalendarFunctions.GetDayName(DayOfWeek.Sunday);
				}
			}

			public override void InitializeReport()
			{
				m_report.Load(TelneBex.Properties.Resources.absenceReport);
			}
		#endregion
	}
}
