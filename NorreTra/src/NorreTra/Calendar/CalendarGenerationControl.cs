/*
 * Hosts the calendar generation settings: a day-type sequence, public holidays, dated events, date
 * variants and the rule that picks the first day. LoadData must run first; it creates the shared
 * result object and fixes whether the record is new, which then steers FillCombosAndListviews
 * between blank or default rows and rows rebuilt from saved lists. Cell editors are filled from
 * database readers as editing begins, and the end of each edit decides whether the last row's add
 * button is enabled. Save checks all four tables in order and, only when every check passes,
 * copies the table contents back into the result it returns.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BD;
using DrasaNix;
using ZallaTec;
using CommonData.EnterpriseRepository;
using NorreTra.Databases;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using LiteControls.Forms;

namespace NorreTra.Calendar
{
    public partial class CalendarGenerationControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// Maps each day-type code to its display text "code - description". Saved rows whose code
        /// is missing from this map are dropped while loading.
        /// </summary>
        private Dictionary<string, string> m_dayTypes;
        /// <summary>
        /// Created by LoadData and replaced by an empty result once existing data has been shown,
        /// so Save always fills a result that LoadData or FillCombosAndListviews has set up. Save
        /// fails with a null reference if LoadData has not run.
        /// </summary>
        private CalendarGenerationResult m_result;
        /// <summary>
        /// Left null by the constructor; FillCombosAndListviews sets it through the ComboManager
        /// property before any combo is filled.
        /// </summary>
        private IComboManager m_comboManager;

        /// <summary>
        /// Column indexes of the day-type table. They must match the order of columns added to
        /// m_cmDayTypes in the designer: type, variant, add button.
        /// </summary>
        private const int PeriodDayType = 0;
        private const int PeriodVariant = 1;
        private const int PeriodAddButton = 2;

        /// <summary>
        /// Column indexes of the holiday table, in the order of m_cmPublicHolidays: date, day type,
        /// add button.
        /// </summary>
        private const int HolidayDate = 0;
        private const int HolidayDayType = 1;
        private const int HolidayAddButton = 2;

        /// <summary>
        /// Column indexes of the variant table, in the order of m_cmVariants: from, to, variant,
        /// add button.
        /// </summary>
        private const int VariantFrom = 0;
        private const int VariantTo = 1;
        private const int VariantId = 2;
        private const int VariantAddButton = 3;

        /// <summary>
        /// Column indexes of the event table, in the order of m_cmDateEvents: from, to, event,
        /// apply-to, add button.
        /// </summary>
        private const int EventDateFrom = 0;
        private const int EventDateTo = 1;
        private const int EventDateId = 2;
        private const int EventDateApplyTo = 3;
        private const int EventDateAddButton = 4;

        /// <summary>
        /// True when LoadData received no saved days. It must be set before LoadDayTypesDictionary
        /// runs, because that method builds the default day-type rows only for new records.
        /// </summary>
        private bool m_newRecord;
        /// <summary>
        /// Appended to the events table name in the description query made by LoadEvents.
        /// </summary>
        private string m_companyId;

        #endregion

        #region Constructor
        public CalendarGenerationControl()
        {
            InitializeComponent();

            // The company id is read once here, so a control built before the template's company
            // changes keeps using the earlier id.
            m_companyId = Template.companyId;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Establece como sera el primer dia del periodo
        /// en funcion de las selecciones del usuario.
        /// </summary>
        private DateTime SetFirstDay()
        {
            // With a reference date chosen, the picker's value is used exactly as it stands.
            if (m_rbReferenceDate.Checked)
            {
                return m_cmbReferenceDate.Value;
            }
            else
            {
                // The combo key holds the weekday as its integer value (Sunday is 0), the same
                // form FillCombosAndListviews uses when it restores the selection.
                DayOfWeek seed = (DayOfWeek)Utils.Conversor.StringToInt(m_cmbDayOfWeek.SelectedKey);
                // Starts on 1 January of the current year and moves forward to the first date
                // falling on the chosen weekday. For example, if 1 January is a Wednesday and
                // Monday is chosen, the loop runs five times and returns 6 January. It never runs
                // more than six times.
                DateTime day = new DateTime(DateTime.Today.Year, 1, 1);

                while (day.DayOfWeek != seed)
                {
                    day = day.AddDays(1);
                }

                return day;
            }
        }

        /// <summary>
        /// Guarda las propiedades del Calendario.
        /// </summary>
        /// <returns>El resultado de la operacion.</returns>
        public CalendarGenerationResult Save()
        {
            // The checks run in the order fixed by ValidSettings, and only the first failure is
            // reported. When a check fails, m_result is returned without any of these assignments,
            // and its DialogResult is not set to OK.
            switch (ValidSettings())
            {
                case SettingsState.Ok:

                    // Each list is rebuilt from the current table contents. Rows that SetHolidays,
                    // SetDateEvents and SetDateVariants skip for lack of a date do not appear in
                    // the result.
                    m_result.Days = SetPeriod();
                    m_result.Events = SetDateEvents();
                    m_result.Holidays = SetHolidays();
                    m_result.FirstDay = SetFirstDay();
                    m_result.Variants = SetDateVariants();
                    m_result.DialogResult = DialogResult.OK;
                    // The seed follows the day-of-week radio button. Any other state counts as a
                    // reference date, matching the branch SetFirstDay took.
                    m_result.Seed = m_rbDayOfWeek.Checked ? GenerationSeed.DayOfWeek
                                                          : GenerationSeed.ReferenceDate;
                    break;
                case SettingsState.InvalidEvent:
                    MessageBox.Show(Idioma.GeneralTexts.InvalidEvent, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
                case SettingsState.InvalidHoliday:
                    MessageBox.Show(Idioma.GeneralTexts.InvalidHoliday, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
                case SettingsState.InvalidDayType:
                    MessageBox.Show(Idioma.GeneralTexts.InvalidDayType, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
            }

            return m_result;
        }

        /// <summary>
        /// Applicar la configuracion del control de acuerdo a
        /// la configuracion guardada.
        /// </summary>
        /// <returns>True si la operacion es exitosa. False si ocurre un error.</returns>
        public bool LoadData(List<Utils.DayData> days, List<Utils.DateHoliday> holidays, List<Utils.DateEvent> incidents,
                             List<Utils.DateVariant> variants, DateTime FirstDay, GenerationSeed seed)
        {
            // A fresh result holds the saved lists so that the loaders below can read them.
            // FillCombosAndListviews replaces it again after loading existing data.
            m_result = new CalendarGenerationResult();

            m_result.Days = days;
            m_result.Holidays = holidays;
            m_result.Events = incidents;
            m_result.Variants = variants;
            m_result.FirstDay = FirstDay;
            m_result.Seed = seed;
            // An empty day list is the only thing that marks the record as new. Saved holidays,
            // events or variants are then ignored, and blank rows are shown instead.
            m_newRecord = m_result.Days.Count == 0;
            // Sets the reference-date picker to now as a starting value. For a saved record with a
            // reference-date seed, FillCombosAndListviews later overwrites it with the saved first
            // day.
            m_cmbReferenceDate.Value = DateTime.Now;
            // The returned flag comes from FillCombosAndListviews, so it covers the database reads
            // made while filling the tables.
            return FillCombosAndListviews();
        }
        #endregion

        #region Readers

        /// <summary>
        /// Rebuilds the day-type table from the saved days, in order. Entries whose type code is
        /// not in m_dayTypes are skipped.
        /// </summary>
        private void LoadDayTypes()
        {
            for (int index = 0; index < m_result.Days.Count; index++)
            {
                if (m_dayTypes.TryGetValue(m_result.Days[index].DayTypeId, out string item))
                {
                    // The visible text comes from the dictionary, while the cell key keeps the raw
                    // code. SetPeriod later reads that key back.
                    Row row = new Row(new Cell[] { new Cell(item, m_result.Days[index].DayTypeId),
                                                   new Cell(SetVariant(m_result.Days[index].VariantId), m_result.Days[index].VariantId),
                                                   new Cell(string.Empty, Properties.Resources.add_button) });
                    // Every loaded row starts with its add button off, and only the last row gets
                    // it back below, so new rows can only be added at the end.
                    row.Cells[PeriodAddButton].Enabled = false;
                    m_tmDayTypes.Rows.Add(row);
                }
            }

            // Habilito la ultima fila
            if (m_tmDayTypes.Rows.Count == 0)
                m_tmDayTypes.Rows.Add(CreateBlankRow(GenerationList.Period));
            else
                m_tmDayTypes[m_tmDayTypes.Rows.Count - 1, PeriodAddButton].Enabled = true;
        }

        /// <summary>
        /// Rebuilds the holiday table from the saved holidays. Entries whose day type is unknown
        /// are dropped.
        /// </summary>
        private void LoadHolidays()
        {
            for (int index = 0; index < m_result.Holidays.Count; index++)
            {
                if (m_dayTypes.TryGetValue(m_result.Holidays[index].DayTypeId, out string item))
                {
                    // Holidays are stored as month and day only ("MMdd", as written by
                    // SetHolidays), so a fixed year is put in front to turn the text back into a
                    // full date. The column shows only day and month.
                    Row row = new Row(new Cell[] { new Cell(Utils.Conversor.StringToDate("2008" + m_result.Holidays[index].Date)),
                                                   new Cell(item, m_result.Holidays[index].DayTypeId),
                                                   new Cell(string.Empty, Properties.Resources.add_button) });
                    row.Cells[HolidayAddButton].Enabled = false;
                    m_tmPublicHolidays.Rows.Add(row);
                }
            }

            if (m_tmPublicHolidays.Rows.Count == 0)
            {
                // With no holiday left after filtering, the table gets a single blank row so the
                // user has a place to start typing.
                NewHolidays();
            }
            else
            {
                m_tmPublicHolidays[m_tmPublicHolidays.Rows.Count - 1, HolidayAddButton].Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the event table by looking up each saved event's description in the company's
        /// events table. Returns false if any query failed.
        /// </summary>
        private bool LoadEvents()
        {
            // One connection serves every lookup. The loop stops at the first database error, so
            // the events after it are not loaded.
            IDB db = IDB.Create();
            // Cleared first because FillCombosAndListviews may already have added rows to this
            // table.
            m_tmDateEvents.Rows.Clear();

            for (int index = 0; index < m_result.Events.Count && !db.HasErrors; index++)
            {
                // A null id becomes empty, and single quotes are doubled so the code can sit
                // inside the quoted SQL literal.
                string eventId = (m_result.Events[index].EventId ?? string.Empty).Replace("'", "''");
                db.Query($"SELECT Descripcion FROM INCIDENCIAS{m_companyId} WHERE Codigo = '{eventId}'");

                // Events whose code is not found are not added. If none are found, a blank row
                // is added instead.
                if (db.Read())
                {
                    // The display text joins code and description with a bare hyphen, while the
                    // combo editor uses " - ". Only the cell key, the raw code, is used when
                    // saving.
                    string item = m_result.Events[index].EventId + "-" + db.GetString("Descripcion");
                    // The apply-to key is the enum's integer as text, the same "0", "1" and "2"
                    // keys the apply-to editor offers. SetDateEvents converts the key back to the
                    // enum.
                    Row row = new Row(new Cell[] {new Cell(m_result.Events[index].Start),
                                                  new Cell(m_result.Events[index].Ending),
                                                  new Cell(item, m_result.Events[index].EventId),
                                                  new Cell(SetDaysApplied(m_result.Events[index].ApplyTo), ((int)m_result.Events[index].ApplyTo).ToString()),
                                                  new Cell(string.Empty, Properties.Resources.add_button) });
                    row.Cells[EventDateAddButton].Enabled = false;
                    m_tmDateEvents.Rows.Add(row);
                }

                // The reader is closed after every query, found or not, before the next lookup
                // reuses the connection.
                db.CloseReader();
            }

            if (m_tmDateEvents.Rows.Count == 0)
            {
                NewEvents();
            }
            else
            {
                m_tmDateEvents[m_tmDateEvents.Rows.Count - 1, EventDateAddButton].Enabled = true;
            }

            return !db.HasErrors;
        }

        /// <summary>
        /// Rebuilds the variant table from the saved variants. Unlike the other loaders it keeps
        /// every entry, because there is no lookup that could reject one.
        /// </summary>
        private void LoadVariants()
        {
            m_tmVariants.Rows.Clear();

            for(int index = 0; index < m_result.Variants.Count; index++)
            {
                // Display text is the localized variant word plus the id. For example, id "3"
                // shows as "<Variant> 3" and keeps "3" as its key.
                string Variant = $"{Idioma.GeneralTexts.Variant} {m_result.Variants[index].VariantId}";

                Row row = new Row(new Cell[] {new Cell(m_result.Variants[index].Start),
                                              new Cell(m_result.Variants[index].Ending),
                                              new Cell(Variant, m_result.Variants[index].VariantId),
                                              new Cell(string.Empty, Properties.Resources.add_button) });
                row.Cells[VariantAddButton].Enabled = false;
                m_tmVariants.Rows.Add(row);
            }

            // This tests the saved list rather than the table, which is the same here because
            // every saved variant produced a row.
            if(m_result.Variants.Count == 0)            
                NewVariants();            
            else
            {
                m_tmVariants[m_tmVariants.Rows.Count - 1, VariantAddButton].Enabled = true;
            }
        }

        /// <summary>
        /// Fills the combos and all four tables for the current m_result. It must follow LoadData,
        /// which sets m_result and m_newRecord.
        /// </summary>
        public bool FillCombosAndListviews()
        {
            // Must come first, because LoadWeekDays and LoadDayTypesDictionary read
            // m_comboManager.
            ComboManager = FormattedFormTemplate.ComboManager;
            
            LoadWeekDays();

            // For new records this call also fills the day-type table with default rows. That is
            // why the new-record branch below does not touch that table.
            bool result = LoadDayTypesDictionary();

            if (m_newRecord)
            {
                NewEvents();
                NewHolidays();
                NewVariants();
                // New records default to the first weekday in the combo, with the day-of-week rule
                // selected.
                m_cmbDayOfWeek.SelectedIndex = 0;
                m_rbDayOfWeek.Checked = true;
            }
            else
            {
                LoadVariants();
                LoadDayTypes();
                LoadHolidays();                
                // In this branch the returned flag is replaced by the result of the event lookups.
                result = LoadEvents();

                if (m_result.Seed == GenerationSeed.DayOfWeek)
                {
                    // Restores the combo from the saved first day's weekday. For example, a Monday
                    // gives key "1", which SetFirstDay turns back into Monday.
                    string key = ((int)m_result.FirstDay.DayOfWeek).ToString();

                    m_rbDayOfWeek.Checked = true;
                    m_cmbDayOfWeek.SelectItem(key);
                }
                else
                {
                    m_rbReferenceDate.Checked = true;
                    m_cmbReferenceDate.Value = m_result.FirstDay;
                }

                // The saved lists now live only in the tables. Save fills this fresh result from
                // them.
                m_result = new CalendarGenerationResult();
            }
            return result;
        }

        private void LoadWeekDays()
        {
            m_comboManager.FillDaysCombo(m_cmbDayOfWeek, true);
        }

        /// <summary>
        /// Turns an apply-to value into its localized label. Any value outside the three handled
        /// cases gives an empty string.
        /// </summary>
        private string SetDaysApplied(Utils.EventDays eventDays)
        {
            switch (eventDays)
            {
                case Utils.EventDays.All:
                    return Idioma.GeneralTexts.AllDays;

                case Utils.EventDays.IgnoreHolidays:
                    return Idioma.GeneralTexts.IgnoreHolidays;

                case Utils.EventDays.WorkingDays:
                    return Idioma.GeneralTexts.OnlyWorkingDays;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads every day type once to fill m_dayTypes. For new records it also builds the default
        /// day-type rows as the reader goes. Returns false if the reader reported errors.
        /// </summary>
        private bool LoadDayTypesDictionary()
        {
            m_dayTypes = new Dictionary<string, string>();
            IDB reader = ComboManager.GetReader(ComboItems.DayTypes);
            while (reader.Read())
            {
                // Default rows are added in the order the reader returns the codes, so that order
                // sets the default sequence.
                if (m_newRecord)
                    CreateDefaultPeriod(reader.GetString("Codigo"), reader.GetString("Descripcion"));

                // Dictionary.Add throws if the reader returns the same code twice.
                m_dayTypes.Add(reader.GetString("Codigo"), reader.GetString("Codigo") + " - " + reader.GetString("Descripcion"));
            }

            reader.CloseReader();
            return !reader.HasErrors;
        }

        /// <summary>
        /// Adds default day-type rows for a few fixed codes, and only those. Code "1" gives five
        /// identical rows, while codes "3" and "4" give one row each, all with no variant. Any
        /// other code adds nothing.
        /// </summary>
        private void CreateDefaultPeriod(string code, string description)
        {
            if (code == "1")
            {
                for (int i = 0; i < 5; i++)
                {
                    var row = new Row(new Cell[] {new Cell(code + " - " + description, code),
                                                  new Cell(Idioma.NoneTexts.VariantNone , string.Empty),
                                                  new Cell(string.Empty, Properties.Resources.add_button) });
                    row.Cells[PeriodDayType].SelectedKey = code;
                    row.Cells[PeriodAddButton].Enabled = false;
                    m_tmDayTypes.Rows.Add(row);
                }
            }
            else if (code == "3" || code == "4")
            {
                var row = new Row(new Cell[] {new Cell(code + " - " + description, code),
                                              new Cell(Idioma.NoneTexts.VariantNone , string.Empty),
                                              new Cell(string.Empty, Properties.Resources.add_button) });
                row.Cells[PeriodDayType].SelectedKey = code;
                // Only the code "4" row gets an enabled add button. If that row is not the last
                // one added, the add button is not on the last row.
                row.Cells[PeriodAddButton].Enabled = code == "4";
                m_tmDayTypes.Rows.Add(row);
            }

        }
        #endregion

        #region Row Validators
        /// <summary>
        ///      StartDate1 -- StartDate2 - EndDate1 - EndDate2
        ///      El caso a evitar es todo el de arriba. Siempre que una
        ///      combinacion de las fechas caiga dentro del intervalo establecido se considera overlapping.
        /// </summary>
        /// <param name="newDate">La fecha a comprobar</param>
        /// <param name="row">En que posicion viene este evento</param>
        private bool DateEventIsOverlapping(DateTime newDate, int row)
        {
            // Checks one date against every other event row, with both ends inclusive. For
            // example, 10/03 against 01/03 to 15/03 returns true, and so does 15/03 itself.
            for (int index = 0; index < m_tmDateEvents.Rows.Count; index++)
            {
                if (index != row)
                {
                    // Any other row that lacks either date makes the check report an overlap, so
                    // one incomplete row blocks every date entered elsewhere.
                    if (m_tmDateEvents[index, EventDateFrom].Data == null || m_tmDateEvents[index, EventDateTo].Data == null)
                        return true;

                    DateTime start = (DateTime)m_tmDateEvents[index, EventDateFrom].Data;
                    DateTime ending = (DateTime)m_tmDateEvents[index, EventDateTo].Data;

                    if (newDate >= start && newDate <= ending)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks a from-to range against every other event row except the one at the given index.
        /// A clash is reported when the new start or end is on or after the other row's start, and
        /// the new start or end is also on or before its end.
        /// </summary>
        private bool DateEventIsOverlapping(DateTime newStart, DateTime newEnding, int row)
        {
            for (int index = 0; index < m_tmDateEvents.Rows.Count; index++)
            {
                if (index != row)
                {
                    if (m_tmDateEvents[index, EventDateFrom].Data == null || m_tmDateEvents[index, EventDateTo].Data == null)
                        return true;                   

                    DateTime start = (DateTime)m_tmDateEvents[index, EventDateFrom].Data;
                    DateTime ending = (DateTime)m_tmDateEvents[index, EventDateTo].Data;

                    // Worked case: new 01/05 to 10/05 against 01/03 to 15/03. This first test
                    // passes, but neither 01/05 nor 10/05 is on or before 15/03, so no overlap is
                    // found.
                    if (newStart >= start || newEnding >= start)
                    {
                        if (newStart <= ending || newEnding <= ending)
                            return true;                           
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same inclusive single-date check as DateEventIsOverlapping, applied to the variant rows.
        /// Any other variant row missing a date also counts as an overlap.
        /// </summary>
        private bool VariantIsOverlapping(DateTime newDate, int row)
        {
            for (int index = 0; index < m_tmVariants.Rows.Count; index++)
            {
                if (index != row)
                {
                    if (m_tmVariants[index, VariantFrom].Data == null || m_tmVariants[index, VariantTo].Data == null)
                        return true;

                    DateTime start = (DateTime)m_tmVariants[index, VariantFrom].Data;
                    DateTime ending = (DateTime)m_tmVariants[index, VariantTo].Data;

                    if (newDate >= start && newDate <= ending)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same two-date test as the event version, applied to the variant rows other than the one
        /// being edited.
        /// </summary>
        private bool VariantIsOverlapping(DateTime newStart, DateTime newEnding, int row)
        {
            for (int index = 0; index < m_tmVariants.Rows.Count; index++)
            {
                if (index != row)
                {
                    if (m_tmVariants[index, VariantFrom].Data == null || m_tmVariants[index, VariantTo].Data == null)
                        return true;

                    DateTime start = (DateTime)m_tmVariants[index, VariantFrom].Data;
                    DateTime ending = (DateTime)m_tmVariants[index, VariantTo].Data;

                    if (newStart >= start || newEnding >= start)
                    {
                        if (newStart <= ending || newEnding <= ending)
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Saving

        /// <summary>
        /// Runs the checks in order: day types, holidays, events, variants. Each later check runs
        /// only while the state is still Ok, so the first failure wins.
        /// </summary>
        private SettingsState ValidSettings()
        {
            SettingsState status = IsValidDayType();

            //si todo esta ok entonces validamos las lineas
            if (status == SettingsState.Ok)
                status = ValidHolidays();

            if (status == SettingsState.Ok)
                status = ValidDateEvents();

            if (status == SettingsState.Ok)
                status = ValidDateVariant();

            return status;
        }

        /// <summary>
        /// Row 0 may stay fully blank. Once it is partly filled, its add button must be on, which
        /// happens only when the row is complete. Every later row must have both dates and a
        /// variant.
        /// </summary>
        private SettingsState ValidDateVariant()
        {
            if (m_tmVariants[0, VariantFrom].Data != null || m_tmVariants[0, VariantTo].Data != null ||
                m_tmVariants[0, VariantId].SelectedKey != string.Empty)
            {
                if (m_tmVariants[0, VariantAddButton].Enabled == false)
                    return SettingsState.InvalidEvent;
            }

            for (int row = 1; row < m_tmVariants.Rows.Count; row++)
            {
                if (m_tmVariants[row, VariantFrom].Data == null || m_tmVariants[row, VariantTo].Data == null ||
                    m_tmVariants[row, VariantId].SelectedKey == string.Empty)
                {
                    return SettingsState.InvalidEvent;
                }
            }

            return SettingsState.Ok;
        }

        /// <summary>
        /// Same rules as ValidDateVariant, applied to the event table: row 0 may stay blank but
        /// must be complete if touched, and every later row needs both dates and an event code.
        /// </summary>
        private SettingsState ValidDateEvents()
        {
            if (m_tmDateEvents[0, EventDateFrom].Data != null || m_tmDateEvents[0, EventDateTo].Data != null ||
                m_tmDateEvents[0, EventDateId].SelectedKey != string.Empty)
            {
                if (m_tmDateEvents[0, EventDateAddButton].Enabled == false)
                    return SettingsState.InvalidEvent;
            }

            for (int row = 1; row < m_tmDateEvents.Rows.Count; row++)
            {
                if (m_tmDateEvents[row, EventDateFrom].Data == null || m_tmDateEvents[row, EventDateTo].Data == null ||
                    m_tmDateEvents[row, EventDateId].SelectedKey == string.Empty)
                {
                    return SettingsState.InvalidEvent;
                }
            }

            return SettingsState.Ok;
        }

        /// <summary>
        /// Row 0 is checked only when it is the only row: a date with the add button off fails.
        /// Every later row needs both a date and a day type.
        /// </summary>
        private SettingsState ValidHolidays()
        {
            if (m_tmPublicHolidays.Rows.Count == 1 && m_tmPublicHolidays[0, HolidayDate].Data != null &&
                m_tmPublicHolidays[0, HolidayAddButton].Enabled == false)
                return SettingsState.InvalidHoliday;

            for (int row = 1; row < m_tmPublicHolidays.Rows.Count; row++)
            {
                if (m_tmPublicHolidays[row, HolidayDate].Data == null || m_tmPublicHolidays[row, HolidayDayType].SelectedKey == string.Empty)
                {
                    return SettingsState.InvalidHoliday;
                }
            }

            return SettingsState.Ok;
        }

        /// <summary>
        /// Every day-type row needs a type key, and the table may not be empty. Variants may stay
        /// empty, and SetPeriod saves them as empty keys.
        /// </summary>
        private SettingsState IsValidDayType()
        {
            for (int row = 0; row < m_tmDayTypes.Rows.Count; row++)
            {
                if (m_tmDayTypes[row, PeriodDayType].SelectedKey == string.Empty)
                    return SettingsState.InvalidDayType;
            }

            if (m_tmDayTypes.Rows.Count == 0)
                return SettingsState.InvalidDayType;

            return SettingsState.Ok;
        }

        /// <summary>
        /// Removes the selected holiday rows, always keeping at least one row, and then recomputes
        /// the last row's add button.
        /// </summary>
        private void DeleteHolidays()
        {
            // Removes from the end of the selection backwards, so that, when the selection is in
            // row order, removing a row does not shift the index of any selected row still to be
            // removed.
            for (int index = m_lvPublicHolidays.SelectedItems.Length - 1; index >= 0; index--)
            {
                m_tmPublicHolidays.Rows.RemoveAt(m_lvPublicHolidays.SelectedItems[index].Index);
            }

            if (m_tmPublicHolidays.Rows.Count == 0)
            {
                m_tmPublicHolidays.Rows.Add(CreateBlankRow(GenerationList.Holidays));
            }
            else
            {
                int index = m_tmPublicHolidays.Rows.Count - 1;
                // The new last row can add another only if it has a date. Its day type is not
                // checked here.
                m_tmPublicHolidays[index, HolidayAddButton].Enabled = m_tmPublicHolidays[index, HolidayDate].Data != null;
            }
        }

        /// <summary>
        /// Removes the selected day-type rows in the same backward order. A blank row replaces an
        /// emptied table, and otherwise the last row's button depends only on having a type.
        /// </summary>
        private void DeleteDayTypes()
        {
            for (int index = m_lvDayTypes.SelectedItems.Length - 1; index >= 0; index--)
            {
                m_tmDayTypes.Rows.RemoveAt(m_lvDayTypes.SelectedItems[index].Index);
            }

            if (m_tmDayTypes.Rows.Count == 0)
            {
                m_tmDayTypes.Rows.Add(CreateBlankRow(GenerationList.Period));
            }
            else
            {
                int index = m_tmDayTypes.Rows.Count - 1;
                m_tmDayTypes[index, PeriodAddButton].Enabled = m_tmDayTypes[index, PeriodDayType].SelectedKey != string.Empty;
            }
        }

        /// <summary>
        /// Removes the selected event rows. The new last row's add button turns on only if it has
        /// an event code and both dates.
        /// </summary>
        private void DeleteEvents()
        {
            for (int index = m_lvDateEvents.SelectedItems.Length - 1; index >= 0; index--)
            {
                m_tmDateEvents.Rows.RemoveAt(m_lvDateEvents.SelectedItems[index].Index);
            }

            if (m_tmDateEvents.Rows.Count == 0)
            {
                m_tmDateEvents.Rows.Add(CreateBlankRow(GenerationList.DateEvents));
            }
            else
            {
                int index = m_tmDateEvents.Rows.Count - 1;
                m_tmDateEvents[index, EventDateAddButton].Enabled = m_tmDateEvents[index, EventDateId].SelectedKey != string.Empty
                                                                    && m_tmDateEvents[index, EventDateFrom].Data != null
                                                                    && m_tmDateEvents[index, EventDateTo].Data != null;
            }
        }

        /// <summary>
        /// Removes the selected variant rows. The new last row's add button turns on only if it has
        /// a variant and both dates.
        /// </summary>
        private void DeleteVariants()
        {
            for (int index = m_lvVariants.SelectedItems.Length - 1; index >= 0; index--)
            {
                m_tmVariants.Rows.RemoveAt(m_lvVariants.SelectedItems[index].Index);
            }

            if (m_tmVariants.Rows.Count == 0)
            {
                m_tmVariants.Rows.Add(CreateBlankRow(GenerationList.DateVariants));
            }
            else
            {
                int index = m_tmVariants.Rows.Count - 1;
                m_tmVariants[index, VariantAddButton].Enabled = m_tmVariants[index, VariantId].SelectedKey != string.Empty
                                                                    && m_tmVariants[index, VariantFrom].Data != null
                                                                    && m_tmVariants[index, VariantTo].Data != null;
            }
        }

        /// <summary>
        /// Builds a placeholder row for the given table. Its text cells show "none" texts and its
        /// combo keys are empty, which the validators and savers treat as unset. Any list value not
        /// handled here returns null.
        /// </summary>
        private Row CreateBlankRow(GenerationList list)
        {            
            Row row = null;

            switch (list)
            {
                case GenerationList.Period:
                    {
                        row = new Row(new Cell[] {new Cell(Idioma.NoneTexts.DayTypeNone, string.Empty),
                                                      new Cell(Idioma.NoneTexts.VariantNone, string.Empty),
                                                      new Cell(string.Empty, Properties.Resources.add_button) });
                        row.Cells[PeriodAddButton].Enabled = false;
                        break;
                    }
                case GenerationList.Holidays:
                    {
                        // The date cell is built from text only, so its Data stays null until the
                        // user picks a date. SetHolidays relies on that null to skip the row.
                        row = new Row(new Cell[] {new Cell(Idioma.NoneTexts.DateNone),
                                                      new Cell(Idioma.NoneTexts.DayTypeNone, string.Empty),
                                                      new Cell(string.Empty, Properties.Resources.add_button) });
                        row.Cells[HolidayAddButton].Enabled = false;
                        break;
                    }
                case GenerationList.DateEvents:
                    {
                        row = new Row(new Cell[] {new Cell(Idioma.NoneTexts.DateNone),
                                                      new Cell(Idioma.NoneTexts.DateNone),
                                                      new Cell(Idioma.NoneTexts.EventNone, string.Empty),
                                                      new Cell(Idioma.GeneralTexts.AllDays, 0.ToString()),
                                                      new Cell(string.Empty, Properties.Resources.add_button) });
                        row.Cells[EventDateAddButton].Enabled = false;
                        break;
                    }
                case GenerationList.DateVariants:
                    {
                        row = new Row(new Cell[] {new Cell(Idioma.NoneTexts.DateNone),
                                                      new Cell(Idioma.NoneTexts.DateNone),
                                                      new Cell(Idioma.NoneTexts.VariantNone, string.Empty),
                                                      new Cell(string.Empty, Properties.Resources.add_button) });
                        row.Cells[VariantAddButton].Enabled = false;
                        break;
                    }
            }
            return row;
        }

        /// <summary>
        /// Clears the holiday table down to one blank row. NewEvents and NewVariants below do the
        /// same for their tables.
        /// </summary>
        private void NewHolidays()
        {
            m_tmPublicHolidays.Rows.Clear();
            m_tmPublicHolidays.Rows.Add(CreateBlankRow(GenerationList.Holidays));
        }

        private void NewEvents()
        {
            m_tmDateEvents.Rows.Clear();
            m_tmDateEvents.Rows.Add(CreateBlankRow(GenerationList.DateEvents));
        }

        private void NewVariants()
        {
            m_tmVariants.Rows.Clear();
            m_tmVariants.Rows.Add(CreateBlankRow(GenerationList.DateVariants));
        }

        /// <summary>
        /// Copies every day-type row, in table order, into a day list. Empty variant keys are kept
        /// as they are.
        /// </summary>
        private List<Utils.DayData> SetPeriod()
        {
            List<Utils.DayData> days = new List<Utils.DayData>();

            for (int row = 0; row < m_tmDayTypes.Rows.Count; row++)
            {
                Utils.DayData day = new Utils.DayData
                {
                    DayTypeId = m_tmDayTypes[row, PeriodDayType].SelectedKey,
                    VariantId = m_tmDayTypes[row, PeriodVariant].SelectedKey
                };

                days.Add(day);
            }
            return days;
        }

        private List<Utils.DateHoliday> SetHolidays()
        {
            List<Utils.DateHoliday> holidays = new List<Utils.DateHoliday>();

            for (int row = 0; row < m_tmPublicHolidays.Rows.Count; row++)
            {
                if (m_tmPublicHolidays[row, HolidayDate].Data != null)
                {
                    Utils.DateHoliday holiday = new Utils.DateHoliday
                    {
                        Date = ((DateTime)m_tmPublicHolidays[row, HolidayDate].Data).ToString("MMdd"),
                        DayTypeId = m_tmPublicHolidays[row, HolidayDayType].SelectedKey,
                    };

                    holidays.Add(holiday);
                }
            }
            return holidays;
        }

        private List<Utils.DateEvent> SetDateEvents()
        {
            List<Utils.DateEvent> events = new List<Utils.DateEvent>();

            for (int row = 0; row < m_tmDateEvents.Rows.Count; row++)
            {
                // Rows with no from-date, such as an untouched blank row, are left out. Each kept
                // row's to-date is cast directly, so it must be set.
                if (m_tmDateEvents[row, EventDateFrom].Data != null)
                {
                    Utils.DateEvent incidence = new Utils.DateEvent
                    {
                        Start = (DateTime)m_tmDateEvents[row, EventDateFrom].Data,
                        Ending = (DateTime)m_tmDateEvents[row, EventDateTo].Data,
                        EventId = m_tmDateEvents[row, EventDateId].SelectedKey,
                        ApplyTo = (Utils.EventDays)Utils.Conversor.StringToInt(m_tmDateEvents[row, EventDateApplyTo].SelectedKey)
                    };

                    events.Add(incidence);
                }
            }
            return events;
        }

        private List<Utils.DateVariant> SetDateVariants()
        {
            List<Utils.DateVariant> variants = new List<Utils.DateVariant>();

            for (int row = 0; row < m_tmVariants.Rows.Count; row++)
            {
                // Rows with no from-date are skipped, the same as in SetDateEvents. Every saved
                // variant is marked with the list type.
                if (m_tmVariants[row, VariantFrom].Data != null)
                {
                    Utils.DateVariant variant = new Utils.DateVariant
                    {
                        Start = (DateTime)m_tmVariants[row, VariantFrom].Data,
                        Ending = (DateTime)m_tmVariants[row, VariantTo].Data,
                        VariantId = m_tmVariants[row, VariantId].SelectedKey,
                        VariantType = VariantType.ListType
                    };

                    variants.Add(variant);
                }
            }
            return variants;
        }

        /// <summary>
        /// Establece el Texto de las variantes (Si es vacia, entonces un texto descrito)
        /// </summary>
        /// <param name="variantId">ID de la variante</param>
        private string SetVariant(string variantId)
        {
            // An empty id shows the "none" text. Any other id shows the localized variant word
            // followed by the id.
            return variantId != string.Empty ? $"{Idioma.GeneralTexts.Variant} {variantId}"
                                             : Idioma.NoneTexts.VariantNone;
        }

        #endregion

        #region Events

        private void m_rbDayOfWeek_CheckedChanged(object sender, EventArgs e)
        {
            // Only one radio raises this handler, but both pickers are set here, so exactly the
            // picker of the checked option stays enabled.
            m_cmbDayOfWeek.Enabled = m_rbDayOfWeek.Checked;
            m_cmbReferenceDate.Enabled = m_rbReferenceDate.Checked;
        }

        private void m_lvDayTypes_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            // The add button of the clicked row turns off and a blank row is added at the end. The
            // view then scrolls to that new row.
            Row row = CreateBlankRow(GenerationList.Period);
            m_tmDayTypes[e.Cell.Row.Index, PeriodAddButton].Enabled = false;
            m_tmDayTypes.Rows.Add(row);
            m_lvDayTypes.EnsureVisible(m_tmDayTypes.Rows.Count - 1, 0);
        }

        private void m_lvDayTypes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DeleteDayTypes();
            }
        }

        /// <summary>
        /// Refills the combo editor each time a cell edit starts, so it reflects the current day
        /// types. The type column reads codes from the database, and the variant column offers
        /// "none" plus variants 1 to 9.
        /// </summary>
        private void m_lvDayTypes_BeginEditing(object sender, CellEditEventArgs e)
        {
            ComboBoxCellEditor editor = (ComboBoxCellEditor)e.Editor;
            IDB reader = IDB.Create();
            editor.ClearItems();

            switch (e.Column)
            {
                case PeriodDayType:
                    // Only the last row gets the empty "none" choice. Earlier rows must keep a
                    // real type, which IsValidDayType requires.
                    reader = m_comboManager.GetReader(ComboItems.DayTypes);
                    //la ultima fila habilitara la opcion de terminar de agregar
                    if (e.Row == m_tmDayTypes.Rows.Count - 1)
                        editor.AddItem(string.Empty, Idioma.NoneTexts.DayTypeNone);

                    while (reader.Read())
                    {
                        editor.AddItem(reader.GetString("Codigo"), reader.GetString("Codigo") + " - " + reader.GetString("Descripcion"));
                    }

                    reader.CloseReader();
                    if (reader.HasErrors)
                        MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
                case PeriodVariant:

                    editor.AddItem(string.Empty, Idioma.NoneTexts.VariantNone);
                    for (int Variant = 1; Variant < 10; Variant++)
                    {
                        editor.AddItem(Variant.ToString(), Idioma.GeneralTexts.Variant + " " + Variant.ToString());
                    }

                    break;
            }
        }

        /// <summary>
        /// After an edit, only the last row's add button is updated: it turns on once that row has
        /// a non-empty type.
        /// </summary>
        private void m_lvDayTypes_EditingStopped(object sender, CellEditEventArgs e)
        {
            if (m_tmDayTypes.Rows.Count <= 0)
                return;

            int lastRow = m_tmDayTypes.Rows.Count - 1;
            string dayType;

            // When the type column itself was edited, the key comes from the editor. Otherwise it
            // comes from the last row's type cell.
            if (e.Column == PeriodDayType)
                dayType = ((ComboBoxCellEditor)e.Editor).SelectedKey;
            else
                dayType = m_tmDayTypes[lastRow, PeriodDayType].SelectedKey;

            if (lastRow == e.Row)
                m_tmDayTypes[lastRow, PeriodAddButton].Enabled = !string.IsNullOrEmpty(dayType);
        }

        /// <summary>
        /// The clicked row's add button turns off and a blank holiday row is added at the end.
        /// </summary>
        private void m_lvPublicHolidays_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            Row row = CreateBlankRow(GenerationList.Holidays);
            m_tmPublicHolidays[e.Cell.Row.Index, HolidayAddButton].Enabled = false;
            m_tmPublicHolidays.Rows.Add(row);
        }

        private void m_lvPublicHolidays_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DeleteHolidays();
            }
        }

        /// <summary>
        /// Fills the day-type editor for the holiday table from the database. As with the day-type
        /// table, only the last row offers the empty choice.
        /// </summary>
        private void m_lvPublicHolidays_BeginEditing(object sender, CellEditEventArgs e)
        {
            if (e.Column == HolidayDayType)
            {
                ComboBoxCellEditor editor = (ComboBoxCellEditor)e.Editor;
                IDB reader;
                editor.ClearItems();

                if (e.Row == m_tmPublicHolidays.Rows.Count - 1)
                    editor.AddItem(string.Empty, Idioma.NoneTexts.DayTypeNone);

                reader = ComboManager.GetReader(ComboItems.DayTypes);

                while (reader.Read())
                {
                    editor.AddItem(reader.GetString("Codigo"), reader.GetString("Codigo") + " - " + reader.GetString("Descripcion"));
                }
                reader.CloseReader();
                if (reader.HasErrors)
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Works out whether the last holiday row is complete enough to add another, and then
        /// re-sorts the table by date.
        /// </summary>
        private void m_lvPublicHolidays_EditingStopped(object sender, CellEditEventArgs e)
        {
            int lastRow = m_tmPublicHolidays.Rows.Count - 1;
            // MinValue stands for "no date". Any real date picked in the editor is later than it.
            DateTime holDate = DateTime.MinValue;
            string dayType = string.Empty;

            switch (e.Column)
            {
                case HolidayDate:
                    // The date comes from the editor's calendar, while the day type comes from the
                    // edited row.
                    holDate = ((DateTimeCellEditor)e.Editor).calendar.Value;
                    dayType = m_tmPublicHolidays[e.Row, HolidayDayType].SelectedKey;
                    break;
                case HolidayDayType:
                    dayType = ((ComboBoxCellEditor)e.Editor).SelectedKey;

                    // The date is read from the last row. It only matters when the edited row is
                    // that row, because the button below is updated only then.
                    if (m_tmPublicHolidays[lastRow, HolidayDate].Data != null)
                        holDate = (DateTime)m_tmPublicHolidays[lastRow, HolidayDate].Data;

                    break;
            }

            // For example, the last row with 01/05 and type "2" turns the button on, while the
            // same row with no date keeps it off.
            if (e.Row == lastRow)
                m_tmPublicHolidays[lastRow, HolidayAddButton].Enabled = holDate != DateTime.MinValue && !string.IsNullOrEmpty(dayType);

            // Sorting by date after every edit can reorder the rows, so the last row may not be
            // the one that was just edited.
            if(m_tmPublicHolidays.Rows.Count > 0)
                m_lvPublicHolidays.Sort(HolidayDate, SortOrder.Ascending);
        }

        /// <summary>
        /// The clicked row's add button turns off and a blank variant row is added at the end.
        /// </summary>
        private void m_lvVariants_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            Row row = CreateBlankRow(GenerationList.DateVariants);
            m_tmVariants[e.Cell.Row.Index, VariantAddButton].Enabled = false;
            m_tmVariants.Rows.Add(row);
        }

        private void m_lvVariants_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DeleteVariants();
            }
        }

        /// <summary>
        /// The variant editor offers ids 1 to 9 only. Unlike the day-type table, there is no "none"
        /// choice, so a variant row must keep an id once one is set.
        /// </summary>
        private void m_lvVariants_BeginEditing(object sender, CellEditEventArgs e)
        {
            if (e.Column == VariantId)
            {
                ComboBoxCellEditor editor = (ComboBoxCellEditor)e.Editor;
                editor.ClearItems();

                for (int Variant = 1; Variant < 10; Variant++)
                {
                    editor.AddItem(Variant.ToString(), Idioma.GeneralTexts.Variant + " " + Variant.ToString());
                }
            }
        }

        /// <summary>
        /// Checks a finished variant edit and cancels it if the dates are out of order or clash
        /// with another row. Otherwise it sets the last row's add button from the edited row's
        /// values.
        /// </summary>
        private void m_lvVariants_EditingStopped(object sender, CellEditEventArgs e)
        {
            // Start and end stay null when the other date of the row is missing, which keeps the
            // add button off.
            object start = null, ending = null;
            string Variant = m_tmVariants[e.Row, VariantId].SelectedKey;
            switch (e.Column)
            {
                case VariantFrom:
                    {
                        DateTimeCellEditor editor = ((DateTimeCellEditor)e.Editor);
                        if (m_tmVariants[e.Row, VariantTo].Data == null)
                        {
                            e.Cancel = VariantIsOverlapping(editor.calendar.Value, e.Row);
                        }
                        else
                        {
                            DateTime newStart = editor.calendar.Value;
                            DateTime newEnding = (DateTime)m_tmVariants[e.Row, VariantTo].Data;
                            // An inverted range is refused. For example, a from-date of 10/05 with
                            // a to-date of 01/05 cancels the edit, and so does any clash found by
                            // VariantIsOverlapping.
                            e.Cancel = newStart > newEnding || VariantIsOverlapping(newStart, newEnding, e.Row);
                            start = editor.calendar.Value;
                            ending = (DateTime)m_tmVariants[e.Row, VariantTo].Data;
                        }
                        break;
                    }

                case VariantTo:
                    {
                        DateTimeCellEditor editor = ((DateTimeCellEditor)e.Editor);
                        if (m_tmVariants[e.Row, VariantFrom].Data == null)
                        {
                            e.Cancel = VariantIsOverlapping(editor.calendar.Value, e.Row);
                        }
                        else
                        {
                            DateTime newStart = (DateTime)m_tmVariants[e.Row, VariantFrom].Data;
                            DateTime newEnding = editor.calendar.Value;
                            e.Cancel = newStart > newEnding || VariantIsOverlapping(newStart, newEnding, e.Row);
                            start = (DateTime)m_tmVariants[e.Row, VariantFrom].Data;
                            ending = editor.calendar.Value;
                        }
                        break;
                    }
                case VariantId:
                    start = m_tmVariants[e.Row, VariantFrom].Data;
                    ending = m_tmVariants[e.Row, VariantTo].Data;
                    // The editor's key is used because the variant read at the top of this method
                    // is the cell's key taken before this edit.
                    Variant = ((ComboBoxCellEditor)e.Editor).SelectedKey;
                    break;
            }

            //la ultima fila mostrara el siguiente nuevo registro.
            if (m_tmVariants.Rows.Count > 0 && !e.Cancel)
            {
                int last = m_tmVariants.Rows.Count - 1;
                m_tmVariants[last, VariantAddButton].Enabled = Variant != string.Empty
                                                                    && start != null
                                                                    && ending != null;
            }
        }

        /// <summary>
        /// The clicked row's add button turns off and a blank event row is added at the end.
        /// </summary>
        private void m_lvDateEvents_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            Row row = CreateBlankRow(GenerationList.DateEvents);
            m_tmDateEvents[e.Cell.Row.Index, EventDateAddButton].Enabled = false;
            m_tmDateEvents.Rows.Add(row);
        }

        private void m_lvDateEvents_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DeleteEvents();
            }
        }

        /// <summary>
        /// Only combo editors are refilled; the date columns keep their own editors. Event codes
        /// come from the database, and apply-to gets three fixed choices.
        /// </summary>
        private void m_lvDateEvents_BeginEditing(object sender, CellEditEventArgs e)
        {
            if (!(e.Editor is ComboBoxCellEditor))
                return;

            ComboBoxCellEditor editor = (ComboBoxCellEditor)e.Editor;
            IDB reader = IDB.Create();
            editor.ClearItems();

            switch (e.Column)
            {
                case EventDateId:
                    //la ultima fila habilitara la opcion de terminar de agregar
                    if (e.Row == m_tmDateEvents.Rows.Count - 1)
                        editor.AddItem(string.Empty, Idioma.NoneTexts.EventNone);
                    reader = ComboManager.GetReader(ComboItems.Incidences);

                    while (reader.Read())
                    {
                        editor.AddItem(reader.GetString("Codigo"),
                                       reader.GetString("Codigo") + " - " + reader.GetString("Descripcion"));
                    }

                    reader.CloseReader();
                    if (reader.HasErrors)
                        MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
                case EventDateApplyTo:

                    // Keys "0", "1" and "2" are the integer values read back by SetDateEvents.
                    // Their labels match what SetDaysApplied returns for the loaded values.
                    editor.AddItem(0.ToString(), Idioma.GeneralTexts.AllDays);
                    editor.AddItem(1.ToString(), Idioma.GeneralTexts.IgnoreHolidays);
                    editor.AddItem(2.ToString(), Idioma.GeneralTexts.OnlyWorkingDays);

                    break;
            }
        }

        /// <summary>
        /// Checks a finished event edit the same way as the variant handler, and then sets the last
        /// row's add button from the edited row's code and dates.
        /// </summary>
        private void m_lvDateEvents_EditingStopped(object sender, CellEditEventArgs e)
        {
            object start = null, ending = null;
            string eventId = m_tmDateEvents[e.Row, EventDateId].SelectedKey;
            switch (e.Column)
            {
                case EventDateFrom:
                    {
                        DateTimeCellEditor editor = ((DateTimeCellEditor)e.Editor);
                        if (m_tmDateEvents[e.Row, EventDateTo].Data == null)
                        {
                            e.Cancel = DateEventIsOverlapping(editor.calendar.Value, e.Row);
                        }
                        else
                        {
                            DateTime newStart = editor.calendar.Value;
                            DateTime newEnding = (DateTime)m_tmDateEvents[e.Row, EventDateTo].Data;
                            // For example, a from-date of 10/05 with a to-date of 01/05 is
                            // refused. A from-date entered while the to-date is still empty goes
                            // through only the single-date check.
                            e.Cancel = newStart > newEnding || DateEventIsOverlapping(newStart, newEnding, e.Row);
                            start = editor.calendar.Value;
                            ending = (DateTime)m_tmDateEvents[e.Row, EventDateTo].Data;
                        }
                        break;
                    }

                case EventDateTo:
                    {
                        DateTimeCellEditor editor = ((DateTimeCellEditor)e.Editor);
                        if (m_tmDateEvents[e.Row, EventDateFrom].Data == null)
                        {
                            e.Cancel = DateEventIsOverlapping(editor.calendar.Value, e.Row);
                        }
                        else
                        {
                            DateTime newStart = (DateTime)m_tmDateEvents[e.Row, EventDateFrom].Data;
                            DateTime newEnding = editor.calendar.Value;
                            e.Cancel = newStart > newEnding || DateEventIsOverlapping(newStart, newEnding, e.Row);
                            start = (DateTime)m_tmDateEvents[e.Row, EventDateFrom].Data;
                            ending = editor.calendar.Value;
                        }
                        break;
                    }
                case EventDateId:
                    start = m_tmDateEvents[e.Row, EventDateFrom].Data;
                    ending = m_tmDateEvents[e.Row, EventDateTo].Data;
                    // Takes the event code from the editor, because the key read at the top of
                    // this method is the value from before this edit.
                    eventId = ((ComboBoxCellEditor)e.Editor).SelectedKey;
                    break;
                // Changing the apply-to value alone does not change completeness, but the row's
                // dates are still read so the add button reflects them.
                case EventDateApplyTo:
                    start = m_tmDateEvents[e.Row, EventDateFrom].Data;
                    ending = m_tmDateEvents[e.Row, EventDateTo].Data;
                    break;
            }

            //la ultima fila mostrara el siguiente nuevo registro.
            if (m_tmDateEvents.Rows.Count > 0 && !e.Cancel)
            {
                int last = m_tmDateEvents.Rows.Count - 1;
                m_tmDateEvents[last, EventDateAddButton].Enabled = eventId != string.Empty
                                                                    && start != null
                                                                    && ending != null;
            }
        }
        #endregion

        #region Propierties
        /// <summary>
        /// FillCombosAndListviews sets this property from the form template. It must be set before
        /// any combo or editor is filled.
        /// </summary>
        public IComboManager ComboManager
        {
            get { return m_comboManager; }
            set { m_comboManager = value; }
        }
        #endregion      
    }
}
