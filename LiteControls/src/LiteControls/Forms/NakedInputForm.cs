/*
 * Provides a bare dialog base with an accept and a cancel button, both laid out from the form's
 * resources. Each button's click handler only forwards to a virtual method that does nothing here.
 * Derived forms therefore override AcceptMethod and CancelMethod to validate, save and close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix;

namespace LiteControls.Forms
{
	///<summary>
	///	This class inherits FormattedFormTemplate to create a minimalized form with the look of the
	///	library.
	///</summary>
	public class NakedInputForm : FormattedFormTemplate
	{
        protected LiteButton m_cmdCancel;
        protected LiteButton m_cmdAccept;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NakedInputForm));
            this.m_cmdCancel = new DrasaNix.LiteButton();
            this.m_cmdAccept = new DrasaNix.LiteButton();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.BackgroundTexture")));
            this.m_cmdCancel.Corners.BottomLeft = ((byte)(3));
            this.m_cmdCancel.Corners.BottomRight = ((byte)(3));
            this.m_cmdCancel.Corners.TopLeft = ((byte)(3));
            this.m_cmdCancel.Corners.TopRight = ((byte)(3));
            this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdCancel.DropDownVisible = false;
            this.m_cmdCancel.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdCancel.Icon")));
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
            this.m_cmdAccept.Icon = ((System.Drawing.Image)(resources.GetObject("m_cmdAccept.Icon")));
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
            // 
            // NakedInputForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdAccept);
            this.Name = "NakedInputForm";
            this.ResumeLayout(false);

        }

        public NakedInputForm()
		{
            // Must run before the buttons are used, because it creates them and wires the click
            // handlers that reach the virtual methods.
            InitializeComponent();
        }
        #region Methods

        /// <summary>
        /// Runs when the accept button is clicked; the base does nothing, so derived forms put
        /// their validation and saving here.
        /// </summary>
        public virtual void AcceptMethod()
        { }

        /// <summary>
        /// Runs when the cancel button is clicked; both buttons have DialogResult None, so the form
        /// only closes if an override closes it.
        /// </summary>
        public virtual void CancelMethod()
        { }

        #endregion

        #region Events

        private void m_cmdAccept_Click(object sender, System.EventArgs e)
        {
            AcceptMethod();
        }

        private void m_cmdCancel_Click(object sender, System.EventArgs e)
        {
            CancelMethod();
        }

        #endregion
    }
}
