// Stand-in for XPTable (XPTable.Models.Column): the base of every column kind: its header
// text, width, flags, how its cells are shown, edited and sorted.
using System;
using System.ComponentModel;
using System.Drawing;
using XPTable.Editors;

namespace XPTable.Models
{
    public abstract class Column : Component
    {
        private string m_text = string.Empty;
        private int m_width = 75;
        private bool m_visible = true;
        private ColumnAlignment m_alignment = ColumnAlignment.Left;

        protected Column() { }

        [Localizable(true)]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; Invalidate(); }
        }

        [Localizable(true)]
        public int Width
        {
            get { return m_width; }
            set
            {
                m_width = Math.Max(value, 0);
                if (MinimumWidth > 0 && m_width < MinimumWidth) m_width = MinimumWidth;
                if (MaximumWidth > 0 && m_width > MaximumWidth) m_width = MaximumWidth;
                Invalidate();
            }
        }

        public int MinimumWidth { get; set; }
        public int MaximumWidth { get; set; }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; Invalidate(); }
        }

        public ColumnAlignment Alignment
        {
            get { return m_alignment; }
            set { m_alignment = value; Invalidate(); }
        }

        public bool Editable { get; set; } = true;
        public bool Sortable { get; set; } = true;
        public bool Selectable { get; set; } = true;
        internal bool Enabled => true;

        /// <summary>Whether a user may hide the column; kept for the callers.</summary>
        public bool CanChangeVisibility { get; set; } = true;

        [Localizable(true)]
        public string ToolTipText { get; set; }

        /// <summary>The editor the column's cells are edited with; the column makes its own when none is set.</summary>
        [Browsable(false)]
        public CellEditor Editor { get; set; }

        /// <summary>The column model that holds the column.</summary>
        internal ColumnModel ColumnModel { get; set; }

        /// <summary>The text the cell shows in this column.</summary>
        internal virtual string GetCellText(Cell cell) => cell.Text;

        /// <summary>A new editor for the column's cells, or null when its cells are not edited in a box.</summary>
        internal virtual CellEditor CreateEditor() => null;

        /// <summary>Order of two cells when the table is sorted by this column.</summary>
        internal virtual int CompareCells(Cell a, Cell b)
        {
            if (a.Data is IComparable da && b.Data != null && da.GetType() == b.Data.GetType() && !(a.Data is string))
                return da.CompareTo(b.Data);
            return string.Compare(GetCellText(a), GetCellText(b), StringComparison.CurrentCulture);
        }

        /// <summary>Draws the cell's content inside its bounds.</summary>
        internal virtual void PaintCell(Graphics g, Rectangle bounds, Cell cell, Font font, Color foreColor, RowAlignment lineAlignment)
        {
            Rectangle textBounds = bounds;
            if (cell.Image != null)
            {
                int size = Math.Min(bounds.Height - 2, cell.Image.Height);
                var imageBounds = new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - size) / 2, size * cell.Image.Width / Math.Max(1, cell.Image.Height), size);
                g.DrawImage(cell.Image, imageBounds);
                textBounds = new Rectangle(imageBounds.Right + 2, bounds.Y, Math.Max(0, bounds.Right - imageBounds.Right - 2), bounds.Height);
            }
            DrawText(g, textBounds, GetCellText(cell), font, foreColor, lineAlignment, cell.WordWrap || (ColumnModel?.Table?.EnableWordWrap ?? false));
        }

        internal void DrawText(Graphics g, Rectangle bounds, string text, Font font, Color foreColor, RowAlignment lineAlignment, bool wrap = false)
        {
            if (string.IsNullOrEmpty(text)) return;
            using (var format = new StringFormat(wrap ? 0 : StringFormatFlags.NoWrap))
            using (var brush = new SolidBrush(foreColor))
            {
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.Alignment = Alignment == ColumnAlignment.Center ? StringAlignment.Center
                    : Alignment == ColumnAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = lineAlignment == RowAlignment.Top ? StringAlignment.Near
                    : lineAlignment == RowAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
                var r = Rectangle.Inflate(bounds, -3, -2);
                g.DrawString(text, font, brush, r, format);
            }
        }

        private void Invalidate() { ColumnModel?.Table?.Invalidate(); }
    }
}
