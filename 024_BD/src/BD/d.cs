namespace BD
{
    /// <summary>
    /// A column with the values to bulk-save in it and whether it is to be saved (see <see cref="Oracle.TransactionBulkSave"/>).
    /// </summary>
    internal class d<TColumn, TValues, TValid>
    {
        public d(TColumn column, TValues values, TValid isValid)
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
