/*
 * The SQL operation a query is built for; for Delete, the filter builders leave out the WHERE
 * keyword.
 */
namespace CommonData.Class
{
    public enum Operation
    {
        Select = 1,
        Insert = 2,
        Update = 3,
        Delete = 4,
    }
}
