/*
 * Checks that the Lite and Pro repositories read company tables in their own layouts from MariaDB.
 * Each theory first creates a new database with a direct admin connection. It then builds
 * DbSettings for company "001" and registers them with TELVORIAProvider. Run creates and fills the
 * company's table through a connection from those settings, and the test then reads it through a
 * repository. Dispose removes the registration, clears the MySQL connection pools and drops the
 * database.
 */
using System;
using System.Linq;
using BD;
using IRepository.Exceptions;
using LiteRepository.Classes.Repository;
using ProRepository.Classes;
using Xunit;

namespace Tests.Repositories
{
    /// <summary>
    /// Reads the other editions' tables as the transfer does, through their repositories, from
    /// tables of the company made here in that edition's layout in a database of its own on this
    /// machine's MariaDB server, dropped afterwards. (PostgreSQL's connector names each
    /// connection after the entry assembly, which the test runner's application domain lacks.)
    /// </summary>
    public class EditionRepositoryReadTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test case, so every theory row gets its own
        /// database name.
        /// </summary>
        private readonly string m_database = "litetest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Stays null until CreateDatabase runs; Dispose treats null as nothing to undo.
        /// </summary>
        private DbSettings m_settings;

        /// <summary>
        /// Each row gives the server type and the address as "host,port", both passed to
        /// DbSettings.
        /// </summary>
        public static TheoryData<ServerType, string> Servers => new TheoryData<ServerType, string>
        {
            { ServerType.MySql, "127.0.0.1,3306" },
        };

        [Theory]
        [MemberData(nameof(Servers))]
        public void PunchesAreReadFromTheCompanysTable(ServerType server, string address)
        {
            CreateDatabase(server, address);
            // The table name is FICHAJES plus the company code "001"; dates are stored as yyyyMMdd
            // text, times as HHmmss text, and Denegado as a SMALLINT.
            Run("CREATE TABLE FICHAJES001 (IdEmpleado VARCHAR(10), Fecha VARCHAR(8), Hora VARCHAR(6), IdIncidencia VARCHAR(3), IdTerminal VARCHAR(3), " +
                "Tarjeta VARCHAR(20), IdUbicacion VARCHAR(4), IdCentro VARCHAR(4), Denegado SMALLINT, Movimiento INT, TipoFichaje VARCHAR(2))");
            // '20260302' and '080530' must be read back as 2 March 2026 and 08:05:30, and Denegado
            // 0 as false.
            Run("INSERT INTO FICHAJES001 VALUES ('42', '20260302', '080530', '7', '2', 'C1', '3', '1', 0, 1, 'E')");
            // This row has an empty incidence and card and Denegado 1, which must come back as
            // true.
            Run("INSERT INTO FICHAJES001 VALUES ('43', '20260303', '171500', '', '2', '', '3', '1', 1, 2, 'S')");

            // Sorting by employee puts "42" first, so the asserts can index the rows.
            var punches = new LiteFichajesRepository(m_settings).Select().OrderBy(p => p.IdEmpleado).ToList();

            Assert.Equal(2, punches.Count);
            Assert.Equal("42", punches[0].IdEmpleado);
            Assert.Equal(new DateTime(2026, 3, 2), punches[0].Fecha);
            Assert.Equal(new TimeSpan(8, 5, 30), punches[0].Hora);
            Assert.Equal("7", punches[0].IdIncidencia);
            Assert.False(punches[0].Denegado);
            Assert.Equal(1, punches[0].Movimiento);
            Assert.True(punches[1].Denegado);
            Assert.Equal(new TimeSpan(17, 15, 0), punches[1].Hora);
            Assert.Equal("S", punches[1].TipoFichaje);
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void AWeeklyCalendarRowBecomesItsSevenDays(ServerType server, string address)
        {
            CreateDatabase(server, address);
            // A calendar profile row holds one day-type code and one variant code for each weekday
            // from Lunes to Domingo.
            Run("CREATE TABLE CALENDARIO_PERFIL001 (Codigo VARCHAR(4), Descripcion VARCHAR(50), Lunes VARCHAR(2), Martes VARCHAR(2), Miercoles VARCHAR(2), " +
                "Jueves VARCHAR(2), Viernes VARCHAR(2), Sabado VARCHAR(2), Domingo VARCHAR(2), VarLunes VARCHAR(2), VarMartes VARCHAR(2), VarMiercoles VARCHAR(2), " +
                "VarJueves VARCHAR(2), VarViernes VARCHAR(2), VarSabado VARCHAR(2), VarDomingo VARCHAR(2))");
            // Calendar '1' has day type '1' from Monday to Thursday, '2' on Friday and '3' on the
            // weekend; only Friday has a variant, 'V1'.
            Run("INSERT INTO CALENDARIO_PERFIL001 VALUES ('1', 'Office', '1', '1', '1', '1', '2', '3', '3', '', '', '', '', 'V1', '', '')");

            var repository = new ProCalendarioGeneracionRepository(m_settings);
            repository.GetContext();
            var days = repository.Select().OrderBy(d => d.Posicion).ToList();

            // Positions run 0 to 6 from Monday, so days[4] is Friday (type '2', variant 'V1') and
            // days[6] is Sunday (type '3'). Codes are left-padded with '0' to the configured
            // lengths; for example, a length of 4 turns '1' into '0001'.
            Assert.Equal(Enumerable.Range(0, 7), days.Select(d => d.Posicion));
            Assert.All(days, d => Assert.Equal("1".PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'), d.IdCalendario));
            Assert.Equal("2".PadLeft(CommonData.CodeLenghts.CodeLengths.DayTypeId, '0'), days[4].IdTipoDia);
            Assert.Equal("V1", days[4].IdVariante);
            Assert.Equal("3".PadLeft(CommonData.CodeLenghts.CodeLengths.DayTypeId, '0'), days[6].IdTipoDia);
        }

        [Theory]
        [MemberData(nameof(Servers))]
        public void ACompanyWithoutItsTableIsAnError(ServerType server, string address)
        {
            CreateDatabase(server, address);

            // The new database has no FICHAJES001, so the read must throw RepositoryException
            // rather than return an empty list.
            Assert.Throws<RepositoryException>(() => new LiteFichajesRepository(m_settings).Select());
        }

        private void CreateDatabase(ServerType server, string address)
        {
            // The database is created over the admin connection, because the settings below point
            // at a database that has to exist first.
            Admin("CREATE DATABASE " + m_database);
            // "001" is the company code that the repositories append to table names.
            m_settings = new DbSettings(m_database, server, address, "root", "root", m_database, AuthentificationSystem.DatabaseLogin, "001", false, false);
            // The program registers each company's settings before its repositories read through them.
            TELVORIAProvider.AddTELVORIAConfig(m_settings);
        }

        private void Run(string sql)
        {
            // Each statement opens its own connection from the registered settings and disposes it
            // afterwards; on failure the assert shows the connection's error description.
            using (var db = TELVORIAProvider.GetTELVORIA(m_settings))
                Assert.True(db.NonQuery(sql), db.Err.Description);
        }

        private void Admin(string sql)
        {
            // The connection names no database, so it can create and drop the test database.
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(sql, connection)) { connection.Open(); command.ExecuteNonQuery(); }
        }

        public void Dispose()
        {
            if (m_settings == null) return;
            TELVORIAProvider.DeleteTELVORIA(m_settings);
            // The pools are cleared before the DROP so that no pooled connection to the database
            // remains open when it is dropped.
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Admin("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
