/*
 * Shows, in a modal window, how two day configurations compare (a private one and a pending one)
 * across day type, variant, incident and schedule. Each side's codes are looked up in per-company
 * tables as "code - description" text. A single shared form instance is created on demand. Open
 * fills four rows of paired labels, stopping after the first lookup that reports database errors.
 * Closing the form or clearing the instance drops the stored reference so the next request builds
 * a new form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using BD;
using DrasaNix;

using TelneBex;

namespace ZallaTec
{
	/// <summary>
	/// <para>Descripción breve de frmDayConfComparison.</para>
	/// </summary>
	public class frmDayConfComparison : TelneBex.EnterpriseTemplate
	{
		#region Variables

        private Label m_lblDayType;
		private Label m_lblEvent;
		private Label m_lblVariant;
		private Label m_lblWorkday;
		private LiteGroup m_gbSelection;
        private Label label15;
        private Label lblDepartment;
        private Label lblCenter;
        private Label label11;
        private Label label2;
        /// <summary>
        /// Single shared form held between calls; GetInstance creates it when null, and FormClosed
        /// or ClearInstance reset it to null.
        /// </summary>
        private static frmDayConfComparison m_instance;
        private TableLayoutPanel m_layoutPanel;
        private Label m_lblPrivate;
        private Label m_lblPending;
        private Label m_lbl1;
        private Label m_lbl4;
        private Label m_lbl3;
        private Label m_lbl2;
        private Label m_lbl5;
        private Label m_lbl6;
        private Label m_lbl7;
        private Label m_lbl8;
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion

		#region Instancia
		/// <summary>
		/// Private so instances come only from GetInstance.
		/// </summary>
		private frmDayConfComparison()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}
		#endregion

        public static frmDayConfComparison GetInstance()
        {
            // Lazy creation: the first call, or the first call after the reference was cleared,
            // builds a new form; later calls return the same object.
            if (m_instance == null)
                m_instance = new frmDayConfComparison();

            return m_instance;
        }

        public static void Open(Form parent)
        {
            // Each GetInstance call here returns the same instance, so the four settings apply to
            // one form. The window is restored, attached to the MDI parent, shown and brought to
            // front.
            GetInstance().WindowState = FormWindowState.Normal;
            GetInstance().MdiParent = parent;
            GetInstance().Show();
            GetInstance().Activate();
        }

        public static void Open(DayState privConf, DayState pubConf)
        {
            bool bResult;
            string[] szLbls;

            // Ensures m_instance exists before the label fields below are reached through it
            // directly.
            GetInstance();

            // Labels fill row by row (day type, variant, incident, schedule), left column private
            // and right column pending. Once a lookup returns false, later rows are not touched
            // and keep whatever text they already had.
            bResult = GetDayTypeLabels(privConf, pubConf, out szLbls);
            m_instance.m_lbl1.Text = szLbls[0];
            m_instance.m_lbl2.Text = szLbls[1];
            if (bResult)
            {
                bResult = GetVariantLabels(privConf, pubConf, out szLbls);
                m_instance.m_lbl3.Text = szLbls[0];
                m_instance.m_lbl4.Text = szLbls[1];
            }
            if (bResult)
            {
                bResult = GetIncidentsLabels(privConf, pubConf, out szLbls);
                m_instance.m_lbl5.Text = szLbls[0];
                m_instance.m_lbl6.Text = szLbls[1];
            }
            if (bResult)
            {
                bResult = GetScheduleLabels(privConf, pubConf, out szLbls);
                m_instance.m_lbl7.Text = szLbls[0];
                m_instance.m_lbl8.Text = szLbls[1];
            }

            // Modal display; the lookups above run before the window appears.
            GetInstance().ShowDialog();
        }

        /// <summary>
        /// Drops the shared reference so the next GetInstance builds a fresh form.
        /// </summary>
        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #region Métodos privados
        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Looks up the schedule description for each side's Workday code in the company's HORARIOS
        /// table.
        /// </summary>
        private static bool GetScheduleLabels(DayState privConf, DayState pubConf, out string[] szLbls)
        {
            IDB bdd = IDB.Create();

            bdd.Query(string.Format("SELECT Descripcion FROM HORARIOS{0} WHERE Codigo = '{1}'",
                        Template.companyId, SqlText(privConf.Workday)));

            // A side whose code has no matching row keeps an empty label rather than a bare code.
            szLbls = new string[2] { "", "" };

            if (bdd.Read())
                szLbls[0] = privConf.Workday + " - " + bdd.GetString("Descripcion");

            bdd.CloseReader();

            bdd.Query(string.Format("SELECT Descripcion FROM HORARIOS{0} WHERE Codigo = '{1}'",
                        Template.companyId, SqlText(pubConf.Workday)));

            if (bdd.Read())
                szLbls[1] = pubConf.Workday + " - " + bdd.GetString("Descripcion");

            bdd.CloseReader();

            // Reads HasErrors once, after both queries have run on the same IDB object.
            return (!bdd.HasErrors);
        }

        /// <summary>
        /// A variant is keyed by its parent schedule plus its own id, so both Workday and Variant
        /// go into each query.
        /// </summary>
        private static bool GetVariantLabels(DayState privConf, DayState pubConf, out string[] szLbls)
        {
            IDB bdd = IDB.Create();

            bdd.Query(string.Format("SELECT Descripcion FROM HORARIO_VARIANTES{0} WHERE IdHorarioPadre = '{1}' AND IdVariante = '{2}'",
                        Template.companyId, SqlText(privConf.Workday), SqlText(privConf.Variant)));

            szLbls = new string[2] { "", "" };

            if (bdd.Read())
                szLbls[0] = privConf.Variant + " - " + bdd.GetString("Descripcion");

            bdd.CloseReader();

            bdd.Query(string.Format("SELECT Descripcion FROM HORARIO_VARIANTES{0} WHERE IdHorarioPadre = '{1}' AND IdVariante = '{2}'",
                        Template.companyId, SqlText(pubConf.Workday), SqlText(pubConf.Variant)));

            if (bdd.Read())
                szLbls[1] = pubConf.Variant + " - " + bdd.GetString("Descripcion");

            bdd.CloseReader();

            return (!bdd.HasErrors);
        }

        /// <summary>
        /// szDescs first holds the raw descriptions and is then overwritten with the combined
        /// labels.
        /// </summary>
        private static bool GetIncidentsLabels(DayState privConf, DayState pubConf, out string[] szDescs)
        {
            IDB bdd = IDB.Create(string.Format("SELECT Descripcion FROM INCIDENCIAS{0} WHERE Codigo = '{1}'",
                        Template.companyId, SqlText(privConf.Incident)));           

            szDescs = new string[2] { "", "" };

            if (bdd.Read())
                szDescs[0] = bdd.GetString("Descripcion");

            bdd.CloseReader();

            string[] szIncidents = new string[2] { "", "" };

            // An empty incident code gives an empty label even if a row matched, so "no incident"
            // shows as blank instead of " - ".
            if (privConf.Incident != string.Empty)
                szIncidents[0] = privConf.Incident + " - " + szDescs[0];             

            bdd.Query(string.Format("SELECT Descripcion FROM INCIDENCIAS{0} WHERE Codigo = '{1}'",
                        Template.companyId, SqlText(pubConf.Incident)));

            if (bdd.Read())
                szDescs[1] = bdd.GetString("Descripcion");

            bdd.CloseReader();

            if (pubConf.Incident != string.Empty)
                szIncidents[1] = pubConf.Incident + " - " + szDescs[1];

            szDescs[0] = szIncidents[0];
            szDescs[1] = szIncidents[1];

            return (!bdd.HasErrors);
        }

        /// <summary>
        /// Fetches both day types in one IN query; when the two codes are equal only one row comes
        /// back.
        /// </summary>
        private static bool GetDayTypeLabels(DayState privConf, DayState pubConf, out string[] szDescs)
        {
            IDB bdd = IDB.Create(string.Format("SELECT Codigo, Descripcion FROM TIPO_DIA{0} WHERE Codigo IN ('{1}', '{2}') ORDER BY Codigo ASC",
                        Template.companyId, SqlText(privConf.DayType), SqlText(pubConf.DayType)));           

            szDescs = new string[2] { "", "" };

            int nCounter = 0;
            // Each row goes to slot 0 when it is the lower code and to slot 1 otherwise, so a code
            // with no row leaves its own slot empty.
            string szFirstCode = privConf.DayType.CompareTo(pubConf.DayType) <= 0 ? privConf.DayType : pubConf.DayType;
            while (bdd.Read())
            {
                // Slot choice depends on the code itself, not on row order. Codes are trimmed
                // first, so padded column values still match.
                nCounter = bdd.GetString("Codigo").Trim() == szFirstCode.Trim() ? 0 : 1;
                szDescs[nCounter] = bdd.GetString("Descripcion");
            }

            bdd.CloseReader();

            string[] szDayTypes = new string[2] { "", "" };

            // Maps the sorted slots back to the sides. Example: private "B" and pending "A" give
            // szFirstCode "A", so A fills slot 0 and B slot 1. nCompare > 0, so private gets slot
            // 1 (B's description) and pending gets slot 0.
            int nCompare = privConf.DayType.CompareTo(pubConf.DayType);
            if (nCompare == 0)
            {
                // Equal codes return a single row in slot 0, so both sides use it.
                szDayTypes[0] = privConf.DayType + " - " + szDescs[0];
                szDayTypes[1] = pubConf.DayType + " - " + szDescs[0];
            }
            else if (nCompare < 0)
            {
                szDayTypes[0] = privConf.DayType + " - " + szDescs[0];
                szDayTypes[1] = pubConf.DayType + " - " + szDescs[1];
            }
            else
            {
                szDayTypes[0] = privConf.DayType + " - " + szDescs[1];
                szDayTypes[1] = pubConf.DayType + " - " + szDescs[0];
            }

            szDescs[0] = szDayTypes[0];
            szDescs[1] = szDayTypes[1];

            return (!bdd.HasErrors);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Clears the shared reference so a closed, disposed form is not handed out again.
        /// </summary>
        private void FrmDayConfComparison_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_instance = null;
        }
        #endregion

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only managed designer components are released here; the base class finishes
			// disposal.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDayConfComparison));
            this.m_gbSelection = new DrasaNix.LiteGroup();
            this.m_layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDayType = new System.Windows.Forms.Label();
            this.m_lblEvent = new System.Windows.Forms.Label();
            this.m_lblWorkday = new System.Windows.Forms.Label();
            this.m_lblVariant = new System.Windows.Forms.Label();
            this.m_lblPrivate = new System.Windows.Forms.Label();
            this.m_lblPending = new System.Windows.Forms.Label();
            this.m_lbl1 = new System.Windows.Forms.Label();
            this.m_lbl4 = new System.Windows.Forms.Label();
            this.m_lbl3 = new System.Windows.Forms.Label();
            this.m_lbl2 = new System.Windows.Forms.Label();
            this.m_lbl5 = new System.Windows.Forms.Label();
            this.m_lbl6 = new System.Windows.Forms.Label();
            this.m_lbl7 = new System.Windows.Forms.Label();
            this.m_lbl8 = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblCenter = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.m_gbSelection.SuspendLayout();
            this.m_layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbSelection
            // 
            resources.ApplyResources(this.m_gbSelection, "m_gbSelection");
            this.m_gbSelection.BackColor = System.Drawing.Color.Transparent;
            this.m_gbSelection.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbSelection.Controls.Add(this.m_layoutPanel);
            this.m_gbSelection.Controls.Add(this.lblDepartment);
            this.m_gbSelection.Controls.Add(this.lblCenter);
            this.m_gbSelection.Corners.BottomLeft = 3;
            this.m_gbSelection.Corners.BottomRight = 3;
            this.m_gbSelection.Corners.TopLeft = 3;
            this.m_gbSelection.Corners.TopRight = 3;
            this.m_gbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.m_gbSelection.HeaderSize = 20;
            this.m_gbSelection.Icon = null;
            this.m_gbSelection.Name = "m_gbSelection";
            this.m_gbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_layoutPanel
            // 
            resources.ApplyResources(this.m_layoutPanel, "m_layoutPanel");
            this.m_layoutPanel.Controls.Add(this.m_lblDayType, 0, 1);
            this.m_layoutPanel.Controls.Add(this.m_lblEvent, 0, 3);
            this.m_layoutPanel.Controls.Add(this.m_lblWorkday, 0, 4);
            this.m_layoutPanel.Controls.Add(this.m_lblVariant, 0, 2);
            this.m_layoutPanel.Controls.Add(this.m_lblPrivate, 1, 0);
            this.m_layoutPanel.Controls.Add(this.m_lblPending, 2, 0);
            this.m_layoutPanel.Controls.Add(this.m_lbl1, 1, 1);
            this.m_layoutPanel.Controls.Add(this.m_lbl4, 2, 2);
            this.m_layoutPanel.Controls.Add(this.m_lbl3, 1, 2);
            this.m_layoutPanel.Controls.Add(this.m_lbl2, 2, 1);
            this.m_layoutPanel.Controls.Add(this.m_lbl5, 1, 3);
            this.m_layoutPanel.Controls.Add(this.m_lbl6, 2, 3);
            this.m_layoutPanel.Controls.Add(this.m_lbl7, 1, 4);
            this.m_layoutPanel.Controls.Add(this.m_lbl8, 2, 4);
            this.m_layoutPanel.Name = "m_layoutPanel";
            // 
            // m_lblDayType
            // 
            resources.ApplyResources(this.m_lblDayType, "m_lblDayType");
            this.m_lblDayType.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDayType.Name = "m_lblDayType";
            // 
            // m_lblEvent
            // 
            resources.ApplyResources(this.m_lblEvent, "m_lblEvent");
            this.m_lblEvent.BackColor = System.Drawing.Color.Transparent;
            this.m_lblEvent.Name = "m_lblEvent";
            // 
            // m_lblWorkday
            // 
            resources.ApplyResources(this.m_lblWorkday, "m_lblWorkday");
            this.m_lblWorkday.BackColor = System.Drawing.Color.Transparent;
            this.m_lblWorkday.Name = "m_lblWorkday";
            // 
            // m_lblVariant
            // 
            resources.ApplyResources(this.m_lblVariant, "m_lblVariant");
            this.m_lblVariant.BackColor = System.Drawing.Color.Transparent;
            this.m_lblVariant.Name = "m_lblVariant";
            // 
            // m_lblPrivate
            // 
            resources.ApplyResources(this.m_lblPrivate, "m_lblPrivate");
            this.m_lblPrivate.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPrivate.Name = "m_lblPrivate";
            // 
            // m_lblPending
            // 
            resources.ApplyResources(this.m_lblPending, "m_lblPending");
            this.m_lblPending.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPending.Name = "m_lblPending";
            // 
            // m_lbl1
            // 
            resources.ApplyResources(this.m_lbl1, "m_lbl1");
            this.m_lbl1.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl1.Name = "m_lbl1";
            // 
            // m_lbl4
            // 
            resources.ApplyResources(this.m_lbl4, "m_lbl4");
            this.m_lbl4.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl4.Name = "m_lbl4";
            // 
            // m_lbl3
            // 
            resources.ApplyResources(this.m_lbl3, "m_lbl3");
            this.m_lbl3.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl3.Name = "m_lbl3";
            // 
            // m_lbl2
            // 
            resources.ApplyResources(this.m_lbl2, "m_lbl2");
            this.m_lbl2.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl2.Name = "m_lbl2";
            // 
            // m_lbl5
            // 
            resources.ApplyResources(this.m_lbl5, "m_lbl5");
            this.m_lbl5.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl5.Name = "m_lbl5";
            // 
            // m_lbl6
            // 
            resources.ApplyResources(this.m_lbl6, "m_lbl6");
            this.m_lbl6.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl6.Name = "m_lbl6";
            // 
            // m_lbl7
            // 
            resources.ApplyResources(this.m_lbl7, "m_lbl7");
            this.m_lbl7.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl7.Name = "m_lbl7";
            // 
            // m_lbl8
            // 
            resources.ApplyResources(this.m_lbl8, "m_lbl8");
            this.m_lbl8.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl8.Name = "m_lbl8";
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.Name = "lblCenter";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Name = "label15";
            // 
            // frmDayConfComparison
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmDayConfComparison";
            this.m_gbSelection.ResumeLayout(false);
            this.m_gbSelection.PerformLayout();
            this.m_layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


    }
}
