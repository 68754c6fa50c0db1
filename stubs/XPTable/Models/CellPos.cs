// Stand-in for XPTable (XPTable.Models.CellPos): a row and column index pair.
namespace XPTable.Models
{
    public struct CellPos
    {
        public static readonly CellPos Empty = new CellPos(-1, -1);

        public CellPos(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; set; }
        public int Column { get; set; }
        internal bool IsEmpty => Row < 0 || Column < 0;

        public static bool operator ==(CellPos a, CellPos b) => a.Row == b.Row && a.Column == b.Column;
        public static bool operator !=(CellPos a, CellPos b) => !(a == b);
        public override bool Equals(object obj) => obj is CellPos p && p == this;
        public override int GetHashCode() => (Row << 16) ^ Column;
    }
}
