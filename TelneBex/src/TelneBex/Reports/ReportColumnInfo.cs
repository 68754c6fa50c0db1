/*
 * A mutable value pairing a report column type with its string value, both held in public fields.
 */
namespace TelneBex.Reports
{
    public struct ReportColumnInfo
    {
        public ReportColumnType Type;
        public string Value;

        public ReportColumnInfo(ReportColumnType type, string value)
        {
            Type = type;
            Value = value;
        }


    }
}
