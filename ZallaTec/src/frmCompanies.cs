/*
 * Maintains the company master. The form keeps a single shared instance, lists every company from
 * the database and loads one company's configuration into the data tab, and, in the Enterprise Web
 * edition, into a twelve-row attendance-period grid. Saving runs inside a transaction supplied by
 * the base template. For a new company, the save also creates its tables, stored procedures and
 * scripts, fills a calendar for the current year and writes default punch settings, dropping those
 * objects again if any step fails. Deleting removes the configuration, the company's tables and
 * procedures, and the users found in its privilege configuration. After a save or delete, the main
 * form reloads its company list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XPTable.Models;

using BD;

using ExtensionMethods;

using Shared.Common;

using Utils;

using DrasaNix;

using TelneBex.Forms;
using TelneBex.Database.SystemTables;

using NorreTra.Idioma;

using CompanyConfiguration = CommonData.Class.CompanyConfiguration;
using CompanyGroupConfiguration = CommonData.Class.CompanyGroupConfiguration;
using GroupConfiguration = CommonData.Class.GroupConfiguration;
using PunchesSettingsInfo = CommonData.Punches.PunchesSettingsInfo;
using SoftwareType = Shared.Common.SoftwareType;
namespace ZallaTec
{
    /// <summary>
    /// Clase que define el Maestro de Empresas
    /// </summary>
    public class frmCompanies : StandardFormWithTabTemplate
    {
        #region ATRIBUTOS

        /// <summary>
        /// Atributo que contendrá la única instancia del formulario.
        /// </summary>
        private static frmCompanies m_instance = null;

        /// <summary>
        /// Administrador de Base de Datos
        /// </summary>
        private DbManagerBase m_dbManager;

        #endregion



        #region CONTROLES

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Backs lvAttendance. InitializeComponent gives it a month text column and two date
        /// columns shown as dd/MM without a year. The rows are expected to number twelve, one per
        /// month, because lvAttendance_EditingStopped indexes rows 0, 1, 10 and 11 directly.
        /// </summary>
        private ColumnModel m_cmAttendancePeriods;
        private TableModel m_tmAttendancePeriods;
        private TextColumn chMonth;
        private LiteTable lvAttendance;
        private DateTimeColumn chFrom;
        private DateTimeColumn chTo;
        /// <summary>
        /// Kept only in the Enterprise Web edition. EnableOrDisableOptions removes this tab from
        /// m_tcData otherwise, and nothing here adds it back.
        /// </summary>
        private TabPage m_tpAttendancePeriods;
        /// <summary>
        /// Bound by DbField to EtiquetaCentro and EtiquetaUbicacion, limited to 15 characters.
        /// NewRecord fills them with the default texts.
        /// </summary>
        private LiteTextBox m_txtCenterLabel;
        private LiteTextBox m_txtDepartmentLabel;
        private Label m_lblCenterLabel;
        private Label m_lblDepartmentLabel;

        #endregion

        #region GESTION DEL FORMULARIO

        /// <summary>
        /// Crea una nueva instancia del formulario
        /// </summary>
        public static void Open()
        {
            // Reuses the existing instance if there is one, then shows it modally, so this call
            // blocks until the form closes.
            CreateInstance();
            m_instance.ShowDialog();
        }

        /// <summary>
        /// Crea una nueva instancia dentro de un formulario padre
        /// </summary>
        /// <param name="parent">Formulario padre</param>
        public static void Open(Form parent)
        {
            // Shows the form as a non-modal MDI child of parent, restored to normal size and
            // brought to the front.
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// Crea una nueva instancia del formulario si no se ha creado
        /// </summary>
        private static void CreateInstance()
        {
            // Creates the form only when the field is null. Repeated Open or GetInstance calls
            // therefore share one form until ClearInstance or Dispose sets the field back to null.
            if (m_instance == null)
            {
                m_instance = new frmCompanies();
            }
        }

        /// <summary>
        /// Devuelve la instancia de la clase
        /// </summary>
        public static frmCompanies GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Indica que la ventana se ha cerrado
        /// </summary>
        protected override void ClearInstance()
        {
            // The field is cleared before the check, so the Open call below builds a fresh form
            // instead of returning the one being closed. If the list is empty and the user answers
            // Yes, the form reopens modally.
            m_instance = null;
            if (this.m_lvItems.RowCount == 0 && MessageBox.Show(GeneralTexts.NoCompany,
                                                                Text,
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Open();
            }
        }

        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public frmCompanies()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.FillFormTuples(null);

            // Requires the main form to exist already. The company table name is read from its
            // database manager.
            m_dbManager = frmMain.GetInstance().DbManager;
            m_mainTable = m_dbManager.GetCompanyTable().TableName;

            //Configurar clave
            CodeLength = 0;
            // Company codes are limited to three characters. That code is appended to table names
            // such as CALENDARIO and PERIODOS_PRESENCIA.
            m_txtCode.MaxLength = 3;

            //Configuración por tipo de software
            this.EnableOrDisableOptions();
        }

        /// <summary>
        /// Habilita o deshabilita la opción de Períodos de Presencia por las licencias
        /// </summary>
        private void EnableOrDisableOptions()
        {
            // Shows the tab only for the Enterprise Web edition. For any other edition the tab is
            // also taken out of the tab control.
            this.m_tpAttendancePeriods.Visible = Template.m_softwareType == SoftwareType.EnterpriseWebEdition;
            if (Template.m_softwareType != SoftwareType.EnterpriseWebEdition)
            {
                this.m_tcData.TabPages.Remove(this.m_tpAttendancePeriods);
            }
        }

        /// <summary>
        /// Establece los privilegios de usuario sobre el formulario
        /// </summary>
        public void SetUserPrivileges()
        {
            // For a non-root user, the New, Save, Delete and Accept buttons are disabled. This
            // method runs again after each read and each new record, so the restriction is
            // reapplied after those steps.
            if (!UserInfo.Root)
            {
                //Estos privilegios no se cargan desde bbdd
                this.m_cmdNew.Enabled = false;
                this.m_cmdSave.Enabled = false;
                this.m_cmdDelete.Enabled = false;
                m_cmdAccept.Enabled = false;
            }
        }

        #endregion


        #region FUNCIONES GENERALES

        /// <summary>
        /// Guarda un registro en la Base de Datos
        /// </summary>
        protected override void Save()
        {
            // Validity is checked before the base save. The error is then replaced with a fresh
            // ExtendedError, so a null Description afterwards means this save reported no error,
            // and only then is the main form's company list reloaded.
            bool isvalid = IsValid();
            IDB.Err = new Shared.Exceptions.ExtendedError();
            base.Save();
            if (isvalid && IDB.Err.Description == null)
            {
                frmMain.GetInstance().LoadCompanies();
            }
        }

        /// <summary>
        /// Lanza el proceso de guardar un registro con una transacción
        /// </summary>
        /// <param name="transaction"></param>
        protected override bool ExecuteSave(IDB transaction)
        {
            bool ret;

            // For a new record the configuration also carries UltimaVersion. For an existing one
            // it holds only the description and the two labels.
            CompanyConfiguration configuration = BuildCompanyConfiguration(false);
            ret = m_dbManager.SaveCompanyConfiguration(configuration, transaction);

            // Each creation step runs only if every earlier one succeeded. The calendar and
            // punch-settings rows are written after the company's tables, procedures and scripts
            // are created.
            if (newRecord)
            {
                if (ret) { ret = m_dbManager.CreateTables(code, transaction); }
                if (ret) { ret = m_dbManager.CreateStoredProcedures(code, transaction); }
                if (ret) { ret = m_dbManager.CreateScripts(code, transaction); }
                if (ret) { ret = SaveCalendar(code, transaction); }
                if (ret) { ret = SavePunchSettings(code, transaction); }
            }

            // Runs for both new and existing companies. The period rows are replaced on every
            // save.
            if (ret) { ret = SaveAttendancePeriods(code, transaction); }

            if (ret == false && newRecord)
            {
                // Dropping after a failure uses a separate IDB, not the failed transaction, so its
                // cleanup work does not depend on that transaction's state. The drop runs only for
                // a new company, never for an existing one. The failure's error is kept for the
                // message, whatever the cleanup reports.
                Shared.Exceptions.ExtendedError error = IDB.Err;
                IDB aux = IDB.Create();
                bool auxret = m_dbManager.DropTables(code, aux, true, true, true);
                if (auxret) { auxret = m_dbManager.DropProcedures(code, aux); }
                if (auxret) { auxret = m_dbManager.DropScripts(code, aux); }
                IDB.Err = error;
            }

            return ret;
        }

        /// <summary>
        /// Graba la configuración de los períodos de presencia
        /// </summary>
        /// <param name="code"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private bool SaveAttendancePeriods(string code, IDB transaction)
        {
            bool ret;
            // Each grid row becomes one row with a month number and MMdd start and end values.
            string[] columns = new string[] { "Mes", "Desde", "Hasta" };
            string[] data;

            // Deletes every existing period row for the company first. If that delete fails, the
            // loop does not run and false is returned.
            ret = transaction.TransactionDelete("PERIODOS_PRESENCIA" + code);
            for (int i = 0; ret && i < this.lvAttendance.TableModel.Rows.Count; i++)
            {
                // Only month and day are kept. For example, a first row from 2000-01-01 to
                // 2000-01-31 stores Desde "0101" and Hasta "0131".
                string from = Conversor.DateToString((DateTime)this.lvAttendance.TableModel[i, 1].Data, "MMdd");
                string to = Conversor.DateToString((DateTime)this.lvAttendance.TableModel[i, 2].Data, "MMdd");
                // Mes is the row position plus one, padded to two digits, not the month-name text.
                // Row 0 gives "01" and row 11 gives "12".
                data = new string[] { (i + 1).ToString().PadLeft(2, '0'), from, to };
                ret = transaction.TransactionSave("PERIODOS_PRESENCIA" + code, columns, data, false);
            }

            return ret;
        }

        /// <summary>
        /// Carga el calendario para la empresa
        /// </summary>
        /// <param name="code"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private bool SaveCalendar(string code, IDB transaction)
        {
            // Inserts one row per day into the company's calendar table and stops at the first
            // failed insert. The result is 365 rows, or 366 in a leap year.
            bool ret = true;
            string[] columns = new string[]
            {
                "IdCalendario",
                "Fecha",
                "Publico",
                "IdTipoDia",
                "IdVariante",
                "IdIncidencia",
                "IdHorario",
                "Observaciones"
            };
            string[] data;
            // The year is taken from today's date when the save runs, covering 1 January to 31
            // December of that year.
            DateTime day = new DateTime(DateTime.Today.Year, 1, 1);

            while (ret && day <= new DateTime(DateTime.Today.Year, 12, 31))
            {
                // IdCalendario is a string of zeros as long as CalendarId's code length. Publico
                // is a fixed "1", the day type comes from SetDayType, and the other columns are
                // empty.
                data = new string[] {
                    string.Empty.PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'),
                    day.ToDatabaseString(),
                    "1",
                    this.SetDayType(day.DayOfWeek),
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    };
                ret = transaction.TransactionSave("CALENDARIO" + code, columns, data, false);
                day = day.AddDays(1);
            }
            return ret;
        }

        /// <summary>
        /// Carga la configuración de fichajes para la empresa
        /// </summary>
        /// <param name="code"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private bool SavePunchSettings(string code, IDB transaction)
        {
            // Reads the company field name of the punch-settings table. Builds the
            // DefaultsSELNOLIX configuration for this code, applies it with SetConfiguration, then
            // saves it in the same transaction.
            string companyField = this.m_dbManager.GetTable<Database.Enterprise.Company.PunchesSettings>().CompanyField;

            PunchesSettingsInfo config = CommonData.Punches.PunchesSettingsInfo.DefaultsSELNOLIX(code, companyField);
            CommonData.Punches.PunchesSettingsInfo.SetConfiguration(config, companyField, false);

            return this.m_dbManager.SaveConfiguration<Database.Enterprise.Company.PunchesSettings>(config.Configuration, transaction);
        }

        /// <summary>
        /// Indica si el día es festivo o laboral
        /// </summary>
        /// <returns></returns>
        private string SetDayType(DayOfWeek day)
        {
            // Monday to Friday give "1". In the Enterprise Web edition Saturday gives "3" and
            // Sunday "4"; in other editions both give "2".
            switch (day)
            {
                case DayOfWeek.Saturday:
                    return Template.SoftwareType == SoftwareType.EnterpriseWebEdition ? "3" : "2";
                case DayOfWeek.Sunday:
                    return Template.SoftwareType == SoftwareType.EnterpriseWebEdition ? "4" : "2";
                default:
                    return "1";
            }
        }

        /// <summary>
        /// Lanza la eliminación de un registro
        /// </summary>
        /// <param name="transaction"></param>
        protected override bool ExecuteDelete(IDB transaction)
        {
            // Builds a configuration holding only the company id. If it were null, the template's
            // own delete would run instead.
            CompanyConfiguration configuration = BuildCompanyConfiguration(true);

            bool ret;
            if (configuration != null)
            {
                ret = m_dbManager.DeleteConfiguration<TelneBex.Database.SystemTables.CompaniesTable>(configuration, transaction);
            }
            else
            {
                ret = base.ExecuteDelete(transaction);
            }

            // Each later step runs only while the earlier ones succeeded. Tables are dropped, then
            // procedures, then the users linked to the company.
            if (ret) { ret = m_dbManager.DropTables(code, transaction, true, true, true); }
            if (ret) { m_dbManager.DropProcedures(code, transaction); }
            if (ret) { ret = this.DeleteUser(transaction); }

            return ret;
        }

        /// <summary>
        /// Elimina el registro
        /// </summary>
        protected override void Delete()
        {
            // The company list on the main form is reloaded after the base delete returns,
            // whatever its outcome.
            base.Delete();
            frmMain.GetInstance().LoadCompanies();
        }

        /// <summary>
        /// Elimina el usuario de la bbdd
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private bool DeleteUser(IDB transaction)
        {
            bool ret;

            // Reads the user-privilege group configuration for this company code. If there is
            // none, the method returns whether the read left the transaction without errors.
            CompanyGroupConfiguration usersConfiguration = this.m_dbManager.GetGroupConfiguration<UserPrivilegesCompaniesTable>(code, null, transaction);
            ret = !transaction.HasErrors;
            if (usersConfiguration == null) { return ret; }

            // Group ids are parsed to long and de-duplicated. Several configuration entries for
            // the same group therefore produce one set of deletions.
            var uniqueUISettings = usersConfiguration.Select(g => g.Grupo.ToString().ToLong()).Distinct().ToList();
            // Both table names are resolved for the company in Template.companyId, not for the
            // code being deleted.
            m_dbManager.TryGetTableName<UsersTable>(Template.companyId, out string usersTable);
            m_dbManager.TryGetTableName<UsersPrivilegesTerminalsTable>(Template.companyId, out string terminalsPrivTable);
            // For each group id: delete the login row, then its privilege configuration, then its
            // terminal-privilege rows. Stops at the first failure.
            for (int i = 0; ret && i < uniqueUISettings.Count; i++)
            {
                long idUserSetttingsToDelete = uniqueUISettings[i];

                //Login del usuario
                ret = transaction.TransactionDelete(usersTable, string.Format("id = {0}", idUserSetttingsToDelete));
                //Configuración del usuario
                if (ret)
                {
                    // Picks the first configuration entry matching this id through the
                    // collection's indexer.
                    var grpConfig = ((CommonData.Class.GroupConfigurationCollection)usersConfiguration)[idUserSetttingsToDelete, true].FirstOrDefault();
                    if (grpConfig != null)
                    {
                        CompanyGroupConfiguration uiSettingsToDelete = CompanyGroupConfiguration.Create(frmMain.GetInstance().DbManager.GetTable<UserPrivilegesCompaniesTable>().CompanyField,
                            Template.companyId, new GroupConfiguration[] { grpConfig });
                        // A DeleteConfiguration result of false still counts as success when the
                        // transaction has no errors.
                        ret = this.m_dbManager.DeleteConfiguration<UserPrivilegesCompaniesTable>(uiSettingsToDelete, transaction) || !transaction.HasErrors;
                    }
                }
                //Configuración del usuario en las unidades
                if (ret) { ret = transaction.TransactionDelete(terminalsPrivTable, string.Format("id = {0}", idUserSetttingsToDelete)); }
            }
            return ret;
        }

        #endregion



        #region FUNCIONES DE CONTROLES

        /// <summary>
        /// Carga los datos de la empresa indicada
        /// </summary>
        /// <param name="code">Código de la Empresa</param>
        /// <param name="clearScreen">Indica si se borra toda la pantalla al iniciar la carga</param>
        protected override void LoadData(string code, bool clearScreen)
        {
            // Fetches the company configuration through the main form's database manager and hands
            // it to the base loader instead of reading by code.
            var companyConfig = ((frmMain)frmMain.GetInstance()).DbManager.GetCompanyConfiguration(code);
            base.LoadData(companyConfig, clearScreen);
        }

        /// <summary>
        /// Carga los datos del usuario en el DataReader
        /// </summary>
        /// <param name="dr">DataReader abierto con los datos a cargar</param>
        protected override bool ReadData(IDB dr)
        {
            // The attendance periods are loaded only if the base read succeeded.
            bool ret = base.ReadData(dr);

            //Cargar los períodos de presencia
            if (ret) { ret = this.LoadAttendancePeriods(code); }

            return ret;
        }

        /// <summary>
        /// Carga los períodos de presencia
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private bool LoadAttendancePeriods(string code)
        {
            // Rows are read in Mes order. The grid is cleared first, so a reload replaces the rows
            // rather than appending to them.
            IDB dr = IDB.Create("SELECT Mes, Desde, Hasta FROM PERIODOS_PRESENCIA" + code + " ORDER BY Mes");
            this.lvAttendance.TableModel.Rows.Clear();
            while (dr.Read())
            {
                Cell[] cells = new Cell[]{
                    new Cell(CalendarFunctions.GetMonthName(dr.GetInt("Mes"))),
                    new Cell(ConvertToDate(dr.GetString("Desde"))),
                    new Cell(ConvertToDate(dr.GetString("Hasta")))
                };
                this.lvAttendance.TableModel.Rows.Add(new Row(cells));
            }
            dr.CloseReader();
            // The reader is closed before the error state is returned.
            return !dr.HasErrors;
        }

        /// <summary>
        /// Convierte la fecha formada por mes y día en una fecha completa del año 2000
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private DateTime ConvertToDate(string date)
        {
            // Year 2000 is a leap year, so a stored "0229" converts to 2000-02-29 without error.
            // The input must have at least four characters, month first, then day.
            return new DateTime(2000,
                Conversor.StringToInt(date.Substring(0, 2)),
                Conversor.StringToInt(date.Substring(2, 2)));
        }

        /// <summary>
        /// Permite habilitar o deshabilitar los controles de la ventana tras el read
        /// </summary>
        protected override void EnableControlsAfterRead()
        {
            // Privileges are applied after the base enabling, so they take effect over it.
            base.EnableControlsAfterRead();
            this.SetUserPrivileges();
        }

        /// <summary>
        /// Carga la lista
        /// </summary>
        /// <returns></returns>
        protected override bool LoadListview()
        {
            // In the designer the database is not touched and true is returned.
            if (DesignMode == false)
            {
                IDB transaction = IDB.Create();
                List<CommonData.Class.CompanyConfiguration> companiesConfig = m_dbManager.GetCompaniesConfiguration(transaction, null);

                // The reader is closed as soon as the configurations are read, before the grid is
                // filled.
                transaction.CloseReader();

                // Rows are cleared even when no configuration list comes back, which leaves the
                // list empty.
                m_tmItems.Rows.Clear();
                if (companiesConfig != null)
                {
                    for (int i = 0; i < companiesConfig.Count; i++)
                    {
                        var config = companiesConfig.ElementAt(i);

                        string code = config.CompanyId;
                        // Each row shows the company id and its parsed Descripcion value.
                        string description =
                            CommonData.Class.BaseConfiguration.ParseValue(
                                config.GetConfig("Descripcion").Valor);

                        Row item = new Row(new string[] { code, description });
                        m_tmItems.Rows.Add(item);
                    }
                }
                return !transaction.HasErrors;
            }

            return true;
        }

        /// <summary>
        /// Crea un nuevo registro en blanco
        /// </summary>
        /// <param name="cleanAll">Borra toda la pantalla</param>
        protected override void NewRecord(bool cleanAll)
        {
            // Marks the record as new after the base reset. The next save then takes the creation
            // branch of ExecuteSave and BuildCompanyConfiguration.
            base.NewRecord(cleanAll);

            this.NewAttendancePeriod();

            //poner por defecto las etiquetas de ubicación y centro
            m_txtDepartmentLabel.Text = LiteControls.Idioma.GeneralTexts.DepartmentDefault;
            m_txtCenterLabel.Text = LiteControls.Idioma.GeneralTexts.CenterDefault;

            newRecord = true;
            this.SetUserPrivileges();
        }

        /// <summary>
        /// Nuevo período de presencia
        /// </summary>
        private void NewAttendancePeriod()
        {
            //Nuevos períodos
            this.lvAttendance.TableModel.Rows.Clear();
            // Builds twelve rows covering each full month of 2000. February, for instance, runs
            // from 2000-02-01 to 2000-02-29.
            for (int i = 1; i < 13; i++)
            {
                Cell[] cells = new Cell[]{
                    new Cell(CalendarFunctions.GetMonthName(i)),
                    new Cell(new DateTime(2000, i, 1)),
                    new Cell(new DateTime(2000, i, DateTime.DaysInMonth(2000, i)))
                };
                this.lvAttendance.TableModel.Rows.Add(new Row(cells));
            }
        }

        /// <summary>
        /// Construye la configuración de la empresa a partir de los datos de la pantalla
        /// </summary>
        /// <returns></returns>
        private CompanyConfiguration BuildCompanyConfiguration(bool delete)
        {
            CompanyConfiguration configuration;

            // Delete passes just the id. A new record also stores UltimaVersion from
            // CurrentVersionString, which an update of an existing company leaves out.
            if (delete)
            {
                //Nothing further, only id
                configuration = CompanyConfiguration.Create(m_dbManager.GetCompanyTable().CompanyField, m_txtCode.Text);
            }
            else if (newRecord)
            {
                configuration = CommonData.Class.CompanyConfiguration.Create(m_dbManager.GetCompanyTable().CompanyField, this.m_txtCode.Text,
                    CommonData.Class.BaseConfiguration.Create("Descripcion", this.m_txtDescription.Text),
                    CommonData.Class.BaseConfiguration.Create("EtiquetaUbicacion", this.m_txtDepartmentLabel.Text),
                    CommonData.Class.BaseConfiguration.Create("EtiquetaCentro", this.m_txtCenterLabel.Text),
                    CommonData.Class.BaseConfiguration.Create("UltimaVersion", this.m_dbManager.CurrentVersionString));
            }
            else
            {
                configuration = CommonData.Class.CompanyConfiguration.Create(m_dbManager.GetCompanyTable().CompanyField, this.m_txtCode.Text,
                    CommonData.Class.BaseConfiguration.Create("Descripcion", this.m_txtDescription.Text),
                    CommonData.Class.BaseConfiguration.Create("EtiquetaUbicacion", this.m_txtDepartmentLabel.Text),
                    CommonData.Class.BaseConfiguration.Create("EtiquetaCentro", this.m_txtCenterLabel.Text));
            }

            return configuration;
        }

        /// <summary>
        /// Evento que se produce al terminar de editar una celda
        /// </summary>
        /// <param name="sender">Objeto que ha lanzado el evento</param>
        /// <param name="e">Parámetros del evento</param>
        private void lvAttendance_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // Keeps the periods contiguous. Editing a start date (column 1) sets the previous
            // row's end to the day before, and editing an end date sets the next row's start to
            // the day after. Example: setting April's start to 05/04 makes March's end 04/04.
            XPTable.Editors.DateTimeCellEditor editor = (XPTable.Editors.DateTimeCellEditor)e.Editor;
            switch (e.Row)
            {
                // Rows wrap around: row 0's previous row is row 11, and row 11's next row is row
                // 0. Only MMdd is saved, so a year change from wrapping, such as 31 December plus
                // one day, does not alter the stored value.
                case 0:
                    if (e.Column == 1)
                    {
                        this.lvAttendance.TableModel.Rows[11].Cells[2].Data = editor.calendar.Value.AddDays(-1);
                    }
                    else
                    {
                        this.lvAttendance.TableModel.Rows[1].Cells[1].Data = editor.calendar.Value.AddDays(1);
                    }
                    break;
                case 11:
                    if (e.Column == 1)
                    {
                        this.lvAttendance.TableModel.Rows[10].Cells[2].Data = editor.calendar.Value.AddDays(-1);
                    }
                    else
                    {
                        this.lvAttendance.TableModel[0, 1].Data = editor.calendar.Value.AddDays(1);
                    }
                    break;
                default:
                    if (e.Column == 1)
                    {
                        this.lvAttendance.TableModel.Rows[e.Row - 1].Cells[2].Data = editor.calendar.Value.AddDays(-1);
                    }
                    else
                    {
                        this.lvAttendance.TableModel.Rows[e.Row + 1].Cells[1].Data = editor.calendar.Value.AddDays(1);
                    }
                    break;
            }
        }

        #endregion



        #region FUNCIONES WINDOWS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Besides disposing components, the shared instance is cleared, so a later Open builds
            // a new form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            m_instance = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompanies));
            this.m_cmAttendancePeriods = new XPTable.Models.ColumnModel();
            this.chMonth = new XPTable.Models.TextColumn();
            this.chFrom = new XPTable.Models.DateTimeColumn();
            this.chTo = new XPTable.Models.DateTimeColumn();
            this.m_tmAttendancePeriods = new XPTable.Models.TableModel();
            this.lvAttendance = new DrasaNix.LiteTable();
            this.m_tpAttendancePeriods = new System.Windows.Forms.TabPage();
            this.m_txtDepartmentLabel = new DrasaNix.LiteTextBox();
            this.m_txtCenterLabel = new DrasaNix.LiteTextBox();
            this.m_lblCenterLabel = new System.Windows.Forms.Label();
            this.m_lblDepartmentLabel = new System.Windows.Forms.Label();
            this.m_tcData.SuspendLayout();
            this.m_tpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvAttendance)).BeginInit();
            this.m_tpAttendancePeriods.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tcData
            // 
            resources.ApplyResources(this.m_tcData, "m_tcData");
            this.m_tcData.Controls.Add(this.m_tpAttendancePeriods);
            this.m_tcData.Controls.SetChildIndex(this.m_tpAttendancePeriods, 0);
            this.m_tcData.Controls.SetChildIndex(this.m_tpData, 0);
            // 
            // m_tpData
            // 
            resources.ApplyResources(this.m_tpData, "m_tpData");
            // 
            // m_chCode
            // 
            resources.ApplyResources(this.m_chCode, "m_chCode");
            // 
            // m_chDescription
            // 
            this.m_chDescription.MaximumWidth = 236;
            resources.ApplyResources(this.m_chDescription, "m_chDescription");
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.Corners.BottomLeft = 3;
            this.m_txtDescription.Corners.BottomRight = 3;
            this.m_txtDescription.Corners.TopLeft = 3;
            this.m_txtDescription.Corners.TopRight = 3;
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 2;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.Controls.Add(this.m_txtCenterLabel);
            this.m_gbMain.Controls.Add(this.m_txtDepartmentLabel);
            this.m_gbMain.Controls.Add(this.m_lblCenterLabel);
            this.m_gbMain.Controls.Add(this.m_lblDepartmentLabel);
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDepartmentLabel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblCenterLabel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtDepartmentLabel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtCenterLabel, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDescription, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtDescription, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtCode, 0);
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            // 
            // m_cmdNew
            // 
            resources.ApplyResources(this.m_cmdNew, "m_cmdNew");
            // 
            // m_cmdSave
            // 
            resources.ApplyResources(this.m_cmdSave, "m_cmdSave");
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            // 
            // m_cmdNext
            // 
            resources.ApplyResources(this.m_cmdNext, "m_cmdNext");
            // 
            // m_cmdPrevious
            // 
            resources.ApplyResources(this.m_cmdPrevious, "m_cmdPrevious");
            // 
            // m_tbMain
            // 
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            this.m_tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            // 
            // m_lblCode
            // 
            resources.ApplyResources(this.m_lblCode, "m_lblCode");
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_cmAttendancePeriods
            // 
            this.m_cmAttendancePeriods.Columns.AddRange(new XPTable.Models.Column[] {
            this.chMonth,
            this.chFrom,
            this.chTo});
            this.m_cmAttendancePeriods.HeaderHeight = 28;
            // 
            // chMonth
            // 
            this.chMonth.CanChangeVisibility = false;
            this.chMonth.DataType = XPTable.Editors.Input.All;
            this.chMonth.IsNullable = false;
            this.chMonth.MaximumWidth = 1024;
            this.chMonth.MaxLength = 255;
            this.chMonth.MinimumWidth = 75;
            this.chMonth.Separator = XPTable.Editors.Character.FullStop;
            resources.ApplyResources(this.chMonth, "chMonth");
            // 
            // chFrom
            // 
            this.chFrom.ApplyEnterpriseStyle = true;
            this.chFrom.CanChangeVisibility = false;
            this.chFrom.CustomDateTimeFormat = "dd/MM";
            this.chFrom.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.chFrom.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chFrom.MaximumWidth = 1024;
            this.chFrom.MinDate = new System.DateTime(((long)(0)));
            this.chFrom.MinimumWidth = 60;
            this.chFrom.ShowYear = false;
            resources.ApplyResources(this.chFrom, "chFrom");
            // 
            // chTo
            // 
            this.chTo.ApplyEnterpriseStyle = true;
            this.chTo.CanChangeVisibility = false;
            this.chTo.CustomDateTimeFormat = "dd/MM";
            this.chTo.DateTimeFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.chTo.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.chTo.MaximumWidth = 1024;
            this.chTo.MinDate = new System.DateTime(((long)(0)));
            this.chTo.MinimumWidth = 60;
            this.chTo.ShowYear = false;
            resources.ApplyResources(this.chTo, "chTo");
            // 
            // m_tmAttendancePeriods
            // 
            this.m_tmAttendancePeriods.RowHeight = 25;
            // 
            // lvAttendance
            // 
            resources.ApplyResources(this.lvAttendance, "lvAttendance");
            this.lvAttendance.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.lvAttendance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvAttendance.ColumnModel = this.m_cmAttendancePeriods;
            this.lvAttendance.FullRowSelect = true;
            this.lvAttendance.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.lvAttendance.HScroll = false;
            this.lvAttendance.Name = "lvAttendance";
            this.lvAttendance.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvAttendance.TableModel = this.m_tmAttendancePeriods;
            this.lvAttendance.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.lvAttendance.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.lvAttendance.VScroll = true;
            this.lvAttendance.EditingStopped += new XPTable.Events.CellEditEventHandler(this.lvAttendance_EditingStopped);
            // 
            // m_tpAttendancePeriods
            // 
            resources.ApplyResources(this.m_tpAttendancePeriods, "m_tpAttendancePeriods");
            this.m_tpAttendancePeriods.Controls.Add(this.lvAttendance);
            this.m_tpAttendancePeriods.Name = "m_tpAttendancePeriods";
            this.m_tpAttendancePeriods.UseVisualStyleBackColor = true;
            // 
            // m_txtDepartmentLabel
            // 
            this.m_txtDepartmentLabel.AcceptsReturn = false;
            this.m_txtDepartmentLabel.AcceptsTab = false;
            resources.ApplyResources(this.m_txtDepartmentLabel, "m_txtDepartmentLabel");
            this.m_txtDepartmentLabel.DataType = DrasaNix.TypeAllowed.All;
            this.m_txtDepartmentLabel.DbField = "EtiquetaUbicacion";
            this.m_txtDepartmentLabel.HideWhenDisabled = false;
            this.m_txtDepartmentLabel.InvalidateStyles = false;
            this.m_txtDepartmentLabel.IsDbNullable = false;
            this.m_txtDepartmentLabel.MaxLength = 15;
            this.m_txtDepartmentLabel.MultiLine = false;
            this.m_txtDepartmentLabel.Name = "m_txtDepartmentLabel";
            this.m_txtDepartmentLabel.PasswordChar = '\0';
            this.m_txtDepartmentLabel.ReadOnly = false;
            this.m_txtDepartmentLabel.ScapeChar = '\'';
            this.m_txtDepartmentLabel.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtDepartmentLabel.Separator = DrasaNix.DecimalCharacter.FullStop;
            // 
            // m_txtCenterLabel
            // 
            this.m_txtCenterLabel.AcceptsReturn = false;
            this.m_txtCenterLabel.AcceptsTab = false;
            resources.ApplyResources(this.m_txtCenterLabel, "m_txtCenterLabel");
            this.m_txtCenterLabel.DataType = DrasaNix.TypeAllowed.All;
            this.m_txtCenterLabel.DbField = "EtiquetaCentro";
            this.m_txtCenterLabel.HideWhenDisabled = false;
            this.m_txtCenterLabel.InvalidateStyles = false;
            this.m_txtCenterLabel.IsDbNullable = false;
            this.m_txtCenterLabel.MaxLength = 15;
            this.m_txtCenterLabel.MultiLine = false;
            this.m_txtCenterLabel.Name = "m_txtCenterLabel";
            this.m_txtCenterLabel.PasswordChar = '\0';
            this.m_txtCenterLabel.ReadOnly = false;
            this.m_txtCenterLabel.ScapeChar = '\'';
            this.m_txtCenterLabel.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtCenterLabel.Separator = DrasaNix.DecimalCharacter.FullStop;
            // 
            // m_lblCenterLabel
            // 
            resources.ApplyResources(this.m_lblCenterLabel, "m_lblCenterLabel");
            this.m_lblCenterLabel.Name = "m_lblCenterLabel";
            // 
            // m_lblDepartmentLabel
            // 
            resources.ApplyResources(this.m_lblDepartmentLabel, "m_lblDepartmentLabel");
            this.m_lblDepartmentLabel.Name = "m_lblDepartmentLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmCompanies";
            this.m_tcData.ResumeLayout(false);
            this.m_tpData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvAttendance)).EndInit();
            this.m_tpAttendancePeriods.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
