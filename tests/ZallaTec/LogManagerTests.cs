/*
 * Sets IDB to PostgreSQL and connects to the server's postgres database to create a uniquely named
 * one. It then reconnects to that database and creates one company's HISTORICO_CAMBIOS001 table,
 * so LogManager writes and deletes through IDB's shared connection. The test saves one change and
 * one unchanged value, checks the single row written, and deletes it by the code read back.
 */
using System;
using System.Collections.Specialized;
using BD;
using BrabeTro;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The change log the main program's forms write (ZallaTec.LogManager into HISTORICO_CAMBIOS of a
    /// company), connected as Program.LoadConnectionString connects, on a database of its own on this
    /// machine's PostgreSQL, dropped afterwards.
    /// </summary>
    [Collection("BD.IDB")]
    public class LogManagerTests : IDisposable
    {
        /// <summary>
        /// A unique name for each instance, so concurrent or leftover databases don't clash.
        /// </summary>
        private readonly string m_database = "zttest_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public LogManagerTests()
        {
            IDB.CurrentServer = ServerType.PostgreSQL;
            Connect("postgres");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            Assert.True(IDB.NonQuery("CREATE TABLE HISTORICO_CAMBIOS001 (Codigo CHAR(40) NOT NULL PRIMARY KEY, IdEmpleado CHAR(9), Fecha CHAR(8), Hora CHAR(6), " +
                "TipoMensaje INT, ValorViejo VARCHAR(2000), ValorNuevo VARCHAR(2000), Observaciones VARCHAR(2000), IdUsuario BIGINT)"), IDB.Err.Description);
            // The user id that LogManager records; it shows up in the row as IdUsuario 7.
            global::ZallaTec.UserInfo.Id = "7";
        }

        [Fact]
        public void ChangeIsLoggedOnceAndDeletedByItsCode()
        {
            // This time has milliseconds, which the stored HHmmss time drops: 14:05:09.750 becomes
            // 140509.
            var when = new DateTime(2024, 1, 5, 14, 5, 9, 750);
            Assert.True(global::ZallaTec.LogManager.Save("000000001", "001", when, LogMsg.PunchRoundChange, "old", "new", "note"));
            // An unchanged value is no change: nothing is written.
            Assert.True(global::ZallaTec.LogManager.Save("000000001", "001", when, LogMsg.PunchRoundChange, "same", "same", "note"));

            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM HISTORICO_CAMBIOS001"));
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM HISTORICO_CAMBIOS001 WHERE IdEmpleado = '000000001' AND Fecha = '20240105' AND Hora = '140509' " +
                "AND TipoMensaje = " + (int)LogMsg.PunchRoundChange + " AND ValorViejo = 'old' AND ValorNuevo = 'new' AND IdUsuario = 7"));

            // Codigo is the key LogManager generated, and the test reads it back because it can't
            // know it in advance.
            var idb = IDB.Create("SELECT Codigo FROM HISTORICO_CAMBIOS001");
            Assert.True(idb.Read());
            // CHAR(40) pads the value with spaces, so the code is trimmed before being passed to
            // Delete.
            string code = idb.GetString("Codigo").Trim();
            // Closing the reader frees the connection for Delete.
            idb.CloseReader();

            // A code with no matching row, passed alongside the real one, doesn't make Delete
            // fail.
            Assert.True(global::ZallaTec.LogManager.Delete(new StringCollection { "other", code }, "001"));
            Assert.Equal(0L, IDB.Scalar("SELECT COUNT(*) FROM HISTORICO_CAMBIOS001"));
        }

        public void Dispose()
        {
            // PostgreSQL won't drop a database while connections to it are open, so the pooled
            // ones are closed first. The drop runs from postgres, since a session can't drop the
            // database it is connected to.
            Npgsql.NpgsqlConnection.ClearAllPools();
            Connect("postgres");
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }

        /// <summary>
        /// Builds IDB's connection string for the local server with database login; every
        /// connection in these tests goes through here.
        /// </summary>
        private static void Connect(string database) =>
            IDB.ObtainConnectionString("postgres", "postgres", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,5432", false, false);
    }
}
