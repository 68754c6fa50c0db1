/*
 * Runs a caller's work delegate on a background STA thread while a fixed-size modal dialog shows a
 * message and a marquee bar. Show blocks in ShowDialog. OnShown starts the worker once the window
 * is on screen. Run calls the delegate with the shared args, keeps any exception in m_error, then
 * queues Close on the UI thread. When the dialog returns, Show rethrows the stored exception or
 * returns the Result the work left on the args.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Small modal window with a message and a running bar, shown while a piece of work runs on
    /// another thread. Show returns the work's Result once it ends, and throws again what the work
    /// threw.
    /// </summary>
    public class WaitWindow : Form
    {
        private readonly Label m_lblMessage;
        private readonly EventHandler<WaitWindowEventArgs> m_work;
        private readonly WaitWindowEventArgs m_args;
        /// <summary>
        /// Only the worker thread writes it, and Show reads it only after ShowDialog has returned
        /// and the window is closed.
        /// </summary>
        private Exception m_error;

        private WaitWindow(EventHandler<WaitWindowEventArgs> work, string message, object[] args)
        {
            m_work = work;
            // A null args array becomes an empty list; otherwise the values are copied into a new
            // list that the work sees through the event args.
            m_args = new WaitWindowEventArgs(this, new List<object>(args ?? new object[0]));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 80);
            BackColor = Color.White;
            m_lblMessage = new Label { Text = message, Location = new Point(12, 12), Size = new Size(296, 30), TextAlign = ContentAlignment.MiddleCenter };
            System.Windows.Forms.ProgressBar bar = new System.Windows.Forms.ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 48), Size = new Size(296, 18) };
            Controls.Add(m_lblMessage);
            Controls.Add(bar);
        }

        /// <summary>
        /// The message under way; the work may change it from its own thread.
        /// </summary>
        public string Message
        {
            get { return m_lblMessage.Text; }
            set
            {
                // From the worker thread the change is queued without waiting for it, so a read
                // right afterwards may still return the old text.
                if (m_lblMessage.InvokeRequired)
                    m_lblMessage.BeginInvoke(new Action(() => m_lblMessage.Text = value));
                else
                    m_lblMessage.Text = value;
            }
        }

        public static object Show(EventHandler<WaitWindowEventArgs> work, string message, params object[] args)
        {
            using (WaitWindow window = new WaitWindow(work, message, args))
            {
                window.ShowDialog();
                if (window.m_error != null)
                {
                    throw window.m_error;
                }
                return window.m_args.Result;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting the worker here rather than in the constructor means the window handle
            // exists, and Run's BeginInvoke needs it. Because it is a background thread, it does
            // not keep the process alive.
            Thread worker = new Thread(Run) { IsBackground = true };
            worker.SetApartmentState(ApartmentState.STA);
            worker.Start();
        }

        private void Run()
        {
            try
            {
                m_work(this, m_args);
            }
            catch (Exception ex)
            {
                m_error = ex;
            }
            // This runs whether the work finished or threw, so the dialog always closes. Close is
            // queued because it has to run on the UI thread.
            BeginInvoke(new Action(Close));
        }
    }
}
