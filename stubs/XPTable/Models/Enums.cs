// Stand-in for XPTable (XPTable.Models): the enumerations the suite's tables set.
namespace XPTable.Models
{
    /// <summary>Vertical placement of a cell's text.</summary>
    public enum RowAlignment { Top, Center, Bottom }

    /// <summary>Horizontal placement of a column's text.</summary>
    public enum ColumnAlignment { Left, Center, Right }

    /// <summary>Which grid lines the table draws.</summary>
    public enum GridLines { None, Columns, Rows, Both }

    /// <summary>ListView selects whole rows; Grid selects single cells.</summary>
    public enum SelectionStyle { ListView, Grid }

    /// <summary>How a check box column draws its cells.</summary>
    public enum CheckBoxColumnStyle { CheckBox, RadioButton }
}
