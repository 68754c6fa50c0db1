/*
 * Edits and stores one profile's list of access time slots, each a day type with a start and an
 * end time, in an XPTable grid backed by the company's PERFILES_FORZAR_ACCESO table. LoadData
 * fills the grid, the editing handlers reject overlapping slots and keep the add buttons in step,
 * and SaveOnlyAccess replaces the stored set inside a transaction the caller supplies. The shared
 * flag m_isNewRecord records that the grid changed: edits, deletes and unlocking a row set it, and
 * SaveOnlyAccess writes nothing while it is false. Greyed rows are public slots shown read-only
 * under a private profile; validation, overlap checks and saving all skip them.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BD;
using Utils;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Idioma;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using NorreTra.Properties;

namespace ZallaTec.Controles.Profiles
{
    public class ProfileOnlyAccessTimeSlots : ProfileControlBase
    {
        #region Constants

        /// <summary>
        /// Grid column indices; they must match the order in which InitializeComponent adds the
        /// columns to m_cmOnlyAccess.
        /// </summary>
        public const int DayTypeIdColumn = 0;
        public const int TimeSlotFromColumn = 1;
        public const int TimeSlotToColumn = 2;
        public const int AddColumn = 3;

        #endregion

        public ProfileOnlyAccessTimeSlots()
        {
            InitializeComponent();
        }

        #region Query

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. A'B
        /// becomes A''B.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Both variants sort by Publico, so private rows (0) come before public rows (1), then by
        /// day type and start time. The private variant returns the employee's own slots together
        /// with the profile's public slots.
        /// </summary>
        private string GetLoadQuery(bool publicProfile)
        {
            string query;

            if (publicProfile || m_isPublic)
            {
                query = string.Format(
                    "SELECT p.Desde, p.Hasta, p.IdTipoDia, t.Descripcion AS TipoDia, p.Publico " +
                    "FROM (PERFILES_FORZAR_ACCESO{0} p " +
                    "INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) " +
                    "WHERE (p.IdPerfil = '{1}' AND p.Publico = 1) " +
                    "ORDER BY p.Publico, p.IdTipoDia, p.Desde",
                        m_companyId, SqlText(m_profileId));
            }
            else
            {
                query = string.Format(
                    "SELECT p.Desde, p.Hasta, p.IdTipoDia, t.Descripcion AS TipoDia, p.Publico " +
                    "FROM (PERFILES_FORZAR_ACCESO{0} p " +
                    "INNER JOIN TIPO_DIA{0} t ON t.Codigo = p.IdTipoDia) " +
                    "WHERE (p.IdPerfil = '{1}' AND p.Publico = 0) OR (p.IdPerfil = '{2}' AND p.Publico = 1) " +
                    "ORDER BY p.Publico, p.IdTipoDia, p.Desde",
                        m_companyId, SqlText(m_employeeId), SqlText(m_profileId));
            }
            return query;
        }

        #endregion

        #region LoadData

        /// <summary>
        /// Rebuilds the grid from the database. A public row is dropped when IsEqualRow matches it
        /// against the rows already added, and under a private, already saved profile the remaining
        /// public rows are greyed and locked. Returns false when the database layer reports an
        /// error.
        /// </summary>
        protected override bool LoadData(bool publicProfile)
        {
            IDB db = IDB.Create();
            m_tmOnlyAccess.Rows.Clear();
            db.Query(GetLoadQuery(publicProfile));
            while (db.Read())
            {
                Row newRow = new Row(new[]
                    {
                        new Cell(db.GetString("IdTipoDia") + "-" + db.GetString("TipoDia"), db.GetString("IdTipoDia")),
                        new Cell((object)db.GetString("Desde").ToTimeSpan()), new Cell((object)db.GetString("Hasta").ToTimeSpan()),
                        new Cell(string.Empty, Resources.add_button)
                    });
                // Every row starts with its add button off; only the last row's button is switched
                // on below.
                newRow.Cells[AddColumn].Enabled = false;

                if (!db.GetBool("Publico") || !IsEqualRow(newRow, m_cmOnlyAccess, m_tmOnlyAccess))
                {
                    // A public slot seen from a private profile is shown greyed and read-only.
                    // Double-clicking it makes it editable again.
                    if (db.GetBool("Publico") && !publicProfile && !m_isPublic && !m_isNewRecord)
                    {
                        newRow.ForeColor = SystemColors.GrayText;
                        newRow.Editable = false;
                    }

                    m_tmOnlyAccess.Rows.Add(newRow);
                }
            }
            // Loading a public profile leaves the change flag set, so a later save writes those
            // rows.
            m_isNewRecord = publicProfile;
            if (db.HasRows)
            {
                // With no records the grid falls back to NewOnlyAccess: an empty code clears the
                // grid, otherwise one blank placeholder row is added.
                m_tmOnlyAccess[m_tmOnlyAccess.Rows.Count - 1, AddColumn].Enabled = true;
            }
            else
            {
                NewOnlyAccess(GetActiveCode(publicProfile) == string.Empty);
            }
            db.CloseReader();
            return !db.HasErrors;
        }

        #endregion

        #region ValidOnlyAccess

        /// <summary>
        /// Row 0 is checked on its own. If it is partly filled while it is still the only row and
        /// its add button is off, the list is rejected. Rows from index 1 on must have a day type,
        /// a start time and an end time unless they are greyed.
        /// </summary>
        public bool ValidOnlyAccess(StringBuilder errorMessage)
        {
            if (m_tmOnlyAccess[0, DayTypeIdColumn].SelectedKey != string.Empty ||
                m_tmOnlyAccess[0, TimeSlotFromColumn].Text != string.Empty ||
                m_tmOnlyAccess[0, TimeSlotToColumn].Text != string.Empty)
            {
                if (m_tmOnlyAccess.Rows.Count == 1 && !m_tmOnlyAccess[0, AddColumn].Enabled)
                {
                    errorMessage.AppendLine(MessageBoxText.InvalidOnlyAccess);
                    return false;
                }
            }

            // Requires row 0 to exist. From row 1 on, times are checked through Data, the parsed
            // TimeSpan, while row 0 is checked only through the cell text.
            for (int i = 1; i < m_tmOnlyAccess.Rows.Count; i++)
            {
                if (m_tmOnlyAccess[i, DayTypeIdColumn].ForeColor != SystemColors.GrayText)
                {
                    if (m_tmOnlyAccess[i, DayTypeIdColumn].SelectedKey == string.Empty ||
                        m_tmOnlyAccess[i, TimeSlotFromColumn].Data == null ||
                        m_tmOnlyAccess[i, TimeSlotToColumn].Data == null)
                    {
                        errorMessage.AppendLine(MessageBoxText.InvalidOnlyAccess);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Private OnlyAccessOverlaps

        /// <summary>
        /// Returns true when the candidate slot for the given row clashes with any other non-grey
        /// row. Any other non-grey row that lacks a day type, a start, an end or an add-column key
        /// also counts as a clash, so that row blocks the edit. Only rows with the same day type
        /// key are compared in time, through TimeOverlaps.
        /// </summary>
        private bool OnlyAccessOverlaps(string newStart, string newEnding, string dayType, int row)
        {
            for (int i = 0; i < m_tmOnlyAccess.Rows.Count; i++)
            {
                if (i != row)
                {
                    if (m_tmOnlyAccess[i, DayTypeIdColumn].ForeColor != SystemColors.GrayText)
                    {
                        if (m_tmOnlyAccess[i, DayTypeIdColumn].SelectedKey == string.Empty ||
                            m_tmOnlyAccess[i, TimeSlotFromColumn].Text == string.Empty ||
                            m_tmOnlyAccess[i, TimeSlotToColumn].Text == string.Empty ||
                            m_tmOnlyAccess[i, AddColumn].SelectedKey == string.Empty)
                        {
                            return true;
                        }
                        else
                        {
                            if (m_tmOnlyAccess[i, DayTypeIdColumn].SelectedKey == dayType)
                            {
                                string start = m_tmOnlyAccess[i, TimeSlotFromColumn].Text;
                                string ending = m_tmOnlyAccess[i, TimeSlotToColumn].Text;
                                if (TimeOverlaps(start, ending, newStart, newEnding))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region SaveOnlyAccess

        /// <summary>
        /// Does nothing and returns true unless the change flag is set. Otherwise it deletes this
        /// profile's stored rows for the current Publico value and inserts each row that has a day
        /// type and is not greyed. It stops at the first failed call and returns false, leaving
        /// commit or rollback to the caller.
        /// </summary>
        public bool SaveOnlyAccess(IDB transaction)
        {
            if (m_isNewRecord)
            {
                bool isOk;
                string[] columns = new[] { "IdPerfil", "Publico", "Desde", "Hasta", "IdTipoDia" };
                string[] data;
                isOk = transaction.TransactionDelete("PERFILES_FORZAR_ACCESO" + m_companyId,
                    "IdPerfil = '" + SqlText(Code) + "' AND Publico = " + m_isPublic.ToStringExt());
                for (int i = 0; isOk && i < m_tmOnlyAccess.Rows.Count; i++)
                {
                    // Rows still greyed are public slots inherited for display only; saving them
                    // would copy them into this profile's own set.
                    if (m_tmOnlyAccess[i, DayTypeIdColumn].SelectedKey != string.Empty &&
                        m_tmOnlyAccess.Rows[i].ForeColor != SystemColors.GrayText)
                    {
                        // Assumes both time cells hold a TimeSpan whenever a day type is chosen;
                        // ValidOnlyAccess is the check that enforces this for rows from index 1
                        // on.
                        data = new[] { Code, m_isPublic.ToStringExt(), Conversor.TimeToString((System.TimeSpan)m_tmOnlyAccess[i, TimeSlotFromColumn].Data), 
                            Conversor.TimeToString((System.TimeSpan)m_tmOnlyAccess[i, TimeSlotToColumn].Data), m_tmOnlyAccess[i, DayTypeIdColumn].SelectedKey };
                        isOk = transaction.TransactionSave("PERFILES_FORZAR_ACCESO" + m_companyId, columns, data, false);
                    }
                }
                return isOk;
            }
            return true;
        }

        #endregion

        #region DeleteOnlyAccess

        private void DeleteOnlyAccess()
        {
            int row;
            // Walks the selection from its end, so removing a row by index does not shift the
            // indices of selected rows still to be handled.
            for (int i = m_lvOnlyAccess.SelectedItems.Length - 1; i >= 0; i--)
            {
                if (RowIsApplied(m_lvOnlyAccess.SelectedItems[i]))
                {
                    // The last remaining row is blanked rather than removed, so the grid always
                    // keeps the row 0 that ValidOnlyAccess reads.
                    if (m_tmOnlyAccess.Rows.Count != 1)
                    {
                        m_tmOnlyAccess.Rows.RemoveAt(m_lvOnlyAccess.SelectedItems[i].Index);
                    }
                    else
                    {
                        m_tmOnlyAccess[0, DayTypeIdColumn].Text = Miscelanea.None;
                        m_tmOnlyAccess[0, DayTypeIdColumn].SelectedKey = string.Empty;
                        m_tmOnlyAccess[0, TimeSlotFromColumn].Data = null;
                        m_tmOnlyAccess[0, TimeSlotToColumn].Data = null;
                        m_tmOnlyAccess[0, AddColumn].Enabled = false;
                    }
                }
            }
            m_isNewRecord = true;
            if (m_tmOnlyAccess.Rows.Count > 0)
            {
                row = m_tmOnlyAccess.Rows.Count - 1;
                // After deletion the add button moves to whatever row is now last, and only when
                // that row has a day type, a start and an end.
                m_tmOnlyAccess[row, AddColumn].Enabled = m_tmOnlyAccess[row, DayTypeIdColumn].SelectedKey != string.Empty &&
                    m_tmOnlyAccess[row, TimeSlotFromColumn].Text != string.Empty && m_tmOnlyAccess[row, TimeSlotToColumn].Text != string.Empty;
            }
        }

        #endregion

        #region NewOnlyAccess

        /// <summary>
        /// With cleanAll true the grid is left empty. Otherwise it holds one placeholder row
        /// showing the none text, with an empty key and the add button off.
        /// </summary>
        public void NewOnlyAccess(bool cleanAll)
        {
            m_tmOnlyAccess.Rows.Clear();
            if (!cleanAll)
            {
                Row newRow = new Row(new[]
                    {
                        new Cell(Miscelanea.None, string.Empty), new Cell(string.Empty), new Cell(string.Empty),
                        new Cell(string.Empty, Resources.add_button)
                    });
                newRow.Cells[AddColumn].Enabled = false;
                m_tmOnlyAccess.Rows.Add(newRow);
            }
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Unlocks a greyed public row and marks the grid changed. Because a save only skips rows
        /// that are still greyed, the unlocked row is then written as part of this profile's own
        /// set.
        /// </summary>
        private void m_lvOnlyAccess_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            if (!m_lvOnlyAccess.TableModel.Rows[e.Row].Editable)
            {
                m_lvOnlyAccess.TableModel.Rows[e.Row].ForeColor = SystemColors.ControlText;
                m_lvOnlyAccess.TableModel.Rows[e.Row].Editable = true;
                m_lvOnlyAccess.TableModel.Selections.Clear();
                m_isNewRecord = true;
            }
        }

        /// <summary>
        /// Turns off the clicked row's button and appends a blank row whose button is also off. The
        /// new row's button comes on only once that row is complete.
        /// </summary>
        private void m_lvOnlyAccess_CellButtonClicked(object sender, XPTable.Events.CellButtonEventArgs e)
        {
            Row newRow = new Row(new[]
                {
                    new Cell(Miscelanea.None, string.Empty), new Cell(string.Empty), new Cell(string.Empty),
                    new Cell(string.Empty, Resources.add_button)
                });
            newRow.Cells[AddColumn].Enabled = false;
            m_tmOnlyAccess[e.Cell.Row.Index, AddColumn].Enabled = false;
            m_tmOnlyAccess.Rows.Add(newRow);
        }

        private void m_lvOnlyAccess_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                DeleteOnlyAccess();
            }
        }

        /// <summary>
        /// Cancels the edit when it leaves a text editor empty, or when the new value together with
        /// the row's other two fields overlaps another slot. The overlap check runs only once the
        /// other two fields are already filled. Example: editing the end of a row that already has
        /// a day type and a start checks that day type, start and new end against every other row.
        /// </summary>
        private void m_lvOnlyAccess_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            string start = string.Empty, ending = string.Empty, dayType = string.Empty;
            if (e.Editor is XPTable.Editors.TextCellEditor &&
                ((XPTable.Editors.TextCellEditor)e.Editor).Text == string.Empty)
            {
                e.Cancel = true;
            }
            else
            {
                switch (e.Column)
                {
                    case DayTypeIdColumn:
                        {
                            if (m_tmOnlyAccess[e.Row, TimeSlotFromColumn].Text != string.Empty &&
                                m_tmOnlyAccess[e.Row, TimeSlotToColumn].Text != string.Empty)
                            {
                                dayType = ((XPTable.Editors.ComboBoxCellEditor)e.Editor).SelectedKey;
                                start = m_tmOnlyAccess[e.Row, TimeSlotFromColumn].Text;
                                ending = m_tmOnlyAccess[e.Row, TimeSlotToColumn].Text;

                                e.Cancel = OnlyAccessOverlaps(start, ending, dayType, e.Row);
                            }
                            break;
                        }
                    case TimeSlotFromColumn:
                        {
                            if (m_tmOnlyAccess[e.Row, DayTypeIdColumn].SelectedKey != string.Empty &&
                                m_tmOnlyAccess[e.Row, TimeSlotToColumn].Text != string.Empty)
                            {
                                dayType = m_tmOnlyAccess[e.Row, DayTypeIdColumn].SelectedKey;
                                start = ((XPTable.Editors.TimeCellEditor)e.Editor).Text;
                                ending = m_tmOnlyAccess[e.Row, TimeSlotToColumn].Text;

                                e.Cancel = ((XPTable.Editors.TimeCellEditor)e.Editor).Text == string.Empty ||
                                    OnlyAccessOverlaps(start, ending, dayType, e.Row);
                            }
                            break;
                        }
                    case TimeSlotToColumn:
                        {
                            if (m_tmOnlyAccess[e.Row, DayTypeIdColumn].SelectedKey != string.Empty && 
                                m_tmOnlyAccess[e.Row, TimeSlotFromColumn].Text != string.Empty)
                            {
                                dayType = m_tmOnlyAccess[e.Row, DayTypeIdColumn].SelectedKey;
                                start = m_tmOnlyAccess[e.Row, TimeSlotFromColumn].Text;
                                ending = ((XPTable.Editors.TimeCellEditor)e.Editor).Text;

                                e.Cancel = ((XPTable.Editors.TimeCellEditor)e.Editor).Text == string.Empty ||
                                    OnlyAccessOverlaps(start, ending, dayType, e.Row);
                            }
                            break;
                        }
                }
                // Applies to the last row, whichever row was edited. The locals are non-empty only
                // when the overlap branch ran, so an edit on a still incomplete row turns the last
                // row's add button off.
                if (m_tmOnlyAccess.Rows.Count > 0 && !e.Cancel)
                {
                    int row = m_tmOnlyAccess.Rows.Count - 1;
                    m_tmOnlyAccess[row, AddColumn].Enabled = dayType != string.Empty && start != string.Empty && ending != string.Empty;
                }
                if (!e.Cancel)
                {
                    m_isNewRecord = true;
                }
            }
        }

        private void m_lvOnlyAccess_BeginEditing(object sender, XPTable.Events.CellEditEventArgs e)
        {
            // Reloads the day-type list from TIPO_DIA every time a combo cell starts editing. Each
            // item's key is the code and its text is code-description, matching the text LoadData
            // builds. A query error is shown to the user, and the editing still goes on.
            if (e.Editor is XPTable.Editors.ComboBoxCellEditor)
            {
                XPTable.Editors.ComboBoxCellEditor comboEditor = (XPTable.Editors.ComboBoxCellEditor)e.Editor;
                IDB db = IDB.Create();
                comboEditor.ClearItems();
                db.Query("SELECT Codigo, Descripcion FROM TIPO_DIA" + m_companyId);
                while (db.Read())
                {
                    comboEditor.AddItem(db.GetString("Codigo"), db.GetString("Codigo") + "-" + db.GetString("Descripcion"));
                }
                db.CloseReader();
                if (db.HasErrors)
                {
                    MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteTable m_lvOnlyAccess;
        private XPTable.Models.ColumnModel m_cmOnlyAccess;
        private XPTable.Models.TableModel m_tmOnlyAccess;
        private XPTable.Models.ComboBoxColumn chDayTypeId;
        private XPTable.Models.TimeColumn chOnlyAccessFrom;
        private XPTable.Models.TimeColumn chOnlyAccessTo;
        private XPTable.Models.ButtonColumn chAddOnlyAccess;

        /// <summary>
        /// Disposes the designer container's components only on an explicit dispose, then passes
        /// the call to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with four columns: a day-type combo, two non-nullable time columns in
        /// hh:mm format, and a fixed 25-pixel button column. It also wires the grid's edit, button,
        /// double-click and key events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileOnlyAccessTimeSlots));
            this.m_lvOnlyAccess = new DrasaNix.LiteTable();
            this.m_cmOnlyAccess = new XPTable.Models.ColumnModel();
            this.chDayTypeId = new XPTable.Models.ComboBoxColumn();
            this.chOnlyAccessFrom = new XPTable.Models.TimeColumn();
            this.chOnlyAccessTo = new XPTable.Models.TimeColumn();
            this.chAddOnlyAccess = new XPTable.Models.ButtonColumn();
            this.m_tmOnlyAccess = new XPTable.Models.TableModel();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvOnlyAccess)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lvOnlyAccess
            // 
            this.m_lvOnlyAccess.ColumnModel = this.m_cmOnlyAccess;
            resources.ApplyResources(this.m_lvOnlyAccess, "m_lvOnlyAccess");
            this.m_lvOnlyAccess.FullRowSelect = true;
            this.m_lvOnlyAccess.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvOnlyAccess.HScroll = false;
            this.m_lvOnlyAccess.Name = "m_lvOnlyAccess";
            this.m_lvOnlyAccess.TableModel = this.m_tmOnlyAccess;
            this.m_lvOnlyAccess.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.m_lvOnlyAccess.UnfocusedSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_lvOnlyAccess.VScroll = true;
            this.m_lvOnlyAccess.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.m_lvOnlyAccess_CellDoubleClick);
            this.m_lvOnlyAccess.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvOnlyAccess_CellButtonClicked);
            this.m_lvOnlyAccess.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvOnlyAccess_BeginEditing);
            this.m_lvOnlyAccess.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvOnlyAccess_EditingStopped);
            this.m_lvOnlyAccess.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvOnlyAccess_KeyDown);
            // 
            // m_cmOnlyAccess
            // 
            this.m_cmOnlyAccess.Columns.AddRange(new XPTable.Models.Column[] {
            this.chDayTypeId,
            this.chOnlyAccessFrom,
            this.chOnlyAccessTo,
            this.chAddOnlyAccess});
            this.m_cmOnlyAccess.HeaderHeight = 28;
            // 
            // chDayTypeId
            // 
            this.chDayTypeId.ApplyEnterpriseStyle = true;
            this.chDayTypeId.CanChangeVisibility = false;
            this.chDayTypeId.MaximumWidth = 420;
            this.chDayTypeId.MinimumWidth = 200;
            resources.ApplyResources(this.chDayTypeId, "chDayTypeId");
            this.chDayTypeId.Sortable = false;
            this.chDayTypeId.Width = 420;
            // 
            // chOnlyAccessFrom
            // 
            this.chOnlyAccessFrom.CanChangeVisibility = false;
            this.chOnlyAccessFrom.Format = "hh:mm";
            this.chOnlyAccessFrom.IsNullable = false;
            this.chOnlyAccessFrom.MaximumWidth = 152;
            this.chOnlyAccessFrom.MinimumWidth = 100;
            resources.ApplyResources(this.chOnlyAccessFrom, "chOnlyAccessFrom");
            this.chOnlyAccessFrom.Sortable = false;
            this.chOnlyAccessFrom.Width = 100;
            // 
            // chOnlyAccessTo
            // 
            this.chOnlyAccessTo.CanChangeVisibility = false;
            this.chOnlyAccessTo.Format = "hh:mm";
            this.chOnlyAccessTo.IsNullable = false;
            this.chOnlyAccessTo.MaximumWidth = 152;
            this.chOnlyAccessTo.MinimumWidth = 100;
            resources.ApplyResources(this.chOnlyAccessTo, "chOnlyAccessTo");
            this.chOnlyAccessTo.Sortable = false;
            this.chOnlyAccessTo.Width = 100;
            // 
            // chAddOnlyAccess
            // 
            this.chAddOnlyAccess.CanChangeVisibility = false;
            this.chAddOnlyAccess.MaximumWidth = 25;
            this.chAddOnlyAccess.MinimumWidth = 25;
            resources.ApplyResources(this.chAddOnlyAccess, "chAddOnlyAccess");
            this.chAddOnlyAccess.Sortable = false;
            this.chAddOnlyAccess.Width = 25;
            // 
            // m_tmOnlyAccess
            // 
            this.m_tmOnlyAccess.RowHeight = 25;
            // 
            // ProfileOnlyAccessTimeSlots
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lvOnlyAccess);
            this.Name = "ProfileOnlyAccessTimeSlots";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvOnlyAccess)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
