/*
 * Shows a month of calendar days for a filtered set of employees in a grid, with one row per
 * employee, column 0 for the name and columns 1 to 31 for the days. LoadCalendarData adds the rows
 * the user's privileges and the filter properties allow, generates any missing calendar years,
 * then reads CALENDARIO and paints each day into the cell whose Tag holds its DayInfo.
 * ChangeDataCell and SelectAndModifyCell edit the selected cells and keep one pending DayInfo per
 * employee and date. LoadSelectedCellCalendarData reverts cells, and SaveListDayInfoModificated
 * stores the edits and reprocesses punches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BD;
using CommonData.DayTypes;
using CommonData.EnterpriseRepository;
using CommonData.Punches;
using Database.Enterprise.Punches;
using Shared.Common;
using Utils;
using XPTable.Events;
using XPTable.Models;
using ZallaTec;
using TelneBex;
using TelneBex.Punches;
using NorreTra;
using NorreTra.EmployeeSpace;
using NorreTra.Punches;
using ExtensionMethods;
using Row = XPTable.Models.Row;

using VariantType = CommonData.EnterpriseRepository.VariantType;
using DayType = Utils.DayType;

namespace DrasaNix
{
	public partial class CalendarEmployees : UserControl, ICalendar
	{
		/// <summary>
		/// Four-digit year text, parsed with Convert.ToInt32 for the grid width and concatenated
		/// into "yyyyMM" date prefixes, so it must hold digits only.
		/// </summary>
		public string Year { get; set; }

		/// <summary>
		/// Month text. LoadCalendarData and SelectAndModifyCell need it zero-padded ("03"), while
		/// ChangeDataCell and LoadSelectedCellCalendarData pad it themselves.
		/// </summary>
		public string Month { get; set; }

		/// <summary>
		/// Appended to the table names CALENDARIO, EMPLEADOS and CIERRE rather than passed as a
		/// value, so it picks the company's tables.
		/// </summary>
		public string CompanyId { get; set; }

		/// <summary>
		/// The literal "All" drops the employee filter; otherwise this is the lower bound of the
		/// range, or the only code when ToEmployee is "None".
		/// </summary>
		public string FromEmployee { get; set; }

		/// <summary>
		/// Upper bound of the inclusive code range; the literal "None" turns FromEmployee into an
		/// exact match.
		/// </summary>
		public string ToEmployee { get; set; }

		/// <summary>
		/// Compared with IdUbicacion; "All" disables this filter.
		/// </summary>
		public string Department { get; set; }

		/// <summary>
		/// Compared with IdCentro; "All" disables this filter.
		/// </summary>
		public string Center { get; set; }

		/// <summary>
		/// Position of the cell whose tooltip is showing; set when the tooltip shows and reset to
		/// Empty when the mouse leaves that cell.
		/// </summary>
		private CellPos curRow = CellPos.Empty;

		/// <summary>
		/// Tooltip for the hovered day; its Tag holds the shown cell's rectangle, which MouseMove
		/// uses to hide it.
		/// </summary>
		private ToolTip m_cellInfo = new ToolTip();

		/// <summary>
		/// Pending edits keyed by employee code, with at most one DayInfo per date. ChangeDataCell
		/// fills it, LoadSelectedCellCalendarData prunes it and SaveListDayInfoModificated writes
		/// it. Only ClearListDayInfoModified empties it.
		/// </summary>
		private Dictionary<string, List<DayInfo>> m_listDayInfoModified = new Dictionary<string, List<DayInfo>>();

		/// <summary>
		/// Employee days whose cell holds no data, in row order and then day order. It is null
		/// until SearchCellsWithoutData runs or a caller sets it, and it shrinks as edits fill
		/// those days.
		/// </summary>
		public List<EmployeeDay> ListEmployeesDaysWithoutData { get; set; }

		/// <summary>
		/// Every day read by the last LoadCalendarData, for all employees together; its day list is
		/// cleared before each query.
		/// </summary>
		private CalendarState m_calendarState;

		/// <summary>
		/// Arguments of the last tagged cell the mouse entered; the timer tick reads them to decide
		/// whether to show the tooltip.
		/// </summary>
		private CellMouseEventArgs m_cellMouseEnter;

		/// <summary>
		/// Raised for clicks on day columns with the clicked cell's DayInfo, or a default DayInfo
		/// when the cell is empty.
		/// </summary>
		public event LastDayChangeEventHandler LastDayChange;

		public CalendarEmployees()
		{
			this.InitializeComponent();
			// Starts with an empty state; LoadCalendarData refills its day list.
			this.m_calendarState = new CalendarState(string.Empty, false);
		}

		/// <summary>
		/// Doubles single quotes so values can be embedded in quoted SQL literals; null passes
		/// through as null.
		/// </summary>
		private static string SqlValue(string value)
		{
			// Example: O'Brien becomes O''Brien, which reads back as O'Brien inside '...'.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Every click, including one on the name column, goes through LastDayChangeEvent, which
		/// chooses between selecting the row and raising LastDayChange.
		/// </summary>
		private void lvEmployeesCalendar_CellClick(object sender, CellMouseEventArgs e)
		{
			// Cells without a DayInfo tag pass a default DayInfo to listeners.
			DayInfo cellTag = default(DayInfo);
			if (e.Cell.Tag != null)
			{
				cellTag = (DayInfo)e.Cell.Tag;
			}
			this.LastDayChangeEvent(e.Column, e.Row, cellTag);
		}

		private void m_lvEmployeesCalendar_HeaderClick(object sender, HeaderMouseEventArgs e)
		{
			if (e.Index != 0)
			{
				// Header 0 is the employee name column, so only day headers select a whole column
				// across all rows.
				this.m_lvEmployeesCalendar.TableModel.Selections.SelectCells(0, e.Index, this.m_lvEmployeesCalendar.TableModel.Rows.Count - 1, e.Index);
			}
		}

		/// <summary>
		/// Only tagged cells (days with data) start the tooltip timer, so empty cells never show a
		/// tooltip.
		/// </summary>
		private void m_lvEmployeesCalendar_CellMouseEnter(object sender, CellMouseEventArgs e)
		{
			if (e.Cell.Tag != null)
			{
				this.m_cellMouseEnter = e;
				this.tmrTTT.Enabled = true;
				this.tmrTTT.Start();
			}
		}

		/// <summary>
		/// Leaving a cell cancels a pending tooltip; a tooltip already shown is hidden by MouseMove
		/// instead.
		/// </summary>
		private void m_lvEmployeesCalendar_CellMouseLeave(object sender, CellMouseEventArgs e)
		{
			this.tmrTTT.Enabled = false;
			this.tmrTTT.Stop();
		}

		/// <summary>
		/// Leaving the whole control also cancels a pending tooltip.
		/// </summary>
		private void CalendarEmployees_MouseLeave(object sender, EventArgs e)
		{
			this.tmrTTT.Enabled = false;
			this.tmrTTT.Stop();
		}

		private void m_lvEmployeesCalendar_MouseMove(object sender, MouseEventArgs e)
		{
			// Tag holds the rectangle of the cell whose tooltip is showing; the tooltip hides once
			// the mouse leaves it, with 1 pixel of horizontal slack.
			if (this.m_cellInfo.Tag != null)
			{
				// Tag holds the CellRect before the tick converts it to screen coordinates, so it
				// is in the same table client coordinates as e.Location.
				Rectangle rectangle = (Rectangle)this.m_cellInfo.Tag;
				rectangle.Inflate(1, 0);
				if (!rectangle.Contains(e.Location))
				{
					this.curRow = CellPos.Empty;
					this.m_cellInfo.Hide(this.m_lvEmployeesCalendar);
				}
			}
		}

		private void tmrTTT_Tick(object sender, EventArgs e)
		{
			// The tooltip appears only if, after the 1000 ms timer interval, the mouse is still
			// over the cell it entered; the timer is stopped either way, so each entry shows at
			// most once.
			Rectangle cellRect = this.m_cellMouseEnter.CellRect;
			Point mousePosition = Control.MousePosition;
			// CellRect is in table coordinates and is converted to screen coordinates to compare
			// with Control.MousePosition.
			Point location = base.PointToScreen(cellRect.Location);
			cellRect.Location = location;
			if (cellRect.Contains(mousePosition))
			{
				DayInfo dayInfo = (DayInfo)this.m_cellMouseEnter.Cell.Tag;
				string text = string.Empty;
				// Date is the "yyyyMMdd" text read from CALENDARIO, turned into a DateTime for the
				// short date and the day initial.
				DateTime dateTime = dayInfo.Date.StringToDate();
				// The text reads as the localized Date label, the short date and the day's initial
				// in angle brackets.
				text = string.Format("{0}: {1} <{2}>", TelneBex.Idioma.Reporte.Date, dateTime.ToShortDateString(), dateTime.GetDayInitial());
				Point tooltipLocation = this.m_cellMouseEnter.CellRect.Location;
				tooltipLocation.Y += this.m_cellMouseEnter.CellRect.Height;
				// The tooltip is placed just below the cell and hides after 2800 ms.
				this.m_cellInfo.Show(text, this.m_lvEmployeesCalendar, tooltipLocation, 2800);
				// curRow and Tag record the shown cell so that MouseMove can hide the tooltip once
				// the mouse leaves it.
				this.curRow = this.m_cellMouseEnter.CellPos;
				this.m_cellInfo.Tag = this.m_cellMouseEnter.CellRect;
			}
			this.tmrTTT.Stop();
			this.tmrTTT.Enabled = false;
		}

		/// <summary>
		/// Day columns notify LastDayChange subscribers; with no subscriber the click changes
		/// nothing.
		/// </summary>
		public void LastDayChangeEvent(int cellColumn, int cellRow, DayInfo cellTag)
		{
			if (cellColumn == 0)
			{
				// Clicking the name column selects that employee's whole row of days; the last
				// column is the month's day count, e.g. 29 for February 2024, so unused columns
				// 30-31 stay unselected.
				this.m_lvEmployeesCalendar.TableModel.Selections.SelectCells(cellRow, 1, cellRow, DateTime.DaysInMonth(Convert.ToInt32(this.Year), Convert.ToInt32(this.Month)));
				return;
			}
			if (this.LastDayChange != null)
			{
				this.LastDayChange(cellTag);
			}
		}

		/// <summary>
		/// Clears only the selection; cell contents and pending edits remain.
		/// </summary>
		public void ClearSelection()
		{
			this.m_lvEmployeesCalendar.TableModel.Selections.Clear();
		}

		/// <summary>
		/// Removes every employee row but keeps m_listDayInfoModified and
		/// ListEmployeesDaysWithoutData, which refer to employees by code.
		/// </summary>
		public void Clear()
		{
			this.m_lvEmployeesCalendar.TableModel.Rows.Clear();
		}

		/// <summary>
		/// Returns the keyword needed to append another condition, depending on whether the SQL
		/// already contains WHERE.
		/// </summary>
		private string AndWhere(string SQL)
		{
			// Any occurrence of the text counts, including one inside a subquery or a quoted
			// value.
			if (SQL.IndexOf("WHERE") == -1)
			{
				return " WHERE";
			}
			return " AND";
		}

		/// <summary>
		/// Rows are appended to whatever the grid already holds, so a reload expects Clear first.
		/// Otherwise RowOfEmployee finds the first row with a matching code and later rows stay
		/// blank.
		/// </summary>
		public bool LoadCalendarData()
		{
			// Returns true without loading when any filter is missing, so callers cannot tell
			// "nothing to load" from "loaded".
			if (string.IsNullOrEmpty(this.CompanyId) || string.IsNullOrEmpty(this.Year) || string.IsNullOrEmpty(this.Month) || string.IsNullOrEmpty(this.FromEmployee) || string.IsNullOrEmpty(this.ToEmployee) || string.IsNullOrEmpty(this.Department) || string.IsNullOrEmpty(this.Center))
			{
				return true;
			}
			// This instance serves only the main query; each helper step creates its own.
			IDB idb = IDB.Create();
			// Rows must exist before calendars are checked and before PaintDay maps employee codes
			// to rows.
			if (!this.LoadEmployeesNames())
			{
				return false;
			}
			// Calendars are generated before the day query, so days created here are read by it.
			if (!this.SearchAndCreateEmployeesWithoutCalendar())
			{
				return false;
			}
			// No visible employees means there is nothing to paint, and that counts as success.
			if (this.m_tmEmployeeCalendar.Rows.Count == 0)
			{
				return true;
			}
			// Private rows (Publico = 0) are keyed by the employee code; public rows (Publico = 1)
			// are keyed by the employee's calendar and count only on dates that have no private
			// row for that employee, so a private day always wins over the shared calendar. The
			// date filter is a prefix match on "yyyyMM", so Month must already be two digits
			// ("03", not "3").
			string text = "SELECT e.Codigo, e.IdUbicacion, e.IdCentro, e.IdCalendario, c.Fecha, c.IdTipoDia, c.IdIncidencia, c.IdVariante, c.IdHorario, c.TipoVariante, c.Observaciones, c.publico FROM CALENDARIO" + this.CompanyId + " c INNER JOIN EMPLEADOS" + this.CompanyId + " e ON (c.IdCalendario = e.Codigo AND c.Publico = 0) OR (c.IdCalendario = e.IdCalendario AND c.Publico = 1 AND (c.Fecha NOT IN (SELECT Fecha FROM CALENDARIO" + this.CompanyId + " WHERE IdCalendario = e.Codigo AND Publico = 0))) WHERE c.Fecha LIKE '" + SqlValue(this.Year) + SqlValue(this.Month) + "%'";
			// These are the same employee, center and department filters as in LoadEmployeesNames.
			// The privilege conditions are not repeated here, but PaintDay skips any code without
			// a row.
			if (this.FromEmployee != "All")
			{
				if (this.ToEmployee == "None")
				{
					text = text + " AND e.Codigo = '" + SqlValue(this.FromEmployee) + "'";
				}
				else
				{
					text = string.Concat(new string[]
					{
						text,
						" AND e.Codigo >= '",
						SqlValue(this.FromEmployee),
						"' AND e.Codigo <= '",
						SqlValue(this.ToEmployee),
						"'"
					});
				}
			}
			if (this.Center != "All")
			{
				// The base query already has a WHERE, so AndWhere always yields " AND" here;
				// IdCentro and IdUbicacion are unqualified and resolve against EMPLEADOS only
				// while CALENDARIO has no column of the same name.
				text = text + this.AndWhere(text) + " IdCentro = '" + SqlValue(this.Center) + "'";
			}
			if (this.Department != "All")
			{
				text = text + this.AndWhere(text) + " IdUbicacion = '" + SqlValue(this.Department) + "'";
			}
			// The ordering groups each employee's days; painting does not rely on it, because
			// PaintDay looks rows up by code.
			text += " ORDER BY e.Codigo, e.IdCalendario";
			idb.Query(text);
			this.m_calendarState.m_days.Clear();
			while (idb.Read())
			{
				// Each result row gives one DayInfo: a missing text column becomes empty, and
				// TipoVariante is cast straight to VariantType.
				DayInfo dayInfo = new DayInfo
				{
					Date = idb.GetString("Fecha", string.Empty),
					DayTypeId = idb.GetString("IdTipoDia", string.Empty),
					EventId = idb.GetString("IdIncidencia", string.Empty),
					VariantId = idb.GetString("IdVariante", string.Empty),
					VariantType = (VariantType)idb.GetInt("TipoVariante"),
					WorkdayId = idb.GetString("IdHorario", string.Empty),
					Comments = idb.GetString("Observaciones", string.Empty)
				};
				// DayState receives the date as a DateTime, while the cell keeps the text form.
				this.m_calendarState.m_days.Add(new DayState(dayInfo.Date.StringToDate(), dayInfo.DayTypeId, dayInfo.VariantId, dayInfo.VariantType, dayInfo.EventId, dayInfo.WorkdayId, dayInfo.Comments));
				this.PaintDay(dayInfo, idb.GetString("Codigo", string.Empty));
			}
			idb.CloseReader();
			// HasErrors, read after the reader is closed, reports a failure in the query or in any
			// read.
			return !idb.HasErrors;
		}

		/// <summary>
		/// Adds one grid row per visible employee, ordered by code, and returns false on a database
		/// error. The privilege conditions and the filter properties are all joined with AND.
		/// </summary>
		private bool LoadEmployeesNames()
		{
			IDB idb = IDB.Create();
			List<string> conditions = new List<string>();
			string whereClause = string.Empty;
			// Users without root or all/in-charge rights see only their own center and/or
			// department; if neither applies, they see only their own employee code.
			if (!UserInfo.Root && !Privileges.ActivePrivileges.CanSeeEmployeesAll && !Privileges.ActivePrivileges.CanSeeEmployeesInCharge)
			{
				if (Privileges.ActivePrivileges.CanSeeEmployeesCenter)
				{
					conditions.Add("IdCentro = '" + SqlValue(Privileges.ActivePrivileges.EmployeeCenter) + "'");
				}
				if (Privileges.ActivePrivileges.CanSeeEmployeesDepartment)
				{
					conditions.Add("IdUbicacion = '" + SqlValue(Privileges.ActivePrivileges.EmployeeDepartment) + "'");
				}
				if (conditions.Count == 0)
				{
					conditions.Add("Codigo = '" + SqlValue(Privileges.ActivePrivileges.EmployeeCode) + "'");
				}
			}
			if (this.FromEmployee != "All")
			{
				if (this.ToEmployee == "None")
				{
					conditions.Add("Codigo = '" + SqlValue(this.FromEmployee) + "'");
				}
				else
				{
					conditions.Add(string.Concat(new string[]
					{
						"Codigo >= '",
						SqlValue(this.FromEmployee),
						"' AND Codigo <= '",
						SqlValue(this.ToEmployee),
						"'"
					}));
				}
			}
			if (this.Center != "All")
			{
				conditions.Add("IdCentro = '" + SqlValue(this.Center) + "'");
			}
			if (this.Department != "All")
			{
				conditions.Add("IdUbicacion = '" + SqlValue(this.Department) + "'");
			}
			if (conditions.Count != 0)
			{
				// Example: center "C1" and department "D2" give WHERE IdCentro = 'C1' AND
				// IdUbicacion = 'D2'. With no conditions the clause is empty and every employee is
				// read.
				whereClause = "WHERE " + string.Join(" AND ", conditions.ToArray());
			}
			string sql = string.Format("SELECT Codigo, Nombre, Apellidos, IdCalendario FROM EMPLEADOS{0} {1} ORDER BY Codigo", this.CompanyId, whereClause);
			idb.Query(sql);
			while (idb.Read())
			{
				// Rows the query returns are still filtered again by Privileges.IsInEmployees
				// before they are added.
				if (Privileges.IsInEmployees(idb.GetString("Codigo")))
				{
					// The row label is "code - name", or only the code when the parsed name comes
					// back empty.
					string text = IEmployeeManager.ParseEmployeeName(idb.GetString("Nombre", string.Empty), idb.GetString("Apellidos", string.Empty));
					if (!string.IsNullOrEmpty(text))
					{
						text = idb.GetString("Codigo", string.Empty) + " - " + text;
					}
					else
					{
						text = idb.GetString("Codigo", string.Empty);
					}
					Row row = new Row();
					Cell cell = new Cell(text);
					// Every per-row loop and RowOfEmployee cast Tag to InfoCalendarEmployee, so
					// each row must carry one.
					row.Tag = new InfoCalendarEmployee
					{
						IdEmployee = idb.GetString("Codigo", string.Empty),
						IdCalendar = idb.GetString("IdCalendario", string.Empty)
					};
					row.Cells.Add(cell);
					// LoadLvCalendarCells appends the day cells and then adds the row to the grid.
					this.LoadLvCalendarCells(row);
				}
			}
			idb.CloseReader();
			return !idb.HasErrors;
		}

		/// <summary>
		/// Day cells start untagged with empty text; a tag appears only when PaintDay fills the
		/// cell. February 2024 gives 29 day cells, so that row has no cells under columns 30 and
		/// 31.
		/// </summary>
		private void LoadLvCalendarCells(Row rowEmployee)
		{
			// An empty Month defaults to the current month without zero padding, e.g. "3", which
			// later "yyyyMM" comparisons will not match.
			if (string.IsNullOrEmpty(this.Month))
			{
				this.Month = DateTime.Now.Month.ToString();
			}
			// One cell per day of the month is added after the name cell; Year and Month must
			// parse as integers or Convert throws.
			for (int i = 1; i <= DateTime.DaysInMonth(Convert.ToInt32(this.Year), Convert.ToInt32(this.Month)); i++)
			{
				CellStyle cellStyle = new CellStyle();
				// Alternating day columns get two grey shades so adjacent days can be told apart.
				if (i % 2 == 0)
				{
					cellStyle.BackColor = Color.LightGray;
				}
				else
				{
					cellStyle.BackColor = Color.Gainsboro;
				}
				Cell cell = new Cell("", cellStyle);
				rowEmployee.Cells.Add(cell);
			}
			this.m_lvEmployeesCalendar.TableModel.Rows.Add(rowEmployee);
		}

		/// <summary>
		/// Called by ChangeDataCell for each changed cell, after the cell has been repainted with
		/// dayInfo.
		/// </summary>
		private void ChangeDataListDayInfoModified(string code, DayInfo dayInfo)
		{
			if (this.m_listDayInfoModified.ContainsKey(code))
			{
				List<DayInfo> pendingDays = this.m_listDayInfoModified[code];
				// At most one pending change is kept per employee and date; a later edit of the
				// same day replaces the earlier one.
				pendingDays.RemoveAll((DayInfo x) => x.Date == dayInfo.Date);
				pendingDays.Add(dayInfo);
			}
			else
			{
				List<DayInfo> pendingDays = new List<DayInfo>();
				pendingDays.Add(dayInfo);
				this.m_listDayInfoModified.Add(code, pendingDays);
			}
			if (this.ListEmployeesDaysWithoutData != null)
			{
				// EmployeeDay.Date holds only the two-digit day of month, so this compares against
				// characters 6-7 of the "yyyyMMdd" date, e.g. "20240315" gives "15".
				this.ListEmployeesDaysWithoutData.RemoveAll((EmployeeDay x) => x.Date == dayInfo.Date.Substring(6, 2) && x.IdEmployee == code);
			}
		}

		/// <summary>
		/// Sets the event incidence on the date's cell in each row whose cell has data, and applyTo
		/// picks which day types take it. ChangeDataCell writes to every selected cell, not only
		/// cell (i, dayColumn), so the selection at that moment decides what changes.
		/// </summary>
		public void SelectAndModifyCell(string date, string incidence, EventDays applyTo)
		{
			// Only dates in the displayed year and month are applied. Month must be two digits to
			// match, e.g. "20240315" gives "2024" and "03".
			if (date.Substring(0, 4) == this.Year && date.Substring(4, 2) == this.Month)
			{
				// Day of month equals column index, because column 0 holds the employee name and
				// columns 1..31 hold days.
				int dayColumn = date.Substring(6, 2).StringToInt();
				for (int i = 0; i < this.m_lvEmployeesCalendar.RowCount; i++)
				{
					if (this.m_lvEmployeesCalendar.TableModel[i, dayColumn].Tag != null)
					{
						// A manager is created for each tagged cell, and IsWorkingDay sorts the
						// day's type id into a DayType.
						CalendarManager calendarManager = new CalendarManager(this.CompanyId);
						DayInfo dayInfo = (DayInfo)this.m_lvEmployeesCalendar.TableModel[i, dayColumn].Tag;
						DayType dayType = calendarManager.IsWorkingDay(dayInfo.DayTypeId);
						// Only EventId is replaced; the other fields come from the row's own day
						// and pass through ChangeDataCell unchanged.
						dayInfo.EventId = incidence;
						switch (applyTo)
						{
						// Every row with data takes the event, whatever its day type.
						case EventDays.All:
							this.m_lvEmployeesCalendar.TableModel.Selections.SelectCell(i, dayColumn);
							this.ChangeDataCell(dayInfo);
							break;
						// The incident form's "only working days" option.
						case EventDays.OnlyWorkingDays:
							if (dayType != DayType.Working)
							{
								break;
							}
							this.m_lvEmployeesCalendar.TableModel.Selections.SelectCell(i, dayColumn);
							this.ChangeDataCell(dayInfo);
							break;
						// The incident form's "ignore holidays" option: every day that IsWorkingDay does
						// not report as a Holiday is selected and changed, as the calendar managers do.
						case EventDays.IgnoreHolidays:
							if (dayType != DayType.Holiday)
							{
								this.m_lvEmployeesCalendar.TableModel.Selections.SelectCell(i, dayColumn);
								this.ChangeDataCell(dayInfo);
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The row of the employee, or -1 when the grid does not show that employee.
		/// </summary>
		private int RowOfEmployee(string employeeId)
		{
			// A linear scan with an exact code comparison, in which the first matching row wins.
			for (int i = 0; i < this.m_tmEmployeeCalendar.Rows.Count; i++)
			{
				if (((InfoCalendarEmployee)this.m_tmEmployeeCalendar.Rows[i].Tag).IdEmployee == employeeId)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Example: Year "2023" and Month "02" give 28, which loops use as the last day column.
		/// </summary>
		private int DaysInMonth()
		{
			return DateTime.DaysInMonth(Convert.ToInt32(this.Year), Convert.ToInt32(this.Month));
		}

		/// <summary>
		/// Shows one day of an employee in its cell (the column is the day of the "yyyyMMdd" date),
		/// coloured by its day type, with its event or else its variant written in it.
		/// </summary>
		private void PaintDay(DayInfo dayInfo, string employeeId)
		{
			int row = this.RowOfEmployee(employeeId);
			if (row == -1)
			{
				return;
			}
			// The column index is the day, e.g. "20240315" writes to column 15 of the employee's
			// row.
			Cell cell = this.m_tmEmployeeCalendar[row, dayInfo.Date.Substring(6, 2).StringToInt()];
			// The day type's colour, looked up with the numeric DayTypeId, is the default; an
			// event or a variant overrides it.
			Color backColor = CalendarColorKeys.ColorValues[dayInfo.DayTypeId.StringToInt()];
			// An event takes precedence over a variant: with both set, only the event text and the
			// incidence colour are shown.
			if (!string.IsNullOrEmpty(dayInfo.EventId))
			{
				// Event and variant text use a 7-point font of the control's font family; a
				// cleared cell keeps whatever font it had.
				cell.Font = new Font(this.Font.Name, 7f);
				cell.Text = dayInfo.EventId;
				backColor = CalendarColorKeys.ColorIncidences;
			}
			else if (!string.IsNullOrEmpty(dayInfo.VariantId))
			{
				cell.Font = new Font(this.Font.Name, 7f);
				cell.Text = "v. " + dayInfo.VariantId;
				backColor = CalendarColorKeys.ColorVariants;
			}
			else
			{
				cell.Text = string.Empty;
			}
			cell.BackColor = backColor;
			// The tag makes the cell count as having data for tooltips, SelectAndModifyCell and
			// SearchCellsWithoutData.
			cell.Tag = dayInfo;
		}

		/// <summary>
		/// Generates the year of every calendar the shown employees follow that is not generated yet
		/// (the calendar manager's check), so that their days have data to show.
		/// </summary>
		private bool SearchAndCreateEmployeesWithoutCalendar()
		{
			CalendarManager calendarManager = new CalendarManager(this.CompanyId);
			List<string> calendars = new List<string>();
			foreach (Row row in this.m_tmEmployeeCalendar.Rows)
			{
				string calendarId = ((InfoCalendarEmployee)row.Tag).IdCalendar;
				// Each calendar id is checked once, even when many employees share it; employees
				// with no calendar id are skipped.
				if (!string.IsNullOrEmpty(calendarId) && !calendars.Contains(calendarId))
				{
					calendars.Add(calendarId);
					// Only the displayed year is checked, and the first failing check fails the
					// whole load.
					if (!calendarManager.CheckNeedsGeneration(calendarId, Convert.ToInt32(this.Year)))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Lists, employee by employee, the days of the month whose cell holds no day; EmployeeDay.Date
		/// holds the two-digit day of month.
		/// </summary>
		public bool SearchCellsWithoutData()
		{
			// A new list replaces the old one, so navigation always starts over from the grid as
			// it is now.
			this.ListEmployeesDaysWithoutData = new List<EmployeeDay>();
			foreach (Row row in this.m_tmEmployeeCalendar.Rows)
			{
				for (int j = 1; j <= this.DaysInMonth(); j++)
				{
					if (row.Cells[j].Tag == null)
					{
						// Day 5 is stored as "05", matching the two-digit substring that
						// ChangeDataListDayInfoModified compares.
						this.ListEmployeesDaysWithoutData.Add(new EmployeeDay
						{
							IdEmployee = ((InfoCalendarEmployee)row.Tag).IdEmployee,
							Date = j.ToString().PadLeft(2, '0')
						});
					}
				}
			}
			// Always true; nothing here reports failure.
			return true;
		}

		/// <summary>
		/// Selects the cell of the day at position index of ListEmployeesDaysWithoutData.
		/// </summary>
		public void SelectCell(int index)
		{
			// index is not checked against the list size, so callers pass a position inside the
			// list.
			if (this.ListEmployeesDaysWithoutData != null && this.ListEmployeesDaysWithoutData.Count > 0)
			{
				int row = this.RowOfEmployee(this.ListEmployeesDaysWithoutData[index].IdEmployee);
				// The two-digit day parses to its column, e.g. "05" gives column 5.
				int column = this.ListEmployeesDaysWithoutData[index].Date.StringToInt();
				if (row != -1)
				{
					// The cell is scrolled into view before it is selected.
					this.m_lvEmployeesCalendar.EnsureVisible(row, column);
					this.m_tmEmployeeCalendar.Selections.SelectCell(row, column);
				}
			}
		}

		/// <summary>
		/// The position in ListEmployeesDaysWithoutData of the selected cell's day, counted as the
		/// number of listed days before it (the list runs row by row, day by day).
		/// </summary>
		private int DaysBeforeSelection(out bool selected)
		{
			// Only the first selected row and that row's first selected cell count as the
			// selection.
			selected = this.m_tmEmployeeCalendar.Selections.SelectedItems.Length > 0;
			if (!selected)
			{
				return 0;
			}
			Row row = this.m_tmEmployeeCalendar.Selections.SelectedItems[0];
			int column = row.SelectedItems[0].Index;
			// Example: with the list (row 0, day 3), (row 1, day 2), (row 1, day 9) and the
			// selection at row 1, column 5, two entries come before it, so this returns 2.
			return this.ListEmployeesDaysWithoutData.FindAll((EmployeeDay x) => this.RowOfEmployee(x.IdEmployee) < row.Index || (this.RowOfEmployee(x.IdEmployee) == row.Index && x.Date.StringToInt() < column)).Count;
		}

		/// <summary>
		/// Selects the next listed day after the selected cell, or the first one after the last.
		/// </summary>
		public void SelectNextCell()
		{
			if (this.ListEmployeesDaysWithoutData != null && this.ListEmployeesDaysWithoutData.Count > 0)
			{
				// In the same example the result 2 points at (row 1, day 9). If row 1, column 2
				// were selected, before is 1, then becomes 2 because that cell is listed itself.
				int before = this.DaysBeforeSelection(out bool selected);
				if (selected)
				{
					Row row = this.m_tmEmployeeCalendar.Selections.SelectedItems[0];
					int column = row.SelectedItems[0].Index;
					// The selected cell is itself listed when it still has no day: step past it.
					if (this.ListEmployeesDaysWithoutData.Exists((EmployeeDay x) => this.RowOfEmployee(x.IdEmployee) == row.Index && x.Date.StringToInt() == column))
					{
						before++;
					}
				}
				// An index past the end wraps to 0; with no selection before is 0, so the first
				// entry is chosen.
				this.SelectCell(before < this.ListEmployeesDaysWithoutData.Count ? before : 0);
			}
		}

		/// <summary>
		/// Selects the listed day before the selected cell, or the last one before the first.
		/// </summary>
		public void SelectPrevCell()
		{
			if (this.ListEmployeesDaysWithoutData != null && this.ListEmployeesDaysWithoutData.Count > 0)
			{
				int before = this.DaysBeforeSelection(out bool selected);
				// With no selection, or with nothing before it, this wraps to the last entry;
				// otherwise before 2 selects index 1.
				this.SelectCell(selected && before > 0 ? before - 1 : this.ListEmployeesDaysWithoutData.Count - 1);
			}
		}

		/// <summary>
		/// Applies the given day fields to every selected day cell, repaints it and keeps it as the
		/// employee's pending edit of that date.
		/// </summary>
		public void ChangeDataCell(DayInfo cellsModifications)
		{
			// Every row and day column is scanned, and only selected cells change, so callers
			// select cells before calling.
			foreach (Row row in this.m_tmEmployeeCalendar.Rows)
			{
				string employeeId = ((InfoCalendarEmployee)row.Tag).IdEmployee;
				for (int j = 1; j <= this.DaysInMonth(); j++)
				{
					if (!row.Cells[j].Selected)
					{
						continue;
					}
					// An empty cell gets a new DayInfo whose date is built from Year, padded Month
					// and day, e.g. "2024", "3" and 7 give "20240307".
					DayInfo dayInfo = row.Cells[j].Tag != null ? (DayInfo)row.Cells[j].Tag : new DayInfo { Date = this.Year + this.Month.PadLeft(2, '0') + j.ToString().PadLeft(2, '0') };
					// All six fields are overwritten, so empty values in cellsModifications clear
					// the day's event, variant or comments.
					dayInfo.DayTypeId = cellsModifications.DayTypeId;
					dayInfo.EventId = cellsModifications.EventId;
					dayInfo.WorkdayId = cellsModifications.WorkdayId;
					dayInfo.VariantId = cellsModifications.VariantId;
					dayInfo.VariantType = cellsModifications.VariantType;
					dayInfo.Comments = cellsModifications.Comments;
					// Repainting sets the tag, so the cell counts as having data from then on.
					this.PaintDay(dayInfo, employeeId);
					this.ChangeDataListDayInfoModified(employeeId, dayInfo);
				}
			}
		}

		/// <summary>
		/// Puts back on every selected day cell the employee's day as the calendars hold it (a blank
		/// cell when there is none) and drops its pending edit.
		/// </summary>
		public bool LoadSelectedCellCalendarData()
		{
			foreach (Row row in this.m_tmEmployeeCalendar.Rows)
			{
				InfoCalendarEmployee employee = (InfoCalendarEmployee)row.Tag;
				for (int j = 1; j <= this.DaysInMonth(); j++)
				{
					if (!row.Cells[j].Selected)
					{
						continue;
					}
					// The date is built the same way as in ChangeDataCell, so it matches the Date
					// of pending entries.
					string date = this.Year + this.Month.PadLeft(2, '0') + j.ToString().PadLeft(2, '0');
					if (this.m_listDayInfoModified.ContainsKey(employee.IdEmployee))
					{
						this.m_listDayInfoModified[employee.IdEmployee].RemoveAll((DayInfo x) => x.Date == date);
					}
					// As in LoadCalendarData, the employee's private day wins over the calendar's.
					DayInfo dayInfo = default(DayInfo);
					bool isPrivate = false;
					// One parameterised read runs for each selected cell: @p0 is the date, @p1 the
					// employee code for the private row and @p2 the employee's calendar for the
					// public row.
					bool read = ParameterizedCommand.Read("SELECT IdTipoDia, IdIncidencia, IdVariante, TipoVariante, IdHorario, Observaciones, Publico FROM CALENDARIO" + this.CompanyId + " WHERE Fecha = @p0 AND ((IdCalendario = @p1 AND Publico = 0) OR (IdCalendario = @p2 AND Publico = 1))", (System.Data.Common.DbDataReader reader) =>
					{
						// The first row is kept, and it is replaced once if a private row follows
						// a public one; any later rows are ignored.
						if (dayInfo.Date == null || (!isPrivate && reader.GetInt("Publico") == 0))
						{
							isPrivate = reader.GetInt("Publico") == 0;
							dayInfo = new DayInfo
							{
								Date = date,
								DayTypeId = reader.GetString("IdTipoDia"),
								EventId = reader.GetString("IdIncidencia"),
								VariantId = reader.GetString("IdVariante"),
								VariantType = (VariantType)reader.GetInt("TipoVariante"),
								WorkdayId = reader.GetString("IdHorario"),
								Comments = reader.GetString("Observaciones")
							};
						}
					}, date, employee.IdEmployee, employee.IdCalendar);
					// A failed read returns at once, and cells handled earlier in the loop stay
					// reverted.
					if (!read)
					{
						return false;
					}
					if (dayInfo.Date != null)
					{
						this.PaintDay(dayInfo, employee.IdEmployee);
					}
					else
					{
						// With no calendar row the cell goes back to its blank state, with the
						// same alternating grey as LoadLvCalendarCells.
						row.Cells[j].Text = string.Empty;
						row.Cells[j].Tag = null;
						row.Cells[j].BackColor = j % 2 == 0 ? Color.LightGray : Color.Gainsboro;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the pending edits as the employees' private days (Publico = 0) in one transaction,
		/// each replacing the row of its date, then reprocesses the punches of those days.
		/// </summary>
		public bool SaveListDayInfoModificated()
		{
			// The table name is concatenated; only the values go through parameters.
			string table = "CALENDARIO" + this.CompanyId;
			try
			{
				// If anything throws before Commit, none of the rows are written, because
				// disposing an uncommitted transaction rolls it back.
				using (System.Data.Common.DbConnection connection = ParameterizedCommand.Open())
				using (System.Data.Common.DbTransaction transaction = connection.BeginTransaction())
				{
					foreach (KeyValuePair<string, List<DayInfo>> employee in this.m_listDayInfoModified)
					{
						foreach (DayInfo dayInfo in employee.Value)
						{
							// DELETE then INSERT keeps one private row per code and date; a
							// private row's IdCalendario is the employee code.
							ParameterizedCommand.Create(connection, transaction, "DELETE FROM " + table + " WHERE IdCalendario = @p0 AND Fecha = @p1 AND Publico = 0", employee.Key, dayInfo.Date).ExecuteNonQuery();
							// VariantType is stored as its integer value, the same value
							// LoadCalendarData casts back.
							ParameterizedCommand.Create(connection, transaction, "INSERT INTO " + table + " (IdCalendario, Fecha, Publico, IdTipoDia, IdVariante, TipoVariante, IdIncidencia, IdHorario, Observaciones) VALUES (@p0, @p1, 0, @p2, @p3, @p4, @p5, @p6, @p7)",
								employee.Key, dayInfo.Date, dayInfo.DayTypeId, dayInfo.VariantId, (int)dayInfo.VariantType, dayInfo.EventId, dayInfo.WorkdayId, dayInfo.Comments).ExecuteNonQuery();
						}
					}
					transaction.Commit();
				}
			}
			catch (System.Data.Common.DbException ex)
			{
				// Only database exceptions are caught, and their message is stored in the shared
				// IDB error description.
				IDB.Err.Description = ex.Message;
				return false;
			}
			// Punches are reprocessed only after the commit. The pending list is kept, so a second
			// save writes the same days again unless ClearListDayInfoModified is called.
			bool result = this.CloseModifiedDays(IDB.Create());
			if (result)
			{
				// The selection is cleared only when reprocessing succeeds.
				this.ClearSelection();
			}
			return result;
		}

		public void ClearListDayInfoModified()
		{
			this.m_listDayInfoModified.Clear();
		}

		private bool CloseModifiedDays(IDB dr)
		{
			bool processed = true;
			// frmMain.GetInstance supplies the database manager that PunchClosure works with.
			PunchClosure punchClosure = new PunchClosure(this.CompanyId, frmMain.GetInstance().DbManager);
			CalendarManager calendarManager = new CalendarManager(this.CompanyId);
			// Managers are started once, before the loop and ahead of every ProcessPunches call.
			punchClosure.StartManagers(true);
			foreach (KeyValuePair<string, List<DayInfo>> keyValuePair in this.m_listDayInfoModified)
			{
				foreach (DayInfo dayInfo in keyValuePair.Value)
				{
					DateTime dateTime = dayInfo.Date.StringToDate();
					bool existsPrivateConf = false;
					// processed is overwritten for every day, so the value returned reflects only the
					// last day processed; a failure on an earlier day is not reported once a later
					// day succeeds.
					processed = this.ExistsPrivateConf(dr, keyValuePair.Key, dateTime, out existsPrivateConf);
					// Days that still have a private calendar row for the employee are skipped and
					// their punches are not reprocessed.
					if (!existsPrivateConf)
					{
						string workday = string.Empty;
						if (processed)
						{
							DayInfo calendarDay = default(DayInfo);
							// GetDayInfo fills calendarDay with the employee's day for that date
							// as the calendar manager resolves it.
							processed = calendarManager.GetDayInfo(dateTime, keyValuePair.Key, out calendarDay);
							// A workday-type variant takes its workday from the employee's base
							// workday plus the variant; any other day falls back to the workday
							// recorded in the CIERRE table.
							if (processed && calendarDay.VariantId != string.Empty && calendarDay.VariantType == VariantType.Workday)
							{
								Employee employee = punchClosure.GetEmployee(keyValuePair.Key);
								punchClosure.SearchVariant(employee.WorkdayId, calendarDay.VariantId, ref workday);
							}
							else if (processed)
							{
								processed = this.GetWorkday(keyValuePair.Key, dayInfo.Date, ref workday);
							}
						}
						if (processed)
						{
							// Existing closure data for that single day is deleted and rebuilt
							// with the workday found above; an empty workday is passed on when
							// none was found.
							punchClosure.ProcessPunches(ClosureOverwrite.Delete, keyValuePair.Key, DateTimeRange.FromDay(dateTime), workday, true, null);
						}
					}
				}
			}
			return processed;
		}

		/// <summary>
		/// Uses the caller's IDB and closes its reader before returning. existPrivateConf is true
		/// when at least one private row exists for that code and date.
		/// </summary>
		public bool ExistsPrivateConf(IDB dr, string userId, DateTime dateTime, out bool existPrivateConf)
		{
			dr.Query(string.Format("SELECT IdCalendario FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 0 AND Fecha = '{2}'", this.CompanyId, SqlValue(userId), dateTime.DateToString()), true);
			existPrivateConf = false;
			if (dr.Read())
			{
				existPrivateConf = true;
			}
			dr.CloseReader();
			return !dr.HasErrors;
		}

		/// <summary>
		/// Reads Incidencia from the employee's CIERRE row for that date, leaving out TipoDia 'I'
		/// and 'D'. workday is left unchanged when no row matches, and only the first row is read
		/// when several do.
		/// </summary>
		public bool GetWorkday(string employeeId, string day, ref string workday)
		{
			IDB idb = IDB.Create();
			idb.Query(string.Format("SELECT Incidencia FROM CIERRE{0} WHERE Fecha = '{1}' AND IdEmpleado = '{2}' AND TipoDia <> 'I' AND TipoDia <> 'D'", this.CompanyId, SqlValue(day), SqlValue(employeeId)));
			if (idb.Read())
			{
				workday = idb.GetString("Incidencia");
			}
			idb.CloseReader();
			return !idb.HasErrors;
		}

		/// <summary>
		/// Disposing components also disposes tmrTTT, which was created inside that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid: a 208-pixel name column and 31 non-editable 25-pixel day columns that
		/// exist even in shorter months. It also sets up the 1000 ms tooltip timer and the event
		/// wiring, and localized texts come from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CalendarEmployees));
			this.tcEmployee = new TextColumn();
			this.tc1 = new TextColumn();
			this.tc2 = new TextColumn();
			this.tc3 = new TextColumn();
			this.tc4 = new TextColumn();
			this.tc5 = new TextColumn();
			this.tc6 = new TextColumn();
			this.tc7 = new TextColumn();
			this.tc8 = new TextColumn();
			this.tc9 = new TextColumn();
			this.tc10 = new TextColumn();
			this.tc11 = new TextColumn();
			this.tc12 = new TextColumn();
			this.tc13 = new TextColumn();
			this.tc14 = new TextColumn();
			this.tc15 = new TextColumn();
			this.tc16 = new TextColumn();
			this.tc17 = new TextColumn();
			this.tc18 = new TextColumn();
			this.tc19 = new TextColumn();
			this.tc20 = new TextColumn();
			this.tc21 = new TextColumn();
			this.tc22 = new TextColumn();
			this.tc23 = new TextColumn();
			this.tc24 = new TextColumn();
			this.tc25 = new TextColumn();
			this.tc26 = new TextColumn();
			this.tc27 = new TextColumn();
			this.tc28 = new TextColumn();
			this.tc29 = new TextColumn();
			this.tc30 = new TextColumn();
			this.tc31 = new TextColumn();
			this.m_lvEmployeesCalendar = new LiteTable();
			this.m_cmEmployeeCalendar = new ColumnModel();
			this.m_tmEmployeeCalendar = new TableModel();
			this.tmrTTT = new Timer(this.components);
			((ISupportInitialize)this.m_lvEmployeesCalendar).BeginInit();
			base.SuspendLayout();
			this.tcEmployee.CanChangeVisibility = false;
			this.tcEmployee.DataType = XPTable.Editors.Input.String;
			this.tcEmployee.Editable = false;
			this.tcEmployee.IsNullable = false;
			this.tcEmployee.LineAlignment = RowAlignment.Bottom;
			this.tcEmployee.MaximumWidth = 1024;
			this.tcEmployee.MaxLength = 255;
			this.tcEmployee.MinimumWidth = 16;
			this.tcEmployee.Selectable = true;
			this.tcEmployee.Separator = XPTable.Editors.Character.Dot;
			this.tcEmployee.Sortable = false;
			resources.ApplyResources(this.tcEmployee, "tcEmployee");
			this.tcEmployee.Width = 208;
			this.tc1.Alignment = ColumnAlignment.Center;
			this.tc1.CanChangeVisibility = false;
			this.tc1.DataType = XPTable.Editors.Input.String;
			this.tc1.Editable = false;
			this.tc1.IsNullable = false;
			this.tc1.LineAlignment = RowAlignment.Bottom;
			this.tc1.MaximumWidth = 1024;
			this.tc1.MaxLength = 255;
			this.tc1.MinimumWidth = 20;
			this.tc1.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc1, "tc1");
			this.tc1.ToolTipText = "";
			this.tc1.Width = 25;
			this.tc2.CanChangeVisibility = false;
			this.tc2.DataType = XPTable.Editors.Input.String;
			this.tc2.Editable = false;
			this.tc2.IsNullable = false;
			this.tc2.LineAlignment = RowAlignment.Bottom;
			this.tc2.MaximumWidth = 1024;
			this.tc2.MaxLength = 255;
			this.tc2.MinimumWidth = 20;
			this.tc2.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc2, "tc2");
			this.tc2.ToolTipText = "";
			this.tc2.Width = 25;
			this.tc3.CanChangeVisibility = false;
			this.tc3.DataType = XPTable.Editors.Input.String;
			this.tc3.Editable = false;
			this.tc3.IsNullable = false;
			this.tc3.LineAlignment = RowAlignment.Bottom;
			this.tc3.MaximumWidth = 1024;
			this.tc3.MaxLength = 255;
			this.tc3.MinimumWidth = 20;
			this.tc3.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc3, "tc3");
			this.tc3.ToolTipText = "";
			this.tc3.Width = 25;
			this.tc4.CanChangeVisibility = false;
			this.tc4.DataType = XPTable.Editors.Input.String;
			this.tc4.Editable = false;
			this.tc4.IsNullable = false;
			this.tc4.LineAlignment = RowAlignment.Bottom;
			this.tc4.MaximumWidth = 1024;
			this.tc4.MaxLength = 255;
			this.tc4.MinimumWidth = 20;
			this.tc4.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc4, "tc4");
			this.tc4.ToolTipText = "";
			this.tc4.Width = 25;
			this.tc5.CanChangeVisibility = false;
			this.tc5.DataType = XPTable.Editors.Input.String;
			this.tc5.Editable = false;
			this.tc5.IsNullable = false;
			this.tc5.LineAlignment = RowAlignment.Bottom;
			this.tc5.MaximumWidth = 1024;
			this.tc5.MaxLength = 255;
			this.tc5.MinimumWidth = 20;
			this.tc5.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc5, "tc5");
			this.tc5.ToolTipText = "";
			this.tc5.Width = 25;
			this.tc6.CanChangeVisibility = false;
			this.tc6.DataType = XPTable.Editors.Input.String;
			this.tc6.Editable = false;
			this.tc6.IsNullable = false;
			this.tc6.LineAlignment = RowAlignment.Bottom;
			this.tc6.MaximumWidth = 1024;
			this.tc6.MaxLength = 255;
			this.tc6.MinimumWidth = 20;
			this.tc6.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc6, "tc6");
			this.tc6.ToolTipText = "";
			this.tc6.Width = 25;
			this.tc7.CanChangeVisibility = false;
			this.tc7.DataType = XPTable.Editors.Input.String;
			this.tc7.Editable = false;
			this.tc7.IsNullable = false;
			this.tc7.LineAlignment = RowAlignment.Bottom;
			this.tc7.MaximumWidth = 1024;
			this.tc7.MaxLength = 255;
			this.tc7.MinimumWidth = 20;
			this.tc7.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc7, "tc7");
			this.tc7.ToolTipText = "";
			this.tc7.Width = 25;
			this.tc8.CanChangeVisibility = false;
			this.tc8.DataType = XPTable.Editors.Input.String;
			this.tc8.Editable = false;
			this.tc8.IsNullable = false;
			this.tc8.LineAlignment = RowAlignment.Bottom;
			this.tc8.MaximumWidth = 1024;
			this.tc8.MaxLength = 255;
			this.tc8.MinimumWidth = 20;
			this.tc8.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc8, "tc8");
			this.tc8.ToolTipText = "";
			this.tc8.Width = 25;
			this.tc9.CanChangeVisibility = false;
			this.tc9.DataType = XPTable.Editors.Input.String;
			this.tc9.Editable = false;
			this.tc9.IsNullable = false;
			this.tc9.LineAlignment = RowAlignment.Bottom;
			this.tc9.MaximumWidth = 1024;
			this.tc9.MaxLength = 255;
			this.tc9.MinimumWidth = 20;
			this.tc9.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc9, "tc9");
			this.tc9.ToolTipText = "";
			this.tc9.Width = 25;
			this.tc10.CanChangeVisibility = false;
			this.tc10.DataType = XPTable.Editors.Input.String;
			this.tc10.Editable = false;
			this.tc10.IsNullable = false;
			this.tc10.LineAlignment = RowAlignment.Bottom;
			this.tc10.MaximumWidth = 1024;
			this.tc10.MaxLength = 255;
			this.tc10.MinimumWidth = 20;
			this.tc10.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc10, "tc10");
			this.tc10.ToolTipText = "";
			this.tc10.Width = 25;
			this.tc11.CanChangeVisibility = false;
			this.tc11.DataType = XPTable.Editors.Input.String;
			this.tc11.Editable = false;
			this.tc11.IsNullable = false;
			this.tc11.LineAlignment = RowAlignment.Bottom;
			this.tc11.MaximumWidth = 1024;
			this.tc11.MaxLength = 255;
			this.tc11.MinimumWidth = 20;
			this.tc11.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc11, "tc11");
			this.tc11.ToolTipText = "";
			this.tc11.Width = 25;
			this.tc12.CanChangeVisibility = false;
			this.tc12.DataType = XPTable.Editors.Input.String;
			this.tc12.Editable = false;
			this.tc12.IsNullable = false;
			this.tc12.LineAlignment = RowAlignment.Bottom;
			this.tc12.MaximumWidth = 1024;
			this.tc12.MaxLength = 255;
			this.tc12.MinimumWidth = 20;
			this.tc12.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc12, "tc12");
			this.tc12.ToolTipText = "";
			this.tc12.Width = 25;
			this.tc13.CanChangeVisibility = false;
			this.tc13.DataType = XPTable.Editors.Input.String;
			this.tc13.Editable = false;
			this.tc13.IsNullable = false;
			this.tc13.LineAlignment = RowAlignment.Bottom;
			this.tc13.MaximumWidth = 1024;
			this.tc13.MaxLength = 255;
			this.tc13.MinimumWidth = 20;
			this.tc13.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc13, "tc13");
			this.tc13.ToolTipText = "";
			this.tc13.Width = 25;
			this.tc14.CanChangeVisibility = false;
			this.tc14.DataType = XPTable.Editors.Input.String;
			this.tc14.Editable = false;
			this.tc14.IsNullable = false;
			this.tc14.LineAlignment = RowAlignment.Bottom;
			this.tc14.MaximumWidth = 1024;
			this.tc14.MaxLength = 255;
			this.tc14.MinimumWidth = 20;
			this.tc14.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc14, "tc14");
			this.tc14.ToolTipText = "";
			this.tc14.Width = 25;
			this.tc15.CanChangeVisibility = false;
			this.tc15.DataType = XPTable.Editors.Input.String;
			this.tc15.Editable = false;
			this.tc15.IsNullable = false;
			this.tc15.LineAlignment = RowAlignment.Bottom;
			this.tc15.MaximumWidth = 1024;
			this.tc15.MaxLength = 255;
			this.tc15.MinimumWidth = 20;
			this.tc15.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc15, "tc15");
			this.tc15.ToolTipText = "";
			this.tc15.Width = 25;
			this.tc16.CanChangeVisibility = false;
			this.tc16.DataType = XPTable.Editors.Input.String;
			this.tc16.Editable = false;
			this.tc16.IsNullable = false;
			this.tc16.LineAlignment = RowAlignment.Bottom;
			this.tc16.MaximumWidth = 1024;
			this.tc16.MaxLength = 255;
			this.tc16.MinimumWidth = 20;
			this.tc16.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc16, "tc16");
			this.tc16.ToolTipText = "";
			this.tc16.Width = 25;
			this.tc17.CanChangeVisibility = false;
			this.tc17.DataType = XPTable.Editors.Input.String;
			this.tc17.Editable = false;
			this.tc17.IsNullable = false;
			this.tc17.LineAlignment = RowAlignment.Bottom;
			this.tc17.MaximumWidth = 1024;
			this.tc17.MaxLength = 255;
			this.tc17.MinimumWidth = 20;
			this.tc17.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc17, "tc17");
			this.tc17.ToolTipText = "";
			this.tc17.Width = 25;
			this.tc18.CanChangeVisibility = false;
			this.tc18.DataType = XPTable.Editors.Input.String;
			this.tc18.Editable = false;
			this.tc18.IsNullable = false;
			this.tc18.LineAlignment = RowAlignment.Bottom;
			this.tc18.MaximumWidth = 1024;
			this.tc18.MaxLength = 255;
			this.tc18.MinimumWidth = 20;
			this.tc18.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc18, "tc18");
			this.tc18.ToolTipText = "";
			this.tc18.Width = 25;
			this.tc19.CanChangeVisibility = false;
			this.tc19.DataType = XPTable.Editors.Input.String;
			this.tc19.Editable = false;
			this.tc19.IsNullable = false;
			this.tc19.LineAlignment = RowAlignment.Bottom;
			this.tc19.MaximumWidth = 1024;
			this.tc19.MaxLength = 255;
			this.tc19.MinimumWidth = 20;
			this.tc19.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc19, "tc19");
			this.tc19.ToolTipText = "";
			this.tc19.Width = 25;
			this.tc20.CanChangeVisibility = false;
			this.tc20.DataType = XPTable.Editors.Input.String;
			this.tc20.Editable = false;
			this.tc20.IsNullable = false;
			this.tc20.LineAlignment = RowAlignment.Bottom;
			this.tc20.MaximumWidth = 1024;
			this.tc20.MaxLength = 255;
			this.tc20.MinimumWidth = 20;
			this.tc20.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc20, "tc20");
			this.tc20.ToolTipText = "";
			this.tc20.Width = 25;
			this.tc21.CanChangeVisibility = false;
			this.tc21.DataType = XPTable.Editors.Input.String;
			this.tc21.Editable = false;
			this.tc21.IsNullable = false;
			this.tc21.LineAlignment = RowAlignment.Bottom;
			this.tc21.MaximumWidth = 1024;
			this.tc21.MaxLength = 255;
			this.tc21.MinimumWidth = 20;
			this.tc21.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc21, "tc21");
			this.tc21.ToolTipText = "";
			this.tc21.Width = 25;
			this.tc22.CanChangeVisibility = false;
			this.tc22.DataType = XPTable.Editors.Input.String;
			this.tc22.Editable = false;
			this.tc22.IsNullable = false;
			this.tc22.LineAlignment = RowAlignment.Bottom;
			this.tc22.MaximumWidth = 1024;
			this.tc22.MaxLength = 255;
			this.tc22.MinimumWidth = 20;
			this.tc22.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc22, "tc22");
			this.tc22.ToolTipText = "";
			this.tc22.Width = 25;
			this.tc23.CanChangeVisibility = false;
			this.tc23.DataType = XPTable.Editors.Input.String;
			this.tc23.Editable = false;
			this.tc23.IsNullable = false;
			this.tc23.LineAlignment = RowAlignment.Bottom;
			this.tc23.MaximumWidth = 1024;
			this.tc23.MaxLength = 255;
			this.tc23.MinimumWidth = 20;
			this.tc23.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc23, "tc23");
			this.tc23.ToolTipText = "";
			this.tc23.Width = 25;
			this.tc24.CanChangeVisibility = false;
			this.tc24.DataType = XPTable.Editors.Input.String;
			this.tc24.Editable = false;
			this.tc24.IsNullable = false;
			this.tc24.LineAlignment = RowAlignment.Bottom;
			this.tc24.MaximumWidth = 1024;
			this.tc24.MaxLength = 255;
			this.tc24.MinimumWidth = 20;
			this.tc24.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc24, "tc24");
			this.tc24.ToolTipText = "";
			this.tc24.Width = 25;
			this.tc25.CanChangeVisibility = false;
			this.tc25.DataType = XPTable.Editors.Input.String;
			this.tc25.Editable = false;
			this.tc25.IsNullable = false;
			this.tc25.LineAlignment = RowAlignment.Bottom;
			this.tc25.MaximumWidth = 1024;
			this.tc25.MaxLength = 255;
			this.tc25.MinimumWidth = 20;
			this.tc25.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc25, "tc25");
			this.tc25.ToolTipText = "";
			this.tc25.Width = 25;
			this.tc26.CanChangeVisibility = false;
			this.tc26.DataType = XPTable.Editors.Input.String;
			this.tc26.Editable = false;
			this.tc26.IsNullable = false;
			this.tc26.LineAlignment = RowAlignment.Bottom;
			this.tc26.MaximumWidth = 1024;
			this.tc26.MaxLength = 255;
			this.tc26.MinimumWidth = 20;
			this.tc26.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc26, "tc26");
			this.tc26.ToolTipText = "";
			this.tc26.Width = 25;
			this.tc27.CanChangeVisibility = false;
			this.tc27.DataType = XPTable.Editors.Input.String;
			this.tc27.Editable = false;
			this.tc27.IsNullable = false;
			this.tc27.LineAlignment = RowAlignment.Bottom;
			this.tc27.MaximumWidth = 1024;
			this.tc27.MaxLength = 255;
			this.tc27.MinimumWidth = 20;
			this.tc27.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc27, "tc27");
			this.tc27.ToolTipText = "";
			this.tc27.Width = 25;
			this.tc28.CanChangeVisibility = false;
			this.tc28.DataType = XPTable.Editors.Input.String;
			this.tc28.Editable = false;
			this.tc28.IsNullable = false;
			this.tc28.LineAlignment = RowAlignment.Bottom;
			this.tc28.MaximumWidth = 1024;
			this.tc28.MaxLength = 255;
			this.tc28.MinimumWidth = 20;
			this.tc28.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc28, "tc28");
			this.tc28.ToolTipText = "";
			this.tc28.Width = 25;
			this.tc29.CanChangeVisibility = false;
			this.tc29.DataType = XPTable.Editors.Input.String;
			this.tc29.Editable = false;
			this.tc29.IsNullable = false;
			this.tc29.LineAlignment = RowAlignment.Bottom;
			this.tc29.MaximumWidth = 1024;
			this.tc29.MaxLength = 255;
			this.tc29.MinimumWidth = 20;
			this.tc29.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc29, "tc29");
			this.tc29.ToolTipText = "";
			this.tc29.Width = 25;
			this.tc30.CanChangeVisibility = false;
			this.tc30.DataType = XPTable.Editors.Input.String;
			this.tc30.Editable = false;
			this.tc30.IsNullable = false;
			this.tc30.LineAlignment = RowAlignment.Bottom;
			this.tc30.MaximumWidth = 1024;
			this.tc30.MaxLength = 255;
			this.tc30.MinimumWidth = 20;
			this.tc30.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc30, "tc30");
			this.tc30.ToolTipText = "";
			this.tc30.Width = 25;
			this.tc31.CanChangeVisibility = false;
			this.tc31.DataType = XPTable.Editors.Input.String;
			this.tc31.Editable = false;
			this.tc31.IsNullable = false;
			this.tc31.LineAlignment = RowAlignment.Bottom;
			this.tc31.MaximumWidth = 1024;
			this.tc31.MaxLength = 255;
			this.tc31.MinimumWidth = 20;
			this.tc31.Separator = XPTable.Editors.Character.Dot;
			resources.ApplyResources(this.tc31, "tc31");
			this.tc31.ToolTipText = "";
			this.tc31.Width = 25;
			this.m_lvEmployeesCalendar.ColumnModel = this.m_cmEmployeeCalendar;
			this.m_lvEmployeesCalendar.ColumnResizing = false;
			this.m_lvEmployeesCalendar.Cursor = Cursors.Hand;
			resources.ApplyResources(this.m_lvEmployeesCalendar, "m_lvEmployeesCalendar");
			this.m_lvEmployeesCalendar.EnableToolTips = true;
			this.m_lvEmployeesCalendar.GridLines = GridLines.None;
			this.m_lvEmployeesCalendar.HeaderFont = new Font("Verdana", 8.25f);
			this.m_lvEmployeesCalendar.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.m_lvEmployeesCalendar.HScroll = false;
			this.m_lvEmployeesCalendar.MultiSelect = true;
			this.m_lvEmployeesCalendar.Name = "m_lvEmployeesCalendar";
			this.m_lvEmployeesCalendar.SelectionStyle = SelectionStyle.Grid;
			this.m_lvEmployeesCalendar.TableModel = this.m_tmEmployeeCalendar;
			this.m_lvEmployeesCalendar.UnfocusedSelectionBackColor = SystemColors.Highlight;
			this.m_lvEmployeesCalendar.UnfocusedSelectionForeColor = SystemColors.HighlightText;
			this.m_lvEmployeesCalendar.VScroll = true;
			this.m_lvEmployeesCalendar.CellMouseEnter += this.m_lvEmployeesCalendar_CellMouseEnter;
			this.m_lvEmployeesCalendar.CellMouseLeave += this.m_lvEmployeesCalendar_CellMouseLeave;
			this.m_lvEmployeesCalendar.CellClick += this.lvEmployeesCalendar_CellClick;
			this.m_lvEmployeesCalendar.HeaderClick += this.m_lvEmployeesCalendar_HeaderClick;
			this.m_lvEmployeesCalendar.MouseMove += this.m_lvEmployeesCalendar_MouseMove;
			this.m_cmEmployeeCalendar.Columns.AddRange(new XPTable.Models.Column[]
			{
				this.tcEmployee,
				this.tc1,
				this.tc2,
				this.tc3,
				this.tc4,
				this.tc5,
				this.tc6,
				this.tc7,
				this.tc8,
				this.tc9,
				this.tc10,
				this.tc11,
				this.tc12,
				this.tc13,
				this.tc14,
				this.tc15,
				this.tc16,
				this.tc17,
				this.tc18,
				this.tc19,
				this.tc20,
				this.tc21,
				this.tc22,
				this.tc23,
				this.tc24,
				this.tc25,
				this.tc26,
				this.tc27,
				this.tc28,
				this.tc29,
				this.tc30,
				this.tc31
			});
			this.m_cmEmployeeCalendar.HeaderHeight = 28;
			this.m_tmEmployeeCalendar.RowHeight = 25;
			this.tmrTTT.Interval = 1000;
			this.tmrTTT.Tick += this.tmrTTT_Tick;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.m_lvEmployeesCalendar);
			base.Cursor = Cursors.Hand;
			base.MinimumSize = new Size(985, 247);
			base.Name = "CalendarEmployees";
			base.MouseLeave += this.CalendarEmployees_MouseLeave;
			((ISupportInitialize)this.m_lvEmployeesCalendar).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Designer container, disposed in Dispose.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// The grid control; its TableModel is m_tmEmployeeCalendar, so both names reach the same
		/// rows.
		/// </summary>
		private LiteTable m_lvEmployeesCalendar;

		/// <summary>
		/// Rows in display order: row i's Tag is an InfoCalendarEmployee, and its cell j, from 1 to
		/// the month's day count, is day j.
		/// </summary>
		private TableModel m_tmEmployeeCalendar;

		/// <summary>
		/// Column 0, which holds the employee label.
		/// </summary>
		private TextColumn tcEmployee;

		/// <summary>
		/// First of the day columns tc1 to tc31, whose index equals the day of the month.
		/// </summary>
		private TextColumn tc1;

		private TextColumn tc2;

		private TextColumn tc3;

		private TextColumn tc4;

		private TextColumn tc5;

		private TextColumn tc6;

		private TextColumn tc7;

		private TextColumn tc8;

		private TextColumn tc9;

		private TextColumn tc10;

		private TextColumn tc11;

		private TextColumn tc12;

		private TextColumn tc13;

		private TextColumn tc14;

		private TextColumn tc15;

		private TextColumn tc16;

		private TextColumn tc17;

		private TextColumn tc18;

		private TextColumn tc19;

		private TextColumn tc20;

		private TextColumn tc21;

		private TextColumn tc22;

		private TextColumn tc23;

		private TextColumn tc24;

		private TextColumn tc25;

		private TextColumn tc26;

		private TextColumn tc27;

		private TextColumn tc28;

		private TextColumn tc29;

		private TextColumn tc30;

		private TextColumn tc31;

		/// <summary>
		/// Holds tcEmployee and then tc1 to tc31, in that order.
		/// </summary>
		private ColumnModel m_cmEmployeeCalendar;

		/// <summary>
		/// Delay before a tooltip appears; CellMouseEnter starts it, and the leave events and its
		/// own tick stop it.
		/// </summary>
		private Timer tmrTTT;
	}
}
