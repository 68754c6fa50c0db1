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
        }
    }
}
