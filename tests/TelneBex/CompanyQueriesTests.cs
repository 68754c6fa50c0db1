/*
 * Each test connects to the postgres database, creates a database with a random name and switches
 * to it; Dispose drops it again. Tests create only the tables they need, with the company suffix
 * 001, and call the queries with that company id.
 */
using System;
using BD;
using CommonData.AccessSettings;
using Communication.DeviceClasses;
using TelneBex.Communication;
using TelneBex.Database;
using Xunit;

namespace Tests.TelneBex
{
    /// <summary>
    /// What the employee form reads from a company's tables: the code it proposes for a new employee
    /// (the first free code of EMPLEADOS) and, to send an employee to the terminals, the access
    /// settings (StatesManager). On a database of its own on this machine's PostgreSQL, dropped afterwards.
    /// </summary>
    [Collection("BD.IDB")]
    public class CompanyQueriesTests : IDisposable
    {
        /// <summary>
        /// Lowercase hex keeps the name a valid unquoted identifier. xUnit builds a new instance
        /// per test, so each test gets a new name.
        /// </summary>
        private readonly string m_database = "tbtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public CompanyQueriesTests()
        {
            // IDB is driven through static members, so the server type is set first, and tests
            // sharing the BD.IDB collection run one at a time.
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
            // Codes 0, 1 and 3 exist, so the gap at 2 is taken; once 2 is filled, the next code
            // after 3 is 4.
            Assert.Equal("000000002", EmployeeSelector.GetFirstAvailableEmployeeCodeFromDatabase("001"));

            Assert.True(IDB.NonQuery("INSERT INTO EMPLEADOS001 (Codigo) VALUES ('000000002')"), IDB.Err.Description);
            Assert.Equal("000000004", EmployeeSelector.GetFirstAvailableEmployeeCodeFromDatabase("001"));
        }

        [Fact]
        public void AccessSettingsComeFromTheEmployeeElseFromItsProfile()
        {
            Assert.True(IDB.NonQuery("CREATE TABLE PERFILES_ACCESOS001 (IdPerfil VARCHAR(9), Publico INT, IdTerminal VARCHAR(3), Acceso INT, Tipo INT, Opcion1 VARCHAR(3), Opcion2 VARCHAR(3), Opcion3 VARCHAR(3))"), IDB.Err.Description);
            // Profile 000000001 has a row for T1 (access, type 0, group G1) and one for T2 (no
            // access, type 1, slots S1 to S3); P1 has a single row for T3.
            Assert.True(IDB.NonQuery("INSERT INTO PERFILES_ACCESOS001 VALUES ('000000001', 0, 'T1', 1, 0, 'G1', '', ''), ('000000001', 0, 'T2', 0, 1, 'S1', 'S2', 'S3'), ('P1', 1, 'T3', 1, 0, 'G9', '', '')"), IDB.Err.Description);
            var manager = new StatesManager("001");

            var employee = new EmployeeDeviceInfo("001") { Code = "000000001", ProfileId = "P1" };
            // Rows exist for the employee's code 000000001, so they are used and profile P1 is
            // not: only T1 and T2 come back.
            Assert.True(manager.SetAccessSettings(employee), IDB.Err.Description);
            Assert.Equal(new[] { "T1", "T2" }, employee.AccessConfiguration.Keys);
            var byGroup = employee.AccessConfiguration["T1"];
            // Type 0 is read as a group with its id in Opcion1, type 1 as three slots in Opcion1
            // to Opcion3, and Acceso 1 as access.
            Assert.Equal(AccessMode.GroupSlots, byGroup.AccessMode);
            Assert.Equal("G1", byGroup.GroupId);
            Assert.True(byGroup.HasAccess);
            var bySlots = employee.AccessConfiguration["T2"];
            Assert.Equal(AccessMode.UserSlots, bySlots.AccessMode);
            Assert.Equal(new[] { "S1", "S2", "S3" }, new[] { bySlots.SlotId1, bySlots.SlotId2, bySlots.SlotId3 });
            Assert.False(bySlots.HasAccess);

            var other = new EmployeeDeviceInfo("001") { Code = "000000002", ProfileId = "P1" };
            Assert.True(manager.SetAccessSettings(other), IDB.Err.Description);
            // Code 000000002 has no rows of its own, so the settings fall back to profile P1,
            // giving T3 with group G9.
            Assert.Equal("G9", Assert.Single(other.AccessConfiguration).Value.GroupId);
        }

        [Fact]
        public void EmployeesToDeleteAndToSendAreReadByTheirState()
        {
            Assert.True(IDB.NonQuery("CREATE TABLE EMPLEADOS_ESTADO001 (Codigo VARCHAR(9), IdTerminal VARCHAR(3), Estado INT)"), IDB.Err.Description);
            Assert.True(IDB.NonQuery("INSERT INTO EMPLEADOS_ESTADO001 VALUES ('000000001', 'T1', 0), ('000000002', 'T1', 1)"), IDB.Err.Description);
            var manager = new global::Utils.EmployeeManager("001");

            // State 0 marks an employee to delete from the terminal, and state 1 marks one to
            // send.
            Assert.True(manager.GetEmployeesToDelete(out var toDelete), IDB.Err.Description);
            Assert.Equal("000000001", Assert.Single(toDelete));
            Assert.True(manager.GetEmployeesToUpdate(out var toSend), IDB.Err.Description);
            Assert.Equal("000000002", Assert.Single(toSend));
        }

        public void Dispose()
        {
            // PostgreSQL will not drop a database with open connections, so pooled connections are
            // cleared and the connection moves to postgres first.
            Npgsql.NpgsqlConnection.ClearAllPools();
            Connect("postgres");
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("postgres", "postgres", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,5432", false, false);
    }
}
