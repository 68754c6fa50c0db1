/*
 * Signature for handlers told that a database update has finished.
 */
using System;

namespace BD
{
    public delegate void UpdateDatabaseFinishedHandler(object sender, EventArgs e);
}
