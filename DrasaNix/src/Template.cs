/*
 * Base form for the application's screens. It paints a vertical gradient background and maps keys
 * to actions: Enter moves focus like Tab, Escape closes the form, and Ctrl+S, F5 and Ctrl+U call
 * save, refresh and load delegates that callers assign. Helper methods marshal Enabled, Visible
 * and Text changes onto the form's UI thread. Static fields hold values shared by every form in
 * the process. When shown, a form tells its MDI container through MdiChildAdded, then raises
 * LoadComplete; closing disposes it, with disposal of a modal dialog put off until its dialog loop
 * has ended.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Shared.Common;

namespace DrasaNix
{
	public class Template : System.Windows.Forms.Form
	{
        public delegate void LoadDelegate(String code, Boolean clearScreen);
        public delegate void LoadConfigDelegate(String code, Boolean clearScreen);
        public delegate void SaveDelegate();
        public delegate void RefreshDelegate();

        /// <summary>
        /// Raised at the end of OnShown, after the MDI container has been notified and pending
        /// messages have been pumped.
        /// </summary>
        public event OnLoadComplete LoadComplete;
        /// <summary>
        /// Raised on the MDI container form by each Template child as it is shown, with the child
        /// as sender.
        /// </summary>
        public event EventHandler MdiChildAdded;

        private SaveDelegate m_saveMethod;
        /// <summary>
        /// These static fields belong to the type, so a value set from one form is seen by every
        /// other Template.
        /// </summary>
        public static string companyId = String.Empty;
        protected static SoftwareType m_softwareType = SoftwareType.Stocks;
        public static string companyDescription = String.Empty;
        public static string departmentLabel = String.Empty;
        public static string centerLabel = String.Empty;
        public static string user = String.Empty;
        public static string password = String.Empty;
        public static Boolean newDepartment = false;
        public static Boolean newCenter = false;
        public static Boolean newIncident = false;
        public static Boolean newEmployee = false;
        public static Boolean newTerminal = false;
        private LoadDelegate m_loadMethod;
        private RefreshDelegate m_refreshMethod;
        protected Boolean newRecord = true;
        /// <summary>
        /// Passed as the first argument to LoadMethod when Ctrl+U is pressed.
        /// </summary>
        protected String code = String.Empty;
        internal Color gradientStart = SystemColors.ControlLightLight;
        internal Color gradientEnd = Color.FromArgb(107, 138, 185);
        /// <summary>
        /// When false, OnPaintBackground falls back to the standard background painting instead of
        /// the gradient.
        /// </summary>
        protected Boolean m_useGradient = true;

		private System.ComponentModel.IContainer components;
		
		public Template()
		{
            components = new System.ComponentModel.Container();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // KeyPreview lets the form see key events before the focused control, which the Enter,
            // Escape and shortcut handling in OnKeyPress and OnKeyDown depends on.
            this.KeyPreview = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		}

        /// <summary>
        /// Called on Ctrl+S; while null, Ctrl+S is left unhandled and passes to the base handler.
        /// </summary>
        [Browsable(false)]
        public SaveDelegate SaveMethod
        {
            get { return m_saveMethod; }
            set { m_saveMethod = value; }
        }

        [Browsable(false)]
        public static SoftwareType SoftwareType
        {
            get { return m_softwareType; }
            set { m_softwareType = value;}
        }

        [Browsable(false)]
        public LoadDelegate LoadMethod
        {
            get { return m_loadMethod; }
            set { m_loadMethod = value; }
        }

        [Browsable(false)]
        public RefreshDelegate RefreshMethod
        {
            get { return m_refreshMethod; }
            set { m_refreshMethod = value; }
        }

        /// <summary>
        /// The starting color for the gradient on the form.
        /// </summary>
        [Browsable(true)]
        public virtual Color GradientStart
        {
            get { return gradientStart; }
            set
            {
                // Assigning the same colour again skips the repaint.
                if (gradientStart != value)
                {
                    gradientStart = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The ending color for the gradient on the form.
        /// </summary>
        [Browsable(true)]
        public virtual Color GradientEnd
        {
            get { return gradientEnd; }
            set
            {
                if (gradientEnd != value)
                {
                    gradientEnd = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (m_useGradient)
            {
                // Width and Height are the form's outer size, so the gradient spans the whole
                // form; at 90 degrees it runs from GradientStart at the top to GradientEnd at the
                // bottom.
                int width = Width;
                int height = Height;
                // Create a LinearGradientBrush with your container's dimensions.
                LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, width, height),
                                                                    GradientStart, GradientEnd, 90f);
            
                // Clear the container with the gradient brush.
                e.Graphics.CompositingQuality = CompositingQuality.GammaCorrected;
                e.Graphics.FillRectangle(brush, 0, 0, width, height);
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

		/// <summary>
		/// Decides whether Enter should act as Tab for the focused control: a text box that accepts
		/// Return keeps Enter for new lines, and any other control, including a null one, passes it
		/// unless this form is an MDI container.
		/// </summary>
		private bool PassesFocus(Control control)
		{
			if(control is ZBTextBox)
			{
				if(((ZBTextBox)control).AcceptsReturn)
					return false;
				else
					return true;
			}
				
			else if(control is System.Windows.Forms.TextBox)
			{
				if(((System.Windows.Forms.TextBox)control).AcceptsReturn)
					return false;
				else
					return true;
			}
			else
				return (!this.IsMdiContainer); //mdi container does not pass an enter key, any other form does			
		}

        /**
         * As enabling the control may not be done on the UI thread if the function is called from an MDI,
         * this needs to be handled through an invocation; otherwise we've got a cross-thread invocation error.
         * 
         * This SHOULD BE USED WHENEVER ENABLING AN UI ELEMENT AS BACKGROUND THREADS USE THIS.
         */
        protected void EnableControlSafely(Control control, Boolean enable)
        {
            // If called off the UI thread, Invoke runs this same method on the form's thread,
            // where InvokeRequired is false, so the second call sets Enabled directly; Invoke
            // waits until that is done.
            Action<Control, Boolean> method = this.EnableControlSafely;

            if (control.InvokeRequired)
            {
                Invoke(method, control, enable);
            }
            else
            {
                control.Enabled = enable;
            }
        }

        protected void SetControlVisibilitySafely(Control control, Boolean isVisible)
        {
            Action<Control, Boolean> method = this.SetControlVisibilitySafely;

            if (control.InvokeRequired)
            {
                Invoke(method, control, isVisible);
            }
            else
            {
                control.Visible = isVisible;
            }
        }

        /// <summary>
        /// ToolStripMenuItem is not a Control and has no InvokeRequired, so the change always goes
        /// through the form's Invoke, even when already on the UI thread.
        /// </summary>
        protected void SetControlVisibilitySafely(ToolStripMenuItem control, Boolean isVisible)
        {
            Action method = delegate()
            {
                control.Visible = isVisible;
            };

            Invoke(method);
        }

        /**
         * As setting the text of the control may not be done on the UI thread if the function is called from an MDI,
         * this needs to be handled through an invocation; otherwise we've got a cross-thread invocation error.
         */
        protected void SetControlTextSafely(Control control, String text)
        {
            Action<Control, String> method = this.SetControlTextSafely;

            if (control.InvokeRequired)
            {
                Invoke(method, control, text);
            }
            else
            {
                control.Text = text;
            }
        }

        protected virtual void OnMdiChildAdded(EventArgs e)
        {
            if ((this.Parent != null)
                && (this.Parent is MdiClient))
            {
                // An MDI child's Parent is the MdiClient, whose Parent is the container form; that
                // form must be a Template or this cast throws.
                Template f = (Template)this.Parent.Parent;
                if (f.MdiChildAdded != null)
                {
                    f.MdiChildAdded(this, e);
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            OnMdiChildAdded(new EventArgs());

            // Pending window messages are processed here, before LoadComplete handlers run.
            Application.DoEvents();

            if(this.LoadComplete != null)
                this.LoadComplete(this, e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
		{
			switch(e.KeyChar)
			{
				case (char)13:
					Control control;

					// When focus sits in a Group, the control inside it is used, so Enter is
					// judged by the actual field.
					if (this.ActiveControl is Group)
					{
						control = ((Group)this.ActiveControl).FocusedElement;
					}
					else
					{
						control = this.ActiveControl;
					}

					// ignore <ENTER> on buttons or a multi-line textbox
					if(!(control is Button) && (PassesFocus(control)))
					{
						// Enter is handled only when it is turned into Tab; otherwise it is
						// neither marked handled nor passed to base, so the form's KeyPress
						// handlers never see Enter or Escape.
						SendKeys.Send("{tab}");
						e.Handled = true;
					}
					break;
					
				case (char)27:
					this.Close();
					e.Handled = true;
					break;

				default:
					base.OnKeyPress(e);
					break;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Each shortcut is marked handled only when its delegate is set; unhandled keys,
				// such as Ctrl+S with no SaveMethod, still reach base.OnKeyDown.
				case Keys.S:
					if ((e.Control) && (m_saveMethod != null))
					{
						e.Handled = true;
						m_saveMethod();
					}
					break;
				// F5 has no modifier check, so Ctrl+F5 or Shift+F5 also refreshes.
				case Keys.F5:
					if (m_refreshMethod != null)
					{
						e.Handled = true;
						m_refreshMethod();
					}
					break;
				case Keys.U:
					if ((e.Control) && (m_loadMethod != null))
					{
						e.Handled = true;
						// Reloads the current code without clearing the screen.
						m_loadMethod(code, false);
					}
					break;				
			}

			if (!e.Handled)
			{
				base.OnKeyDown(e);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// The gradient brush is sized to the whole form, so the form is repainted in full
			// after each resize.
			this.Invalidate();
			base.OnResize (e);
		}
		
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			// The form disposes itself once Closed has been raised; a modal dialog's disposal is
			// put off by Dispose below.
			this.Dispose(true);
		}

		/// <summary>
		/// A dialog is disposed once its ShowDialog has returned: disposed while its dialog loop
		/// runs (on closing, or by a ClearInstance), Mono's loop waits on for a window that is gone.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && Modal && !IsDisposed)
			{
				// The timer re-checks Modal every 50 ms; once it is false, it disposes itself and
				// calls Dispose again, which now falls through to base.Dispose. Returning here
				// leaves the form undisposed in the meantime.
				Timer timer = new Timer { Interval = 50 };
				timer.Tick += (sender, args) => { if (!Modal) { timer.Dispose(); this.Dispose(true); } };
				timer.Start();
				return;
			}
			base.Dispose(disposing);
		}
	}	
}
