namespace BD
{
    /// <summary>
    /// A column with the values to bulk-save in it and whether it is to be saved (see <see cref="Oracle.TransactionBulkSave"/>).
    /// </summary>
    internal class BulkSaveColumn<TColumn, TValues, TValid>
    {
        public BulkSaveColumn(TColumn column, TValues values, TValid isValid)
        {
            Column = column;
            Values = values;
            IsValid = isValid;
        }

        public TColumn Column { get; }

        public TValues Values { get; }

        public TValid IsValid { get; }
    }
}
