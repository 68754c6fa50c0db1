using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using BD;
using Communication;
using Communication.DeviceClasses;
using CommonData.Devices;
using DrasaNix;
using NorreTra.Communication;
using TelneBex;
using TelneBex.Communication;

namespace ZallaTec
{
    /// <summary>
    /// The members of the terminals form that its other parts call and that no file held: the
    /// choices of its combo boxes, its time slots and groups, bells and no-access days (kept in the
    /// company's terminal tables), and the orders that send them to the terminal.
    /// </summary>
    public partial class frmTerminals
    {
        private const int BellDays = 7;
        private const int BellsPerRow = 6;

        static frmTerminals()
        {
            // The same tables the time slot form and the copy form use.
            TerminalGroupsTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_GRUPOS" : "TERMINALES_GRUPOS";
            TerminalSlotsTable = CommonData.ConditionalBehaviours.DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_FRANJAS" : "TERMINALES_FRANJAS";
        }

        /// <summary>
        /// Each model once, keyed by its number (the key the form saves and selects).
        /// </summary>
        private void LoadTerminalModels()
        {
            m_cmbModel.Clear();
            foreach (DeviceModel model in Enum.GetValues(typeof(DeviceModel)).Cast<DeviceModel>().Distinct())
            {
                m_cmbModel.AddItem(model.ToString(), ((int)model).ToString());
            }
        }

