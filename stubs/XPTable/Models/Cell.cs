// Stand-in for XPTable (XPTable.Models.Cell): one cell of a row, holding its text, data,
// check state, image, combo key and tag.
using System.Drawing;
using System.Windows.Forms;

namespace XPTable.Models
{
    public class Cell
    {
        private string m_text;
        private bool m_checked;
        private bool m_enabled = true;

        public Cell() { }

        public Cell(string text) { m_text = text; }

        /// <summary>A cell whose value is its data (a date, a time, a number ...); it shows the data.</summary>
        public Cell(object data) { Data = data; }

        /// <summary>
        /// A cell showing the text and carrying the data; a string data is the combo key, and a
        /// CellStyle given as the data is the cell's style.
        /// </summary>
        public Cell(string text, object data)
        {
            m_text = text;
            if (data is CellStyle style) CellStyle = style;
            else Data = data;
        }

        public Cell(string text, bool check)
        {
            m_text = text;
            m_checked = check;
        }

        public Cell(string text, Image image)
        {
            m_text = text;
            Image = image;
        }

        /// <summary>The shown text; a cell built from data alone shows the data.</summary>
        public string Text
        {
            get { return m_text ?? (Data == null ? string.Empty : Data.ToString()); }
            set { if (m_text != value) { m_text = value; Invalidate(); } }
        }

        public object Data { get; set; }

        private string m_selectedKey;

        /// <summary>
        /// Key of the item chosen in a combo box cell, kept apart from the data: until one is set,
        /// the cell's data as a string (the key a cell is made with).
        /// </summary>
        public string SelectedKey
        {
            get { return m_selectedKey ?? Data as string; }
            set { if (SelectedKey != value) { m_selectedKey = value; Invalidate(); } }
        }

        public bool Checked
        {
            get { return m_checked; }
            set { if (m_checked != value) { m_checked = value; Invalidate(); } }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { if (m_enabled != value) { m_enabled = value; Invalidate(); } }
        }

        private Font m_font;

        /// <summary>Font the cell is drawn with: its own, else the table's.</summary>
        public Font Font
        {
            get { return m_font ?? Row?.TableModel?.Table?.Font ?? Control.DefaultFont; }
            set { m_font = value; Invalidate(); }
        }

        /// <summary>Whether long text wraps onto more lines of the cell.</summary>
        public bool WordWrap { get; set; }

        /// <summary>Whether the cell is selected in its table model.</summary>
        public bool Selected => Row?.TableModel != null && Row.TableModel.Selections.IsCellSelected(Row.Index, Index);

        public object Tag { get; set; }
        public bool Editable { get; set; } = true;
        public Image Image { get; set; }
        internal CellStyle CellStyle { get; set; }

        /// <summary>Text colour: the cell's own, else its row's.</summary>
        public Color ForeColor
        {
            get
            {
                if (CellStyle != null && !CellStyle.ForeColor.IsEmpty) return CellStyle.ForeColor;
                return Row != null ? Row.ForeColor : SystemColors.ControlText;
            }
            set { if (ForeColor != value) { (CellStyle ?? (CellStyle = new CellStyle())).ForeColor = value; Invalidate(); } }
        }

        public Color BackColor
        {
            get { return CellStyle == null ? Color.Empty : CellStyle.BackColor; }
            set { if (BackColor != value) { (CellStyle ?? (CellStyle = new CellStyle())).BackColor = value; Invalidate(); } }
        }

        /// <summary>The row that holds the cell.</summary>
        public Row Row { get; internal set; }

        /// <summary>Position of the cell in its row, or -1.</summary>
        public int Index => Row == null ? -1 : Row.Cells.IndexOf(this);

        internal void Invalidate() { Row?.Invalidate(); }
    }
}
