// Stand-in for XPTable (XPTable.Models.Table): the table control. It draws the column model's
// headers and the table model's rows, selects rows or cells with the mouse and the arrow keys,
// ticks check box cells, clicks button cells, edits a cell on double-click or on CustomEditKey
// with its column's editor, sorts by a clicked header, and raises the events the forms handle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Renderers;
using XPTable.Sorting;

namespace XPTable.Models
{
    public class Table : Control, ISupportInitialize
    {
        private ColumnModel m_columnModel;
        private TableModel m_tableModel;
        private BorderStyle m_borderStyle = BorderStyle.Fixed3D;
        private GridLines m_gridLines = GridLines.None;
        private readonly VScrollBar m_vScrollBar = new VScrollBar { Visible = false };
        private readonly HScrollBar m_hScrollBar = new HScrollBar { Visible = false };
        private readonly ToolTip m_toolTip = new ToolTip();
        private int m_initCount;
        private CellPos m_focusCell = CellPos.Empty;
        private CellPos m_hoverCell = CellPos.Empty;
        private int m_anchorRow = -1;
        private int m_pressedHeader = -1;
        private int m_resizingColumn = -1;
        private int m_resizeStartX;
        private int m_resizeStartWidth;
        private int m_sortColumn = -1;
        private SortOrder m_sortOrder = SortOrder.None;
        private CellEditor m_editor;
        private CellPos m_editCell = CellPos.Empty;
        private bool m_finishing;

        public Table()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Controls.Add(m_vScrollBar);
            Controls.Add(m_hScrollBar);
            m_vScrollBar.Scroll += (s, e) => { StopEditing(true); Invalidate(); };
            m_hScrollBar.Scroll += (s, e) => { StopEditing(true); Invalidate(); };
        }

        #region Models

        public ColumnModel ColumnModel
        {
            get { return m_columnModel; }
            set
            {
                StopEditing(false);
                if (m_columnModel != null && m_columnModel.Table == this) m_columnModel.Table = null;
                m_columnModel = value;
                if (m_columnModel != null) m_columnModel.Table = this;
                Invalidate();
            }
        }

        public TableModel TableModel
        {
            get { return m_tableModel; }
            set
            {
                StopEditing(false);
                if (m_tableModel != null && m_tableModel.Table == this) m_tableModel.Table = null;
                m_tableModel = value;
                if (m_tableModel != null) m_tableModel.Table = this;
                Invalidate();
            }
        }

        public int RowCount => m_tableModel?.Rows.Count ?? 0;

        public int[] SelectedIndicies => m_tableModel?.Selections.SelectedIndicies ?? new int[0];

        public Row[] SelectedItems => m_tableModel?.Selections.SelectedItems ?? new Row[0];

        #endregion

        #region Appearance

        public Color AlternatingRowColor { get; set; } = Color.Transparent;
        public Color SelectionBackColor { get; set; } = SystemColors.Highlight;
        /// <summary>
        /// This colour is always the system highlight text colour and cannot be set here; XPTable's
        /// Table has a public, settable SelectionForeColor.
        /// </summary>
        private Color SelectionForeColor => SystemColors.HighlightText;
        public Color UnfocusedSelectionBackColor { get; set; } = SystemColors.Control;
        public Color UnfocusedSelectionForeColor { get; set; } = SystemColors.ControlText;
        public Color SortedColumnBackColor { get; set; } = Color.Transparent;
        public Color GridColor { get; set; } = SystemColors.Control;
        public Color BorderColor { get; set; } = Color.Black;
        public Font HeaderFont { get; set; }
        public GradientHeaderRenderer HeaderRenderer { get; set; } = new GradientHeaderRenderer();

        /// <summary>Draws the headers while the table is disabled; when null, HeaderRenderer does.</summary>
        public GradientHeaderRenderer DisabledHeaderRenderer { get; set; }

        public ColumnHeaderStyle HeaderStyle { get; set; } = ColumnHeaderStyle.Clickable;
        public SelectionStyle SelectionStyle { get; set; } = SelectionStyle.ListView;
        public string NoItemsText { get; set; } = string.Empty;
        public bool FullRowSelect { get; set; }
        public bool MultiSelect { get; set; }
        public bool EnableToolTips { get; set; }
        public bool ToolTipShowAlways { get; set; }
        public bool EnableWordWrap { get; set; }

        /// <summary>Whether a header's right edge may be dragged to resize its column.</summary>
        public bool ColumnResizing { get; set; } = true;