        /// <summary>
        /// COM1 to COM16: the port number is the selected index plus one.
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
        /// The week of the month the daylight saving change falls in, 1 to 5.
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
        /// The days of the week keyed by their DayOfWeek number (Sunday 0 … Saturday 6).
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
        /// The terminal's time slots, in code order.
        /// </summary>
        private void LoadTimeZones()
        {
            m_tmTimeSlots.Rows.Clear();
            bool ok = ParameterizedCommand.Read(
                $"SELECT Codigo, Descripcion FROM {TerminalSlotsTable}{Template.companyId} WHERE IdTerminal = @p0 ORDER BY Codigo",
                row => m_tmTimeSlots.Rows.Add(new XPTable.Models.Row(new[] { row.GetString("Codigo"), row.GetString("Descripcion") })),
                code);
            if (!ok)
            {
                System.Windows.Forms.MessageBox.Show(IDB.Err.Description, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The terminal's groups with their description and up to three time slots, in code order.
        /// </summary>
        private void LoadGroups()
        {
            m_tmGroups.Rows.Clear();
            bool ok = ParameterizedCommand.Read(
                $"SELECT Codigo, Descripcion, IdFranja1, IdFranja2, IdFranja3 FROM {TerminalGroupsTable}{Template.companyId} WHERE IdTerminal = @p0 ORDER BY Codigo",
                row => m_tmGroups.Rows.Add(new XPTable.Models.Row(new[] { row.GetString("Codigo"), row.GetString("Descripcion"),
                    row.GetString("IdFranja1"), row.GetString("IdFranja2"), row.GetString("IdFranja3") })),
                code);
            if (!ok)
            {
                System.Windows.Forms.MessageBox.Show(IDB.Err.Description, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes each group row's description and time slots back to the terminal's group.
        /// </summary>
        private bool SaveGroups(IDB transaction)
        {
            bool ok = true;
            for (int i = 0; ok && i < m_tmGroups.Rows.Count; i++)
            {
                string[] fields = { "Descripcion", "IdFranja1", "IdFranja2", "IdFranja3" };
                string[] values = { m_tmGroups[i, 1].Text, SlotKey(m_tmGroups[i, 2]), SlotKey(m_tmGroups[i, 3]), SlotKey(m_tmGroups[i, 4]) };
                ok = transaction.TransactionSave(TerminalGroupsTable + Template.companyId, fields, values,
                    string.Format("Codigo='{0}' AND IdTerminal='{1}'", EscapeSqlLiteral(m_tmGroups[i, 0].Text), EscapeSqlLiteral(code)));
            }
            return ok;
        }

        /// <summary>
        /// A slot cell holds the slot code, or "code-description" as the group editor lists it; the
        /// "none" choice is no slot.
        /// </summary>
        private static string SlotKey(XPTable.Models.Cell cell)
        {
            string text = cell?.Text ?? string.Empty;
            if (text == Idioma.Miscelanea.NoneF)
            {
                return string.Empty;
            }
            int dash = text.IndexOf('-');
            return dash < 0 ? text : text.Substring(0, dash);
        }

        /// <summary>
        /// The bells as they stand in the database: none for each day until saved.
        /// </summary>
        private void InitBellMap()
        {
            m_dbBellMap.Clear();
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                m_dbBellMap[day] = new string[m_bellsPerDay];
            }
        }

        /// <summary>
        /// The bell table's times per day as "hhmm", up to twelve a day (two rows of six per day,
        /// Monday first, as NewBells lays them out); empty strings where no bell is set.
        /// </summary>
        private Dictionary<DayOfWeek, string[]> ReadBellTable()
        {
            var bells = new Dictionary<DayOfWeek, string[]>();
            for (int pair = 0; pair < BellDays; pair++)
            {
                var day = (DayOfWeek)((pair + 1) % 7);
                var times = new string[m_bellsPerDay];
                for (int i = 0; i < m_bellsPerDay; i++)
                {
                    int row = 2 * pair + i / BellsPerRow;
                    string text = row < m_tmBells.Rows.Count ? m_tmBells[row, 1 + i % BellsPerRow].Text : null;
                    times[i] = string.IsNullOrEmpty(text) ? string.Empty : text.Replace(":", string.Empty);
                }
                bells[day] = times;
            }
            return bells;
        }

        private bool BellsModified()
        {
            var bells = ReadBellTable();
            return bells.Any(day => !day.Value.SequenceEqual(m_dbBellMap[day.Key].Select(t => t ?? string.Empty)));
        }

        /// <summary>
        /// Replaces the terminal's bells (day as its DayOfWeek number, time as "hhmm").
        /// </summary>
        private bool SaveBells(IDB transaction)
        {
            string table = "TERMINALES_SIRENAS" + Template.companyId;
            var bells = ReadBellTable();
            bool ok = transaction.TransactionDelete(table, string.Format("IdTerminal='{0}'", EscapeSqlLiteral(code)));
            foreach (var day in bells)
            {
                foreach (string time in day.Value.Where(t => t.Length > 0))
                {
                    ok = ok && transaction.TransactionSave(table, new[] { "IdTerminal", "Dia", "Hora" }, new[] { code, ((int)day.Key).ToString(), time }, false);
                }
            }
            if (ok)
            {
                m_dbBellMap = bells;
            }
            return ok;
        }

        /// <summary>
        /// Sends this terminal's bells, as saved, to the terminal (which restarts afterwards).
        /// </summary>
        private void UploadBellsToDevice()
        {
            var days = new Dictionary<int, StringCollection>();
            foreach (var day in m_dbBellMap)
            {
                var times = new StringCollection();
                times.AddRange(day.Value.Where(t => !string.IsNullOrEmpty(t)).ToArray());
                if (times.Count > 0)
                {
                    days.Add((int)day.Key, times);
                }
            }
            var bells = new Dictionary<string, Dictionary<int, StringCollection>> { { code, days } };
            Program.commManager.Start(new DeviceCommands(Orders.UploadBells, bells, new List<string> { code }));
        }

        /// <summary>
        /// Replaces the terminal's no-access days with the rows whose two dates are set.
        /// </summary>
        private bool SaveHolidays(IDB transaction)
        {
            string table = "TERMINALES_SIN_ACCESO" + Template.companyId;
            bool ok = transaction.TransactionDelete(table, string.Format("IdTerminal='{0}'", EscapeSqlLiteral(code)));
            for (int i = 0; ok && i < m_tmHolidays.Rows.Count; i++)
            {
                if (m_tmHolidays[i, 0].Data is DateTime from && m_tmHolidays[i, 1].Data is DateTime to)
                {
                    ok = transaction.TransactionSave(table, new[] { "IdTerminal", "Desde", "Hasta" },
                        new[] { code, Utils.Conversor.DateToString(from), Utils.Conversor.DateToString(to) }, false);
                }
            }
            return ok;
        }

        /// <summary>
        /// Loads the company's employees onto this terminal, as the main menu's employee load does.
        /// </summary>
        private bool UpdateDeviceWithEmployees(IDB transaction)
        {
            Program.commManager.Start(new DeviceCommands(Orders.EmployeesLoad, null, new List<string> { code }));
            return true;
        }

        /// <summary>
        /// Sends the terminal the events it may take, those the terminal is not barred from
        /// (TERM_INC_PERMI), as the main menu's event load does.
        /// </summary>
        private bool UpdateDeviceWithEvents(IDB transaction)
        {
            var events = new List<EventDeviceInfo>();
            IDB dr = ComboManager.GetReader(NorreTra.Databases.ComboItems.DeviceIncidencesGlobal);
            while (dr.Read())
            {
                events.Add(new EventDeviceInfo { Code = dr.GetString("Codigo"), Description = dr.GetString("Descripcion") });
            }
            dr.CloseReader();
            var barred = new HashSet<string>();
            bool ok = ParameterizedCommand.Read($"SELECT IdIncidencia FROM TERM_INC_PERMI{Template.companyId} WHERE IdTerminal = @p0",
                row => barred.Add(row.GetString("IdIncidencia")), code);
            if (ok)
            {
                Program.commManager.Start(new DeviceCommands(Orders.SendEventsAndAccessRules, events.Where(e => !barred.Contains(e.Code)).ToList(), new List<string> { code }));
            }
            return ok;
        }

        /// <summary>
        /// A new terminal is one the current user communicates with.
        /// </summary>
        private void AddTerminal()
        {
            DevicesToCommunicate.SetTerminalToCommunicate(Template.companyId, UserInfo.User, code, DeviceSelection.Communicate);
        }
    }
}
