/*
 * Lets the user pick, for each of the eight function keys, one punchable event or the undefined
 * entry, and stores the choice through a FunctionKeyConfigModel. Open keeps a single form and
 * gives it a fresh model before showing it. Showing it raises Load, which fills the eight lists
 * from the allowed-events reader and selects each key's stored event. Items are "code -
 * description" strings, and KeyOf turns a selected item back into the code that SaveKeys writes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BD;
using ZallaTec.Clases;

namespace ZallaTec
{
    /// <summary>
    /// The events the terminals' function keys F1 to F8 punch, for every terminal (the "###"
    /// terminal of TERMINALES_TECLAS_FUNCION), read and saved through FunctionKeyConfigModel; a key
    /// with no event keeps the undefined "###".
    /// </summary>
    public class frmFunctionKeyDefinition : TelneBex.EnterpriseTemplate
    {
        /// <summary>
        /// Entry 0 of every list. It has no " - " separator, so KeyOf returns it unchanged and a
        /// key left on it is saved as this value.
        /// </summary>
        private const string Undefined = "###";

        private static frmFunctionKeyDefinition m_instance;

        private readonly System.Windows.Forms.ComboBox[] m_cmbKeys = new System.Windows.Forms.ComboBox[8];
        private FunctionKeyConfigModel m_model;
        private FunctionKeyConfig m_config;

        public static void Open(Form parent, DbSettings dbSettings)
        {
            if (m_instance == null)
                m_instance = new frmFunctionKeyDefinition();
            // Set before Show, since the first Show raises Load and LoadKeys reads m_model.
            m_instance.m_model = new FunctionKeyConfigModel(dbSettings);
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmFunctionKeyDefinition()
        {
            Text = "Function keys";
            Size = new Size(420, 360);

            TableLayoutPanel keys = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < m_cmbKeys.Length; i++)
            {
                m_cmbKeys[i] = new System.Windows.Forms.ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 280 };
                keys.Controls.Add(new Label { Text = "F" + (i + 1), AutoSize = true });
                keys.Controls.Add(m_cmbKeys[i]);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            System.Windows.Forms.Button close = new System.Windows.Forms.Button { Text = "Close", AutoSize = true };
            close.Click += (s, e) => Close();
            System.Windows.Forms.Button save = new System.Windows.Forms.Button { Text = "Save", AutoSize = true };
            save.Click += (s, e) => SaveKeys();
            buttons.Controls.Add(close);
            buttons.Controls.Add(save);

            Controls.Add(keys);
            Controls.Add(buttons);
            Load += (s, e) => LoadKeys();
        }

        /// <summary>
        /// Each list holds the undefined entry and the events that may be punched.
        /// </summary>
        private void LoadKeys()
        {
            // Every reader row is added to all eight lists after the undefined entry, so all lists
            // hold the same items at the same indexes. Clearing first keeps a reload from
            // duplicating them.
            IDB reader = LiteControls.Forms.FormattedFormTemplate.ComboManager.GetReader(NorreTra.Databases.ComboItems.AllowedPunchesIncidences);
            foreach (System.Windows.Forms.ComboBox combo in m_cmbKeys)
            {
                combo.Items.Clear();
                combo.Items.Add(Undefined);
            }
            while (reader.Read())
            {
                string item = reader.GetString("Codigo") + " - " + reader.GetString("Descripcion");
                foreach (System.Windows.Forms.ComboBox combo in m_cmbKeys)
                    combo.Items.Add(item);
            }
            reader.CloseReader();

            m_config = m_model.LoadConfiguration();
            string[] events = { m_config.F1, m_config.F2, m_config.F3, m_config.F4, m_config.F5, m_config.F6, m_config.F7, m_config.F8 };
            for (int i = 0; i < m_cmbKeys.Length; i++)
                Select(m_cmbKeys[i], events[i]);
        }

        /// <summary>
        /// Starts on the undefined entry and compares the code of every event item. If several
        /// items share the code the last one wins, and a code with no item leaves entry 0 selected.
        /// For example, a stored "A1" selects "A1 - Break", while "Z9" with no item stays
        /// undefined.
        /// </summary>
        private static void Select(System.Windows.Forms.ComboBox combo, string eventId)
        {
            combo.SelectedIndex = 0;
            for (int i = 1; i < combo.Items.Count; i++)
            {
                if (KeyOf(combo.Items[i].ToString()) == eventId)
                    combo.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Cuts at the first " - ", so "A1 - Break - long" gives "A1". Text without the separator,
        /// such as the undefined entry or an empty string, comes back whole.
        /// </summary>
        private static string KeyOf(string item)
        {
            int separator = item.IndexOf(" - ", StringComparison.Ordinal);
            return separator < 0 ? item : item.Substring(0, separator);
        }

        private void SaveKeys()
        {
            m_config.F1 = KeyOf(m_cmbKeys[0].Text);
            m_config.F2 = KeyOf(m_cmbKeys[1].Text);
            m_config.F3 = KeyOf(m_cmbKeys[2].Text);
            m_config.F4 = KeyOf(m_cmbKeys[3].Text);
            m_config.F5 = KeyOf(m_cmbKeys[4].Text);
            m_config.F6 = KeyOf(m_cmbKeys[5].Text);
            m_config.F7 = KeyOf(m_cmbKeys[6].Text);
            m_config.F8 = KeyOf(m_cmbKeys[7].Text);
            try
            {
                // Called with no argument, after the fields of m_config, the object
                // LoadConfiguration returned, have been set. The form closes only on success; on
                // an exception it stays open with the edits and shows the message.
                m_model.SaveConfiguration();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