        /// <summary>The key that starts editing the focused cell.</summary>
        public Keys CustomEditKey { get; set; } = Keys.F2;

        /// <summary>Whether a horizontal scroll bar is shown when the columns are wider than the table.</summary>
        public new bool HScroll { get; set; } = true;

        /// <summary>Whether a vertical scroll bar is shown when the rows are taller than the table.</summary>
        public new bool VScroll { get; set; } = true;

        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        public GridLines GridLines
        {
            get { return m_gridLines; }
            set { m_gridLines = value; Invalidate(); }
        }

        /// <summary>Bounds of the header strip.</summary>
        public Rectangle HeaderRectangle
        {
            get
            {
                int b = BorderWidth;
                return new Rectangle(b, b, Math.Max(0, ClientSize.Width - 2 * b), HeaderHeight);
            }
        }

        #endregion

        #region Events

        public event CellEditEventHandler BeginEditing;
        public event CellEditEventHandler EditingStopped;
        public event CellButtonEventHandler CellButtonClicked;
        public event CellCheckBoxEventHandler CellCheckChanged;
        public event CellMouseEventHandler CellClick;
        public event CellMouseEventHandler CellDoubleClick;
        public event CellMouseEventHandler CellMouseEnter;
        public event CellMouseEventHandler CellMouseLeave;
        public event CellMouseEventHandler CellMouseUp;
        public event CellKeyEventHandler CellKeyUp;
        public event HeaderMouseEventHandler HeaderClick;
        public event TableModelEventHandler RowAdded;
        public event TableModelEventHandler RowRemoved;
        public event SelectionEventHandler SelectionChanged;
        public event PaintCellEventHandler AfterPaintCell;

        internal void OnRowAdded(TableModelEventArgs e)
        {
            Invalidate();
            RowAdded?.Invoke(this, e);
        }

        internal void OnRowRemoved(TableModelEventArgs e)
        {
            if (!m_editCell.IsEmpty && m_editCell.Row >= RowCount) StopEditing(false);
            Invalidate();
            RowRemoved?.Invoke(this, e);
        }

        internal void OnSelectionChanged(SelectionEventArgs e)
        {
            Invalidate();
            SelectionChanged?.Invoke(this, e);
        }

        #endregion

        #region Initialisation

        public void BeginInit() { m_initCount++; }

        public void EndInit()
        {
            if (m_initCount > 0) m_initCount--;
            Invalidate();
        }

        #endregion

        #region Layout

        private int BorderWidth => m_borderStyle == BorderStyle.None ? 0 : m_borderStyle == BorderStyle.FixedSingle ? 1 : 2;

        private int HeaderHeight => HeaderStyle == ColumnHeaderStyle.None || m_columnModel == null ? 0 : m_columnModel.HeaderHeight;

        private int RowHeight => m_tableModel?.RowHeight ?? 20;

        private IEnumerable<int> VisibleColumns
        {
            get
            {
                if (m_columnModel == null) yield break;
                for (int i = 0; i < m_columnModel.Columns.Count; i++)
                    if (m_columnModel.Columns[i].Visible) yield return i;
            }
        }

        /// <summary>The area the rows are drawn in, below the header and beside the scroll bars.</summary>
        private Rectangle BodyRectangle
        {
            get
            {
                int b = BorderWidth;
                int right = ClientSize.Width - b - (m_vScrollBar.Visible ? m_vScrollBar.Width : 0);
                int bottom = ClientSize.Height - b - (m_hScrollBar.Visible ? m_hScrollBar.Height : 0);
                return new Rectangle(b, b + HeaderHeight, Math.Max(0, right - b), Math.Max(0, bottom - b - HeaderHeight));
            }
        }

        private int TopRow => m_vScrollBar.Visible ? m_vScrollBar.Value : 0;

        private int ScrollX => m_hScrollBar.Visible ? m_hScrollBar.Value : 0;

