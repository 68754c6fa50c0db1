// Stand-in for Aga.Controls.Tree.TreeViewAdv: a tree view that shows the nodes of its TreeModel
// with their node controls (check box, icon, text), one row a node, children indented under
// their parent. A click selects a row, on the +/- box opens or closes it and on a check box
// turns it; the arrow keys move the selection. With UseColumns the first column's header is
// drawn above the rows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    public class TreeViewAdv : Control
    {
        private const int Indent = 16;
        private const int RowHeight = 18;
        private const int HeaderHeight = 20;

        private TreeModel m_model;
        private readonly List<TreeNodeAdv> m_rows = new List<TreeNodeAdv>();
        /// <summary>
        /// Nodes not in this set are laid out open, so every node with children starts expanded,
        /// and setting Model opens them all again; in the library a TreeNodeAdv starts collapsed
        /// until it is expanded.
        /// </summary>
        private readonly HashSet<Node> m_collapsed = new HashSet<Node>();
        /// <summary>
        /// Holds at most one row in practice, since only the SelectedNode setter adds rows to an
        /// empty list; the library can also select several nodes through its SelectionMode.
        /// </summary>
        private readonly List<TreeNodeAdv> m_selected = new List<TreeNodeAdv>();
        private readonly VScrollBar m_scrollBar = new VScrollBar { Visible = false };

        public TreeViewAdv()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Columns = new Collection<TreeColumn>();
            NodeControls = new Collection<NodeControl>();
            SelectedNodes = new ReadOnlyCollection<TreeNodeAdv>(m_selected);
            Controls.Add(m_scrollBar);
            m_scrollBar.Scroll += (s, e) => Invalidate();
        }

        public TreeModel Model
        {
            get { return m_model; }
            set
            {
                if (m_model != null) m_model.Changed -= OnModelChanged;
                m_model = value;
                if (m_model != null) m_model.Changed += OnModelChanged;
                m_collapsed.Clear();
                Rebuild();
            }
        }

        public Collection<TreeColumn> Columns { get; }
        public Collection<NodeControl> NodeControls { get; }
        public ReadOnlyCollection<TreeNodeAdv> SelectedNodes { get; }

        /// <summary>The selected row, or null; setting null clears the selection.</summary>
        public TreeNodeAdv SelectedNode
        {
            get { return m_selected.Count > 0 ? m_selected[0] : null; }
            set
            {
                if (value == SelectedNode && m_selected.Count <= 1) return;
                m_selected.Clear();
                if (value != null) m_selected.Add(value);
                Invalidate();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool UseColumns { get; set; }
        public bool FullRowSelect { get; set; }
        /// <summary>
        /// Used here only for the outline of the +/- box; the library also draws the lines joining
        /// the nodes in this color.
        /// </summary>
        public Color LineColor { get; set; } = SystemColors.ControlDark;
        /// <summary>
        /// Stored but never read, since this stub has no drag and drop; the library draws its drop
        /// marker in this color.
        /// </summary>
        public Color DragDropMarkColor { get; set; } = Color.Black;
        public Color HeaderGradientStart { get; set; } = SystemColors.ControlLightLight;
        public Color HeaderGradientEnding { get; set; } = SystemColors.Control;
        public LinearGradientMode HeaderGradientMode { get; set; } = LinearGradientMode.Vertical;

        public event EventHandler SelectionChanged;

        private bool ShowHeader => UseColumns && Columns.Count > 0;

        private Rectangle RowsArea
        {
            get
            {
                int top = ShowHeader ? HeaderHeight : 0;
                int width = ClientSize.Width - (m_scrollBar.Visible ? m_scrollBar.Width : 0);
                return new Rectangle(0, top, Math.Max(0, width), Math.Max(0, ClientSize.Height - top));
            }
        }

        private void OnModelChanged(object sender, EventArgs e) { Rebuild(); }

        /// <summary>Lays the open nodes out as rows again, keeping the selected nodes selected.</summary>
        private void Rebuild()
        {
            var selectedNodes = new List<Node>();
            foreach (TreeNodeAdv row in m_selected) selectedNodes.Add(row.Node);
            m_rows.Clear();
            if (m_model != null) AddRows(m_model.Root, 1);
            m_selected.Clear();
            foreach (TreeNodeAdv row in m_rows)
                if (selectedNodes.Contains(row.Node)) m_selected.Add(row);
            bool lost = selectedNodes.Count != m_selected.Count;
            UpdateScrollBar();
            Invalidate();
            if (lost) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void AddRows(Node parent, int level)
        {
            foreach (Node node in parent.Nodes)
            {
                m_rows.Add(new TreeNodeAdv(node, level));
                if (!m_collapsed.Contains(node)) AddRows(node, level + 1);
            }
        }

        private void UpdateScrollBar()
        {
            int top = ShowHeader ? HeaderHeight : 0;
            int visible = Math.Max(1, (ClientSize.Height - top) / RowHeight);
            m_scrollBar.Bounds = new Rectangle(ClientSize.Width - m_scrollBar.Width, top, m_scrollBar.Width, Math.Max(0, ClientSize.Height - top));
            m_scrollBar.Maximum = Math.Max(0, m_rows.Count - 1);
            m_scrollBar.LargeChange = visible;
            if (m_scrollBar.Value > Math.Max(0, m_rows.Count - visible)) m_scrollBar.Value = Math.Max(0, m_rows.Count - visible);
            m_scrollBar.Visible = m_rows.Count > visible;
        }

        private int FirstRow => m_scrollBar.Visible ? m_scrollBar.Value : 0;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (var back = new SolidBrush(BackColor)) g.FillRectangle(back, ClientRectangle);
            if (ShowHeader) PaintHeader(g);
            Rectangle area = RowsArea;
            g.SetClip(area);
            for (int i = FirstRow; i < m_rows.Count; i++)
            {
                int y = area.Y + (i - FirstRow) * RowHeight;
                if (y >= area.Bottom) break;
                PaintRow(g, m_rows[i], new Rectangle(area.X, y, area.Width, RowHeight));
            }
            g.ResetClip();
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void PaintHeader(Graphics g)
        {
            var bounds = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            using (var brush = new LinearGradientBrush(bounds, HeaderGradientStart, HeaderGradientEnding, HeaderGradientMode))
                g.FillRectangle(brush, bounds);
            int x = 0;
            foreach (TreeColumn column in Columns)
            {
                var cell = new Rectangle(x, 0, column == Columns[Columns.Count - 1] ? ClientSize.Width - x : column.Width, HeaderHeight);
                TextRenderer.DrawText(g, column.Header, Font, Rectangle.Inflate(cell, -4, 0), SystemColors.ControlText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                using (var pen = new Pen(SystemColors.ControlDark)) g.DrawLine(pen, cell.Right - 1, 2, cell.Right - 1, HeaderHeight - 3);
                x += column.Width;
            }
            using (var pen = new Pen(SystemColors.ControlDark)) g.DrawLine(pen, 0, HeaderHeight - 1, ClientSize.Width, HeaderHeight - 1);
        }

        private void PaintRow(Graphics g, TreeNodeAdv row, Rectangle bounds)
        {
            Node node = row.Node;
            bool selected = m_selected.Contains(row);
            int x = bounds.X + (row.Level - 1) * Indent;
            if (node.Nodes.Count > 0)
            {
                var box = new Rectangle(x + 4, bounds.Y + (RowHeight - 9) / 2, 8, 8);
                using (var pen = new Pen(LineColor))
                {
                    g.DrawRectangle(pen, box);
                    g.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                    if (m_collapsed.Contains(node)) g.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                }
            }
            x += Indent;
            if (selected && FullRowSelect)
                g.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height));

            // All node controls are drawn one after another from the indent, whatever column they
            // belong to; with UseColumns the library places each control in the cell of its
            // ParentColumn.
            foreach (NodeControl control in NodeControls)
            {
                if (control is NodeCheckBox check)
                {
                    CheckState state = check.GetState(node);
                    var box = new Rectangle(x + 1, bounds.Y + (RowHeight - 13) / 2, 13, 13);
                    ButtonState look = state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                    ControlPaint.DrawCheckBox(g, box, look | ButtonState.Flat);
                    if (state == CheckState.Indeterminate) g.FillRectangle(SystemBrushes.ControlDark, Rectangle.Inflate(box, -3, -3));
                    x += check.Width;
                }
                else if (control is NodeStateIcon icon)
                {
                    Image image = icon.GetIcon(node);
                    if (image != null) g.DrawImage(image, new Rectangle(x + 1, bounds.Y + 1, RowHeight - 2, RowHeight - 2));
                    x += icon.Width;
                }
                else if (control is NodeTextBox text)
                {
                    string value = text.GetText(node);
                    Size size = TextRenderer.MeasureText(g, value ?? string.Empty, Font);
                    var textBounds = new Rectangle(x, bounds.Y, Math.Min(size.Width + 4, Math.Max(0, bounds.Right - x)), bounds.Height);
                    Color fore = node.ForeColor.IsEmpty ? ForeColor : node.ForeColor;
                    if (selected)
                    {
                        if (!FullRowSelect) g.FillRectangle(Focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, textBounds);
                        if (Focused) fore = SystemColors.HighlightText;
                    }
                    TextRenderer.DrawText(g, value, Font, textBounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    x = textBounds.Right + 4;
                }
            }
        }

        private int RowAt(Point p)
        {
            Rectangle area = RowsArea;
            if (!area.Contains(p)) return -1;
            int index = FirstRow + (p.Y - area.Y) / RowHeight;
            return index < m_rows.Count ? index : -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int index = RowAt(e.Location);
            if (index < 0) return;
            TreeNodeAdv row = m_rows[index];
            int x = (row.Level - 1) * Indent;
            if (e.X >= x && e.X < x + Indent && row.Node.Nodes.Count > 0)
            {
                Toggle(row.Node);
                return;
            }
            SelectedNode = row;
            x += Indent;
            foreach (NodeControl control in NodeControls)
            {
                if (control is NodeCheckBox check && e.X >= x && e.X < x + check.Width)
                {
                    check.Toggle(row.Node);
                    Invalidate();
                    return;
                }
                x += control.Width;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int index = RowAt(e.Location);
            if (index >= 0 && m_rows[index].Node.Nodes.Count > 0) Toggle(m_rows[index].Node);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!m_scrollBar.Visible) return;
            int value = m_scrollBar.Value - Math.Sign(e.Delta) * 3;
            m_scrollBar.Value = Math.Max(0, Math.Min(Math.Max(0, m_rows.Count - m_scrollBar.LargeChange), value));
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (m_rows.Count == 0) return;
            int index = SelectedNode == null ? -1 : m_rows.IndexOf(SelectedNode);
            switch (e.KeyCode)
            {
                case Keys.Up: index = Math.Max(0, index - 1); break;
                case Keys.Down: index = Math.Min(m_rows.Count - 1, index + 1); break;
                case Keys.Left when index >= 0 && !m_collapsed.Contains(m_rows[index].Node) && m_rows[index].Node.Nodes.Count > 0:
                case Keys.Right when index >= 0 && m_collapsed.Contains(m_rows[index].Node):
                    Toggle(m_rows[index].Node);
                    return;
                case Keys.Space when index >= 0:
                    foreach (NodeControl control in NodeControls)
                        if (control is NodeCheckBox check) { check.Toggle(m_rows[index].Node); Invalidate(); break; }
                    return;
                default: return;
            }
            SelectedNode = m_rows[index];
            if (m_scrollBar.Visible)
            {
                if (index < m_scrollBar.Value) m_scrollBar.Value = index;
                else if (index >= m_scrollBar.Value + m_scrollBar.LargeChange) m_scrollBar.Value = Math.Min(m_scrollBar.Maximum, index - m_scrollBar.LargeChange + 1);
            }
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        private void Toggle(Node node)
        {
            if (!m_collapsed.Remove(node)) m_collapsed.Add(node);
            Rebuild();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_model != null) m_model.Changed -= OnModelChanged;
            base.Dispose(disposing);
        }
    }
}
