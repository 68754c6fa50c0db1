using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Drop-down window that holds one control (the date picker's calendar) and opens under the
    /// control that shows it. The owner closes it (the date picker on a picked day, a click on its
    /// button or when it loses the focus), so the owner's DroppedDown always tells whether it is open.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private readonly ToolStripControlHost m_host;

        public Popup(Control content)
        {
            if (content == null)
                throw new ArgumentNullException("content");
            AutoSize = false;
            AutoClose = false;
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            m_host = new ToolStripControlHost(content);
            m_host.AutoSize = false;
            m_host.Padding = Padding.Empty;
            m_host.Margin = Padding.Empty;
            m_host.Size = content.Size;
            Size = content.Size;
            Items.Add(m_host);
        }

        /// <summary>
        /// Whether the window fades in over about 80 ms; when false it appears at once.
        /// </summary>
        public bool UseFadeEffect { get; set; }

        /// <summary>
        /// Opens the window under the control, left edges aligned.
        /// </summary>
        public void Show(Control control)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            m_host.Size = m_host.Control.Size;
            Size = m_host.Control.Size;
            Opacity = UseFadeEffect ? 0.0 : 1.0;
            Show(control, new Point(0, control.Height));
            if (UseFadeEffect)
            {
                Timer fade = new Timer { Interval = 20 };
                fade.Tick += delegate
                {
                    Opacity = Math.Min(1.0, Opacity + 0.25);
                    if (Opacity >= 1.0 || !Visible)
                    {
                        fade.Stop();
                        fade.Dispose();
                    }
                };
                fade.Start();
            }
        }
    }
}
