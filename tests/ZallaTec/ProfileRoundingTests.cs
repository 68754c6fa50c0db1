/*
 * Checks that the workday rounding control reads a workday's rows from the company-suffixed
 * HORARIOS_E_S table and writes them back unchanged. The constructor builds a throwaway PostgreSQL
 * database holding only the two tables the control needs. It seeds one entry and one exit rounding
 * for workday 00001 and sets company 001 to match the tables' suffix. The test loads, saves
 * through a transaction and counts the stored rows, and Dispose drops the database.
 */
using System;
using BD;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The roundings of a workday (the workday form's ProfileRounding on HORARIOS_E_S of a company,
    /// with Database.Enterprise's column sizes), on a database of its own on this machine's PostgreSQL.
    /// </summary>
    [Collection("BD.IDB")]
    public class ProfileRoundingTests : IDisposable
    {
        /// <summary>
        /// Twelve random hex characters give each test instance a database of its own, so no rows
        /// are shared between runs.
        /// </summary>
        private readonly string m_database = "zttest_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public ProfileRoundingTests()
        {
            IDB.CurrentServer = ServerType.PostgreSQL;
            // The test database does not exist yet, so it is created over a connection to the
            // server's postgres database before the connection moves to it.
            Connect("postgres");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            Assert.True(IDB.NonQuery("CREATE TABLE TIPO_DIA001 (Codigo VARCHAR(1) NOT NULL, Descripcion VARCHAR(40))"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("CREATE TABLE HORARIOS_E_S001 (IdHorario VARCHAR(5), Tipo NUMERIC(1), Desde VARCHAR(4), Hasta VARCHAR(4), Redondeada VARCHAR(4), IdTipoDia VARCHAR(1))"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("INSERT INTO TIPO_DIA001 (Codigo, Descripcion) VALUES ('L', 'Working day')"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("INSERT INTO HORARIOS_E_S001 (IdHorario, Tipo, Desde, Hasta, Redondeada, IdTipoDia) VALUES ('00001', 0, '0750', '0810', '0800', 'L'), ('00001', 1, '1700', '1715', '1700', 'L')"), IDB.Err.Description);
            // This company id matches the 001 suffix of the tables created above, while the
            // control is only given the bare name HORARIOS_E_S.
            DrasaNix.Template.companyId = "001";
        }

        [Fact]
        public void WorkdayRoundingsAreShownByTypeAndSavedBack()
        {
            using (var control = new global::ZallaTec.Controles.Profiles.ProfileRounding { TableName = "HORARIOS_E_S" })
            {
                Assert.True(control.LoadData("00001"));

                IDB transaction = IDB.Create();
                // SaveRoundings writes into the transaction only, so the counts below are taken
                // after the commit.
                Assert.True(control.SaveRoundings(transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction());
            }

            // Two rows, not four, shows that saving replaced the loaded rows instead of adding
            // copies beside them.
            Assert.Equal(2L, IDB.Scalar("SELECT COUNT(*) FROM HORARIOS_E_S001 WHERE IdHorario = '00001'"));
            // Entry is 0 and exit 1, the numbers the punch rounding reads (TelneBex.Punches.RoundingType).
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM HORARIOS_E_S001 WHERE Tipo = 0 AND Desde = '0750' AND Hasta = '0810' AND Redondeada = '0800'"));
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM HORARIOS_E_S001 WHERE Tipo = 1 AND Desde = '1700' AND Hasta = '1715' AND Redondeada = '1700'"));
        }

        public void Dispose()
        {
            // Pooled connections still hold sessions on the test database, and PostgreSQL will not
            // drop a database that has open sessions.
            Npgsql.NpgsqlConnection.ClearAllPools();
            Connect("postgres");
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }

        /// <summary>
        /// Points the static IDB connection at the named database on the local server with a
        /// database login, and every later IDB call uses it.
        /// </summary>
        private static void Connect(string database) =>
            IDB.ObtainConnectionString("postgres", "postgres", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,5432", false, false);
    }
}
