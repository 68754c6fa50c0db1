/*
 * Shows and edits a profile's per-terminal access settings in a grid with five columns: terminal,
 * access type and three slot columns. LoadData fills the grid from PERFILES_ACCESOS joined with
 * TERMINALES, or NewAccessSettings builds one no-access row per terminal. While the user edits,
 * BeginEditing fills each combo editor from the terminal tables, and EditingStopped resets the
 * slot cells when the access type changes. SaveAccessSettings writes the rows through a
 * caller-supplied transaction, and SetAccessSettings copies enabled rows into an
 * EmployeeDeviceInfo. The inherited m_isNewRecord flag is shared by all of these: loads and edits
 * set it, and save checks it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BD;
using CommonData.AccessSettings;
using static CommonData.ConditionalBehaviours;
using CommonData.Devices;
using Communication.DeviceClasses;
using Shared.Common;
using Utils;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex.Reports;
using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace ZallaTec.Controles.Profiles {
    public class ProfileAccessControl : ProfileControlBase {
        /// <summary>
        /// Cell indexes into each row; they must match the order of the columns added to
        /// m_cmAccess. BeginEditing loops from Slot1Column to Slot3Column, so the three slot
        /// indexes must stay consecutive.
        /// </summary>
        public const int TerminalIdColumn = 0;
        public const int AccessTypeColumn = 1;
        public const int Slot1Column = 2;
        public const int Slot2Column = 3;
        public const int Slot3Column = 4;

        private IContainer components;

        /// <summary>
        /// m_lvAccess is the visible grid; m_tmAccess holds the rows that every method reads and
        /// rebuilds, and m_cmAccess defines their columns.
        /// </summary>
        private LiteTable m_lvAccess;
        private TableModel m_tmAccess;
        private TextColumn chTerminalId;
        private ComboBoxColumn chHasAccess;
        private ComboBoxColumn chTimeSlot1;
        private ComboBoxColumn chTimeSlot2;
        private ComboBoxColumn chTimeSlot3;
        private ColumnModel m_cmAccess;

        public ProfileAccessControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Converts the value to text and doubles each single quote so it can be placed inside a
        /// quoted SQL literal; null becomes an empty string.
        /// </summary>
        private static string SqlText(object value) {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// In the public case a RIGHT OUTER JOIN with the profile filter in the ON clause keeps
        /// every terminal, with null access columns where the profile has no row. Otherwise the
        /// employee's private rows (Publico=0) and the profile's public rows (Publico=1) are
        /// combined, only for terminals that have a settings row. The ordering puts a terminal's
        /// private row before its public one, which LoadData relies on.
        /// </summary>
        private string GetLoadQuery(bool publicProfile) {
            string sQuery;
            if (publicProfile || m_isPublic) {
                sQuery = string.Format("SELECT p.Acceso, p.Tipo, p.Opcion1, p.Opcion2, p.Opcion3, t.Codigo, t.Descripcion, t.Tipo AS TipoTerminal, p.Publico FROM PERFILES_ACCESOS{0} p RIGHT OUTER JOIN TERMINALES{0} t ON p.IdTerminal=t.Codigo AND p.Publico=1 AND p.IdPerfil='{1}' ORDER BY p.IdTerminal, p.Publico", m_companyId, SqlText(m_profileId));
            } else {
                sQuery = string.Format("SELECT p.Acceso, p.Tipo, p.Opcion1, p.Opcion2, p.Opcion3, t.Codigo, t.Descripcion, t.Tipo AS TipoTerminal, p.Publico FROM PERFILES_ACCESOS{0} p LEFT OUTER JOIN TERMINALES{0} t ON p.IdTerminal=t.Codigo WHERE (p.IdPerfil='{1}' AND p.Publico=0) OR (p.IdPerfil='{2}' AND p.Publico=1) ORDER BY p.IdTerminal, p.Publico", m_companyId, SqlText(m_employeeId), SqlText(m_profileId));
            }
            return sQuery;
        }

        /// <summary>
        /// Rebuilds the grid from the query and returns false if the query failed or any slot text
        /// could not be resolved.
        /// </summary>
        protected override bool LoadData(bool publicProfile) {
            m_tmAccess.Rows.Clear();
            IDB db = IDB.Create();
            bool resultado;
            string prevTerminalId = string.Empty;
            db.Query(GetLoadQuery(publicProfile));
            resultado = !db.HasErrors;
            while (resultado && db.Read()) {
                string slot1Texto = string.Empty;
                string slot2Texto = string.Empty;
                string slot3Texto = string.Empty;

                // SetGroup turns each stored option code into display text. The chain stops at the
                // first failure, but the current row is still built and may be added before the
                // loop ends.
                resultado = ReportUtil.SetGroup(db.GetInt("Tipo"), db.GetString("Codigo"), db.GetString("Opcion1"), ref slot1Texto);
                if (resultado) {
                    resultado = ReportUtil.SetGroup(db.GetInt("Tipo"), db.GetString("Codigo"), db.GetString("Opcion2"), ref slot2Texto);
                }
                if (resultado) {
                    resultado = ReportUtil.SetGroup(db.GetInt("Tipo"), db.GetString("Codigo"), db.GetString("Opcion3"), ref slot3Texto);
                }

                // Each cell keeps display text and a key, and the save and export methods read
                // only the keys. The access-type key is Tipo as text when Acceso is true,
                // otherwise empty, and an empty key means no access everywhere in this class.
                Row rFila = new Row(new[] {
                    new Cell(string.Concat(db.GetString("Codigo"),
                        "-", db.GetString("Descripcion")),
                        db.GetString("Codigo")),
                    new Cell(ReportUtil.SetType(db.GetInt("Tipo"), db.GetBool("Acceso")),
                        db.GetBool("Acceso") ? db.GetInt("Tipo").ToString() : string.Empty),
                    new Cell(slot1Texto, db.GetString("Opcion1")),
                    new Cell(slot2Texto, db.GetString("Opcion2")),
                    new Cell(slot3Texto, db.GetString("Opcion3"))
                });

                // The device type is kept in Tag so the edit handlers can offer the right options
                // without querying again.
                rFila.Tag = (DeviceType)db.GetInt("TipoTerminal");
                // Attendance-only terminals have no slots, so any granted access is shown as plain
                // HasAccess text and all three slot cells are locked.
                if (db.GetInt("TipoTerminal") == (int)DeviceType.AttendanceOnly) {

                    if (rFila.Cells[AccessTypeColumn].SelectedKey != string.Empty) {
                        rFila.Cells[AccessTypeColumn].Text = Miscelanea.HasAccess;
                    }
                    rFila.Cells[Slot1Column].Enabled = false;
                    rFila.Cells[Slot2Column].Enabled = false;
                    rFila.Cells[Slot3Column].Enabled = false;
                } else {
                    // Slot 1 is usable with any access mode, while slots 2 and 3 only apply to
                    // Schedules.
                    rFila.Cells[Slot1Column].Enabled = db.GetBool("Acceso");
                    rFila.Cells[Slot2Column].Enabled = (db.GetInt("Tipo") == (int)AccessMode.Schedules) &&
                        db.GetBool("Acceso");
                    rFila.Cells[Slot3Column].Enabled = (db.GetInt("Tipo") == (int)AccessMode.Schedules) &&
                        db.GetBool("Acceso");
                }

                // Private rows are always added. A public row is added only when IsEqualRow
                // reports no match and, in the non-public view, only when the previous added row
                // was for a different terminal. Example: terminal T1 has a private row and a
                // public row. The private row is added and sets prevTerminalId to T1, so the
                // public row is skipped.
                if (db.GetBool("Publico") == false || IsEqualRow(rFila, m_cmAccess, m_tmAccess) == false) {
                    if (db.GetBool("Publico") == false || publicProfile == true || db.GetString("Codigo") != prevTerminalId) {
                        prevTerminalId = db.GetString("Codigo");
                        m_tmAccess.Rows.Add(rFila);
                    }
                }
            }
            // Loading with publicProfile true marks the grid as unsaved so the next
            // SaveAccessSettings writes it; a normal load leaves it clean.
            m_isNewRecord = publicProfile;

            // With no rows loaded, the grid is refilled with every terminal at no access, unless
            // GetActiveCode returns an empty string, in which case the grid is left empty.
            if (m_tmAccess.Rows.Count == 0) {
                NewAccessSettings(GetActiveCode(publicProfile) == string.Empty);
            }
            db.CloseReader();
            return resultado;
        }

        /// <summary>
        /// Does nothing and returns true when no change is pending. Otherwise it replaces all rows
        /// for this code and visibility flag: it deletes them first, then inserts one row per grid
        /// row and stops at the first failed write.
        /// </summary>
        public bool SaveAccessSettings(IDB transaction) {
            bool resultado;

            if (m_isNewRecord == false) {
                return true;
            }

            string[] sCampos = new[] { "IdPerfil", "Publico", "IdTerminal", "Acceso", "Tipo", "Opcion1", "Opcion2", "Opcion3" };
            resultado = transaction.TransactionDelete("PERFILES_ACCESOS" + m_companyId ,
                                "IdPerfil = '" + SqlText(Code) + "' AND Publico = " + m_isPublic.ToStringExt() );
            for (int i = 0; resultado == true && i < m_tmAccess.Rows.Count; i++) {
                // An empty access key is saved as Acceso false with Tipo "0"; the slot keys are
                // saved as they are.
                string tipo = m_tmAccess[i, AccessTypeColumn].SelectedKey;
                bool HasAccess = tipo != string.Empty;
                if (!HasAccess) {
                    tipo = "0";
                }
                // The order of these values must match sCampos field by field.
                string[] sValores = new string[] {   Code,
                                                     m_isPublic.ToStringExt(),
                                                     m_tmAccess[i, TerminalIdColumn].SelectedKey,
                                                     HasAccess.ToStringExt(),
                                                     tipo,
                                                     m_tmAccess[i, Slot1Column].SelectedKey,
                                                     m_tmAccess[i, Slot2Column].SelectedKey,
                                                     m_tmAccess[i, Slot3Column].SelectedKey
                                                 };
                resultado = transaction.TransactionSave("PERFILES_ACCESOS" + m_companyId, sCampos, sValores, false);
            }
            return resultado;
        }
        
        /// <summary>
        /// Replaces the employee's access dictionary, using only enabled rows and keying each entry
        /// by terminal id. Dictionary.Add throws on a duplicate key, so no terminal may appear in
        /// two enabled rows.
        /// </summary>
        public void SetAccessSettings( EmployeeDeviceInfo employee) {
            employee.AccessConfiguration = new System.Collections.Generic.Dictionary<string,UserAccessSettings>();

            for (int i = 0; i < m_tmAccess.Rows.Count; i++) {
                if (m_tmAccess.Rows[i].Enabled) {
                    UserAccessSettings userSettings = new UserAccessSettings();

                    // A row with no access still gets a mode, Schedules, and HasAccess is false
                    // for it.
                    if (m_tmAccess[i, AccessTypeColumn].SelectedKey != string.Empty) {
                        userSettings.AccessMode = (AccessMode)Conversor.StringToInt(m_tmAccess[i, AccessTypeColumn].SelectedKey);
                    } else {
                        userSettings.AccessMode = AccessMode.Schedules;
                    }
                    userSettings.DeviceId = m_tmAccess[i, TerminalIdColumn].SelectedKey;
                    userSettings.HasAccess = m_tmAccess[i, AccessTypeColumn].SelectedKey != string.Empty;
                    // In Groups mode the first slot holds a group code; in any other mode the
                    // three slots are time-slot codes.
                    if (userSettings.AccessMode == AccessMode.Groups) {
                        userSettings.GroupId = m_tmAccess[i, Slot1Column].SelectedKey;
                    } else {
                        userSettings.SlotId1 = m_tmAccess[i, Slot1Column].SelectedKey;
                        userSettings.SlotId2 = m_tmAccess[i, Slot2Column].SelectedKey;
                        userSettings.SlotId3 = m_tmAccess[i, Slot3Column].SelectedKey;
                    }
                    employee.AccessConfiguration.Add(userSettings.DeviceId, userSettings);
                }
            }
        }

        /// <summary>
        /// With cleanAll true the grid is simply emptied; otherwise it gets one row per terminal
        /// with no access and "none" slots.
        /// </summary>
        public void NewAccessSettings(bool cleanAll) {
            m_tmAccess.Rows.Clear();

            if (cleanAll == false) {
                IDB db = IDB.Create();
                db.Query("SELECT Codigo, Descripcion, Tipo FROM TERMINALES" + m_companyId);
                while (db.Read()) {
                    Row rFila = new Row(new Cell[] {
                        new Cell(db.GetString("Codigo") + "-" + db.GetString("Descripcion"), db.GetString("Codigo")),
                        new Cell(Miscelanea.NoAccess, string.Empty),
                        new Cell( Miscelanea.NoneF, string.Empty),
                        new Cell( Miscelanea.NoneF, string.Empty),
                        new Cell( Miscelanea.NoneF, string.Empty)
                    });
                    // A new row starts with no access, so both branches lock all three slot cells
                    // until an access type is chosen.
                    if (db.GetInt("Tipo") == (int)DeviceType.AttendanceOnly) {
                        if (rFila.Cells[AccessTypeColumn].SelectedKey != string.Empty) {
                            rFila.Cells[AccessTypeColumn].Text = Miscelanea.HasAccess;
                        }
                        rFila.Cells[Slot1Column].Enabled = false;
                        rFila.Cells[Slot2Column].Enabled = false;
                        rFila.Cells[Slot3Column].Enabled = false;
                    } else {
                        rFila.Cells[Slot1Column].Enabled = false;
                        rFila.Cells[Slot2Column].Enabled = false;
                        rFila.Cells[Slot3Column].Enabled = false;
                    }
                    rFila.Tag = (DeviceType)db.GetInt("Tipo");
                    m_tmAccess.Rows.Add(rFila);
                }
                db.CloseReader();

                // Errors are shown only after the reader is closed, and the caller is not told
                // about them.
                if (db.HasErrors) {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Marks the grid as changed and removes the selected rows that RowIsApplied accepts,
        /// walking the selection from its last entry. When only one row is left, the grid is
        /// rebuilt with every terminal at no access instead of being emptied.
        /// </summary>
        private void DeleteAccess() {
            m_isNewRecord = true;
            for (int i = m_lvAccess.SelectedItems.Length - 1; i >= 0; i--) {
                if (RowIsApplied(m_lvAccess.SelectedItems[i])) {
                    if (m_tmAccess.Rows.Count != 1) {
                        m_tmAccess.Rows.RemoveAt(m_lvAccess.SelectedItems[i].Index);
                    } else {
                        NewAccessSettings(false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any row other than the given one already uses this terminal key; every
        /// row is scanned, with no early exit.
        /// </summary>
        private bool TerminalConfigured(string terminalId, int row) {
            bool ret = false;
            for (int i = 0; i < m_lvAccess.RowCount; i++) {
                if (i != row && m_tmAccess[i, TerminalIdColumn].SelectedKey == terminalId) {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Double-clicking a read-only row makes it editable in the normal text colour, but only if
        /// no other row holds the same terminal. This keeps a terminal from being editable in two
        /// rows.
        /// </summary>
        private void m_lvAccess_CellDoubleClick(object sender, CellMouseEventArgs e) {
            if (m_tmAccess.Rows[e.Row].Editable == false && !TerminalConfigured(m_tmAccess[e.Row, TerminalIdColumn].SelectedKey, e.Row)) {
                m_tmAccess.Rows[e.Row].ForeColor = SystemColors.ControlText;
                m_tmAccess.Rows[e.Row].Editable = true;
                m_tmAccess.Selections.Clear();
                m_isNewRecord = true;
            }
        }

        /// <summary>
        /// The editor's key is the new value and the cell's key is still the old one, so the
        /// comparison detects a real change of access type.
        /// </summary>
        private void m_lvAccess_EditingStopped(object sender, CellEditEventArgs e) {
            switch (e.Column) {
                case AccessTypeColumn:
                    if (((ComboBoxCellEditor)e.Editor).SelectedKey != m_tmAccess[e.Row, AccessTypeColumn].SelectedKey &&
                    ((DeviceType)m_tmAccess.Rows[e.Row].Tag != DeviceType.AttendanceOnly)) {
                        // Slot cells are re-enabled with the same rule LoadData uses and then
                        // cleared, because old codes belong to the previous mode's table. Example:
                        // switching from Groups to Schedules enables all three slots and drops the
                        // chosen group.
                        m_tmAccess[e.Row, Slot1Column].Enabled = ((ComboBoxCellEditor)e.Editor).SelectedKey != string.Empty;
                        m_tmAccess[e.Row, Slot2Column].Enabled = ((ComboBoxCellEditor)e.Editor).SelectedKey == ((int)AccessMode.Schedules).ToString();
                        m_tmAccess[e.Row, Slot3Column].Enabled = ((ComboBoxCellEditor)e.Editor).SelectedKey == ((int)AccessMode.Schedules).ToString();
                        m_tmAccess[e.Row, Slot1Column].Text = Miscelanea.None;
                        m_tmAccess[e.Row, Slot1Column].SelectedKey = string.Empty;
                        m_tmAccess[e.Row, Slot2Column].Text = Miscelanea.None;
                        m_tmAccess[e.Row, Slot2Column].SelectedKey = string.Empty;
                        m_tmAccess[e.Row, Slot3Column].Text = Miscelanea.None;
                        m_tmAccess[e.Row, Slot3Column].SelectedKey = string.Empty;
                    }
                    break;
            }
            // Any finished edit, even one that changes nothing, marks the grid as unsaved.
            m_isNewRecord = true;
        }

        /// <summary>
        /// Fills the combo editor just before a cell is edited, using the row's terminal and access
        /// type.
        /// </summary>
        private void m_lvAccess_BeginEditing(object sender, CellEditEventArgs e) {
            UInt32 i;
            string sQuery = string.Empty;
            ComboBoxCellEditor ceEditor;

            if (e.Editor is ComboBoxCellEditor) {
                bool bOk;
                IDB db;

                ceEditor = (ComboBoxCellEditor)e.Editor;
                ceEditor.ClearItems();
                switch (e.Column) {
                    case TerminalIdColumn:
                        sQuery = "TERMINALES" + m_companyId;
                        break;
                    // The access-type list is fixed and needs no query, hence the early return.
                    // For attendance-only terminals the Groups key is labelled HasAccess, which
                    // matches how LoadData displays these rows.
                    case AccessTypeColumn:
                        if ((DeviceType)m_tmAccess.Rows[e.Row].Tag != DeviceType.AttendanceOnly) {
                            ceEditor.AddItem(string.Empty, Miscelanea.NoAccess);
                            ceEditor.AddItem(((int)AccessMode.Groups).ToString(), Miscelanea.Groups);
                            ceEditor.AddItem(((int)AccessMode.Schedules).ToString(), Miscelanea.TimeZones);
                        } else {
                            ceEditor.AddItem(string.Empty, Miscelanea.NoAccess);
                            ceEditor.AddItem(((int)AccessMode.Groups).ToString(), Miscelanea.HasAccess);
                        }
                        return;
                    case Slot1Column:
                        if (m_tmAccess[e.Row, AccessTypeColumn].SelectedKey == ((int)AccessMode.Groups).ToString()) {
                            // The slot 1 source is a group table or a time-slot table, chosen by
                            // the row's access mode; DatabaseCommon.Use1812 picks which set of
                            // table names is used.
                            sQuery = ((!DatabaseCommon.Use1812()) ? "TERMINALES_GRUPOS" : "TERMINALES_ACCESOS_GRUPOS") + m_companyId;
                        } else if (m_tmAccess[e.Row, AccessTypeColumn].SelectedKey == ((int)AccessMode.Schedules).ToString()) {
                            sQuery = ((!DatabaseCommon.Use1812()) ? "TERMINALES_FRANJAS" : "TERMINALES_ACCESOS_FRANJAS") + m_companyId;
                        }
                        break;
                    case Slot2Column:
                    case Slot3Column:
                        // Slots 2 and 3 always list time slots, with an empty "none" entry first
                        // so a slot can be cleared.
                        sQuery = ((!DatabaseCommon.Use1812()) ? "TERMINALES_FRANJAS" : "TERMINALES_ACCESOS_FRANJAS") + m_companyId;
                        ceEditor.AddItem(string.Empty, Miscelanea.None);
                        break;
                }
                db = IDB.Create();
                // Slots 2 and 3 are loaded only when slot 1 already has a value; otherwise their
                // editor offers just the "none" entry.
                if (m_tmAccess[e.Row, Slot1Column].SelectedKey != string.Empty || e.Column < Slot2Column) {
                    db.Query("SELECT Codigo, Descripcion FROM " + sQuery + " WHERE IdTerminal = '" + SqlText(m_tmAccess[e.Row, TerminalIdColumn].SelectedKey) + "' ORDER BY Codigo");
                }
                while (db.Read()) {
                    // With access key "0" every code is listed as an integer. Otherwise codes
                    // already chosen in the row's other slot cells are left out. Example: if slot
                    // 1 holds "3", then editing slot 2 does not offer "3".
                    if (m_tmAccess[e.Row, AccessTypeColumn].SelectedKey == "0") {
                        ceEditor.AddItem(db.GetInt("Codigo").ToString(), db.GetInt("Codigo").ToString() + "-" + db.GetString("Descripcion"));
                    } else {
                        bOk = true;
                        for (i = Slot1Column; i <= Slot3Column; i++) {
                            if (i != e.Column && db.GetString("Codigo") == m_tmAccess[e.Row, (int)i].SelectedKey) {
                                bOk = false;
                            }
                        }
                        if (bOk) {
                            ceEditor.AddItem(db.GetString("Codigo"), db.GetString("Codigo") + "-" + db.GetString("Descripcion"));
                        }
                    }
                }
                db.CloseReader();

                // Query errors are reported after the reader is closed, and the editor keeps
                // whatever items were added.
                if (db.HasErrors) {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Libera los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileAccessControl));
            this.m_lvAccess = new DrasaNix.LiteTable();
            this.m_cmAccess = new XPTable.Models.ColumnModel();
            this.chTerminalId = new XPTable.Models.TextColumn();
            this.chHasAccess = new XPTable.Models.ComboBoxColumn();
            this.chTimeSlot1 = new XPTable.Models.ComboBoxColumn();
            this.chTimeSlot2 = new XPTable.Models.ComboBoxColumn();
            this.chTimeSlot3 = new XPTable.Models.ComboBoxColumn();
            this.m_tmAccess = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccess)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvAccess
            // 
            resources.ApplyResources(this.m_lvAccess, "m_lvAccess");
            this.m_lvAccess.ColumnModel = this.m_cmAccess;
            this.m_lvAccess.FullRowSelect = true;
            this.m_lvAccess.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvAccess.HScroll = false;
            this.m_lvAccess.Name = "m_lvAccess";
            this.m_lvAccess.TableModel = this.m_tmAccess;
            this.m_lvAccess.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvAccess.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvAccess.VScroll = true;
            this.m_lvAccess.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvAccess_CellDoubleClick);
            this.m_lvAccess.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvAccess_BeginEditing);
            this.m_lvAccess.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvAccess_EditingStopped);
            // 
            // m_cmAccess
            // 
            this.m_cmAccess.Columns.AddRange(new XPTable.Models.Column[] {
            this.chTerminalId,
            this.chHasAccess,
            this.chTimeSlot1,
            this.chTimeSlot2,
            this.chTimeSlot3});
            this.m_cmAccess.HeaderHeight = 28;
            // 
            // chTerminalId
            // 
            this.chTerminalId.CanChangeVisibility = false;
            this.chTerminalId.DataType = XPTable.Editors.Input.AlphanumericWithPoint;
            this.chTerminalId.IsNullable = false;
            this.chTerminalId.MaximumWidth = 500;
            this.chTerminalId.MaxLength = 255;
            this.chTerminalId.MinimumWidth = 110;
            this.chTerminalId.Separator = XPTable.Editors.Character.Point;
            this.chTerminalId.Width = 150;
            resources.ApplyResources(this.chTerminalId, "chTerminalId");
            // 
            // chHasAccess
            // 
            this.chHasAccess.ApplyEnterpriseStyle = true;
            this.chHasAccess.CanChangeVisibility = false;
            this.chHasAccess.MaximumWidth = 100;
            this.chHasAccess.MinimumWidth = 100;
            this.chHasAccess.Width = 100;
            resources.ApplyResources(this.chHasAccess, "chHasAccess");
            // 
            // chTimeSlot1
            // 
            this.chTimeSlot1.ApplyEnterpriseStyle = true;
            this.chTimeSlot1.CanChangeVisibility = false;
            this.chTimeSlot1.MaximumWidth = 115;
            this.chTimeSlot1.MinimumWidth = 115;
            this.chTimeSlot1.Width = 115;
            this.chTimeSlot1.Sortable = false;
            resources.ApplyResources(this.chTimeSlot1, "chTimeSlot1");
            // 
            // chTimeSlot2
            // 
            this.chTimeSlot2.ApplyEnterpriseStyle = true;
            this.chTimeSlot2.CanChangeVisibility = false;
            this.chTimeSlot2.MaximumWidth = 115;
            this.chTimeSlot2.MinimumWidth = 115;
            this.chTimeSlot2.Width = 115;
            this.chTimeSlot2.Sortable = false;
            resources.ApplyResources(this.chTimeSlot2, "chTimeSlot2");
            // 
            // chTimeSlot3
            // 
            this.chTimeSlot3.ApplyEnterpriseStyle = true;
            this.chTimeSlot3.CanChangeVisibility = false;
            this.chTimeSlot3.MaximumWidth = 115;
            this.chTimeSlot3.MinimumWidth = 115;
            this.chTimeSlot3.Width = 115;
            this.chTimeSlot3.Sortable = false;
            resources.ApplyResources(this.chTimeSlot3, "chTimeSlot3");
            // 
            // m_tmAccess
            // 
            this.m_tmAccess.RowHeight = 25;
            // 
            // ProfileAccessControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvAccess);
            this.Name = "ProfileAccessControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvAccess)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
