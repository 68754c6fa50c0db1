/*
 * Draws a custom progress bar: a rounded track centered vertically, a filled part proportional to
 * Percentage, and a highlight that a timer slides along the filled part while the control is
 * enabled. OnSizeChanged derives the step and the highlight width from Width. timer_Tick advances
 * the highlight by that step and forces a repaint. OnPaint reads those shared fields and draws the
 * track, fill, highlight, border and text in that order. Property setters store the value and
 * request a repaint through the thread-aware Invalidate, and several getters also repaint in
 * design mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace DrasaNix
{
    public class NewProgressBar : Control
    {
        Corners _corners = DefaultControlValues.Corners;

        /// <summary>
        /// A value of 100 fills the full width, as traced in OnPaint. Larger values draw wider, but
        /// the rounded clip cuts the excess off.
        /// </summary>
        float _percentage = 0;
        /// <summary>
        /// _step and _move_size are set only in OnSizeChanged and stay 0 until it first runs, so
        /// before then nothing fills and the highlight has no size.
        /// </summary>
        float _step;
        /// <summary>
        /// This is the highlight's right edge in pixels, because its rectangle starts at _move
        /// minus _move_size.
        /// </summary>
        float _move = 0;
        int _move_size;
        int _bar_size = 14;
        ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
        StyleProgressProperty _styleNormal = new StyleProgressProperty();

        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the control's thread. It runs only while
        /// the control is enabled.
        /// </summary>
        Timer timer = new Timer();

        public NewProgressBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            ResizeRedraw = true;
            base.BackColor = Color.Transparent;
            timer.Enabled = this.Enabled;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is stopped and released before base disposal, so ticks stop before the
                // control goes away.
                timer.Stop();
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        [Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Corners Corners
        {
            get
            {
                InvalidateDesign();
                return _corners;
            }
            set
            {
                _corners = value;
                Invalidate(Region);
            }
        }

        [Bindable(true)]
        [Category("Appearance")]
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual StyleProgressProperty StyleNormal
        {
            get
            {
                InvalidateDesign();
                return _styleNormal;
            }
            set
            {
                _styleNormal = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public int BarSize
        {
            get
            {
                InvalidateDesign();
                return _bar_size;
            }
            set
            {
                _bar_size = value;
                Invalidate(Region);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public ContentAlignment TextAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                _textAlign = value;
                Invalidate(Region);
            }
        }

        public float Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                _percentage = value;
                Invalidate(Region);
            }
        }

        public int Interval
        {
            get
            {
                return timer.Interval;
            }
            set
            {
                timer.Interval = value;
                Invalidate(Region);
            }
        }

        #endregion

        #region EventHandler

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics.Optimize(e);
            StyleProgressProperty stylenormal = _styleNormal;

            // The bar is centered vertically. For example, with Height 30 and _bar_size 14, it
            // starts at y = 8.
            Rectangle rect = Graphics.ControlGetBackground(new Point(0, (Height - _bar_size) / 2), new Size(Size.Width, _bar_size), stylenormal.BorderWidth, false);
            GraphicsPath path = Graphics.GetRoundedRectanglePath(rect, _corners);
            // The width is _step * _percentage * 2, which equals Width * _percentage / 100. For
            // example, with Width 400 and _step 2, Percentage 50 gives 2 * 50 * 2 = 200 px, which
            // is half the width.
            Rectangle pbar = new Rectangle(rect.X, rect.Y, (int)(_step * _percentage * 2), _bar_size);
            // The highlight is a square _move_size pixels on each side, ending at _move.
            Rectangle barmove = new Rectangle((int)_move - _move_size, rect.Y, _move_size, _move_size);
            LinearGradientBrush barmovebackground = Graphics.GetGradientBrush(barmove, stylenormal.Bar);

            // The track and fill are clipped to the rounded outline so they stay inside the
            // corners.
            e.Graphics.Clip = new Region(path);
            e.Graphics.FillPath(Graphics.GetGradientBrush(rect, stylenormal.Background), Graphics.GetRoundedRectanglePath(rect, _corners));
            if (Enabled)
            {
                e.Graphics.FillRectangle(new SolidBrush(stylenormal.Bar.Color1), pbar);
                // Clipping to the filled part makes the highlight show only over progress already
                // made, not over the empty track.
                e.Graphics.Clip = new Region(pbar);
                e.Graphics.FillRectangle(barmovebackground, barmove);
            }

            // An empty Region is unbounded, so the border and text below are drawn without
            // clipping.
            e.Graphics.Clip = new Region();

            if (stylenormal.BorderWidth > 0)
            {
                Graphics.DrawBorder(e, path, stylenormal.BorderColor, stylenormal.BorderWidth);
            }

            // The text is laid out over the whole control, not just the bar, and is placed by
            // TextAlign.
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), new Rectangle(0, 0, Width, Height), Graphics.SetStringFormat(_textAlign));
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The timer follows Enabled, so the highlight moves only while the control is enabled.
            // When this is called off the control's thread, it runs again through Invoke so that
            // the base handler runs on the control's thread.
            timer.Enabled = this.Enabled;

            if (InvokeRequired)
            {
                Invoke(new Action<EventArgs>(OnEnabledChanged), e);
            }
            else
            {
                base.OnEnabledChanged(e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // For example, with Width 400 the highlight is 50 px wide and moves 2 px per tick.
            _move_size = Width / 8;
            _step = Width / 200f;
            base.OnSizeChanged(e);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this._move += _step;
            // With Width 400, _move passes 450 after 226 ticks, once the highlight is fully past
            // the right edge, and then restarts at 0 with the highlight fully off the left edge.
            if (this._move > this.Width + _move_size)
            {
                this._move = 0;
            }
            // No DoEvents here: the tick already runs in the message loop, and under Mono a
            // DoEvents there takes the request that ends the loop, so the program never closes.
            Refresh();
        }
        #endregion

        #region Functions

        /// <summary>
        /// A control without a Region is repainted whole, as Windows Forms on .NET does; Mono's
        /// Invalidate(Region) does not take null. The setup wizards set Percentage from their
        /// worker thread, so the repaint is asked for on the control's thread, as Mono needs.
        /// </summary>
        public new void Invalidate(System.Drawing.Region region)
        {
            if (InvokeRequired) BeginInvoke(new Action<System.Drawing.Region>(Invalidate), region);
            else if (region == null) base.Invalidate();
            else base.Invalidate(region);
        }

        /// <summary>
        /// The property getters call this so the designer redraws after a property is read. At run
        /// time it does nothing.
        /// </summary>
        public void InvalidateDesign()
        {
            if (DesignMode)
            {
                this.Invalidate();
            }
        }
        #endregion
    }
}
