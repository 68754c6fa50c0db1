using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Linq;
using BD;
using CommonData.Devices;
using Communication;
using Communication.DeviceClasses;
using DrasaNix;
using NorreTra.Communication;
using TelneBex.Communication;
using XPTable.Models;

namespace ZallaTec
{
    /// <summary>
    /// The terminal's combo box choices, its time slots, groups, bells and no-access days (kept in
    /// the company's terminal tables and read back when a terminal is loaded), and the pending
    /// employee and event loads that a save leaves for it.
    /// </summary>
    public partial class frmTerminals : TelneBex.Forms.StandardFormWithTabTemplate
    {
        /// <summary>
        /// The access groups a terminal has: the handlers unlock groups 1 to 5 on it.
        /// </summary>
        private const int GroupCount = 5;
        private const int BellsPerRow = 6;

        /// <summary>
        /// A new terminal starts as an attendance terminal on Ethernet whose events are punched with
        /// the function keys, in this computer's time zone (the choices the basic view hides), with
        /// no bells, no-access days, time slots or events, and its groups empty.
        /// </summary>
        protected override void NewRecord(bool cleanAll)
        {
            base.NewRecord(cleanAll);
            DeviceType = DeviceType.AttendanceOnly;
            m_gbCommunication.Value = (int)ConnectionType.ConnectionETHERNET;
            m_gbEvent.Value = (int)EventPunchType.PunchByKeys;
            m_cmbUtc.SelectItem(((int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours).ToString());
            NewBells();
            NewHolidays();
            InitBellMap();
            LoadTimeZones();
            LoadGroups();
            terminalEventsControl1.ClearScreen(code);
            terminalAllowedEventsControl1.ClearScreen(code);
        }

        /// <summary>
        /// Reads the terminal's row, then what its other tables hold for it.
        /// </summary>
        protected override void LoadData(string code, bool clearScreen)
        {
            base.LoadData(code, clearScreen);
            if (!newRecord)
            {
                bool ok = LoadBells() && LoadHolidays();
                LoadTimeZones();
                LoadGroups();
                ok = ok && terminalEventsControl1.LoadEvents(this.code) && terminalAllowedEventsControl1.LoadEvents(this.code);
                if (!ok)
                {
                    System.Windows.Forms.MessageBox.Show(IDB.Err.Description, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The push and daylight saving settings come from the same row: their tab is out of the
        /// form while the basic view is shown, so they are not among the form's fields.
        /// </summary>
        protected override bool ReadData(IDB dr)
        {
            bool ok = base.ReadData(dr);
            foreach (IEditingControl control in PushSettings(m_tpPushSDK))
            {
                control.SetValue(dr, control.DbField);
            }
            return ok;
        }

        private static IEnumerable<IEditingControl> PushSettings(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control control in parent.Controls)
            {
                if (control is IEditingControl editing && !string.IsNullOrEmpty(editing.DbField))
                {
                    yield return editing;
                }
                foreach (IEditingControl child in PushSettings(control))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// The family models, keyed by their number, with the text the family label shows.
        /// </summary>
        private void LoadTerminalModels()
        {
            m_cmbModel.Clear();
            foreach (DeviceModel model in Enum.GetValues(typeof(DeviceModel)).Cast<DeviceModel>().Distinct())
            {
                string text = DeviceFamilyModelDescriptions.GetDeviceModelText(model);
                if (text.Length > 0)
                {
                    m_cmbModel.AddItem(text, ((int)model).ToString());
                }
            }
        }

        /// <summary>
        /// COM1 to COM16, keyed by the port number (the selected index plus one).
        /// </summary>
        private void LoadCommunicationPorts()
        {
            m_cmbPort.Clear();
            for (int port = 1; port <= 16; port++)
            {
                m_cmbPort.AddItem("COM" + port, port.ToString());
            }
        }

        private void LoadMonths()
        {
            foreach (LiteComboBox combo in new[] { m_cmbAFDMonth, m_cmbABDMonth })
            {
                combo.Clear();
                for (int month = 1; month <= 12; month++)
                {
                    combo.AddItem(Utils.CalendarFunctions.GetMonthName(month), month.ToString());
                }
            }
        }

        /// <summary>
        /// The week of the month the daylight saving change falls in, 1 to 5 (the last).
        /// </summary>
        private void LoadWeeks()
        {
            foreach (LiteComboBox combo in new[] { m_cmbAFDWeek, m_cmbABDWeek })
            {
                combo.Clear();
                for (int week = 1; week <= 5; week++)
                {
                    combo.AddItem(week.ToString(), week.ToString());
                }
            }
        }

        /// <summary>
        /// The days of the week keyed by their DayOfWeek number (Sunday 0 to Saturday 6).
        /// </summary>
        private void LoadDays()
        {
            foreach (LiteComboBox combo in new[] { m_cmbAFDDay, m_cmbABDDay })
            {
                combo.Clear();
                for (int day = 0; day < 7; day++)
                {
                    combo.AddItem(Utils.CalendarFunctions.GetDayName((DayOfWeek)day), day.ToString());
                }
            }
        }

        /// <summary>
        /// The terminal's time slots in code order; none for a terminal not yet saved.
        /// </summary>
        private void LoadTimeZones()
        {
            m_tmTimeSlots.Rows.Clear();
            if (!newRecord && !ParameterizedCommand.Read($"SELECT Codigo, Descripcion FROM {TerminalSlotsTable}{Template.companyId} WHERE IdTerminal = @p0 ORDER BY Codigo",
                    row => m_tmTimeSlots.Rows.Add(new Row(new[] { row.GetString("Codigo"), row.GetString("Descripcion") })), code))
            {
                System.Windows.Forms.MessageBox.Show(IDB.Err.Description, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One row for each of the terminal's groups: its description and three time slots as
        /// saved, else none.
        /// </summary>
        private void LoadGroups()
        {
            var saved = new Dictionary<string, string[]>();
            if (!newRecord && !ParameterizedCommand.Read($"SELECT Codigo, Descripcion, IdFranja1, IdFranja2, IdFranja3 FROM {TerminalGroupsTable}{Template.companyId} WHERE IdTerminal = @p0",
                    row => saved[row.GetString("Codigo")] = new[] { row.GetString("Descripcion"), row.GetString("IdFranja1"), row.GetString("IdFranja2"), row.GetString("IdFranja3") }, code))
            {
                System.Windows.Forms.MessageBox.Show(IDB.Err.Description, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            m_tmGroups.Rows.Clear();
            for (int group = 1; group <= GroupCount; group++)
            {
                string[] values;
                saved.TryGetValue(group.ToString(), out values);
                values = values ?? new[] { string.Empty, string.Empty, string.Empty, string.Empty };
                var row = new Row(new[] { new Cell(group.ToString()), new Cell(values[0]) });
                for (int slot = 1; slot <= 3; slot++)
                {
                    row.Cells.Add(new Cell(values[slot].Length == 0 ? Idioma.Miscelanea.NoneF : values[slot], (object)values[slot]));
                }
                m_tmGroups.Rows.Add(row);
            }
        }

        /// <summary>
        /// Writes each group row (description and slots) for the terminal.
        /// </summary>
        private bool SaveGroups(IDB transaction)
        {
            string table = TerminalGroupsTable + Template.companyId;
            return RunParameterized((connection, dbTransaction) =>
            {
                foreach (Row row in m_tmGroups.Rows)
                {
                    string group = row.Cells[0].Text;
                    object key = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? (object)group : Utils.Conversor.StringToInt(group);
                    ParameterizedCommand.Create(connection, dbTransaction, $"DELETE FROM {table} WHERE IdTerminal = @p0 AND Codigo = @p1", code, key).ExecuteNonQuery();
                    ParameterizedCommand.Create(connection, dbTransaction, $"INSERT INTO {table} (Codigo, IdTerminal, Descripcion, IdFranja1, IdFranja2, IdFranja3) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        key, code, row.Cells[1].Text, SlotKey(row.Cells[2]), SlotKey(row.Cells[3]), SlotKey(row.Cells[4])).ExecuteNonQuery();
                }
            });
        }

        /// <summary>
        /// A slot cell's key is the slot code; the "none" choice is no slot.
        /// </summary>
        private static string SlotKey(Cell cell)
        {
            string key = cell.SelectedKey ?? string.Empty;
            return key == Idioma.Miscelanea.NoneF ? string.Empty : key;
        }

        /// <summary>
        /// No bell on any day, as for a terminal not yet saved.
        /// </summary>
        private void InitBellMap()
        {
            m_dbBellMap.Clear();
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                m_dbBellMap[day] = Enumerable.Repeat(string.Empty, m_bellsPerDay).ToArray();
            }
        }

        /// <summary>
        /// The terminal's bells ("hhmm", up to twelve a day) into the map and the bell table, where
        /// each day has two rows of six (Monday first, as NewBells lays them out).
        /// </summary>
        private bool LoadBells()
        {
            NewBells();
            InitBellMap();
            bool ok = ParameterizedCommand.Read($"SELECT Dia, Hora FROM TERMINALES_SIRENAS{Template.companyId} WHERE IdTerminal = @p0 ORDER BY Dia, Hora", row =>
            {
                string[] times = m_dbBellMap[(DayOfWeek)(row.GetInt("Dia") % 7)];
                int free = Array.IndexOf(times, string.Empty);
                if (free >= 0)
                {
                    times[free] = row.GetString("Hora");
                }
            }, code);
            foreach (var day in m_dbBellMap)
            {
                for (int i = 0; i < m_bellsPerDay; i++)
                {
                    Cell cell = BellCell(day.Key, i);
                    if (day.Value[i].Length > 0)
                    {
                        TimeSpan time = Utils.Conversor.StringToTime(day.Value[i], false);
                        cell.Data = time;
                        cell.Text = time.ToString(@"hh\:mm");
                    }
                    cell.Enabled = i == 0 || day.Value[i - 1].Length > 0;
                }
            }
            return ok;
        }

        private Cell BellCell(DayOfWeek day, int index)
        {
            int pair = ((int)day + 6) % 7;
            return m_tmBells[2 * pair + index / BellsPerRow, 1 + index % BellsPerRow];
        }

        /// <summary>
        /// The bell table's times per day as "hhmm"; empty where no bell is set.
        /// </summary>
        private Dictionary<DayOfWeek, string[]> ReadBellTable()
        {
            var bells = new Dictionary<DayOfWeek, string[]>();
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                bells[day] = Enumerable.Range(0, m_bellsPerDay)
                    .Select(i => BellCell(day, i)?.Data is TimeSpan time ? Utils.Conversor.TimeToString(time) : string.Empty).ToArray();
            }
            return bells;
        }

        private bool BellsModified()
        {
            return ReadBellTable().Any(day => !day.Value.SequenceEqual(m_dbBellMap[day.Key]));
        }

        /// <summary>
        /// Replaces the terminal's bells (day as its DayOfWeek number, time as "hhmm").
        /// </summary>
        private bool SaveBells(IDB transaction)
        {
            string table = "TERMINALES_SIRENAS" + Template.companyId;
            var bells = ReadBellTable();
            bool ok = RunParameterized((connection, dbTransaction) =>
            {
                ParameterizedCommand.Create(connection, dbTransaction, $"DELETE FROM {table} WHERE IdTerminal = @p0", code).ExecuteNonQuery();
                foreach (var day in bells)
                {
                    foreach (string time in day.Value.Where(t => t.Length > 0).Distinct())
                    {
                        ParameterizedCommand.Create(connection, dbTransaction, $"INSERT INTO {table} (IdTerminal, Dia, Hora) VALUES (@p0, @p1, @p2)", code, (int)day.Key, time).ExecuteNonQuery();
                    }
                }
            });
            if (ok)
            {
                m_dbBellMap = bells;
            }
            return ok;
        }

        /// <summary>
        /// Sends the terminal its bells as saved (it restarts afterwards).
        /// </summary>
        private void UploadBellsToDevice()
        {
            var days = new Dictionary<int, StringCollection>();
            foreach (var day in m_dbBellMap.Where(d => d.Value.Any(t => t.Length > 0)))
            {
                var times = new StringCollection();
                times.AddRange(day.Value.Where(t => t.Length > 0).ToArray());
                days.Add((int)day.Key, times);
            }
            var bells = new Dictionary<string, Dictionary<int, StringCollection>> { { code, days } };
            Program.commManager.Start(new DeviceCommands(Orders.BellLauncherLoad, bells, new List<string> { code }));
        }

        /// <summary>
        /// The terminal's no-access days, one row each with only the last one's add button on.
        /// </summary>
        private bool LoadHolidays()
        {
            var periods = new List<DateTime[]>();
            bool ok = ParameterizedCommand.Read($"SELECT Desde, Hasta FROM TERMINALES_SIN_ACCESO{Template.companyId} WHERE IdTerminal = @p0 ORDER BY Desde",
                row => periods.Add(new[] { Utils.Conversor.StringToDate(row.GetString("Desde"), true), Utils.Conversor.StringToDate(row.GetString("Hasta"), true) }), code);
            NewHolidays();
            if (periods.Count > 0)
            {
                m_tmHolidays.Rows.Clear();
                foreach (DateTime[] period in periods)
                {
                    var row = new Row(new[] { new Cell(period[0].ToString(chHolidayStart.CustomDateTimeFormat), (object)period[0]),
                        new Cell(period[1].ToString(chHolidayEnding.CustomDateTimeFormat), (object)period[1]), new Cell(string.Empty, NorreTra.Properties.Resources.add_button) });
                    row.Cells[2].Enabled = m_tmHolidays.Rows.Count == periods.Count - 1;
                    m_tmHolidays.Rows.Add(row);
                }
            }
            return ok;
        }

        /// <summary>
        /// Replaces the terminal's no-access days with the rows whose two dates are set.
        /// </summary>
        private bool SaveHolidays(IDB transaction)
        {
            string table = "TERMINALES_SIN_ACCESO" + Template.companyId;
            return RunParameterized((connection, dbTransaction) =>
            {
                ParameterizedCommand.Create(connection, dbTransaction, $"DELETE FROM {table} WHERE IdTerminal = @p0", code).ExecuteNonQuery();
                foreach (Row row in m_tmHolidays.Rows)
                {
                    if (row.Cells[0].Data is DateTime from && row.Cells[1].Data is DateTime to)
                    {
                        ParameterizedCommand.Create(connection, dbTransaction, $"INSERT INTO {table} (IdTerminal, Desde, Hasta) VALUES (@p0, @p1, @p2)",
                            code, Utils.Conversor.DateToString(from), Utils.Conversor.DateToString(to)).ExecuteNonQuery();
                    }
                }
            });
        }

        /// <summary>
        /// Leaves every employee pending to be loaded onto this terminal (state Modified, as the
        /// employee form sets it), keeping pending deletions.
        /// </summary>
        private bool UpdateDeviceWithEmployees(IDB transaction)
        {
            return SetPendingState("EMPLEADOS_ESTADO", "EMPLEADOS");
        }

        /// <summary>
        /// Leaves every event pending to be sent to this terminal, as the events form does when an
        /// event is saved.
        /// </summary>
        private bool UpdateDeviceWithEvents(IDB transaction)
        {
            return SetPendingState("INCIDENCIAS_ESTADO", "INCIDENCIAS");
        }

        private bool SetPendingState(string stateTable, string sourceTable)
        {
            stateTable += Template.companyId;
            sourceTable += Template.companyId;
            return RunParameterized((connection, dbTransaction) =>
            {
                ParameterizedCommand.Create(connection, dbTransaction, $"DELETE FROM {stateTable} WHERE IdTerminal = @p0 AND Estado = @p1", code, (int)DbRowState.Modified).ExecuteNonQuery();
                ParameterizedCommand.Create(connection, dbTransaction, $"INSERT INTO {stateTable} (Codigo, IdTerminal, Estado) SELECT s.Codigo, @p0, @p1 FROM {sourceTable} s " +
                    $"WHERE NOT EXISTS (SELECT 1 FROM {stateTable} e WHERE e.Codigo = s.Codigo AND e.IdTerminal = @p0)", code, (int)DbRowState.Modified).ExecuteNonQuery();
            });
        }

        /// <summary>
        /// A new terminal is one the current user communicates with.
        /// </summary>
        private void AddTerminal()
        {
            DevicesToCommunicate.SetTerminalToCommunicate(Template.companyId, UserInfo.User, code, DeviceSelection.Communicate);
        }

        /// <summary>
        /// Runs the statements in a transaction of their own on the program's database; on an
        /// error nothing of them stays, IDB.Err holds it and the result is false.
        /// </summary>
        private static bool RunParameterized(Action<DbConnection, DbTransaction> statements)
        {
            try
            {
                using (DbConnection connection = ParameterizedCommand.Open())
                using (DbTransaction dbTransaction = connection.BeginTransaction())
                {
                    statements(connection, dbTransaction);
                    dbTransaction.Commit();
                }
                return true;
            }
            catch (DbException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }
    }
}
