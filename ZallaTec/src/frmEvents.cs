/*
 * Windows Forms editor for one company's INCIDENCIAS table. It loads, saves and deletes one event
 * at a time through StandardFormTemplate, along with the event's accrual links, which are shown as
 * rows of an editable table. A static instance lets only one form exist, opened either modal or as
 * an MDI child. Saves and deletes that change what terminals hold rewrite INCIDENCIAS_ESTADO, one
 * row per terminal, as Synchronize or SynchronizeToDelete. On closing, those rows become
 * DeviceCommands for frmMain, unless the extractor service setting is on. Outside the Enterprise
 * edition, extra controls are hidden, the layout shrinks, and each save also writes and links a
 * default accrual whose code is the padded event code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BD;
using Communication;
using Communication.DeviceClasses;
using CommonData.Enterprise;
using CommonData.CodeLenghts;
using ExtensionMethods;
using XPTable.Models;
using EventAccrualsOperations = NorreTra.Punches.AccrualOperations;
using TelneBex.Communication;
using TelneBex.Forms;
using NorreTra.Communication;
using NorreTra.ExtensionMethods;
using DrasaNix;

namespace ZallaTec
{
    /// <summary>
    /// Only one instance is kept at a time, in m_instance. Record loading, saving and deleting come
    /// from the base template through the ReadData, ExecuteSave, ExecuteDelete and CanDelete
    /// overrides.
    /// </summary>
    public class frmEvents : TelneBex.Forms.StandardFormTemplate
    {
        #region "Atributos"

        #region Singleton

        /// <summary>
        /// La descripción de la incidencia actual.
        /// </summary>
        private string curDescription;

        /// <summary>
        /// Los valores cargados de apertura y permite fichaje de la incidencia actual.
        /// </summary>
        private bool curOpensDoor;
        /// <summary>
        /// Set together with curDescription and curOpensDoor at the end of ReadData. If this was
        /// true when the event was loaded and the box is unticked when saving, every terminal is
        /// flagged SynchronizeToDelete instead of Synchronize.
        /// </summary>
        private bool curAllowsPunching;

        /// <summary>
        /// Hace referenica a la instancia en curso. Solo una instancia
        /// debe estar abierta en cada momento.
        /// </summary>
        static private frmEvents m_instance;

        private LiteRadioButton m_rbAccessEvent;
        /// <summary>
        /// Its CheckedChanged handler enables m_udMaxDays only while ticked. ExecuteSave stores 0
        /// days whenever that field is disabled.
        /// </summary>
        internal LiteCheckBox m_chkExtensible;
        internal LiteCheckBox m_chkAllowsPunching;
        internal LiteCheckBox m_chkOpensDoor;
        internal LiteCheckBox m_chkCountAsWork;
        internal LiteCheckBox m_chkCreateLog;
        /// <summary>
        /// The constructor registers each radio button with the int value of an EventType. The
        /// designer binds the group to the Tipo column.
        /// </summary>
        private RadioButtonGroup m_gbEventType;
        internal LiteRadioButton m_rbMixedEvent;
        internal LiteRadioButton m_rbEntryEvent;
        internal LiteRadioButton m_rbExitEvent;

        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Built when the form is constructed, with the company id current at that moment. It lists
        /// the terminals to contact and adds per-terminal entries to the order list while the form
        /// closes.
        /// </summary>
        private StatesManager stateManager = new StatesManager(Template.companyId);

        #endregion

        #region Métodos

        #region Métodos Públicos

        #region Singleton

        /// <summary>
        /// Abre el formulario en modo modal.
        /// </summary>
        public static new void Open()
        {
            // Reuses the existing form if there is one, so a second call shows the same instance
            // again instead of creating a new one.
            CreateInstance();

            m_instance.ShowDialog();
        }

        /// <summary>
        /// Abre el formulario en modo MDI.
        /// </summary>
        /// <param name="parent">Formulario contenedor.</param>
        public static new void Open(Form parent)
        {
            // The form is centred and restored before it is attached to the parent, then brought
            // to the front even if it was already open.
            CreateInstance();

            m_instance.StartPosition = FormStartPosition.CenterScreen;
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;

            m_instance.Show();

            m_instance.Activate();
        }

        /// <summary>
        /// Crea una nueva instancia del formulario si no existe ninguna.
        /// </summary>
        private static void CreateInstance()
        {
            // Lazy creation. Open, the MDI Open and GetInstance all go through here, so they share
            // the one form.
            if (m_instance == null)
                m_instance = new frmEvents();
        }

        /// <summary>
        /// Devuelve la instancia en curso del formulario.
        /// </summary>
        /// <returns>La instancia en curso del formulario.</returns>
        public static frmEvents GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Libera la instancia única del formulario.
        /// </summary>
        protected override void ClearInstance()
        {
            // Only forgets the static reference; the next CreateInstance builds a new form.
            m_instance = null;
        }

        #endregion

        #endregion

        #region Métodos privados

        /// <summary>
        /// Construye el formulario.
        /// </summary>
        public frmEvents()
        {
            // The table name carries the company id as a suffix, as every table name in this class
            // does.
            InitializeComponent();

            // Inicializa la definición del formulario.
            m_mainTable = "INCIDENCIAS" + Template.companyId;
            CodeLength = CodeLengths.EventId;

            // Necesarios para los checkboxes y radiobuttons
            m_gbEventType.AddRadioButton((int) EventType.Punch, this.m_rbMixedEvent);
            // The keys must match the values GetEventType and SetIncidentType use, because the
            // group reads and writes the Tipo column through these ints.
            m_gbEventType.AddRadioButton((int) EventType.Entry, this.m_rbEntryEvent);
            m_gbEventType.AddRadioButton((int) EventType.Exit, this.m_rbExitEvent);
            m_gbEventType.AddRadioButton((int)EventType.Access, this.m_rbAccessEvent);
            // Runs after the radio buttons are registered, because outside Enterprise it ticks the
            // mixed button and moves controls.
            ShowOrHideControls();
        }

        private void ShowOrHideControls()
        {
            // Outside the Enterprise edition, the entry and exit choices are hidden and the mixed
            // button is forced on and relabelled. The log, duty-time, extensible, day and count
            // controls, the accrual table and its toolbar button are hidden too.
            bool showExtraControls = Template.m_softwareType == Shared.Common.SoftwareType.Enterprise;
            m_rbEntryEvent.Visible = showExtraControls;
            m_rbExitEvent.Visible = showExtraControls;
            if (!showExtraControls)
            {
                m_rbMixedEvent.Checked = true;
                m_rbMixedEvent.Text = Idioma.Miscelanea.AttendanceEvent;
            }
            m_chkCreateLog.Visible = showExtraControls;
            m_chkDeductsDutyTime.Visible = showExtraControls;
            m_chkExtensible.Visible = showExtraControls;
            m_lblMaxDays.Visible = showExtraControls;
            m_lblAllowedTimes.Visible = showExtraControls;
            m_udAllowedTimes.Visible = showExtraControls;
            m_udMaxDays.Visible = showExtraControls;
            m_lvAccruals.Visible = showExtraControls;
            m_cmdAccruals.Visible = showExtraControls;
            separator4.Visible = showExtraControls;
            RelocateandResizeControls();
        }

        /// <summary>
        /// Only acts outside Enterprise. It moves the remaining controls into the freed slots and
        /// shrinks the groups and the form by fixed amounts.
        /// </summary>
        private void RelocateandResizeControls()
        {
            if (Template.m_softwareType != Shared.Common.SoftwareType.Enterprise)
            {
                m_rbMixedEvent.Location = m_rbEntryEvent.Location;
                m_rbAccessEvent.Location = m_rbExitEvent.Location;
                // Order matters here: m_chkCountAsWork takes the old position of
                // m_chkAllowsPunching before that box is moved to the slot of the hidden duty-time
                // box. Swapping these two lines would put both boxes at the same spot.
                m_chkCountAsWork.Location = m_chkAllowsPunching.Location;
                m_chkAllowsPunching.Location = m_chkDeductsDutyTime.Location;
                this.m_gbEventType.Height = this.m_gbEventType.Height - 68;
                // The type group gains 20 in width while the settings group loses 20 and shifts
                // right by 20. The two groups therefore still cover the same total span.
                this.m_gbEventType.Width = this.m_gbEventType.Width + 20;
                this.m_gbEventSettings.Width = this.m_gbEventSettings.Width - 20;
                this.m_gbEventSettings.Height = this.m_gbEventSettings.Height - 68;
                this.m_gbEventSettings.Location = new Point(this.m_gbEventSettings.Location.X + 20, this.m_gbEventSettings.Location.Y);
                // The main group, the minimum size and the form height all drop by the same 204,
                // so the form's limits stay in step with its contents.
                this.m_gbMain.Height = this.m_gbMain.Height - 204;
                MinimumSize = new System.Drawing.Size(MinimumSize.Width, MinimumSize.Height - 204);
                Height = Height - 204;
            }
        }

        /// <summary>
        /// Inserta o modifica un registro de estados de incidencias.
        /// </summary>
        /// <param name="transaction">La transacción en curso.</param>
        /// <param name="state">0 para borrar, 1 para sincronizar.</param>
        /// <returns>True si se ha actualizado sin errores.</returns>
        public bool SetEventState(IDB transaction, DbRowState state)
        {
            // Every state row for this code is removed first. The INSERT ... SELECT then adds one
            // row per row of TERMINALES, all with the same state, so the result is one row per
            // terminal for this code. With three terminals and state Synchronize, three rows are
            // written. If the delete fails, nothing is inserted and false is returned.
            bool result = transaction.TransactionDelete
            (
                "INCIDENCIAS_ESTADO" + Template.companyId,
                string.Format("Codigo = '{0}'", EscapeSqlText(this.code))
            );

            if (result == true)
            {
                result = transaction.TransactionalNonQuery
                    (
                        string.Format("INSERT INTO INCIDENCIAS_ESTADO{0} (Codigo, IdTerminal, Estado) SELECT '{1}', Codigo, '{2}' FROM TERMINALES{0}",
                        Template.companyId,
                        EscapeSqlText(this.code),
                        (int)state)
                );
            }

            return result;
        }

        /// <summary>
        /// Duplica las comillas simples de un texto para usarlo dentro de un literal SQL.
        /// </summary>
        /// <param name="value">El texto a incluir en la consulta.</param>
        /// <returns>El texto con las comillas simples duplicadas.</returns>
        private static string EscapeSqlText(string value)
        {
            // A null input gives null, which string.Format writes as empty text. Otherwise each
            // single quote is doubled, so a'b becomes a''b and stays inside one SQL literal.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Adds a DeleteEvent entry to orders for each state row marked SynchronizeToDelete that
        /// belongs to one of the given terminals. Returns false if the reader reported an error.
        /// </summary>
        private bool GetEventsToDelete(List<DeviceCommands> orders, List<string> terminalsToComunicate)
        {
            // The terminal ids are joined with "' ,'" inside IN ('...'). For T1 and T2 this gives
            // IN ('T1' ,'T2'). An empty list gives IN (''), which matches only an empty terminal
            // id.
            string query = string.Format(
                 "SELECT Codigo, IdTerminal FROM INCIDENCIAS_ESTADO{0} WHERE Estado = {1} AND IdTerminal IN ('{2}')",
                 Template.companyId,
                 (int)DbRowState.SynchronizeToDelete,
                 string.Join("' ,'", terminalsToComunicate.ConvertAll(EscapeSqlText).ToArray()));

            var reader = IDB.Create(query);
            while (reader.Read())
            {
                stateManager.UpdateOrdersTerminals(orders, Orders.DeleteEvent, reader.GetString("Codigo"), reader.GetString("IdTerminal"));
            }
            reader.CloseReader();

            return !reader.HasErrors;

        }

        /// <summary>
        /// Adds a SaveEvent entry per terminal for events marked Synchronize. The entry carries
        /// only the code, description and door flag. Only events that allow punching are sent;
        /// codes starting with S and the code 0000 never are, because they are excluded in the
        /// query itself.
        /// </summary>
        private bool GetEventsToLoad(List<DeviceCommands> orders, List<string> terminalsToComunicate)
        {
            string query = string.Format(
               "SELECT i.Codigo, i.Descripcion, i.Apertura, ie.IdTerminal "+
                "FROM INCIDENCIAS{0} i "+
                "INNER JOIN INCIDENCIAS_ESTADO{0} ie ON i.Codigo = ie.Codigo "+
                "WHERE i.PermiteFichaje = 1 AND i.Codigo NOT LIKE '{1}' AND i.Codigo <> '{2}' AND ie.Estado = {3} AND ie.IdTerminal IN ('{4}')",
                Template.companyId,
                "S%",
                "0000",
                (int)DbRowState.Synchronize,
                string.Join("' ,'", terminalsToComunicate.ConvertAll(EscapeSqlText).ToArray()));

            var reader = IDB.Create(query);
            while (reader.Read())
            {
                var item = new EventDeviceInfo()
                {
                    Code = reader.GetString("Codigo"),
                    Description = reader.GetString("Descripcion"),
                    OpensDoor = reader.GetBool("Apertura")
                };
                stateManager.UpdateOrdersTerminals(orders, Orders.SaveEvent, item, reader.GetString("IdTerminal"));
            }
            reader.CloseReader();

            return !reader.HasErrors;
        }

        #region Métodos de operaciones de formularios

        /// <summary>
        /// Writes the event row, then its accrual links, then the terminal state when needed, then
        /// the non-Enterprise default accrual. Each step runs only if all earlier ones succeeded,
        /// and the first failure is what is returned.
        /// </summary>
        protected override bool ExecuteSave(IDB transaction)
        {
            bool query;
            string[] columns;
            string[] values;

            EventType type = this.GetEventType();
            
            columns = new string[]{"Codigo","Descripcion","Apertura","Tipo","Valorada","GeneraHistorico","PermiteFichaje","Extensible","MaximoDias","VecesPermitidas","DescuentaHorasEstandar"};
            // The values must stay in the same order as the columns. MaximoDias is forced to "0"
            // whenever the day field is disabled, which happens whenever Extensible is unticked.
            values = new string[] {this.code,this.m_txtDescription.Text,
                this.m_chkOpensDoor.Checked.ToStringExt(),
                ((int)type).ToString(),
                this.m_chkCountAsWork.Checked.ToStringExt(),
                this.m_chkCreateLog.Checked.ToStringExt(),
                this.m_chkAllowsPunching.Checked.ToStringExt(),
                this.m_chkExtensible.Checked.ToStringExt(),
                this.m_udMaxDays.Enabled ? this.m_udMaxDays.Value.ToString() : "0",
                this.m_udAllowedTimes.Value.ToString(),
                m_chkDeductsDutyTime.Checked.ToStringExt()};
            // A new record is inserted; an existing one is updated where Codigo matches the
            // current code.
            if (this.newRecord == true)
                query = transaction.TransactionSave("INCIDENCIAS" + Template.companyId, columns, values, false);
            else
                query = transaction.TransactionSave("INCIDENCIAS" + Template.companyId, columns, values, "Codigo = '" + EscapeSqlText(this.code) + "'", false);

            // The accrual links are rewritten before the special step. For non-Enterprise
            // editions, that step deletes every link for this event and inserts its single default
            // link, so it must come last. Example for the state step: a stored event that allowed
            // punching and is saved with the box unticked becomes SynchronizeToDelete; a new event
            // becomes Synchronize.
            if (query == true)
                query = this.SaveEventAccruals(transaction);

            // Marcamos el estado para que se lancen órdenes en la cola al cerrar el formulario.
            if (query == true)
            {
                // Terminals are only re-flagged for a new code or a changed description, door flag
                // or punching flag, because the load order sent to them carries just the code, the
                // description and the door flag, and only punching events are loaded. Changes to
                // the other settings stay local and queue nothing.
                if (this.newRecord == true || this.m_txtDescription.Text != this.curDescription
                    || this.m_chkOpensDoor.Checked != this.curOpensDoor
                    || this.m_chkAllowsPunching.Checked != this.curAllowsPunching)
                    query = this.SetEventState(transaction,
                        (this.newRecord == false && this.curAllowsPunching && !this.m_chkAllowsPunching.Checked)
                            ? DbRowState.SynchronizeToDelete : DbRowState.Synchronize);
            }

            // Configuraciones que solo aparecen en la version professional de el software velsafen.
            if (query == true)
                query = this.SaveSpecialconfigurations(transaction);
            return query;
        }

        /// <summary>
        /// In Enterprise nothing is done and true is returned. In other editions, the default
        /// accrual is created and then linked.
        /// </summary>
        private bool SaveSpecialconfigurations(IDB transaction)
        {
            bool softwareTypeIsEnterprise = Template.m_softwareType == Shared.Common.SoftwareType.Enterprise;
            bool success = true;
            if (!softwareTypeIsEnterprise)
            {
                success = this.CreateAndAssingAccrualForCurrentEvent(transaction);
            }
            return success;
        }

        private bool CreateAndAssingAccrualForCurrentEvent(IDB transaction)
        {
            // Linking only happens once the accrual row has been written.
            bool success = this.CreateAccrualForCurrentEvent(transaction);
            if (success)
            {
                success = this.AssignAccrualForCurrentEvent(transaction);
            }
            return success;
        }

        private bool AssignAccrualForCurrentEvent(IDB transaction)
        {
            String idEvent = this.code;
            String typeOperation = ((int)EventAccrualsOperations.SumTimeAndOccurrences).ToString();
            // El codigo del acumulador por defecto es el mismo que el de el evento pero rellenado de 0 hasta el mayor valor posible de un codigo de acumulador.
            String idAccrual = this.code.PadLeft(CodeLengths.AccrualId, '0');

            String tableName = string.Format("INCIDENCIAS_ACUMULADORES{0}", Template.companyId);

            //BORRA TODOS LOS REGISTROS PARA EVITAR DUPLICADOS
            bool success = transaction.TransactionDelete(tableName,
                                                            "IdIncidencia = '" + EscapeSqlText(this.code) +
                                                            "'");
            //lo inserta en la base de datos
            if (success)
            {
                string[] columns = new string[] { "IdIncidencia", "IdAcumulador", "Operacion" };
                string[] values = new string[] {idEvent,idAccrual,typeOperation};
                success = transaction.TransactionSave(tableName, columns, values, false);
            }
            return success;
        }

        private bool CreateAccrualForCurrentEvent(IDB transaction)
        {
            // El codigo del acumulador por defecto es el mismo que el de el evento pero rellenado de 0 hasta el mayor valor posible de un codigo de acumulador.
            String code = this.code.PadLeft(CodeLengths.AccrualId, '0');
            // The accrual takes the event's current description. Deleting and reinserting it on
            // every save keeps both in step.
            String description = this.m_txtDescription.Text;

            String tableName = string.Format("ACUMULADORES{0}", Template.companyId);
            

            //BORRA TODOS LOS REGISTROS PARA EVITAR DUPLICADOS
            bool success = transaction.TransactionDelete(tableName,
                                                            "Codigo = '" + EscapeSqlText(code) +
                                                            "'");
            //lo inserta en la base de datos
            if (success == true)
            {
                string[] columns = new string[] { "Codigo", "Descripcion" };
                string[] values = new string[] { code, description };
                success = transaction.TransactionSave(tableName, columns, values, false);
            }
            return success;
        }
        private bool SaveEventAccruals(IDB transaction)
        {
            // All existing links are dropped and the table rows are written back. The loop stops
            // at the first row whose accrual key is null or after a failed save. Rows with an
            // empty key, the None choice, are skipped. Column 0 holds the accrual code and column
            // 1 the operation number.
            bool result = transaction.TransactionDelete(
                "INCIDENCIAS_ACUMULADORES" + Template.companyId,
                    "IdIncidencia = '" + EscapeSqlText(this.code) + "'");

            for (int i = 0; ((result == true) && (i < this.m_tmAccruals.Rows.Count) && (this.m_tmAccruals[i, 0].SelectedKey != null)); i++)
            {
                if (!string.IsNullOrEmpty(this.m_tmAccruals[i, 0].SelectedKey))
                {
                    string[] columns = { "IdIncidencia", "IdAcumulador", "Operacion" };
                    string[] values = { this.code, this.m_tmAccruals[i, 0].SelectedKey, this.m_tmAccruals[i, 1].SelectedKey };
                    result = transaction.TransactionSave("INCIDENCIAS_ACUMULADORES" + Template.companyId,
                        columns, values, false);
                }
            }

            return result;
        }

        /// <summary>
        /// The buttons are checked in a fixed order. If none is ticked, Access is returned.
        /// </summary>
        private EventType GetEventType()
        {
            if(this.m_rbEntryEvent.Checked)
            {
                return EventType.Entry;
            }
            if(this.m_rbExitEvent.Checked)
            {
                return EventType.Exit;
            }
            if (this.m_rbMixedEvent.Checked)
            {
                return EventType.Punch;
            }
            return EventType.Access;
        }

        /// <summary>
        /// Ticks the radio button that matches type. Any value outside the four listed cases leaves
        /// the buttons unchanged.
        /// </summary>
        private void SetIncidentType(EventType type)
        {
            switch (type)
            {
                case EventType.Entry:
                    this.m_rbEntryEvent.Checked = true;
                    break;
                case EventType.Exit:
                    this.m_rbExitEvent.Checked = true;
                    break;
                case EventType.Punch:
                    this.m_rbMixedEvent.Checked = true;
                    break;
                case EventType.Access:
                    this.m_rbAccessEvent.Checked = true;
                    break;
            }
        }

        protected override bool CanDelete()
        {
            // Codes starting with S and the code 0000 can never be deleted, whatever the base
            // template allows.
            return ((!this.code.StartsWith("S")) && (this.code != "0000") && base.CanDelete());
        }

        protected override bool ExecuteDelete(IDB transaction)
        {
            // Removes the event row and then its links. Terminals are then flagged
            // SynchronizeToDelete, so the next close can queue delete orders.
            bool deleted = transaction.TransactionDelete(
                    "INCIDENCIAS" + Template.companyId,
                    "Codigo = '" + EscapeSqlText(this.code) + "'");
            if (deleted == true)
            {
                deleted = transaction.TransactionDelete("INCIDENCIAS_ACUMULADORES" + Template.companyId,
                    "IdIncidencia = '" + EscapeSqlText(this.code) +"'");
            }
            // Marcamos el estado para que se lancen órdenes en la cola al cerrar el formulario.
            if (deleted == true)
                deleted = this.SetEventState(transaction, DbRowState.SynchronizeToDelete);
            // Runs after the delete chain whatever its outcome. The method returns only the
            // chain's result.
            DeleteSpecialConfigurations(transaction);
            return deleted;
        }

        private void DeleteSpecialConfigurations(IDB transaction)
        {
            if (Template.m_softwareType != Shared.Common.SoftwareType.Enterprise)
            {
                DeleteAccrualAssociatedWithEvent(transaction);
            }
        }

        private void DeleteAccrualAssociatedWithEvent(IDB transaction)
        {
            String tableName = string.Format("ACUMULADORES{0}", Template.companyId);
            // Uses the same zero-padded code as CreateAccrualForCurrentEvent, so it removes the
            // default accrual made for this event.
            String conditions = string.Format("Codigo='{0}'", EscapeSqlText(this.code.PadLeft(CodeLengths.AccrualId, '0')));
            transaction.TransactionDelete(tableName,conditions);
        }

        #region Métodos de ayuda

        /// <summary>
        /// Borra el acumulador de la interface y cambia la interface para que se quede correcta.
        /// </summary>
        private void DeleteAccruals()
        {
            // Walks the selected rows from the last to the first. While more than one table row
            // exists, the selected row is removed. Once only one row is left, it is reset instead:
            // accrual None with an empty key, operation SumTime, and its add button disabled. The
            // table therefore never becomes empty.
            int i = (this.m_lvAccruals.SelectedItems.Length - 1);
            while (i >= 0)
            {
                if (this.m_tmAccruals.Rows.Count != 1)
                {
                    this.m_tmAccruals.Rows.RemoveAt(this.m_lvAccruals.SelectedItems[i].Index);
                }
                else
                {
                    this.m_tmAccruals[0, 0].Text = Idioma.Miscelanea.None;
                    this.m_tmAccruals[0, 1].Text = Idioma.Miscelanea.SumTime;
                    this.m_tmAccruals[0, 0].SelectedKey = string.Empty;
                    this.m_tmAccruals[0, 1].SelectedKey = ((int)EventAccrualsOperations.SumTime).ToString();
                    this.m_tmAccruals[0, 2].Enabled = false;
                }
                i--;
            }

            // After deleting, the add button is enabled only on the last row, and only when that
            // row already has an accrual chosen.
            i = this.m_tmAccruals.Rows.Count - 1;

            if (this.m_tmAccruals.Rows.Count > 0)
                this.m_tmAccruals[i, 2].Enabled = this.m_tmAccruals[i, 0].SelectedKey != string.Empty;
        }

        /// <summary>
        /// After the base read succeeds, the same reader is closed and reused for the accrual
        /// query, and the table is rebuilt. Column 0 shows "code-description" with the code as key,
        /// column 1 shows the operation name with its number as key, and column 2 holds the add
        /// button, disabled. With no links, one placeholder row is added.
        /// </summary>
        protected override bool ReadData(IDB dr)
        {
            bool result = base.ReadData(dr);

            if (result == true)
            {
                dr.CloseReader();
                dr.Query(string.Format("SELECT a.Codigo, a.Descripcion, i.Operacion FROM ACUMULADORES{0} a INNER JOIN INCIDENCIAS_ACUMULADORES{0} i ON i.IdAcumulador = a.Codigo WHERE i.IdIncidencia = '{1}'", Template.companyId,EscapeSqlText(this.code)));
                result = !dr.HasErrors;

                this.m_tmAccruals.Rows.Clear();
                while (dr.Read())
                {
                    Row row = new XPTable.Models.Row(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(dr.GetString("Codigo")+"-"+dr.GetString("Descripcion"),dr.GetString("Codigo")),
                        new XPTable.Models.Cell(SetAction(dr.GetInt("Operacion")),dr.GetInt("Operacion").ToString()),
                        new XPTable.Models.Cell("",ZallaTec.Properties.Resources.add_button)});

                    // Every loaded row starts with its button disabled. lvAccruals_AfterPaintCell
                    // re-enables it on the last row once that row has an accrual chosen.
                    row.Cells[2].Enabled = false;
                    this.m_tmAccruals.Rows.Add(row);
                }
                if (result == true)
                {
                    if (!dr.HasRows)
                    {
                        this.NewAccrual();
                    }
                }

                // The loaded description and flags are kept so that ExecuteSave can tell whether
                // the terminals need to be re-flagged.
                this.curDescription = this.m_txtDescription.Text;
                this.curOpensDoor = this.m_chkOpensDoor.Checked;
                this.curAllowsPunching = this.m_chkAllowsPunching.Checked;
            }
            return result;
        }

        protected override void EnableControlsAfterRead()
        {
            // Users who are not root get buttons from their configuration privilege. Root gets the
            // base enabling but still cannot delete codes starting with S or the code 0000. Both
            // paths then set the check boxes for the code type.
            if (UserInfo.Root == false)
            {
                SetUserPrivileges();
            }
            else
            {
                bool isSystemEvent = (this.code.StartsWith("S"));
                base.EnableControlsAfterRead();
                this.m_cmdDelete.Enabled = !isSystemEvent && this.code != "0000";
            }
            EnableChecksForUserOrSystemEvent();
        }

        public void SetUserPrivileges()
        {
            // New, Save and Accept need the Edition configuration privilege. Delete also needs a
            // code that does not start with S and is not 0000, matching CanDelete.
            bool undeletable = (this.code.StartsWith("S") || this.code == "0000");

            //si esta habilitada la consulta la habilito
            m_cmdNew.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Edition;
            m_cmdSave.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Edition;
            m_cmdDelete.Enabled = !undeletable && Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Edition;
            this.m_cmdAccept.Enabled = Privileges.ActivePrivileges.ConfigurationPrivilege == AccessPrivilege.Edition;
        }
        /// <summary>
        /// Coge una acción y la devuelve en formato de string.
        /// </summary>
        /// <param name="action">El acumulador.</param>
        /// <returns>La acción correspondiente.</returns>
        private string SetAction(int action)
        {
            switch (action)
            {
                case (int)EventAccrualsOperations.SumTime:
                    return Idioma.Miscelanea.SumTime;
                case (int)EventAccrualsOperations.DeductTime:
                    return Idioma.Miscelanea.DeductTime;
                case (int)EventAccrualsOperations.SumOccurences:
                    return Idioma.Miscelanea.SumOccurences;
                case (int)EventAccrualsOperations.DeductOccurences:
                    return Idioma.Miscelanea.DeductOccurences;
                case (int)EventAccrualsOperations.SumTimeAndOccurrences:
                    return Idioma.Miscelanea.SumTimeOccurrences;
                case (int)EventAccrualsOperations.DeductTimeAndOccurrences:
                    return Idioma.Miscelanea.DeductTimeOccurrences;
                default:
                    return Idioma.Miscelanea.SumTime;
            }
        }

        protected override bool CodeIsValid()
        {
            bool valid = base.CodeIsValid();

            if (valid == true)
            {
                // A code with no S passes. A code containing S passes only if it has 4 characters,
                // starts with S, and its last three characters convert to a number under 10. So
                // S005 passes, while S010 and 1S23 fail.
                valid = !this.m_txtCode.Text.Contains("S");

                if (valid == false)
                    if ((this.m_txtCode.Text.StartsWith("S")) && (this.m_txtCode.Text.Length == 4))
                        valid = (this.m_txtCode.Text.Substring(1, 3).ToInt() < 10);
            }

            return valid;
        }

        protected override void NewRecord(bool cleanAll)
        {
            // The base reset runs first, then the check boxes take their defaults. Only "create
            // log" starts ticked, and the maximum days start at 0.
            base.NewRecord(cleanAll);

            this.m_chkOpensDoor.Checked = false;
            this.m_chkCountAsWork.Checked = false;
            this.m_chkCreateLog.Checked = true;
            this.m_chkAllowsPunching.Checked = false;
            this.m_chkDeductsDutyTime.Checked = false;
            this.m_chkExtensible.Checked = false;
            EnableChecksForUserOrSystemEvent();
            m_udMaxDays.Value = 0;

            if (UserInfo.Root == false)
            {
                SetUserPrivileges();
            }

            // The accrual table always starts a new record with one placeholder row, as it does
            // after a read that finds no links.
            this.NewAccrual();
        }

        /// <summary>
        /// For codes starting with S, the door, work, punching and extensible boxes and the type
        /// group are locked. The create-log box works the other way round: it is enabled only for
        /// those codes.
        /// </summary>
        private void EnableChecksForUserOrSystemEvent()
        {
            bool systemEvent = (this.code.StartsWith("S"));
            this.m_chkOpensDoor.Enabled = !systemEvent;
            this.m_chkCountAsWork.Enabled = !systemEvent;
            this.m_chkCreateLog.Enabled = systemEvent;
            this.m_chkAllowsPunching.Enabled = !systemEvent;
            this.m_chkExtensible.Enabled = !systemEvent;
            this.m_gbEventType.Enabled = !systemEvent;
        }

        private void NewAccrual()
        {
            // Placeholder row: accrual None with an empty key, which SaveEventAccruals skips;
            // operation SumTimeAndOccurrences; and the add button.
            Row row = new XPTable.Models.Row(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(Idioma.Miscelanea.None,string.Empty),
                        new XPTable.Models.Cell(Idioma.Miscelanea.SumTimeOccurrences,((int)EventAccrualsOperations.SumTimeAndOccurrences).ToString()),
                        new XPTable.Models.Cell("", ZallaTec.Properties.Resources.add_button)});

            this.m_tmAccruals.Rows.Clear();
            this.m_tmAccruals.Rows.Add(row);
        }

        #endregion

        #endregion

        #region Eventos

        /// <summary>
        /// Evento que salta al cerrar el formulario.
        /// </summary>
        /// <param name="sender">Objeto que ha lanzado el evento.</param>
        /// <param name="e">Parámetros del evento.</param>
        private void frmEvents_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Filled by the state manager with the ids of the terminals to contact for this
            // company.
            List<string> listTerminalsToComunicate = new List<string>();
            //carga los terminales para comunicar
            bool success = stateManager.LoadTerminalToComunicate(
                Template.companyId, out listTerminalsToComunicate);

            // Si no tenemos el servicio de extracción lanzando tareas y hemos solicitado nosotros la generación de ordenes
            // para el dispositivo, las enviamos directamente. Si no, dejamos al servicio de extracción que haga su trabajo.
            if (success && !Program.ExtractorServiceConfig.UpdateEmployeeTaskOn)
            {
                // Comprobamos si hay cambios para subir a los terminales.
                string query = string.Format("SELECT COUNT(*), Estado FROM INCIDENCIAS_ESTADO{0} WHERE IdTerminal IN ('{1}') GROUP BY Estado",
                    Template.companyId,
                    string.Join("' ,'", listTerminalsToComunicate.ConvertAll(EscapeSqlText).ToArray()));

                // Miramos si hay algo para sincronizar con el dispositivo.
                IDB reader = IDB.Create(query);
                // There are rows only if some terminal in the list has pending state rows. The
                // user is then asked whether to send the changes; answering No sends nothing.
                if (reader.HasRows)
                {
                    // Tenemos clientes a los que mandar cambios...
                    if (MessageBox.Show(Idioma.MessageBoxText.UploadChanges, this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Recorremos y llenamos las órdenes.
                        List<DeviceCommands> orders = new List<DeviceCommands>();
                        // The query groups by Estado, so each state value comes up once.
                        // SynchronizeToDelete builds delete orders. Any other value goes to
                        // GetEventsToLoad, whose own query selects only Synchronize rows. Building
                        // stops at the first failure.
                        while (success && reader.Read())
                        {
                            if (reader.GetInt("Estado") == (int)DbRowState.SynchronizeToDelete)
                            {
                                if (!GetEventsToDelete(orders, listTerminalsToComunicate))
                                {
                                    success = false;
                                }
                            }
                            else
                            {
                                if (!GetEventsToLoad(orders, listTerminalsToComunicate))
                                {
                                    success = false;
                                }
                            }

                        }
                        // Mandamos lanzar las órdenes si hay algo que sincronizar.
                        if (success && orders.Count > 0)
                        {
                            // Orders are handed to the main form only when every step succeeded
                            // and at least one order was produced.
                            frmMain.GetInstance().LaunchCommunications(orders);
                        }
                    }
                }
                // The reader is closed whether or not the user was asked, and its error state then
                // decides success.
                reader.CloseReader();

                if (success == true)
                    success = !reader.HasErrors;
            }

            // Any failure is shown to the user as the database error text. The close itself goes
            // ahead in every case, because e.Cancel is never set.
            if (!success)
            {
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Checkbox

        private void m_chkExtensible_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the day field usable only for extensible events. ExecuteSave relies on this
            // enabled state to choose between the entered value and 0.
            if (m_chkExtensible.Checked == true)
                m_udMaxDays.Enabled = true;
            else
                m_udMaxDays.Enabled = false;
        }

        #endregion

        #region Botones

        private void m_cmdAccruals_Click(object sender, EventArgs e)
        {
            // Opens the accruals form under the same MDI parent as this form.
            frmAccruals.Open(this.MdiParent);
        }

        #endregion

        #region Acumuladores

        private void lvAccruals_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            // Appends a placeholder row and disables the add buttons on both the new row and the
            // clicked row. AfterPaintCell re-enables the last row's button once an accrual is
            // picked, so only the last row can add another.
            Row row = new XPTable.Models.Row(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(Idioma.Miscelanea.None,string.Empty),
                        new XPTable.Models.Cell(Idioma.Miscelanea.SumTimeOccurrences,((int)EventAccrualsOperations.SumTimeAndOccurrences).ToString()),
                        new XPTable.Models.Cell("", ZallaTec.Properties.Resources.add_button)});

            row.Cells[2].Enabled = false;
            this.m_tmAccruals.Rows[e.Cell.Row.Index].Cells[2].Enabled = false;
            this.m_tmAccruals.Rows.Add(row);
        }

        private void lvAccruals_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                this.DeleteAccruals();
            }
        }

        private void lvAccruals_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // The editor's items are rebuilt each time editing starts, so each list reflects the
            // current rows and stored accruals.
            XPTable.Editors.ComboBoxCellEditor editor = (XPTable.Editors.ComboBoxCellEditor)e.Editor;

            IDB dataReader = IDB.Create();

            editor.ClearItems();
            switch (e.Column)
            {
                case 0: // Nombre del acumulador.
                    dataReader.Query(string.Format("SELECT Codigo, Descripcion FROM ACUMULADORES{0} ORDER BY Codigo", Template.companyId));
                    // None is offered only on the last row. An accrual is listed only if its
                    // "code-description" text is not already in column 0 of any row, so each
                    // accrual can be linked at most once.
                    if (e.Row == this.m_tmAccruals.Rows.Count - 1)
                        editor.AddItem(string.Empty, Idioma.Miscelanea.None);
                    while (dataReader.Read())
                    {
                        if (this.m_tmAccruals.Rows.IndexOf(dataReader.GetString("Codigo") + "-" + dataReader.GetString("Descripcion"), 0) == -1)
                            editor.AddItem(dataReader.GetString("Codigo"), dataReader.GetString("Codigo") + "-" + dataReader.GetString("Descripcion"));
                    }
                    dataReader.CloseReader();

                    if (dataReader.HasErrors)
                        System.Windows.Forms.MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    break;
                case 1: // La acción.
                    // Each item's key is the operation's int value as text. That is what column 1
                    // stores and what SaveEventAccruals saves as Operacion.
                    editor.AddItem(((int)EventAccrualsOperations.SumTime).ToString(), Idioma.Miscelanea.SumTime);
                    editor.AddItem(((int)EventAccrualsOperations.DeductTime).ToString(), Idioma.Miscelanea.DeductTime);
                    editor.AddItem(((int)EventAccrualsOperations.SumOccurences).ToString(), Idioma.Miscelanea.SumOccurences);
                    editor.AddItem(((int)EventAccrualsOperations.DeductOccurences).ToString(), Idioma.Miscelanea.DeductOccurences);
                    editor.AddItem(((int)EventAccrualsOperations.SumTimeAndOccurrences).ToString(), Idioma.Miscelanea.SumTimeOccurrences);
                    editor.AddItem(((int)EventAccrualsOperations.DeductTimeAndOccurrences).ToString(), Idioma.Miscelanea.DeductTimeOccurrences);
                    break;
            }

        }

        private void lvAccruals_AfterPaintCell(object sender, XPTable.Events.PaintCellEventArgs e)
        {
            // Runs on every cell paint. It keeps the last row's add button enabled only while that
            // row's accrual key is not empty.
            if (this.m_tmAccruals.Rows.Count > 0)
                if (this.m_tmAccruals.Rows[this.m_tmAccruals.Rows.Count - 1].Cells[0].SelectedKey != string.Empty)
                    this.m_tmAccruals.Rows[this.m_tmAccruals.Rows.Count - 1].Cells[2].Enabled = true;
                else
                    this.m_tmAccruals.Rows[this.m_tmAccruals.Rows.Count - 1].Cells[2].Enabled = false;
        }

        #endregion

        #endregion

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the component container is released only on an explicit
            // dispose, then the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvents));
            this.m_lblMaxDays = new System.Windows.Forms.Label();
            this.m_udMaxDays = new DrasaNix.LiteNumericUpDown();
            this.m_lvAccruals = new DrasaNix.LiteTable();
            this.m_cmAccruals = new XPTable.Models.ColumnModel();
            this.chAccrual = new XPTable.Models.ComboBoxColumn();
            this.chAction = new XPTable.Models.ComboBoxColumn();
            this.chAddAccrual = new XPTable.Models.ButtonColumn();
            this.m_tmAccruals = new XPTable.Models.TableModel();
            this.m_chkExtensible = new DrasaNix.LiteCheckBox();
            this.m_gbEventType = new DrasaNix.RadioButtonGroup();
            this.m_rbAccessEvent = new DrasaNix.LiteRadioButton();
            this.m_rbMixedEvent = new DrasaNix.LiteRadioButton();
            this.m_rbEntryEvent = new DrasaNix.LiteRadioButton();
            this.m_rbExitEvent = new DrasaNix.LiteRadioButton();
            this.m_chkAllowsPunching = new DrasaNix.LiteCheckBox();
            this.m_chkOpensDoor = new DrasaNix.LiteCheckBox();
            this.m_chkCountAsWork = new DrasaNix.LiteCheckBox();
            this.m_chkCreateLog = new DrasaNix.LiteCheckBox();
            this.m_gbEventSettings = new DrasaNix.LiteGroup();
            this.m_lblAllowedTimes = new System.Windows.Forms.Label();
            this.m_udAllowedTimes = new DrasaNix.LiteNumericUpDown();
            this.m_chkDeductsDutyTime = new DrasaNix.LiteCheckBox();
            this.m_cmdAccruals = new DrasaNix.LiteButton();
            this.separator5 = new DrasaNix.Separator();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccruals)).BeginInit();
            this.m_gbEventType.SuspendLayout();
            this.m_gbEventSettings.SuspendLayout();
            this.SuspendLayout();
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
            this.m_txtDescription.Corners.BottomLeft = ((byte)(3));
            this.m_txtDescription.Corners.BottomRight = ((byte)(3));
            this.m_txtDescription.Corners.TopLeft = ((byte)(3));
            this.m_txtDescription.Corners.TopRight = ((byte)(3));
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.LeftToRight;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleError.BorderWidth = 2;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.LeftToRight;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.LeftToRight;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.LeftToRight;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.Controls.Add(this.m_gbEventType);
            this.m_gbMain.Controls.Add(this.m_lvAccruals);
            this.m_gbMain.Controls.Add(this.m_gbEventSettings);
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbMain.Controls.SetChildIndex(this.m_gbEventSettings, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lvAccruals, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_gbEventType, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_txtDescription, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblCode, 0);
            this.m_gbMain.Controls.SetChildIndex(this.m_lblDescription, 0);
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
            this.m_tbMain.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.m_tbMain.Controls.Add(this.separator5);
            this.m_tbMain.Controls.Add(this.m_cmdAccruals);
            this.m_tbMain.Corners.BottomLeft = ((byte)(1));
            this.m_tbMain.Corners.BottomRight = ((byte)(1));
            this.m_tbMain.Corners.TopLeft = ((byte)(1));
            this.m_tbMain.Corners.TopRight = ((byte)(1));
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdPrevious, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdNext, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator2, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdSave, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdNew, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdDelete, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator3, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdAccruals, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator4, 0);
            this.m_tbMain.Controls.SetChildIndex(this.m_cmdClose, 0);
            this.m_tbMain.Controls.SetChildIndex(this.separator5, 0);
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
            // m_lblMaxDays
            // 
            resources.ApplyResources(this.m_lblMaxDays, "m_lblMaxDays");
            this.m_lblMaxDays.Name = "m_lblMaxDays";
            // 
            // m_udMaxDays
            // 
            resources.ApplyResources(this.m_udMaxDays, "m_udMaxDays");
            this.m_udMaxDays.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udMaxDays.DbField = "MaximoDias";
            this.m_udMaxDays.HideWhenDisabled = false;
            this.m_udMaxDays.InvalidateStyles = false;
            this.m_udMaxDays.IsNullable = false;
            this.m_udMaxDays.MaxValue = 1000;
            this.m_udMaxDays.MinValue = 0;
            this.m_udMaxDays.Name = "m_udMaxDays";
            this.m_udMaxDays.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxDays.StyleButtonsClick")));
            this.m_udMaxDays.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxDays.StyleButtonsDisabled")));
            this.m_udMaxDays.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxDays.StyleButtonsNormal")));
            this.m_udMaxDays.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udMaxDays.StyleButtonsOver")));
            this.m_udMaxDays.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxDays.StyleDisabled")));
            this.m_udMaxDays.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxDays.StyleError")));
            this.m_udMaxDays.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxDays.StyleFocused")));
            this.m_udMaxDays.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udMaxDays.StyleNormal")));
            this.m_udMaxDays.Value = 0;
            // 
            // m_lvAccruals
            // 
            resources.ApplyResources(this.m_lvAccruals, "m_lvAccruals");
            this.m_lvAccruals.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvAccruals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvAccruals.ColumnModel = this.m_cmAccruals;
            this.m_lvAccruals.FullRowSelect = true;
            this.m_lvAccruals.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvAccruals.HScroll = false;
            this.m_lvAccruals.Name = "m_lvAccruals";
            this.m_lvAccruals.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvAccruals.TableModel = this.m_tmAccruals;
            this.m_lvAccruals.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvAccruals.VScroll = true;
            this.m_lvAccruals.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.lvAccruals_CellButtonClicked);
            this.m_lvAccruals.BeginEditing += new XPTable.Events.CellEditEventHandler(this.lvAccruals_BeginEditing);
            this.m_lvAccruals.AfterPaintCell += new XPTable.Events.PaintCellEventHandler(this.lvAccruals_AfterPaintCell);
            this.m_lvAccruals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvAccruals_KeyDown);
            // 
            // m_cmAccruals
            // 
            this.m_cmAccruals.Columns.AddRange(new XPTable.Models.Column[] {
            this.chAccrual,
            this.chAction,
            this.chAddAccrual});
            this.m_cmAccruals.HeaderHeight = 28;
            // 
            // chAccrual
            // 
            this.chAccrual.ApplyEnterpriseStyle = true;
            this.chAccrual.CanChangeVisibility = false;
            this.chAccrual.MaximumWidth = 1024;
            this.chAccrual.MinimumWidth = 100;
            resources.ApplyResources(this.chAccrual, "chAccrual");
            // 
            // chAction
            // 
            this.chAction.ApplyEnterpriseStyle = true;
            this.chAction.CanChangeVisibility = false;
            this.chAction.MaximumWidth = 1024;
            this.chAction.MinimumWidth = 100;
            resources.ApplyResources(this.chAction, "chAction");
            // 
            // chAddAccrual
            // 
            this.chAddAccrual.CanChangeVisibility = false;
            this.chAddAccrual.MaximumWidth = 1024;
            this.chAddAccrual.MinimumWidth = 16;
            resources.ApplyResources(this.chAddAccrual, "chAddAccrual");
            //
            // m_tmAccruals
            //
            this.m_tmAccruals.RowHeight = 25;
            //
            // m_chkExtensible
            //
            resources.ApplyResources(this.m_chkExtensible, "m_chkExtensible");
            this.m_chkExtensible.BackColor = System.Drawing.Color.Transparent;
            this.m_chkExtensible.DbField = "Extensible";
            this.m_chkExtensible.Error = false;
            this.m_chkExtensible.Name = "m_chkExtensible";
            this.m_chkExtensible.UseVisualStyleBackColor = false;
            this.m_chkExtensible.CheckedChanged += new System.EventHandler(this.m_chkExtensible_CheckedChanged);
            // 
            // m_gbEventType
            // 
            resources.ApplyResources(this.m_gbEventType, "m_gbEventType");
            this.m_gbEventType.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEventType.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbEventType.BackgroundTexture")));
            this.m_gbEventType.Controls.Add(this.m_rbAccessEvent);
            this.m_gbEventType.Controls.Add(this.m_rbMixedEvent);
            this.m_gbEventType.Controls.Add(this.m_rbEntryEvent);
            this.m_gbEventType.Controls.Add(this.m_rbExitEvent);
            this.m_gbEventType.DbField = "Tipo";
            this.m_gbEventType.Error = false;
            this.m_gbEventType.HeaderPosition = DrasaNix.Enums.HeaderPosition.InsideLeft;
            this.m_gbEventType.HeaderSize = 20;
            this.m_gbEventType.Icon = null;
            this.m_gbEventType.InvalidateStyles = false;
            this.m_gbEventType.IsNullable = false;
            this.m_gbEventType.Name = "m_gbEventType";
            this.m_gbEventType.StyleDisabled.Body.Angle = 90;
            this.m_gbEventType.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbEventType.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventType.StyleDisabled.Body.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventType.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventType.StyleDisabled.BorderWidth = 0;
            this.m_gbEventType.StyleDisabled.Header.Angle = 90;
            this.m_gbEventType.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbEventType.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventType.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventType.StyleDisabled.ShowSeparator = false;
            this.m_gbEventType.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbEventType.StyleNormal.Body.Angle = 90;
            this.m_gbEventType.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbEventType.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventType.StyleNormal.Body.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventType.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventType.StyleNormal.BorderWidth = 0;
            this.m_gbEventType.StyleNormal.Header.Angle = 90;
            this.m_gbEventType.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbEventType.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventType.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventType.StyleNormal.ShowSeparator = false;
            this.m_gbEventType.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbEventType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbAccessEvent
            // 
            resources.ApplyResources(this.m_rbAccessEvent, "m_rbAccessEvent");
            this.m_rbAccessEvent.Name = "m_rbAccessEvent";
            this.m_rbAccessEvent.TabStop = true;
            this.m_rbAccessEvent.ToolTipText = null;
            this.m_rbAccessEvent.UseVisualStyleBackColor = true;
            //
            // m_rbMixedEvent
            //
            resources.ApplyResources(this.m_rbMixedEvent, "m_rbMixedEvent");
            this.m_rbMixedEvent.Name = "m_rbMixedEvent";
            this.m_rbMixedEvent.ToolTipText = null;
            // 
            // m_rbEntryEvent
            // 
            resources.ApplyResources(this.m_rbEntryEvent, "m_rbEntryEvent");
            this.m_rbEntryEvent.Checked = true;
            this.m_rbEntryEvent.Name = "m_rbEntryEvent";
            this.m_rbEntryEvent.TabStop = true;
            this.m_rbEntryEvent.ToolTipText = null;
            // 
            // m_rbExitEvent
            // 
            resources.ApplyResources(this.m_rbExitEvent, "m_rbExitEvent");
            this.m_rbExitEvent.Name = "m_rbExitEvent";
            this.m_rbExitEvent.ToolTipText = null;
            //
            // m_chkAllowsPunching
            //
            resources.ApplyResources(this.m_chkAllowsPunching, "m_chkAllowsPunching");
            this.m_chkAllowsPunching.BackColor = System.Drawing.Color.Transparent;
            this.m_chkAllowsPunching.DbField = "PermiteFichaje";
            this.m_chkAllowsPunching.Error = false;
            this.m_chkAllowsPunching.Name = "m_chkAllowsPunching";
            this.m_chkAllowsPunching.UseVisualStyleBackColor = false;
            // 
            // m_chkOpensDoor
            // 
            resources.ApplyResources(this.m_chkOpensDoor, "m_chkOpensDoor");
            this.m_chkOpensDoor.BackColor = System.Drawing.Color.Transparent;
            this.m_chkOpensDoor.DbField = "Apertura";
            this.m_chkOpensDoor.Error = false;
            this.m_chkOpensDoor.Name = "m_chkOpensDoor";
            this.m_chkOpensDoor.UseVisualStyleBackColor = false;
            //
            // m_chkCountAsWork
            //
            resources.ApplyResources(this.m_chkCountAsWork, "m_chkCountAsWork");
            this.m_chkCountAsWork.BackColor = System.Drawing.Color.Transparent;
            this.m_chkCountAsWork.DbField = "Valorada";
            this.m_chkCountAsWork.Error = false;
            this.m_chkCountAsWork.Name = "m_chkCountAsWork";
            this.m_chkCountAsWork.UseVisualStyleBackColor = false;
            // 
            // m_chkCreateLog
            // 
            resources.ApplyResources(this.m_chkCreateLog, "m_chkCreateLog");
            this.m_chkCreateLog.BackColor = System.Drawing.Color.Transparent;
            this.m_chkCreateLog.DbField = "GeneraHistorico";
            this.m_chkCreateLog.Error = false;
            this.m_chkCreateLog.Name = "m_chkCreateLog";
            this.m_chkCreateLog.UseVisualStyleBackColor = false;
            // 
            // m_gbEventSettings
            // 
            resources.ApplyResources(this.m_gbEventSettings, "m_gbEventSettings");
            this.m_gbEventSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_gbEventSettings.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbEventSettings.BackgroundTexture")));
            this.m_gbEventSettings.Controls.Add(this.m_lblAllowedTimes);
            this.m_gbEventSettings.Controls.Add(this.m_udAllowedTimes);
            this.m_gbEventSettings.Controls.Add(this.m_chkAllowsPunching);
            this.m_gbEventSettings.Controls.Add(this.m_lblMaxDays);
            this.m_gbEventSettings.Controls.Add(this.m_chkOpensDoor);
            this.m_gbEventSettings.Controls.Add(this.m_udMaxDays);
            this.m_gbEventSettings.Controls.Add(this.m_chkCountAsWork);
            this.m_gbEventSettings.Controls.Add(this.m_chkCreateLog);
            this.m_gbEventSettings.Controls.Add(this.m_chkExtensible);
            this.m_gbEventSettings.Controls.Add(this.m_chkDeductsDutyTime);
            this.m_gbEventSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.InsideLeft;
            this.m_gbEventSettings.HeaderSize = 20;
            this.m_gbEventSettings.Icon = null;
            this.m_gbEventSettings.InvalidateStyles = false;
            this.m_gbEventSettings.Name = "m_gbEventSettings";
            this.m_gbEventSettings.StyleDisabled.Body.Angle = 90;
            this.m_gbEventSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbEventSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventSettings.StyleDisabled.BorderWidth = 0;
            this.m_gbEventSettings.StyleDisabled.Header.Angle = 90;
            this.m_gbEventSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbEventSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventSettings.StyleDisabled.ShowSeparator = false;
            this.m_gbEventSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbEventSettings.StyleNormal.Body.Angle = 90;
            this.m_gbEventSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbEventSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbEventSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbEventSettings.StyleNormal.BorderWidth = 0;
            this.m_gbEventSettings.StyleNormal.Header.Angle = 90;
            this.m_gbEventSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbEventSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbEventSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftToRight;
            this.m_gbEventSettings.StyleNormal.ShowSeparator = false;
            this.m_gbEventSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbEventSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblAllowedTimes
            // 
            resources.ApplyResources(this.m_lblAllowedTimes, "m_lblAllowedTimes");
            this.m_lblAllowedTimes.Name = "m_lblAllowedTimes";
            // 
            // m_udAllowedTimes
            // 
            resources.ApplyResources(this.m_udAllowedTimes, "m_udAllowedTimes");
            this.m_udAllowedTimes.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udAllowedTimes.DbField = "VecesPermitidas";
            this.m_udAllowedTimes.HideWhenDisabled = false;
            this.m_udAllowedTimes.InvalidateStyles = false;
            this.m_udAllowedTimes.IsNullable = false;
            this.m_udAllowedTimes.MaxValue = 1000;
            this.m_udAllowedTimes.MinValue = 0;
            this.m_udAllowedTimes.Name = "m_udAllowedTimes";
            this.m_udAllowedTimes.StyleButtonsClick = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udAllowedTimes.StyleButtonsClick")));
            this.m_udAllowedTimes.StyleButtonsDisabled = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udAllowedTimes.StyleButtonsDisabled")));
            this.m_udAllowedTimes.StyleButtonsNormal = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udAllowedTimes.StyleButtonsNormal")));
            this.m_udAllowedTimes.StyleButtonsOver = ((DrasaNix.StyleButtonProperty)(resources.GetObject("m_udAllowedTimes.StyleButtonsOver")));
            this.m_udAllowedTimes.StyleDisabled = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udAllowedTimes.StyleDisabled")));
            this.m_udAllowedTimes.StyleError = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udAllowedTimes.StyleError")));
            this.m_udAllowedTimes.StyleFocused = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udAllowedTimes.StyleFocused")));
            this.m_udAllowedTimes.StyleNormal = ((DrasaNix.StyleDateUpDownProperty)(resources.GetObject("m_udAllowedTimes.StyleNormal")));
            this.m_udAllowedTimes.Value = 0;
            //
            // m_chkDeductsDutyTime
            //
            resources.ApplyResources(this.m_chkDeductsDutyTime, "m_chkDeductsDutyTime");
            this.m_chkDeductsDutyTime.BackColor = System.Drawing.Color.Transparent;
            this.m_chkDeductsDutyTime.DbField = "DescuentaHorasEstandar";
            this.m_chkDeductsDutyTime.Error = false;
            this.m_chkDeductsDutyTime.Name = "m_chkDeductsDutyTime";
            this.m_chkDeductsDutyTime.UseVisualStyleBackColor = false;
            // 
            // m_cmdAccruals
            // 
            resources.ApplyResources(this.m_cmdAccruals, "m_cmdAccruals");
            this.m_cmdAccruals.BackgroundTexture = ZallaTec.Properties.Resources.noise;
            this.m_cmdAccruals.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccruals.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccruals.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccruals.DropDownVisible = false;
            this.m_cmdAccruals.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdAccruals.Icon")));
            this.m_cmdAccruals.InvalidateStyles = false;
            this.m_cmdAccruals.Name = "m_cmdAccruals";
            this.m_cmdAccruals.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdAccruals.Click += new System.EventHandler(this.m_cmdAccruals_Click);
            // 
            // separator5
            // 
            resources.ApplyResources(this.separator5, "separator5");
            this.separator5.Name = "separator5";
            this.separator5.PointColor = System.Drawing.Color.Transparent;
            this.separator5.ShadowColor = System.Drawing.Color.White;
            this.separator5.TileCount = 7;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "frmEvents";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEvents_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccruals)).EndInit();
            this.m_gbEventType.ResumeLayout(false);
            this.m_gbEventType.PerformLayout();
            this.m_gbEventSettings.ResumeLayout(false);
            this.m_gbEventSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Atributos

        internal LiteCheckBox m_chkDeductsDutyTime;
        private System.Windows.Forms.Label m_lblAllowedTimes;
        /// <summary>
        /// Bounded 0 to 1000 by the designer and saved as VecesPermitidas. It is hidden outside
        /// Enterprise but still saved.
        /// </summary>
        private LiteNumericUpDown m_udAllowedTimes;
        #endregion
        private DrasaNix.LiteTable m_lvAccruals;
        private System.Windows.Forms.Label m_lblMaxDays;
        private XPTable.Models.ColumnModel m_cmAccruals;
        /// <summary>
        /// Bounded 0 to 1000 by the designer. It is enabled only while Extensible is ticked, and
        /// saved as MaximoDias only then, otherwise as 0.
        /// </summary>
        private DrasaNix.LiteNumericUpDown m_udMaxDays;
        private XPTable.Models.ComboBoxColumn chAccrual;
        private XPTable.Models.ComboBoxColumn chAction;
        private XPTable.Models.ButtonColumn chAddAccrual;
        private LiteGroup m_gbEventSettings;
        private Separator separator5;
        private DrasaNix.LiteButton m_cmdAccruals;
        /// <summary>
        /// Rows of three cells: the accrual (key is its code), the operation (key is the operation
        /// number as text) and the add button. SaveEventAccruals reads the keys of the first two
        /// cells.
        /// </summary>
        private XPTable.Models.TableModel m_tmAccruals;
    }
}
