/*
 * Shows a notice window without focus in the bottom right of the working area, holding a title, a
 * text and optional OK/Cancel buttons. Show fills the labels, adds buttons and places the window.
 * When neither button has a method, it also starts a timer whose one tick hides the window. Hiding
 * in any way stops the timer, raises OnPopupHidden and then disposes the form, so each instance is
 * shown once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorreTra.PopUpMessage;

namespace ZallaTec
{
    /// <summary>
    /// A pop-up over the task bar, in the bottom right corner of the screen: it shows a title and a
    /// message for a while, with the buttons asked for, and hides itself afterwards (a button with a
    /// method keeps it until it is clicked).
    /// </summary>
    public class TaskbarNotifier : Form, ITaskbarNotifier
    {
        private const int PopupHeight = 110;
        /// <summary>
        /// Passed to whichever button method is clicked.
        /// </summary>
        private readonly Form m_parent;
        private readonly Label m_lblTitle = new Label();
        private readonly Label m_lblContent = new Label();
        private readonly FlowLayoutPanel m_pnlButtons = new FlowLayoutPanel();
        private readonly Timer m_timer = new Timer();

        public event EventHandler OnPopupHidden;
        public event EventHandler<PopupMovingEventArgs> OnPopupMoving;

        public ButtonClickDelegate YesClickedMethod { get; set; }
        public ButtonClickDelegate NoClickedMethod { get; set; }
        public object YesArg { get; set; }
        /// <summary>
        /// Used by Show for placement, so the window's bottom sits 25 pixels above the working
        /// area's bottom.
        /// </summary>
        public int MaxHeight => PopupHeight;

        public TaskbarNotifier(Form parent)
        {
            m_parent = parent;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(300, PopupHeight);
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Font = new Font(Font, FontStyle.Bold);
            m_lblContent.Dock = DockStyle.Fill;
            m_pnlButtons.Dock = DockStyle.Bottom;
            m_pnlButtons.Height = 30;
            m_pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            Controls.Add(m_lblContent);
            Controls.Add(m_pnlButtons);
            Controls.Add(m_lblTitle);
            m_timer.Tick += (s, e) => Hide();
        }

        protected override bool ShowWithoutActivation => true;

        public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide, PopupButtons buttons)
        {
            Text = title;
            m_lblTitle.Text = title;
            m_lblContent.Text = content;
            // Any requested buttons include OK; Cancel is added when a No method exists or buttons
            // is Cancel or Text_Cancel. With Cancel and no methods, both buttons only hide the
            // window.
            if (buttons != PopupButtons.None)
            {
                AddButton("OK", YesClickedMethod);
                if (NoClickedMethod != null || buttons == PopupButtons.Cancel || buttons == PopupButtons.Text_Cancel)
                {
                    AddButton("Cancel", NoClickedMethod);
                }
            }
            Rectangle r = Screen.GetWorkingArea(this);
            // For a 1920x1040 working area at the origin and width 300, x is 1920 - 300 - 10 =
            // 1610 and y is 1040 - 135 = 905.
            Location = new Point(r.Right - Width - 10, r.Bottom - (25 + MaxHeight));
            Show();
            // A pop-up whose button opens something stays until it is clicked.
            if (YesClickedMethod == null && NoClickedMethod == null)
            {
                // The three times add up to one interval in milliseconds, e.g. 500 + 3000 + 500 =
                // 4000; Max keeps it at least 1, because Timer.Interval rejects zero.
                m_timer.Interval = Math.Max(1, timeToShow + timeToStay + timeToHide);
                m_timer.Start();
            }
        }

        private void AddButton(string text, ButtonClickDelegate method)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                // Hides before calling, so the window is gone even when the method is null or
                // opens a form.
                Hide();
                method?.Invoke(m_parent);
            };
            m_pnlButtons.Controls.Add(button);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
            {
                m_timer.Stop();
                OnPopupHidden?.Invoke(this, EventArgs.Empty);
                // Dispose is queued rather than called here, so it runs after the visibility
                // change has finished.
                BeginInvoke(new MethodInvoker(Dispose));
            }
        }
    }
}
