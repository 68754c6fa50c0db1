/*
 * Cell comparers for XPTable, plus helpers that reorder table contents. The three comparers order
 * cells by punch date plus time of day, by display text, or by TimeSpan data. SortCellsInRow
 * gathers cells from listed row and column positions, sorts them with a comparer and writes them
 * back into the same positions. Each Sort method copies one column's values into a temporary
 * one-column table and lets XPTable sort it. It then uses the int row index kept in each Tag to
 * move whole rows, or blocks of rows found by GetRowSpanEnd, into the sorted order through
 * FindRow.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XPTable.Models;
using System.Collections;

namespace ZallaTec
{
    /// <summary>
    /// Orders cells by the full moment of a punch. Each cell's Tag must be a Pair whose First is a
    /// SimplePunch, and its Data must be a boxed TimeSpan; otherwise the casts or member accesses
    /// throw.
    /// </summary>
    public class DateTimeCellComparer : IComparer<Cell>
    {
        #region IComparer<Cell> Members

        public int Compare(Cell x, Cell y)
        {
            Database.Enterprise.Punches.SimplePunch sp1 = ((x.Tag as System.Web.UI.Pair).First as Database.Enterprise.Punches.SimplePunch);
            Database.Enterprise.Punches.SimplePunch sp2 = ((y.Tag as System.Web.UI.Pair).First as Database.Enterprise.Punches.SimplePunch);

            TimeSpan ts1 = (TimeSpan)x.Data;
            TimeSpan ts2 = (TimeSpan)y.Data;
            // Only the punch's year, month and day and the span's hours, minutes and seconds are
            // kept, so days and milliseconds in the span are dropped. For example, 08:30:15
            // becomes 08:30:15 on the punch's day, and equal times on different days sort by day.
            DateTime cell1Time = new DateTime(sp1.Date.Year, sp1.Date.Month, sp1.Date.Day, ts1.Hours, ts1.Minutes, ts1.Seconds);
            DateTime cell2Time = new DateTime(sp2.Date.Year, sp2.Date.Month, sp2.Date.Day, ts2.Hours, ts2.Minutes, ts2.Seconds);
            return DateTime.Compare(cell1Time, cell2Time);
        }

        #endregion
    }

    public class TextCellComparer : IComparer<Cell>
    {
        #region IComparer<Cell> Members

        public int Compare(Cell x, Cell y)
        {
            string cell1Time = x.Text;
            string cell2Time = y.Text;
            // String.Compare is culture-sensitive and ranks a null text before any non-null text.
            return String.Compare(cell1Time, cell2Time);
        }

        #endregion
    }

    /// <summary>
    /// Compares only the TimeSpan in Data, with no date, so cells from different days interleave by
    /// time of day. Data must be a boxed TimeSpan.
    /// </summary>
    public class TimeCellComparer : IComparer<Cell>
    {
        #region IComparer<Cell> Members

        public int Compare(Cell x, Cell y)
        {
            TimeSpan cell1Time = (TimeSpan)x.Data;
            TimeSpan cell2Time = (TimeSpan)y.Data;
            return TimeSpan.Compare(cell1Time, cell2Time);
        }

        #endregion
    }
}

namespace ZallaTec
{
    public class XpTableFunctions
    {
        /// <summary>
        /// The index list l holds every cell of the row and is passed to the overload below.
        /// </summary>
        public static void SortCellsInRow(Table tbl, int nRow, IComparer<Cell> cmp)
        {
            // The dictionary holds a single entry, so the overload below sorts the cells within
            // this one row only.
            Dictionary<int, List<int>> nIndices = new Dictionary<int, List<int>>();
            List<int> l = new List<int>();
            for (int n = 0; n < tbl.TableModel.Rows[nRow].Cells.Count; n++)
            {
                l.Add(n);
            }
            nIndices.Add(nRow, l);
            SortCellsInRow(tbl, nIndices, cmp);
        }

        /// <summary>
        /// Returns the last row of the block starting at nRow, where following rows belong to the
        /// block while their column-1 text is empty. If rows 4 and 5 are empty there and row 6 is
        /// not, GetRowSpanEnd(tbl, 3) returns 5; if row 4 already has text, it returns 3.
        /// </summary>
        public static int GetRowSpanEnd(Table tbl, int nRow)
        {
            ++nRow;
            while (null != tbl.TableModel[nRow, 1] && tbl.TableModel[nRow, 1].Text == string.Empty)
            {
                ++nRow;
            }
            nRow--;
            return nRow;
        }

        /// <summary>
        /// Sorts the cells at every listed row and column pair as one pool, so cells can move
        /// between rows. Cells are gathered and written back in the same dictionary enumeration
        /// order, so the i-th listed position receives the i-th cell in comparer order.
        /// </summary>
        public static void SortCellsInRow(Table tbl, Dictionary<int, List<int>> nIndices, IComparer<Cell> cmp)
        {
            ArrayList cs = new ArrayList();
            foreach (KeyValuePair<int, List<int>> kvp in nIndices)
            {
                foreach (int n in kvp.Value)
                {
                    cs.Add(tbl.TableModel[kvp.Key, n]);
                }
            }
            // ToArray(typeof(Cell)) yields a Cell-typed Array, which is copied into Cell[] so that
            // the Array.Sort overload taking IComparer<Cell> applies.
            Array aux = cs.ToArray(typeof(Cell));
            Cell[] arr = new Cell[aux.Length];
            aux.CopyTo(arr, 0);
            Array.Sort(arr, cmp);
            int i = 0;
            foreach (KeyValuePair<int, List<int>> kvp in nIndices)
            {
                for (int n = 0; n < kvp.Value.Count; n++)
                {
                    // Removing and then inserting at the same index replaces one cell without
                    // shifting the rest of the row.
                    tbl.TableModel.Rows[kvp.Key].Cells.RemoveAt(kvp.Value[n]);
                    tbl.TableModel.Rows[kvp.Key].Cells.Insert(kvp.Value[n], arr[i++]);
                }
            }
        }

        /// <summary>
        /// Sort some rows of a Lite table 
        /// </summary>
        public static void Sort(ref DrasaNix.LiteTable tbl, int[] nRowsToSort, int nColumn, SortOrder sortOrder)
        {
            // The temporary table holds one cell per block start, carrying the text and Data of
            // column nColumn and tagged with the original row index. After tblTmp.Sort, reading
            // the tags in order lists the block starts in sorted order.
            Column[] cs = new Column[] { new DateTimeColumn() };
            Table tblTmp = new Table();
            tblTmp.ColumnModel = new ColumnModel(cs);
            tblTmp.TableModel = new TableModel();

            for (int i = 0; i < nRowsToSort.Length; i++)
            {
                Cell c = new Cell(tbl.TableModel[nRowsToSort[i], nColumn].Text);
                c.Data = tbl.TableModel[nRowsToSort[i], nColumn].Data;
                c.Tag = nRowsToSort[i];
                Row r = new Row(new Cell[] { c });
                r.Tag = nRowsToSort[i];
                tblTmp.TableModel.Rows.Add(r);
            }
            tblTmp.Sort(0, sortOrder, true);
            List<Row> tblSorted = new List<Row>();
            Dictionary<int, int> dicRows = new Dictionary<int, int>();
            // Each block runs from its start row to GetRowSpanEnd, and its rows are collected into
            // tblSorted with Tag set to their own original index. FindRow on a block start then
            // gives where that block begins in tblSorted. dicRows.Add throws if nRowsToSort holds
            // a duplicate.
            for (int i = 0; i < nRowsToSort.Length; i++)
            {
                int startRow = nRowsToSort[i];
                int endRow = GetRowSpanEnd(tbl, startRow);
                dicRows.Add(startRow, endRow);

                int nNewRowsAdded = 0;
                while (startRow <= endRow)
                {
                    tblSorted.Add(tbl.TableModel.Rows[startRow]);
                    tblSorted[tblSorted.Count - 1].Tag = startRow;
                    nNewRowsAdded++;
                    startRow++;
                }
            }
            int nAdd = 0;
            for (int i = 0; i < nRowsToSort.Length; i++)
            {
                // The i-th sorted start names the block that belongs at the i-th target slot, and
                // that block's rows are copied one by one over the rows at index.
                int nStart = (int)tblTmp.TableModel[i, 0].Tag;
                int nRow = FindRow(tblSorted, nStart);
                // nAdd moves later target positions by the size difference between each placed
                // block and the block it replaced. It holds a running total.
                int index = nRowsToSort[i] + nAdd;
                int nLast = dicRows[nStart];
                for (int n = 0; n <= nLast - nStart; n++)
                {
                    tbl.TableModel.Rows.RemoveAt(index);
                    tbl.TableModel.Rows.Insert(index, tblSorted[nRow + n]);
                    index++;
                }
                nAdd += (nLast - nStart) - (dicRows[nRowsToSort[i]] - nRowsToSort[i]);
            }
            // Layout and invalidation make the control redraw in the new order.
            tbl.PerformLayout();
            tbl.Invalidate(true);
        }

        /// <summary>
        /// Sorts single rows without blocks. Before sorting, newValue is written into the
        /// column-nColumn cell of row cp.Row, both in the table and in the temporary copy, so the
        /// edited value takes part in the sort.
        /// </summary>
        public static void Sort(ref Table tbl, int[] nRowsToSort, int nColumn, CellPos cp, DateTime newValue, SortOrder sortOrder)
        {

            Column[] cs = new Column[] { new DateTimeColumn() };
            Table tblTmp = new Table();
            tblTmp.ColumnModel = new ColumnModel(cs);
            tblTmp.TableModel = new TableModel();

            for (int i = 0; i < nRowsToSort.Length; i++)
            {
                Cell c = new Cell(tbl.TableModel[nRowsToSort[i], nColumn].Text);
                if (nRowsToSort[i] == cp.Row)
                {
                    c.Data = newValue;
                    tbl.TableModel[nRowsToSort[i], nColumn].Data = newValue;
                }
                else
                {
                    c.Data = tbl.TableModel[nRowsToSort[i], nColumn].Data;
                }
                c.Tag = nRowsToSort[i];
                Row r = new Row(new Cell[] { c });
                r.Tag = nRowsToSort[i];
                tblTmp.TableModel.Rows.Add(r);
            }
            tblTmp.Sort(0, sortOrder, true);
            List<Row> tblSorted = new List<Row>();
            // Row references are captured before any row is removed, so the remove and insert
            // steps below cannot lose a row.
            for (int i = 0; i < nRowsToSort.Length; i++)
            {
                tblSorted.Add(tbl.TableModel.Rows[nRowsToSort[i]]);
                tblSorted[i].Tag = nRowsToSort[i];
            }
            for (int i = 0; i < nRowsToSort.Length; i++)
            {
                // Each target position receives the row whose original index is the i-th sorted
                // tag. For example, if rows 2, 5 and 7 sort as 7, 2, 5, positions 2, 5 and 7 get
                // the rows originally at 7, 2 and 5.
                tbl.TableModel.Rows.RemoveAt(nRowsToSort[i]);
                int nRow = FindRow(tblSorted, (int)tblTmp.TableModel[i, 0].Tag);
                tbl.TableModel.Rows.Insert(nRowsToSort[i], tblSorted[nRow]);
            }
        }

        /// <summary>
        /// Scans linearly for the entry whose Tag, unboxed as int, equals n, and returns -1 when
        /// none matches. Every Tag in the list must be a boxed int.
        /// </summary>
        private static int FindRow(List<Row> tblTmp, int n)
        {
            int nRow = -1;
            for (int i = 0; i < tblTmp.Count; i++)
            {
                if (((int)tblTmp[i].Tag) == n)
                {
                    nRow = i;
                    break;
                }
            }
            return nRow;
        }
    }
}
