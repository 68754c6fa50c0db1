/*
 * Shows and edits dated notes for one employee and one month, which are kept in a notes table per
 * company. The constructor fills the employee combo and then listens for SelectionChanged. When
 * the notes control reports an employee, year and month, GetEmployeeNotes queries the rows and the
 * handler passes the resulting array to the control. The toolbar and the accept and cancel buttons
 * call NewNote, SaveNote, DeleteNote or the control's own navigation and undo. NewNote adds an
 * unsaved note at the end of the grid, and SaveNote inserts it only while it is still flagged new
 * and sits in that last row. One window object is shared through a static field that ClearInstance
 * resets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NorreTra.ExtensionMethods;
using ExtensionMethods;

namespace ZallaTec
{
    public class frmEmployeeNotes : TelneBex.EnterpriseTemplate
    {
        /// <summary>
        /// Holds the shared window. It stays null until the first GetInstance call and becomes null
        /// again after ClearInstance.
        /// </summary>
        private static frmEmployeeNotes m_instance;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The form reads and writes notes only through this control, which holds the employee
        /// choice, the grid rows, the selected note and the NewRecord flag.
        /// </summary>
        private CtrlEmployeeNotes m_ctrlEmployeeNotes;
        private DrasaNix.LiteButton m_cmdCancel;
        private DrasaNix.LiteButton m_cmdAccept;

        private frmEmployeeNotes()
        {
            InitializeComponent();
            m_ctrlEmployeeNotes.LoadEmployeeCombo();
            // The handler is attached after the employee combo is filled, so any selection made
            // while loading runs no query.
            m_ctrlEmployeeNotes.SelectionChanged +=
                new SelectionChangedEventHandler(
                    m_ctrlEmployeeNotes_SelectionChanged);
        }

        /// <summary>
        /// There is a single shared window instance. It is created lazily and rebuilt after
        /// ClearInstance resets it.
        /// </summary>
        public static frmEmployeeNotes GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmEmployeeNotes();
            }
            return m_instance;
        }

        public static void Open()
        {
            // Shows the window modally. The overloads that take a parent show it as an MDI child
            // instead.
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Setting WindowState to Normal restores a window that was minimized or maximized before
        /// it is shown and activated again. Each GetInstance call returns the same object while
        /// m_instance is set.
        /// </summary>
        public static void Open(Form parent)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        public static void Open(Form parent, string szEmployeeId)
        {
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
            // The employee is set after the window is shown, and selecting it triggers loading of
            // that employee's notes.
            m_instance.m_ctrlEmployeeNotes.SelectedEmployee = szEmployeeId;
        }

        /// <summary>
        /// Resetting the instance lets the next Open build a fresh window instead of reusing a
        /// disposed one.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. A null value stays
        /// null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Fetches one employee's notes for one month. The month filter is a prefix match on Fecha:
        /// year and month are joined, so a four-digit year and a two-digit month give a
        /// six-character prefix, and that relies on Fecha being stored year-first. Rows come back
        /// ordered by date and then time.
        /// </summary>
        private bool GetEmployeeNotes(string employeeId, string year, string month,
            ref EmployeeNote[] notes)
        {
            // A single db object runs the query and the read loop. Its reader is closed before
            // HasErrors is checked.
            BD.IDB db = BD.IDB.Create();

            // The table name carries the company id because each company has its own notes table.
            // Text values pass through EscapeSql because they are placed directly inside quoted
            // SQL literals.
            db.Query(string.Format(
                "SELECT * FROM OBSERVACIONES{0} WHERE IdEmpleado = '{1}' AND Fecha LIKE '{2}%' ORDER BY Fecha ASC, Hora ASC",
                DrasaNix.Template.companyId, EscapeSql(employeeId), EscapeSql(year + month)));

            List<EmployeeNote> rNotes = new List<EmployeeNote>();
            DateTime rDateTime = DateTime.MinValue;

            while (db.Read())
            {
                // Fecha and Hora are separate text columns. They are parsed one by one and merged,
                // so the DateTime takes its date from Fecha and its time of day from Hora.
                rDateTime = Utils.Conversor.MergeDateTime(
                    db.GetString("Fecha").ToDate(),
                    db.GetString("Hora").ToTimeSpan(true));
                rNotes.Add(new EmployeeNote(
                    db.GetString("IdEmpleado"),
                    rDateTime,
                    db.GetString("Texto")));
            }
            db.CloseReader();

            // notes is assigned even when the query reported errors, so callers must check the
            // return value before using it.
            notes = rNotes.ToArray();

            // A query that returns no rows and reports no errors still gives true along with an
            // empty array. The handler then shows an empty grid for that month.
            return !db.HasErrors;
        }

        private void SaveNote()
        {
            EmployeeNote selectedNote = m_ctrlEmployeeNotes.SelectedNote;
            // A note with no date and time means no note is selected, so there is nothing to save.
            if (selectedNote.DateAndTime == DateTime.MinValue)
            {
                return;
            }

            //No permito los campos en blanco
            if (string.IsNullOrEmpty(selectedNote.Content) ||
                selectedNote.Content == string.Empty)
            {
                MessageBox.Show(
                    Idioma.Miscelanea.NoBlankField,
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            bool success = true;
            // Field names and values are paired by position. The two arrays must keep the same
            // order and length.
            string[] sTableField = new string[] {
                "Fecha",
                "Hora",
                "IdEmpleado",
                "Texto",
            };
            string[] sTableValue = new string[] {
                selectedNote.DateDb,
                selectedNote.TimeDb,
                selectedNote.EmployeeId,
                selectedNote.Content,
            };

            if (selectedNote.DateAndTime != DateTime.MinValue)
            {
                // A note is inserted only when it is flagged as new and is the last row, which is
                // where NewNote appends it. Every other note is updated in place.
                if (m_ctrlEmployeeNotes.NewRecord
                    && m_ctrlEmployeeNotes.SelectedIndex
                    == m_ctrlEmployeeNotes.RowCount - 1)
                {
                    success = BD.IDB.Save("OBSERVACIONES" +
                        DrasaNix.Template.companyId,
                        sTableField,
                        sTableValue,
                        false);

                    if (success)
                    {
                        // The flag is cleared only after a successful insert, so a failed save is
                        // retried as an insert again.
                        m_ctrlEmployeeNotes.NewRecord = false;
                    }
                }
                else
                {
                    // The WHERE clause uses the note's original date and time, so the row is still
                    // found after the user edits its time stamp.
                    success = BD.IDB.Save("OBSERVACIONES" +
                        DrasaNix.Template.companyId,
                        sTableField,
                        sTableValue,
                        string.Format(
                            "Fecha = '{0}' AND Hora = '{1}' AND IdEmpleado = '{2}'",
                            EscapeSql(selectedNote.OriginalDateDb),
                            EscapeSql(selectedNote.OriginalTimeDb),
                            EscapeSql(selectedNote.EmployeeId)),
                            false);
                }
                // The grid is refreshed after the insert or update whether the save worked or not,
                // and this happens before any error message is shown.
                m_ctrlEmployeeNotes.RefreshTable();
            }

            if (!success)
            {
                // The error text is read from the shared BD.IDB.Err, which holds the failure of
                // the last database call made above.
                MessageBox.Show(BD.IDB.Err.Description, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void NewNote()
        {
            // Only one unsaved new note is allowed at a time. Answering Yes reloads the table,
            // which discards the pending note before another is added.
            if (m_ctrlEmployeeNotes.SelectedNote.NewRecord)
            {
                if (MessageBox.Show(Idioma.MessageBoxText.UnsavedChanges,
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    m_ctrlEmployeeNotes.RefreshTable();
                }
                else
                {
                    return;
                }
            }

            EmployeeNote newNote = new EmployeeNote();

            newNote.Content = string.Empty;
            newNote.NewRecord = true;
            TimeSpan now = DateTime.Now.TimeOfDay;
            string _now = Utils.Conversor.TimeToString(now, true);
            // Setting DateAndTime to the current moment moves it away from DateTime.MinValue,
            // which SaveNote treats as having no note selected. Without this line the new note
            // could never be saved.
            newNote.DateAndTime = DateTime.Now;
            // The note belongs to whichever employee is selected in the combo when New is pressed.
            newNote.EmployeeId = m_ctrlEmployeeNotes.SelectedEmployee;

            // The new note exists only in the grid until it is saved. It is appended and selected
            // last, which is the position SaveNote checks for.
            m_ctrlEmployeeNotes.AddNode(newNote);

            // After the append, RowCount - 1 is the new note's index. For example, with 3 rows
            // loaded the grid grows to 4 rows and index 3 is selected, which is the position
            // SaveNote checks for.
            m_ctrlEmployeeNotes.SelectRow(m_ctrlEmployeeNotes.RowCount - 1);
        }

        private void DeleteNote()
        {
            // The dialog offers only Yes and No, so any answer other than No goes on to delete.
            if (MessageBox.Show(Idioma.MessageBoxText.DeleteCurrentRecord,
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                == DialogResult.No)
            {
                return;
            }
            // The row to delete is matched on date, time and employee together, taken from the
            // note as it is selected now.
            EmployeeNote selNote = m_ctrlEmployeeNotes.SelectedNote;

            if (!BD.IDB.Delete("OBSERVACIONES[c]",
                string.Format("Fecha = '{0}' AND Hora = '{1}' AND IdEmpleado = '{2}'",
                EscapeSql(selNote.DateDb), EscapeSql(selNote.TimeDb), EscapeSql(selNote.EmployeeId))))
            {
                MessageBox.Show(BD.IDB.Err.Description, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The table is reloaded even when the delete fails, so the grid matches what is
            // stored.
            m_ctrlEmployeeNotes.RefreshTable();
        }

        #region Event Handlers

        /// <summary>
        /// The employee, year and month come from the control's current selection and pass
        /// unchanged into the query's employee filter and month prefix.
        /// </summary>
        private void m_ctrlEmployeeNotes_SelectionChanged(string szEmpId, string szYear, string szMonth)
        {
            EmployeeNote[] notes = null;
            // If loading fails, the grid keeps its previous notes and is not replaced with a
            // partial result.
            if (!GetEmployeeNotes(szEmpId, szYear, szMonth, ref notes))
            {
                MessageBox.Show(BD.IDB.Err.Description, Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Assigning Notes replaces what the grid shows with the rows just read, which can be
            // an empty array.
            m_ctrlEmployeeNotes.Notes = notes;
        }

        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            // The Accept button and the toolbar Save button both run the same SaveNote path.
            SaveNote();
        }

        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            // Undo is handled by the notes control. Nothing is written to the database here.
            m_ctrlEmployeeNotes.Undo();
        }

        private void m_cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_cmdDelete_Click(object sender, EventArgs e)
        {
            DeleteNote();
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            NewNote();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveNote();
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            // Moving between rows is handled entirely by the notes control. Nothing is saved
            // before the selection moves.
            m_ctrlEmployeeNotes.MoveToNextRow();
        }

        private void cmdPrevious_Click(object sender, EventArgs e)
        {
            m_ctrlEmployeeNotes.MoveToPreviousRow();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit Dispose, not when called from a
            // finalizer, and then the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeNotes));
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.tbMain = new DrasaNix.LiteToolbar();
            this.separator4 = new DrasaNix.Separator();
            this.m_cmdClose = new DrasaNix.LiteButton();
            this.separator3 = new DrasaNix.Separator();
            this.m_cmdDelete = new DrasaNix.LiteButton();
            this.cmdNew = new DrasaNix.LiteButton();
            this.cmdSave = new DrasaNix.LiteButton();
            this.separator2 = new DrasaNix.Separator();
            this.cmdSearch = new DrasaNix.LiteButton();
            this.cmdNext = new DrasaNix.LiteButton();
            this.cmdPrevious = new DrasaNix.LiteButton();
            this.m_ctrlEmployeeNotes = new global::ZallaTec.CtrlEmployeeNotes();
            this.tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.m_cmdCancel.InvalidateStyles = false;
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.BackgroundTexture")));
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // tbMain
            // 
            resources.ApplyResources(this.tbMain, "tbMain");
            this.tbMain.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.tbMain.Controls.Add(this.separator4);
            this.tbMain.Controls.Add(this.m_cmdClose);
            this.tbMain.Controls.Add(this.separator3);
            this.tbMain.Controls.Add(this.m_cmdDelete);
            this.tbMain.Controls.Add(this.cmdNew);
            this.tbMain.Controls.Add(this.cmdSave);
            this.tbMain.Controls.Add(this.separator2);
            this.tbMain.Controls.Add(this.cmdSearch);
            this.tbMain.Controls.Add(this.cmdNext);
            this.tbMain.Controls.Add(this.cmdPrevious);
            this.tbMain.Corners.BottomLeft = 1;
            this.tbMain.Corners.BottomRight = 1;
            this.tbMain.Corners.TopLeft = 1;
            this.tbMain.Corners.TopRight = 1;
            this.tbMain.Name = "tbMain";
            this.tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.tbMain.StyleButtonFocused.BorderWidth = 0;
            this.tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.ForwardDiagonal;
            this.tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.WhiteSmoke;
            // 
            // separator4
            // 
            resources.ApplyResources(this.separator4, "separator4");
            this.separator4.Name = "separator4";
            this.separator4.PointColor = System.Drawing.Color.Transparent;
            this.separator4.ShadowColor = System.Drawing.Color.White;
            this.separator4.TileCount = 8;
            // 
            // m_cmdClose
            // 
            resources.ApplyResources(this.m_cmdClose, "m_cmdClose");
            this.m_cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.BackgroundTexture")));
            this.m_cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdClose.DropDownVisible = false;
            this.m_cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdClose.Icon")));
            this.m_cmdClose.InvalidateStyles = false;
            this.m_cmdClose.Name = "m_cmdClose";
            this.m_cmdClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdClose.Click += new System.EventHandler(this.m_cmdClose_Click);
            // 
            // separator3
            // 
            resources.ApplyResources(this.separator3, "separator3");
            this.separator3.Name = "separator3";
            this.separator3.PointColor = System.Drawing.Color.Transparent;
            this.separator3.ShadowColor = System.Drawing.Color.White;
            this.separator3.TileCount = 8;
            // 
            // m_cmdDelete
            // 
            resources.ApplyResources(this.m_cmdDelete, "m_cmdDelete");
            this.m_cmdDelete.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.BackgroundTexture")));
            this.m_cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDelete.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDelete.DropDownVisible = false;
            this.m_cmdDelete.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdDelete.Icon")));
            this.m_cmdDelete.InvalidateStyles = false;
            this.m_cmdDelete.Name = "m_cmdDelete";
            this.m_cmdDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_cmdDelete.Click += new System.EventHandler(this.m_cmdDelete_Click);
            // 
            // cmdNew
            // 
            resources.ApplyResources(this.cmdNew, "cmdNew");
            this.cmdNew.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdNew.BackgroundTexture")));
            this.cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdNew.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdNew.DropDownVisible = false;
            this.cmdNew.Icon = ((System.Drawing.Image)(resources.GetObject("cmdNew.Icon")));
            this.cmdNew.InvalidateStyles = false;
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdSave
            // 
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSave.BackgroundTexture")));
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSave.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSave.DropDownVisible = false;
            this.cmdSave.Icon = ((System.Drawing.Image)(resources.GetObject("cmdSave.Icon")));
            this.cmdSave.InvalidateStyles = false;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // separator2
            // 
            resources.ApplyResources(this.separator2, "separator2");
            this.separator2.Name = "separator2";
            this.separator2.PointColor = System.Drawing.Color.Transparent;
            this.separator2.ShadowColor = System.Drawing.Color.White;
            this.separator2.TileCount = 8;
            // 
            // cmdSearch
            // 
            resources.ApplyResources(this.cmdSearch, "cmdSearch");
            this.cmdSearch.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdSearch.BackgroundTexture")));
            this.cmdSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdSearch.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdSearch.DropDownVisible = false;
            this.cmdSearch.Icon = ((System.Drawing.Image)(resources.GetObject("cmdSearch.Icon")));
            this.cmdSearch.InvalidateStyles = false;
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cmdNext
            // 
            resources.ApplyResources(this.cmdNext, "cmdNext");
            this.cmdNext.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdNext.BackgroundTexture")));
            this.cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdNext.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdNext.DropDownVisible = false;
            this.cmdNext.Icon = ((System.Drawing.Image)(resources.GetObject("cmdNext.Icon")));
            this.cmdNext.InvalidateStyles = false;
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdPrevious
            // 
            resources.ApplyResources(this.cmdPrevious, "cmdPrevious");
            this.cmdPrevious.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.BackgroundTexture")));
            this.cmdPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdPrevious.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdPrevious.DropDownVisible = false;
            this.cmdPrevious.Icon = ((System.Drawing.Image)(resources.GetObject("cmdPrevious.Icon")));
            this.cmdPrevious.InvalidateStyles = false;
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // m_ctrlEmployeeNotes
            // 
            resources.ApplyResources(this.m_ctrlEmployeeNotes, "m_ctrlEmployeeNotes");
            this.m_ctrlEmployeeNotes.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlEmployeeNotes.Name = "m_ctrlEmployeeNotes";
            this.m_ctrlEmployeeNotes.NewRecord = false;
            this.m_ctrlEmployeeNotes.SelectedEmployee = "";
            // 
            // frmEmployeeNotes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_ctrlEmployeeNotes);
            this.Name = "frmEmployeeNotes";
            this.tbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// These toolbar fields are created in InitializeComponent, which also adds them to tbMain
        /// and connects their Click handlers.
        /// </summary>
        private DrasaNix.LiteToolbar tbMain;
        private DrasaNix.Separator separator4;
        private DrasaNix.LiteButton m_cmdClose;
        private DrasaNix.Separator separator3;
        private DrasaNix.LiteButton m_cmdDelete;
        private DrasaNix.LiteButton cmdNew;
        private DrasaNix.LiteButton cmdSave;
        private DrasaNix.Separator separator2;
        private DrasaNix.LiteButton cmdSearch;
        private DrasaNix.LiteButton cmdNext;
        private DrasaNix.LiteButton cmdPrevious;
    }
}
