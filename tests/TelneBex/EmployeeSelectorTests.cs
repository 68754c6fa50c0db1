using System;
using BD;
using TelneBex.Database;
using Xunit;

namespace Tests.TelneBex
{
    /// <summary>
    /// The code the employee form proposes for a new employee (frmEmployee: the first free code of
    /// EMPLEADOS), on a database of its own on this machine's PostgreSQL, dropped afterwards.
    /// </summary>
    [Collection("BD.IDB")]
    public class EmployeeSelectorTests : IDisposable
    {
        private readonly string m_database = "tbtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public EmployeeSelectorTests()
        {
            IDB.CurrentServer = ServerType.PostgreSQL;
            Connect("postgres");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
        }

        [Fact]
        public void NewEmployeeGetsTheFirstFreeCode()
        {
            Assert.True(IDB.NonQuery("CREATE TABLE EMPLEADOS001 (Codigo VARCHAR(9) NOT NULL)"), IDB.Err.Description);
            Assert.Equal("000000000", EmployeeSelector.GetFirstAvailableEmployeeCodeFromDatabase("001"));

            foreach (var code in new[] { "000000003", "000000000", "000000001" })
                Assert.True(IDB.NonQuery("INSERT INTO EMPLEADOS001 (Codigo) VALUES ('" + code + "')"), IDB.Err.Description);
            Assert.Equal("000000002", EmployeeSelector.GetFirstAvailableEmployeeCodeFromDatabase("001"));

            Assert.True(IDB.NonQuery("INSERT INTO EMPLEADOS001 (Codigo) VALUES ('000000002')"), IDB.Err.Description);
            Assert.Equal("000000004", EmployeeSelector.GetFirstAvailableEmployeeCodeFromDatabase("001"));
        }

        public void Dispose()
        {
            Npgsql.NpgsqlConnection.ClearAllPools();
            Connect("postgres");
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("postgres", "postgres", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,5432", false, false);
    }
}
