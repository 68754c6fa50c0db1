/*
 * Lets the user choose an event from a combo box and import an Excel file for it. The form is
 * opened through Open, which reuses one static instance until ClearInstance resets it. When
 * loading completes, the combo is filled from the INCIDENCIAS table whose name ends with the
 * sanitized company id: each row's Codigo is the item key and "Codigo - Descripcion" is its text.
 * Accept asks for a file, then runs ImportData inside a wait window with the company id, the
 * selected key and the path. Any exception from the import is shown in a message box; otherwise a
 * finished message is shown.
 */
using BD;
using DB.Exceptions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DrasaNix;

namespace ZallaTec
{
    /// <summary>
    /// Pairs the text shown in the combo with the event code used as the item's key.
    /// </summary>
    public struct MundoEvents
    {
        private string m_prettyName;
        private string m_eventCode;


        public string PrettyName
        {
            get { return m_prettyName; }
            set { m_prettyName = value; }
        }
        public string EventCode
        {
            get { return m_eventCode; }
            set { m_eventCode = value; }
        }

        public MundoEvents(string prettyName, string eventCode)
        {
            m_prettyName = prettyName;
            m_eventCode = eventCode;
        }
    }

    public class frmObvero : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// The single form shown by Open; it is created on first use and reset to null by
        /// ClearInstance, so the next Open builds a new form.
        /// </summary>
        private static frmObvero m_instance;
        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteComboBox m_cmbEvents;
        private Label label1;

        public static void Open(IWin32Window parent)
        {
            frmObvero.GetInstance().Show(parent);
        }
        private static frmObvero GetInstance()
        {
            if (null == m_instance)
            {
                m_instance = new frmObvero();
            }
            return m_instance;
        }
        public frmObvero()
        {
            InitializeComponent();
        }

        private static string SafeIdentifierPart(string value)
        {
            // A null or empty id is returned unchanged; string.Format then prints nothing for it,
            // leaving the table name as plain INCIDENCIAS.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder(value.Length);
            // Keeps only letters, digits and underscores, for example "07-b" becomes "07b";
            // char.IsLetterOrDigit also accepts non-ASCII letters.
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == '_')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private List<MundoEvents> LoadEventsFromDatabase()
        {
            List<MundoEvents> list = new List<MundoEvents>();
            // The company suffix is spliced directly into the SQL text, so only the characters
            // SafeIdentifierPart keeps can reach the query.
            IDB incidents = IDB.Create(string.Format("SELECT Codigo, Descripcion FROM INCIDENCIAS{0}", SafeIdentifierPart(DrasaNix.Template.companyId)));
            while (incidents.Read())
            {
                // Text becomes "Codigo - Descripcion", for example "12 - Holiday" for a row with
                // Codigo 12; the bare Codigo is the key.
                list.Add(new MundoEvents(string.Format("{0} - {1}", incidents.GetString("Codigo"), incidents.GetString("Descripcion")), incidents.GetString("Codigo")));
            }
            incidents.CloseReader();
            // Errors are checked only after every row has been read and the reader closed; on
            // error the rows already collected are dropped by the throw.
            if (incidents.HasErrors)
            {
                throw new DatabaseConnectionErrorException(IDB.Err.Description);
            }
            return list;
        }

        private void FillCombo()
        {
            foreach (MundoEvents m in this.LoadEventsFromDatabase())
            {
                this.m_cmbEvents.AddItem(m.PrettyName, m.EventCode);
            }           
            // The key "0000" is passed to SelectItem only when at least one item was loaded.
            if (this.m_cmbEvents.ItemCount > 0)
            {
                this.m_cmbEvents.SelectItem("0000");
            }
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        private void frmObvero_LoadComplete(object sender, EventArgs e)
        {
            this.FillCombo();
        }

        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            // Two filter entries; the first, .xlsx, is the default selection in the dialog.
            d.Filter = "(*.xlsx)|*.xlsx| (*.xls)|*.xls";
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                // The order of this array fixes the indices ImportData reads: 0 is the company id,
                // 1 the selected event key, 2 the chosen file path.
                object[] args = { DrasaNix.Template.companyId, this.m_cmbEvents.SelectedKey, d.FileName };
                // A null result from the wait window means the import finished; anything else is
                // treated as the exception ImportData caught.
                Exception error = (Exception) DrasaNix.WaitWindow.Show(ImportData,ZallaTec.Idioma.Miscelanea.ImportingData, args);
                if (null != error)
                {
                    MessageBox.Show(error.Message, ZallaTec.Idioma.Miscelanea.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                MessageBox.Show(ZallaTec.Idioma.Miscelanea.Finished, ZallaTec.Idioma.Miscelanea.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void ImportData(object sender, DrasaNix.WaitWindowEventArgs e)
        {
            try
            {
                TelneBex.HolidayImport importer = new TelneBex.HolidayImport((string)((List<object>)e.Arguments)[0]);
                importer.ImportHolidays((string)((List<object>)e.Arguments)[1], (string)((List<object>)e.Arguments)[2]);
            }
            catch (Exception error)
            {
                // The exception is returned as the result instead of being rethrown, so the accept
                // handler can show its message.
                e.Result = error;
            }
        }

        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObvero));
            this.m_cmbEvents = new DrasaNix.LiteComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.Corners.BottomLeft = ((short)(3));
            this.m_cmdCancel.Corners.BottomRight = ((short)(3));
            this.m_cmdCancel.Corners.TopLeft = ((short)(3));
            this.m_cmdCancel.Corners.TopRight = ((short)(3));
            this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel_button16;
            this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // m_cmbEvents
            // 
            resources.ApplyResources(this.m_cmbEvents, "m_cmbEvents");
            this.m_cmbEvents.DbField = null;
            this.m_cmbEvents.DroppedDown = false;
            this.m_cmbEvents.InvalidateStyles = false;
            this.m_cmbEvents.IsDbNullable = false;
            this.m_cmbEvents.MaxDropDownItems = 8;
            this.m_cmbEvents.Name = "m_cmbEvents";
            this.m_cmbEvents.SelectedIndex = -1;
            this.m_cmbEvents.SelectedItem = null;
            this.m_cmbEvents.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbEvents.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbEvents.StyleDisabled.BorderWidth = 2;
            this.m_cmbEvents.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbEvents.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbEvents.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_cmbEvents.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbEvents.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbEvents.StyleError.BorderWidth = 1;
            this.m_cmbEvents.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbEvents.StyleError.GradientStyle = DrasaNix.GradientStyle.None;
            this.m_cmbEvents.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbEvents.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbEvents.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbEvents.StyleFocused.BorderWidth = 2;
            this.m_cmbEvents.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbEvents.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbEvents.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbEvents.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbEvents.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbEvents.StyleNormal.BorderWidth = 2;
            this.m_cmbEvents.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbEvents.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.m_cmbEvents.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // frmObvero
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cmbEvents);
            this.Name = "frmObvero";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmObvero_LoadComplete);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_cmbEvents, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
