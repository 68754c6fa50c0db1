/*
 * Shows a stored log text in a read-only multiline box, in one shared window. Callers set the text
 * through SetText and then call FormatText, which copies it into the box either unchanged or, for
 * XML, re-indented by parsing it and writing it back through an indented XmlTextWriter.
 * GetInstance builds the window lazily, and ClearInstance drops it so the next call builds a new
 * one.
 */
using System.ComponentModel;
using System.Drawing;
using BD;
using System.Xml;
using System.IO;
using System.Text;

namespace ZallaTec
{
	public class frmLogViewText : TelneBex.EnterpriseTemplate
	{
        private System.ComponentModel.IContainer components;
        internal DrasaNix.LiteTextBox m_textBox;
        private string m_szText = "";
        #region initializecomponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogViewText));
            this.m_textBox = new DrasaNix.LiteTextBox();
            this.SuspendLayout();
            // 
            // m_textBox
            // 
            this.m_textBox.AcceptsReturn = false;
            this.m_textBox.AcceptsTab = false;
            this.m_textBox.Corners.BottomLeft = 3;
            this.m_textBox.Corners.BottomRight = 3;
            this.m_textBox.Corners.TopLeft = 3;
            this.m_textBox.Corners.TopRight = 3;
            this.m_textBox.DataType = DrasaNix.TypeAllowed.Alphanumeric;
            this.m_textBox.DbField = null;
            resources.ApplyResources(this.m_textBox, "m_textBox");
            this.m_textBox.HideWhenDisabled = false;
            this.m_textBox.IsDbNullable = false;
            this.m_textBox.MaxLength = 32767;
            this.m_textBox.MultiLine = true;
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.PasswordChar = '\0';
            this.m_textBox.ReadOnly = true;
            this.m_textBox.ScapeChar = '\'';
            this.m_textBox.ScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.m_textBox.Separator = DrasaNix.DecimalCharacter.Dot;
            // 
            // frmLogViewText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_textBox);
            this.MaximizeBox = false;
            this.Name = "frmLogViewText";
            this.ResumeLayout(false);
        }
        #endregion      

        static frmLogViewText m_instance;
        
        /// <summary>
        /// Private, so instances come only through GetInstance.
        /// </summary>
        frmLogViewText()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the form on the first call and returns that same object afterwards, until
        /// ClearInstance sets it back to null.
        /// </summary>
        public static frmLogViewText GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmLogViewText();
            }
            return m_instance;
        }

        public static void Open()
        {
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Shows the shared form without blocking as an MDI child of parent, restoring it from
        /// minimized or maximized and bringing it to the front.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent)
        {
            GetInstance().WindowState = System.Windows.Forms.FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        /// <summary>
        /// Text reaches the box only here, so a later SetText does not show until FormatText runs
        /// again.
        /// </summary>
        public void FormatText(TextType tt)
        {
            if (tt == TextType.Xml)
            {
                //Mostramos el XML con formato 
                m_textBox.Text = ToPrettyXml(m_szText);
            }
            else
            {
                m_textBox.Text = m_szText;
            } 
        }

        private string ToPrettyXml(string szText)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml throws XmlException on malformed text, so non-XML text passed as Xml fails
            // here before any formatting.
            xmlDoc.LoadXml(szText);

            return FormatXml(szText);
        }

        private string FormatXml(string szXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(szXml);

            StringBuilder sb = new StringBuilder();

            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xtw = null;
            try
            {
                xtw = new XmlTextWriter(sw);
                xtw.Formatting = Formatting.Indented;
                
                doc.WriteTo(xtw);
            }
            finally
            {
                // Closing the writer flushes its output into sb before sb is read; xtw stays null
                // if its constructor threw.
                if (xtw != null)
                    xtw.Close();
            }
            return sb.ToString();
        }

        public string SetText
        {
            get
            {
                return m_szText;
            }
            set
            {
                m_szText = value;
            }
        }

	}
}
