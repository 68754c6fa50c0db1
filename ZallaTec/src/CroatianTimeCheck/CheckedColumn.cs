/*
 * Column name paired with whether that column is checked.
 */
namespace CroatianTimeCheck
{
    public struct CheckedColumn
    {
        public string ColumnName;
        public bool ColumnChecked;
    }
}
