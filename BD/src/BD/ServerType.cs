using System.ComponentModel;

using Shared.Common;

namespace BD
{
    /// <summary>
    /// Database engine the connection settings point at. The connection dialog stores SQL Server as 0,
    /// Oracle as 1 and MySQL as 2, and company settings keep the number in their db_type column.
    /// The description is the engine's name for <see cref="IDB.SetCurrentServer"/>; the label's type
    /// is the <see cref="TELVORIA"/> connector that <see cref="DbSettings.CreateNSConnector"/> builds.
    /// </summary>
    public enum ServerType
    {
        [Description("SQL Server"), Label("SQL Server", typeof(NSSQLServer))]
        SqlServer = 0,
        [Description("Oracle"), Label("Oracle", typeof(NSOracle))]
        Oracle = 1,
        [Description("MySQL"), Label("MySQL", typeof(NSMySQL))]
        MySql = 2,
        [Description("Access"), Label("Access", typeof(NSAccess))]
        Access = 3,
        [Label("SQLite", typeof(NSSQLite))]
        SQLite = 4,
        [Description("PostgreSQL"), Label("PostgreSQL", typeof(NSPostgresSQL))]
        PostgreSQL = 5,
        Xml = 6,
        FileIndependent = 7,
        FireBird = 8,
        // PostgreSQL 11.2 and later: names the script files written for it.
        PostgreSQL112 = 9
    }
}