        private void UpdateScrollBars()
        {
            int b = BorderWidth;
            int totalWidth = m_columnModel?.TotalColumnWidth ?? 0;
            int rowsHeight = RowCount * RowHeight;
            int width = ClientSize.Width - 2 * b;
            int height = ClientSize.Height - 2 * b - HeaderHeight;
            bool needV = VScroll && rowsHeight > height;
            bool needH = HScroll && totalWidth > width - (needV ? m_vScrollBar.Width : 0);
            if (!needV && VScroll && needH) needV = rowsHeight > height - m_hScrollBar.Height;
            int innerWidth = width - (needV ? m_vScrollBar.Width : 0);
            int innerHeight = height - (needH ? m_hScrollBar.Height : 0);

            m_vScrollBar.Bounds = new Rectangle(ClientSize.Width - b - m_vScrollBar.Width, b + HeaderHeight, m_vScrollBar.Width, Math.Max(0, innerHeight));
            int visibleRows = Math.Max(1, innerHeight / Math.Max(1, RowHeight));
            m_vScrollBar.Maximum = Math.Max(0, RowCount - 1);
            m_vScrollBar.LargeChange = visibleRows;
            if (m_vScrollBar.Value > Math.Max(0, RowCount - visibleRows)) m_vScrollBar.Value = Math.Max(0, RowCount - visibleRows);
            m_vScrollBar.Visible = needV;

            m_hScrollBar.Bounds = new Rectangle(b, ClientSize.Height - b - m_hScrollBar.Height, Math.Max(0, innerWidth), m_hScrollBar.Height);
            m_hScrollBar.Maximum = Math.Max(0, totalWidth);
            m_hScrollBar.LargeChange = Math.Max(1, innerWidth);
            if (m_hScrollBar.Value > Math.Max(0, totalWidth - innerWidth)) m_hScrollBar.Value = Math.Max(0, totalWidth - innerWidth);
            m_hScrollBar.Visible = needH;
        }

        /// <summary>The left edge of a column, before horizontal scrolling.</summary>
        private int ColumnLeft(int column)
        {
            int x = 0;
            for (int i = 0; i < column; i++)
                if (m_columnModel.Columns[i].Visible) x += m_columnModel.Columns[i].Width;
            return x;
        }

        /// <summary>Bounds of a cell in client coordinates.</summary>
        private Rectangle CellRect(int row, int column)
        {
            if (m_columnModel == null || column < 0 || column >= m_columnModel.Columns.Count) return Rectangle.Empty;
            Rectangle body = BodyRectangle;
            return new Rectangle(body.X + ColumnLeft(column) - ScrollX, body.Y + (row - TopRow) * RowHeight,
                m_columnModel.Columns[column].Width, RowHeight);
        }

        /// <summary>The column whose header or cells lie under the x coordinate, or -1.</summary>
        private int ColumnAt(int x)
        {
            int left = BodyRectangle.X - ScrollX;
            foreach (int c in VisibleColumns)
            {
                int width = m_columnModel.Columns[c].Width;
                if (x >= left && x < left + width) return c;
                left += width;
            }
            return -1;
        }

        private CellPos CellAt(Point p)
        {
            Rectangle body = BodyRectangle;
            if (!body.Contains(p)) return CellPos.Empty;
            int row = TopRow + (p.Y - body.Y) / Math.Max(1, RowHeight);
            int column = ColumnAt(p.X);
            return row < RowCount && column >= 0 ? new CellPos(row, column) : CellPos.Empty;
        }

        /// <summary>The column whose header's right edge is under the x coordinate, or -1.</summary>
        private int ResizeEdgeAt(Point p)
        {
            if (!ColumnResizing || !HeaderRectangle.Contains(p)) return -1;
            int left = BodyRectangle.X - ScrollX;
            foreach (int c in VisibleColumns)
            {
                left += m_columnModel.Columns[c].Width;
                if (Math.Abs(p.X - left) <= 3) return c;
            }
            return -1;
        }

        /// <summary>Scrolls so that the row is in view.</summary>
        public void EnsureVisible(int row, int column)
        {
            // This stub only scrolls vertically and never reads the column argument; XPTable's
            // EnsureVisible also scrolls the column into view.
            if (row < 0 || row >= RowCount) return;
            UpdateScrollBars();
            if (!m_vScrollBar.Visible) return;
            int visibleRows = Math.Max(1, BodyRectangle.Height / Math.Max(1, RowHeight));
            if (row < m_vScrollBar.Value) m_vScrollBar.Value = row;
            else if (row >= m_vScrollBar.Value + visibleRows) m_vScrollBar.Value = Math.Min(m_vScrollBar.Maximum, row - visibleRows + 1);
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            UpdateScrollBars();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_initCount > 0) return;
            UpdateScrollBars();
            Graphics g = e.Graphics;
            using (var back = new SolidBrush(BackColor)) g.FillRectangle(back, ClientRectangle);
            Rectangle body = BodyRectangle;

