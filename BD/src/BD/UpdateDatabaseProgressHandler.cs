/*
 * Signature for handlers that receive progress reports while a database is being updated.
 */
namespace BD
{
    public delegate void UpdateDatabaseProgressHandler(object sender, UpdateDatabaseProgressEventArgs e);
}
