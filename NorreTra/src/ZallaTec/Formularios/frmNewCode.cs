/*
 * Shows one shared modal dialog that asks for a new numeric employee code after a clash with an
 * existing one. Open returns the accepted code zero-padded, or null when no code was accepted.
 */
using System;
using System.Windows.Forms;

namespace ZallaTec.Formularios
{
    public partial class frmNewCode : LiteControls.Forms.FormattedFormTemplate
    {
        private static frmNewCode m_instance = null;

        private string m_code = null;

        public string LabelText
        {
            set { this.label1.Text = string.Format(NorreTra.Idioma.ImportEmployeeTexts.ExistingCode, value); }
        }

        public string Code { get { return this.m_code; } }

        /// <summary>
        /// When an instance already exists, it is reused and only its message is rewritten; the
        /// constructor sets the message only for a new instance.
        /// </summary>
        private static void CreateInstance(string code)
        {
            if (m_instance == null)
                m_instance = new frmNewCode(code); //se crea una nueva instancia
            else
                m_instance.LabelText = code;
        }

        public static string Open(string code)
        {
            CreateInstance(code);

            m_instance.ShowDialog();
            // Code is null after cancel or invalid input, so null is returned. Otherwise it is
            // left-padded with '0' to the employee id length, e.g. "42" becomes "000042" for a
            // length of 6.
            string empId = m_instance.Code?.PadLeft(CommonData.CodeLenghts.CodeLengths.EmployeeId, '0');
            // The dialog only hid itself: its closing, which gives back the windows ShowDialog
            // disabled, is raised here; the template's FormClosed handler runs ClearInstance.
            m_instance.OnFormClosed(new FormClosedEventArgs(CloseReason.None));
            return empId;
        }

        protected override void ClearInstance()
        {
            m_instance.Dispose();
            m_instance = null;
        }

        public frmNewCode(string code)
        {
            InitializeComponent();

            this.label1.Text = "Employee with ID = " + code + "allready exists.";
        }

        /// <summary>
        /// Text that fails to parse, or parses to zero or a negative number, leaves m_code
        /// unchanged. An accepted value keeps the text as typed, so "007" stays "007" until Open
        /// pads it.
        /// </summary>
        private void liteButton1_Click(object sender, EventArgs e)
        {
            int n = -1;
            try
            {
                n = Int32.Parse(this.m_tbNewCode.Text);
            }
            catch (Exception)
            {
            }

            if (n > 0)
                this.m_code = this.m_tbNewCode.Text;
            this.Close();
        }

        private void liteButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmNewCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding the form keeps the instance alive, so Open can still
            // read Code; hiding still ends ShowDialog.
            e.Cancel = true;
            m_instance.Hide();
        }
    }
}