            if (m_columnModel != null)
            {
                PaintHeaders(g);
                if (RowCount == 0 && !string.IsNullOrEmpty(NoItemsText))
                {
                    TextRenderer.DrawText(g, NoItemsText, Font, body, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak);
                }
                g.SetClip(body);
                for (int r = TopRow; r < RowCount; r++)
                {
                    int y = body.Y + (r - TopRow) * RowHeight;
                    if (y >= body.Bottom) break;
                    PaintRow(g, r);
                }
                PaintGrid(g, body);
                g.ResetClip();
            }
            PaintBorder(g);
        }

        private void PaintHeaders(Graphics g)
        {
            if (HeaderHeight <= 0) return;
            GradientHeaderRenderer renderer = (!Enabled && DisabledHeaderRenderer != null ? DisabledHeaderRenderer : HeaderRenderer) ?? new GradientHeaderRenderer();
            Rectangle strip = HeaderRectangle;
            g.SetClip(strip);
            renderer.PaintHeader(g, strip, string.Empty, HeaderFont ?? Font, false);
            foreach (int c in VisibleColumns)
            {
                var bounds = new Rectangle(strip.X + ColumnLeft(c) - ScrollX, strip.Y, m_columnModel.Columns[c].Width, strip.Height);
                string text = m_columnModel.Columns[c].Text;
                // The sort direction is shown as an arrow character added to the header text;
                // XPTable's header renderers draw a separate sort arrow instead.
                if (c == m_sortColumn && m_sortOrder != SortOrder.None) text += m_sortOrder == SortOrder.Ascending ? " \u25B2" : " \u25BC";
                renderer.PaintHeader(g, bounds, text, HeaderFont ?? Font, c == m_pressedHeader && HeaderStyle == ColumnHeaderStyle.Clickable);
            }
            g.ResetClip();
        }

        /// <summary>
        /// No focus rectangle is drawn around the focused cell here; XPTable draws one.
        /// </summary>
        private void PaintRow(Graphics g, int r)
        {
            Row row = m_tableModel.Rows[r];
            bool rowSelected = (FullRowSelect || SelectionStyle == SelectionStyle.ListView) && m_tableModel.Selections.SelectedCells.Any(p => p.Row == r);
            foreach (int c in VisibleColumns)
            {
                Rectangle bounds = CellRect(r, c);
                if (bounds.Right < 0 || bounds.Left > ClientSize.Width) continue;
                Cell cell = c < row.Cells.Count ? row.Cells[c] : null;
                bool selected = rowSelected || m_tableModel.Selections.IsCellSelected(r, c);
                Column column = m_columnModel.Columns[c];

                Color back = BackColor;
                if (r % 2 == 1 && IsSet(AlternatingRowColor)) back = AlternatingRowColor;
                if (c == m_sortColumn && IsSet(SortedColumnBackColor)) back = SortedColumnBackColor;
                if (IsSet(row.BackColor)) back = row.BackColor;
                if (cell != null && IsSet(cell.BackColor)) back = cell.BackColor;
                Color fore = cell != null ? cell.ForeColor : row.ForeColor;
                if (selected)
                {
                    back = Focused ? SelectionBackColor : UnfocusedSelectionBackColor;
                    fore = Focused ? SelectionForeColor : UnfocusedSelectionForeColor;
                }
                if (!Enabled || !row.Enabled || !column.Enabled || (cell != null && !cell.Enabled && !(column is ButtonColumn)))
                    fore = SystemColors.GrayText;
                using (var brush = new SolidBrush(back)) g.FillRectangle(brush, bounds);
                if (cell == null) continue;

                RowAlignment lineAlignment = column is TextColumn text ? text.LineAlignment : RowAlignment.Center;
                column.PaintCell(g, bounds, cell, cell.Font, fore, lineAlignment);
                AfterPaintCell?.Invoke(this, new PaintCellEventArgs(g, bounds, cell, this, r, c));
            }
        }

        private void PaintGrid(Graphics g, Rectangle body)
        {
            if (m_gridLines == GridLines.None || !IsSet(GridColor)) return;
            int rowsBottom = Math.Min(body.Bottom, body.Y + (RowCount - TopRow) * RowHeight);
            using (var pen = new Pen(GridColor))
            {
                if (m_gridLines == GridLines.Rows || m_gridLines == GridLines.Both)
                    for (int y = body.Y + RowHeight - 1; y <= rowsBottom; y += RowHeight) g.DrawLine(pen, body.X, y, body.Right, y);
                if (m_gridLines == GridLines.Columns || m_gridLines == GridLines.Both)
                    foreach (int c in VisibleColumns)
                    {
                        int x = body.X + ColumnLeft(c) + m_columnModel.Columns[c].Width - ScrollX - 1;
                        g.DrawLine(pen, x, body.Y, x, rowsBottom);
                    }
            }
        }

        private void PaintBorder(Graphics g)
        {
            if (m_borderStyle == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
            else if (m_borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
        }

        private static bool IsSet(Color color) => !color.IsEmpty && color.A != 0;

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!Enabled) StopEditing(false);
            base.OnEnabledChanged(e);
            Invalidate();
        }

        #endregion

        #region Mouse

        private CellMouseEventArgs CellArgs(CellPos pos, MouseEventArgs e)
        {
            return new CellMouseEventArgs(m_tableModel[pos.Row, pos.Column], this, pos.Row, pos.Column, CellRect(pos.Row, pos.Column), e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            StopEditing(true);
            if (!Focused) Focus();
            m_resizingColumn = ResizeEdgeAt(e.Location);
            if (m_resizingColumn >= 0)
            {
                m_resizeStartX = e.X;
                m_resizeStartWidth = m_columnModel.Columns[m_resizingColumn].Width;
                return;
            }
            if (HeaderHeight > 0 && HeaderRectangle.Contains(e.Location))
            {
                m_pressedHeader = ColumnAt(e.X);
                Invalidate();
                return;
            }
            CellPos pos = CellAt(e.Location);
            if (pos.IsEmpty) return;
            Column column = m_columnModel.Columns[pos.Column];
            if (column.Selectable || FullRowSelect || SelectionStyle == SelectionStyle.ListView) Select(pos, ModifierKeys);
            m_focusCell = pos;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_resizingColumn >= 0)
            {
                m_resizingColumn = -1;
                return;
            }
            if (m_pressedHeader >= 0)
            {
                int index = m_pressedHeader;
                m_pressedHeader = -1;
                Invalidate();
                if (ColumnAt(e.X) == index && HeaderRectangle.Contains(e.Location))
                {
                    HeaderClick?.Invoke(this, new HeaderMouseEventArgs(m_columnModel.Columns[index], this, index, e));
                    if (HeaderStyle == ColumnHeaderStyle.Clickable && m_columnModel.Columns[index].Sortable)
                        Sort(index, m_sortColumn == index && m_sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
                }
                return;
            }
            CellPos pos = CellAt(e.Location);
            if (pos.IsEmpty || m_tableModel[pos.Row, pos.Column] == null) return;
            CellMouseUp?.Invoke(this, CellArgs(pos, e));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            CellPos pos = CellAt(e.Location);
            if (pos.IsEmpty) return;
            Cell cell = m_tableModel[pos.Row, pos.Column];
            if (cell == null) return;
            Row row = m_tableModel.Rows[pos.Row];
            Column column = m_columnModel.Columns[pos.Column];
            if (e.Button == MouseButtons.Left && Enabled && row.Enabled && column.Enabled && cell.Enabled)
            {
                if (column is ButtonColumn)
                {
                    CellButtonClicked?.Invoke(this, new CellButtonEventArgs(cell, pos.Row, pos.Column));
                }
                else if (column is CheckBoxColumn && column.Editable && row.Editable && cell.Editable)
                {
                    cell.Checked = !cell.Checked;
                    CellCheckChanged?.Invoke(this, new CellCheckBoxEventArgs(cell, pos.Row, pos.Column));
                }
            }
            // A handler above may have emptied the model.
            if (m_tableModel[pos.Row, pos.Column] == cell) CellClick?.Invoke(this, CellArgs(pos, e));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            CellPos pos = CellAt(e.Location);
            if (pos.IsEmpty || m_tableModel[pos.Row, pos.Column] == null) return;
            CellDoubleClick?.Invoke(this, CellArgs(pos, e));
            // Here a double-click always starts an edit, and so does CustomEditKey in OnKeyDown;
            // XPTable starts editing on only one of these, chosen by its EditStartAction property.
            if (e.Button == MouseButtons.Left) EditCell(pos.Row, pos.Column);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_resizingColumn >= 0 && e.Button == MouseButtons.Left)
            {
                m_columnModel.Columns[m_resizingColumn].Width = Math.Max(4, m_resizeStartWidth + e.X - m_resizeStartX);
                return;
            }
            Cursor = ResizeEdgeAt(e.Location) >= 0 ? Cursors.VSplit : Cursors.Default;
            CellPos pos = CellAt(e.Location);
            if (pos == m_hoverCell) return;
            if (!m_hoverCell.IsEmpty && m_tableModel[m_hoverCell.Row, m_hoverCell.Column] != null)
                CellMouseLeave?.Invoke(this, CellArgs(m_hoverCell, e));
            m_hoverCell = pos;
            if (pos.IsEmpty || m_tableModel[pos.Row, pos.Column] == null)
            {
                m_toolTip.SetToolTip(this, null);
                return;
            }
            CellMouseEnter?.Invoke(this, CellArgs(pos, e));
            if (EnableToolTips)
            {
                Cell cell = m_tableModel[pos.Row, pos.Column];
                m_toolTip.ShowAlways = ToolTipShowAlways;
                m_toolTip.SetToolTip(this, m_columnModel.Columns[pos.Column].ToolTipText);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!m_hoverCell.IsEmpty && m_tableModel?[m_hoverCell.Row, m_hoverCell.Column] != null)
                CellMouseLeave?.Invoke(this, CellArgs(m_hoverCell, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0)));
            m_hoverCell = CellPos.Empty;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!m_vScrollBar.Visible) return;
            StopEditing(true);
            int value = m_vScrollBar.Value - Math.Sign(e.Delta) * 3;
            m_vScrollBar.Value = Math.Max(0, Math.Min(Math.Max(0, RowCount - m_vScrollBar.LargeChange), value));
            Invalidate();
        }

        #endregion

        #region Keys and selection

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (m_tableModel == null || RowCount == 0) return;
            CellPos pos = m_focusCell.IsEmpty || m_focusCell.Row >= RowCount ? new CellPos(0, FirstColumn) : m_focusCell;
            if (e.KeyData == CustomEditKey)
            {
                EditCell(pos.Row, pos.Column);
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Up: pos.Row = Math.Max(0, pos.Row - 1); break;
                case Keys.Down: pos.Row = Math.Min(RowCount - 1, pos.Row + 1); break;
                case Keys.Home: pos.Row = 0; break;
                case Keys.End: pos.Row = RowCount - 1; break;
                case Keys.Left when SelectionStyle == SelectionStyle.Grid: pos.Column = NextColumn(pos.Column, -1); break;
                case Keys.Right when SelectionStyle == SelectionStyle.Grid: pos.Column = NextColumn(pos.Column, 1); break;
                default: return;
            }
            e.Handled = true;
            m_focusCell = pos;
            Select(pos, e.Modifiers);
            EnsureVisible(pos.Row, pos.Column);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (m_focusCell.IsEmpty || m_tableModel?[m_focusCell.Row, m_focusCell.Column] == null) return;
            CellKeyUp?.Invoke(this, new CellKeyEventArgs(m_tableModel[m_focusCell.Row, m_focusCell.Column], this, m_focusCell.Row, m_focusCell.Column, e.KeyData));
        }

        private int FirstColumn => VisibleColumns.DefaultIfEmpty(0).First();

        private int NextColumn(int column, int step)
        {
            var columns = VisibleColumns.ToList();
            int i = columns.IndexOf(column);
            return i < 0 ? FirstColumn : columns[Math.Max(0, Math.Min(columns.Count - 1, i + step))];
        }

        /// <summary>
        /// Selects the cell's row (or the cell, in a grid, whose row FullRowSelect shows and reports
        /// selected); Ctrl and Shift extend the selection.
        /// </summary>
        private void Select(CellPos pos, Keys modifiers)
        {
            Selection selection = m_tableModel.Selections;
            bool cells = SelectionStyle == SelectionStyle.Grid;
            if (MultiSelect && (modifiers & Keys.Control) != 0)
            {
                if (cells && !(FullRowSelect && selection.SelectedIndicies.Contains(pos.Row))) selection.ToggleCell(pos.Row, pos.Column);
                else selection.ToggleRow(pos.Row);
            }
            else if (MultiSelect && (modifiers & Keys.Shift) != 0 && m_anchorRow >= 0 && m_anchorRow < RowCount)
            {
                int lastColumn = Math.Max(0, (m_columnModel?.Columns.Count ?? 1) - 1);
                if (cells) selection.SelectCells(m_anchorRow, m_focusCell.IsEmpty || FullRowSelect ? pos.Column : m_focusCell.Column, pos.Row, pos.Column);
                else selection.SelectCells(m_anchorRow, 0, pos.Row, lastColumn);
                return;
            }
            else if (cells) selection.SelectCell(pos.Row, pos.Column);
            else selection.SelectRow(pos.Row);
            m_anchorRow = pos.Row;
        }

        #endregion

        #region Editing

        /// <summary>Starts editing the cell with its column's editor, unless the cell, row or column is read-only.</summary>
        private void EditCell(int row, int column)
        {
            StopEditing(true);
            Cell cell = m_tableModel?[row, column];
            if (cell == null || m_columnModel == null || column >= m_columnModel.Columns.Count || !Enabled) return;
            Column col = m_columnModel.Columns[column];
            Row r = m_tableModel.Rows[row];
            if (!col.Editable || !col.Enabled || !r.Editable || !r.Enabled || !cell.Editable || !cell.Enabled) return;
            CellEditor editor = col.Editor ?? (col.Editor = col.CreateEditor());
            if (editor == null) return;

            editor.EditingCell = cell;
            editor.CancelRequested = false;
            editor.LoadValue(cell, col);
            var args = new CellEditEventArgs(cell, editor, this, row, column);
            BeginEditing?.Invoke(this, args);
            if (args.Cancel || m_tableModel?[row, column] != cell)
            {
                editor.EditingCell = null;
                return;
            }
            editor.AfterBeginEditing(cell);

            EnsureVisible(row, column);
            m_editor = editor;
            m_editCell = new CellPos(row, column);
            Control control = editor.Control;
            editor.Finished += OnEditorFinished;
            if (control.Parent != this) Controls.Add(control);
            Rectangle bounds = Rectangle.Intersect(CellRect(row, column), BodyRectangle);
            control.Bounds = bounds;
            control.Font = Font;
            control.Visible = true;
            control.BringToFront();
            control.Focus();
            editor.Shown();
        }

        private void OnEditorFinished(bool save)
        {
            if (!m_finishing) StopEditing(save);
        }

        /// <summary>
        /// Ends the edit in progress. When saving, EditingStopped is raised first (its handlers
        /// read the editor and may cancel); unless cancelled, the editor's value goes into the cell.
        /// </summary>
        private void StopEditing(bool save)
        {
            if (m_editor == null || m_finishing) return;
            m_finishing = true;
            CellEditor editor = m_editor;
            CellPos pos = m_editCell;
            Cell cell = editor.EditingCell;
            try
            {
                if (save && editor.CanSave && cell != null)
                {
                    var args = new CellEditEventArgs(cell, editor, this, pos.Row, pos.Column);
                    EditingStopped?.Invoke(this, args);
                    if (!args.Cancel && !editor.CancelRequested) editor.SaveValue(cell);
                }
            }
            finally
            {
                editor.Finished -= OnEditorFinished;
                editor.EditingCell = null;
                m_editor = null;
                m_editCell = CellPos.Empty;
                bool hadFocus = editor.Control.ContainsFocus;
                editor.Control.Visible = false;
                if (hadFocus) Focus();
                m_finishing = false;
                Invalidate();
            }
        }

        #endregion

        #region Sorting

        public void Sort(int column, SortOrder sortOrder) { Sort(column, sortOrder, true); }

        /// <summary>Orders the rows by the column; rows that compare equal keep their order (stable or not).</summary>
        public void Sort(int column, SortOrder sortOrder, bool stable)
        {
            if (m_tableModel == null || m_columnModel == null || column < 0 || column >= m_columnModel.Columns.Count) return;
            StopEditing(true);
            List<Row> oldRows = m_tableModel.Rows.ToList();
            var rows = new List<Row>(oldRows);
            new RowComparer(m_columnModel.Columns[column], column, sortOrder).Sort(rows);
            var newIndex = new Dictionary<Row, int>();
            for (int i = 0; i < rows.Count; i++)
            {
                newIndex[rows[i]] = i;
                m_tableModel.Rows.Reorder(i, rows[i]);
            }
            m_tableModel.Selections.Remap(old => old < oldRows.Count ? newIndex[oldRows[old]] : old);
            m_sortColumn = column;
            m_sortOrder = sortOrder;
            m_focusCell = CellPos.Empty;
            Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
