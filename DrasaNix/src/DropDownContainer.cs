using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Borderless window that holds the ComboBox list while it is dropped down.
    /// </summary>
    public class DropDownContainer : Form
    {
        public ImageList Control { get; private set; }

        public DropDownContainer()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Padding = new Padding(1);
            Control = new ImageList { Dock = DockStyle.Fill };
            Controls.Add(Control);
        }

        /// <summary>
        /// The list drops down without taking the activation from the combo's form (Windows shows it
        /// so; Mono's X11 driver activates no window it shows).
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void Style(StyleDropDownProperty style)
        {
            BackColor = style.BorderColor;
            Control.BackColor = style.BackColor;
            Control.Style(style);
        }

        public void ShowDropDown()
        {
            Show();
            BringToFront();
        }

        public void HideDropDown()
        {
            Hide();
            // The combo's form lets go of the list next (RemoveOwnedForm), and Mono moves a window
            // let go of into its hidden foster window, where the next drop-down would not be seen:
            // the list's window is made anew for each drop-down.
            DestroyHandle();
        }
    }
}
