/*
 * Paints its Text and a 10-pixel block that a WinForms timer slides rightward, wrapping back near
 * the left edge. Each tick advances the block by a step derived from the width and repaints. The
 * timer follows Visible or Enabled, whichever changed last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    public class ProgressBar : Control
    {
        private int _move = 4;
        private int _step;

        private Timer timer;

        /// <summary>
        /// Creates the timer with a 1 ms interval; the constructor must call this before it touches
        /// timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ProgressBar";
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 1;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
        }

        public ProgressBar()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
            ResizeRedraw = true;
            BackColor = Color.Transparent;
            InitializeComponent();
            timer.Enabled = Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, brush, 0, 0);
                // The block is 10 pixels wide only when Width exceeds 18, and 0 otherwise.
                e.Graphics.FillRectangle(brush, _move, 0, Width - 14 - 4 > 0 ? 10 : 0, Height);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            timer.Enabled = Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            timer.Enabled = Enabled;
            base.OnEnabledChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // A width of 300 gives a step of 2 pixels per tick; below 150 the step is 0 and the
            // block stays at x 4.
            _step = Width / 150;
            base.OnSizeChanged(e);
        }
  
        private void timer_Tick(object sender, EventArgs e)
        {
            _move += _step;
            // Past Width - 14 the block wraps back to x 4.
            if (_move > Width - 14)
            {
                _move = 4;
            }
            Application.DoEvents();
            Refresh();
        }
    }
}
