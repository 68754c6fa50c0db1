/*
 * Edits break records in the INTERRUPCIONES[c] table through the inherited standard form, with a
 * non-nullable first break and a nullable second one. One shared instance lives in m_instance:
 * both Open overloads create it on demand and show it either modally or as an MDI child, and
 * ClearInstance drops it so the next call builds a new form. NewRecord selects index 0 in the
 * incident combos that LoadEvents fills.
 */
using System;
using System.Windows.Forms;
using BD;
using LiteControls.Forms;
using NorreTra.Databases;
using ZallaTec.Idioma;

namespace ZallaTec
{
    public partial class frmBreaks : TelneBex.Forms.StandardFormTemplate
    {
        #region Designer Generated Code
        public frmBreaks()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            //Add any initialization after the InitializeComponent() call

            m_mainTable = "INTERRUPCIONES[c]";
            CodeLength = CommonData.CodeLenghts.CodeLengths.Breaks;

        }

        #endregion //Designer Generated Code

        #region Local Instance

        // Methods

        public static void Open()
        {
            CreateInstance();
            m_instance.ShowDialog();
        }

        public static void Open(System.Windows.Forms.Form parent)
        {
            CreateInstance();
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmBreaks();
            }
        }

        public static frmBreaks GetInstance()
        {
            CreateInstance();
            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        // variable
        private static frmBreaks m_instance = null;

        #endregion // Local Instance

        protected override void NewRecord(bool cleanAll)
        {
            base.NewRecord(cleanAll);

            udFrom1.Value = TimeSpan.Zero;
            udTo1.Value = TimeSpan.Zero;

            // The second break is optional, so its times start as null rather than zero.
            udFrom2.IsNull = true;
            udTo2.IsNull = true;


            if (cmbIncident1.ItemCount > 0)
                cmbIncident1.SelectedIndex = 0;

            // Index 0 is the none entry that LoadEvents adds first, so this line has no count
            // check, unlike the one for cmbIncident1.
            cmbIncident2.SelectedIndex = 0;
        }

        protected override void FillCombosAndListviews()
        {
            bool blnRes = LoadListview();

            // LoadEvents runs only if the list loaded, and either failure shows the error
            // description held by IDB.Err.
            if (blnRes) blnRes = LoadEvents();

            if (!blnRes)
                System.Windows.Forms.MessageBox.Show(BD.IDB.Err.Description, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

        }

        private bool LoadEvents()
        {
            IDB Reader = FormattedFormTemplate.ComboManager.GetReader(ComboItems.EventTypes);

            cmbIncident1.Clear();
            cmbIncident2.Clear();

            // Only the second combo gets this leading none entry, whose value is a single space,
            // so a second incident can be left empty.
            cmbIncident2.AddItem(Miscelanea.NoneF, " ");

            while (Reader.Read())
            {
                // A row with code A1 and description Lunch shows as "A1 - Lunch" and stores "A1"
                // as its value.
                cmbIncident1.AddItem(Reader.GetString("Codigo") + " - " + Reader.GetString("Descripcion"), Reader.GetString("Codigo"));
                cmbIncident2.AddItem(Reader.GetString("Codigo") + " - " + Reader.GetString("Descripcion"), Reader.GetString("Codigo"));
            }

            cmbIncident2.SelectedIndex = 0;

            Reader.CloseReader();

            // This is true when the reader reports no errors, even if it returned no rows.
            return !Reader.HasErrors;
        }
    }
}
