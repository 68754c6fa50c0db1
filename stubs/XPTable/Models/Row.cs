// Stand-in for XPTable (XPTable.Models.Row): one row of a table model, its cells and its looks.
using System.Drawing;
using System.Linq;

namespace XPTable.Models
{
    public class Row
    {
        private Color m_foreColor = Color.Empty;
        private Color m_backColor = Color.Empty;
        private bool m_enabled = true;

        public Row()
        {
            Cells = new CellCollection(this);
        }

        public Row(Cell[] cells) : this()
        {
            Cells.AddRange(cells);
        }

        public Row(string[] texts) : this()
        {
            foreach (string text in texts)
            {
                Cells.Add(new Cell(text));
            }
        }

        public CellCollection Cells { get; }
        public object Tag { get; set; }
        public bool Editable { get; set; } = true;

        /// <summary>Sub-row position; kept for the callers, the stand-in shows no sub-rows.</summary>
        public int ChildIndex { get; set; }

        public bool Enabled
        {
            get { return m_enabled; }
            set { if (m_enabled != value) { m_enabled = value; Invalidate(); } }
        }

        /// <summary>Text colour of the row's cells: the row's own, else the table's.</summary>
        public Color ForeColor
        {
            get { return m_foreColor.IsEmpty ? (TableModel?.Table?.ForeColor ?? SystemColors.ControlText) : m_foreColor; }
            set { if (m_foreColor != value) { m_foreColor = value; Invalidate(); } }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set { if (m_backColor != value) { m_backColor = value; Invalidate(); } }
        }

        /// <summary>The table model that holds the row.</summary>
        internal TableModel TableModel { get; set; }

        /// <summary>Position of the row in its table model, or -1.</summary>
        public int Index => TableModel == null ? -1 : TableModel.Rows.IndexOf(this);

        /// <summary>The selected cells of this row, left to right.</summary>
        public Cell[] SelectedItems
        {
            get
            {
                if (TableModel == null) return new Cell[0];
                int index = Index;
                return TableModel.Selections.SelectedCells
                    .Where(p => p.Row == index && p.Column < Cells.Count)
                    .OrderBy(p => p.Column)
                    .Select(p => Cells[p.Column])
                    .ToArray();
            }
        }

        /// <summary>Column indices of the selected cells of this row, in ascending order.</summary>
        public int[] SelectedIndicies => SelectedItems.Select(c => c.Index).ToArray();

        internal void Invalidate() { TableModel?.Table?.Invalidate(); }
    }
}
