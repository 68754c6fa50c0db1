// Stand-in for XPTable (XPTable.Models.TextColumn): a column of text cells edited in a text box
// that takes only the characters its DataType allows.
using System;
using XPTable.Editors;

namespace XPTable.Models
{
    public class TextColumn : Column
    {
        /// <summary>Which characters the edit box takes.</summary>
        public Input DataType { get; set; } = Input.Text;

        /// <summary>Decimal separator the edit box takes for decimal input.</summary>
        public Character Separator { get; set; } = Character.Comma;

        /// <summary>When false, editing may not leave the cell empty.</summary>
        public bool IsNullable { get; set; } = true;

        public int MaxLength { get; set; } = 32767;

        /// <summary>Number format for cells holding numeric data, e.g. "###0.00".</summary>
        public string Format { get; set; }

        public RowAlignment LineAlignment { get; set; } = RowAlignment.Center;

        internal override string GetCellText(Cell cell)
        {
            if (!string.IsNullOrEmpty(Format) && cell.Data is IFormattable number && !(cell.Data is DateTime))
                return number.ToString(Format, null);
            return cell.Text;
        }

        internal override CellEditor CreateEditor() => new TextCellEditor();
    }
}
