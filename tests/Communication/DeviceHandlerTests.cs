using System;
using System.Collections.Generic;
using System.Linq;
using BD;
using Communication;
using Communication.DeviceClasses;
using Communication.DeviceHandlers;
using CommonData.Devices;
using NorreTra.Communication;
using Xunit;

namespace Tests.Communication
{
    /// <summary>
    /// A terminal's handler running an order as the communication manager hands it on
    /// (DeviceHandler.ExecuteOrders), against the terminal stand-in of this machine and a company's
    /// terminal tables on a PostgreSQL database of its own, dropped afterwards.
    /// </summary>
    [Collection("BD.IDB")]
    public class DeviceHandlerTests : IDisposable
    {
        private const string Company = "001";
        private readonly string m_database = "dhtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public DeviceHandlerTests()
        {
            IDB.CurrentServer = ServerType.PostgreSQL;
            Connect("postgres");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            string days = string.Empty;
            for (int i = 1; i < 8; i++)
                days += $", Desde{i} VARCHAR(4), Hasta{i} VARCHAR(4), Sin{i} NUMERIC(1)";
            Assert.True(IDB.NonQuery($"CREATE TABLE TERMINALES_FRANJAS{Company} (Codigo VARCHAR(2), IdTerminal VARCHAR(3), Descripcion VARCHAR(50){days})"), IDB.Err.Description);
            Assert.True(IDB.NonQuery($"CREATE TABLE TERMINALES_HISTORICO{Company} (Codigo VARCHAR(36), IdTerminal VARCHAR(3), Fecha VARCHAR(8), Hora VARCHAR(6), IdOrden VARCHAR(5), IdMensaje VARCHAR(5), Correctos VARCHAR(9), Ignorados VARCHAR(9), Actualizados VARCHAR(9), Invalidos VARCHAR(9), Otros VARCHAR(9))"), IDB.Err.Description);
            Assert.True(IDB.NonQuery($"CREATE TABLE EMPLEADOS_ESTADO{Company} (Codigo VARCHAR(9), IdTerminal VARCHAR(3), Estado NUMERIC(1))"), IDB.Err.Description);
            Assert.True(IDB.NonQuery($"CREATE TABLE TERMINALES_GRUPOS{Company} (Codigo SMALLINT, IdTerminal VARCHAR(3), Descripcion VARCHAR(50), IdFranja1 VARCHAR(2), IdFranja2 VARCHAR(2), IdFranja3 VARCHAR(2))"), IDB.Err.Description);
        }

        private static DeviceHandler Terminal(int port)
        {
            var device = DeviceHandler.Create(Company, DeviceModel.ZkIClockFingerprint, null, false);
            device.DeviceID = "007";
            device.DeviceIP = "127.0.0.1";
            device.Port = port;
            device.Ethernet = true;
            return device;
        }

        /// <summary>
        /// A time slot goes to the terminal as one string of eight-character days, Sunday first, each
        /// its from and to times, a day without access as 23002200; a group as its three slots joined by ':'.
        /// </summary>
        [Fact]
        public void LoadsTheTerminalsTimeSlotsAndGroups()
        {
            string columns = "Codigo, IdTerminal", values = "'02', '007'";
            for (int i = 1; i < 8; i++)
            {
                columns += $", Desde{i}, Hasta{i}, Sin{i}";
                values += i == 6 ? ", '0000', '0000', 1" : $", '080{i}', '140{i}', 0";
            }
            Assert.True(IDB.NonQuery($"INSERT INTO TERMINALES_FRANJAS{Company} ({columns}) VALUES ({values})"), IDB.Err.Description);
            Assert.True(IDB.NonQuery($"INSERT INTO TERMINALES_FRANJAS{Company} ({columns}) VALUES ({values.Replace("'02', '007'", "'03', '008'")})"), IDB.Err.Description);
            Assert.True(IDB.NonQuery($"INSERT INTO TERMINALES_GRUPOS{Company} (Codigo, IdTerminal, IdFranja1, IdFranja2, IdFranja3) VALUES (1, '007', '02', '00', '00')"), IDB.Err.Description);

            var result = Terminal(14601).ExecuteOrders(new DeviceCommands(Orders.UploadAccessGroupsAndSlots, null));

            Assert.True(result.Ok);
            var sent = zkemkeeper.StandInTerminal.At("127.0.0.1", 14601).Settings;
            Assert.Equal("08071407" + "08011401080214020803140308041404" + "08051405" + "23002200", sent["TZInfo/2"]);
            Assert.False(sent.ContainsKey("TZInfo/3"));
            Assert.Equal("02:00:00", sent["GroupTZStr/1"]);
        }

        /// <summary>
        /// An order for a terminal that cannot be reached (one on a serial port, which this machine
        /// has none of) does nothing and reports that it failed.
        /// </summary>
        [Fact]
        public void AnOrderForATerminalThatCannotBeReachedFails()
        {
            var device = Terminal(1);
            device.Ethernet = false;

            Assert.False(device.ExecuteOrders(new DeviceCommands(Orders.UploadAccessGroupsAndSlots, null)).Ok);
        }

        /// <summary>
        /// The employees the main program's "load employees" menu sends (Orders.EmployeesLoad, through
        /// the communication manager that knows the terminal as the terminals form adds it, and runs the
        /// order as CommunicationManager.Start does) come back from the terminal with their alias (sent
        /// as UTF-8 bytes), card, password, privileges and state; a second load updates them, and each
        /// load is logged. The order clears the loaded employees' pending loads, and the manager tells
        /// its listeners of the terminal and of the handler's messages. The "delete employees" order
        /// (Orders.EmployeesDelete) takes them off again.
        /// </summary>
        [Fact]
        public void LoadsEmployeesOntoTheTerminalAndReadsThemBack()
        {
            var load = new EmployeeDeviceLoad { OnlyEmployeeInfo = true, Card = true };
            var ana = new EmployeeDeviceInfo(Company, load) { Code = "000000042", Alias = "Zoë Núñez", Card = "4455", Password = "321", Privileges = 3, Enabled = true };
            var luis = new EmployeeDeviceInfo(Company, load) { Code = "000000043", Alias = "Luis", Card = "", Password = "", Privileges = 0, Enabled = false };
            var employees = new List<EmployeeDeviceInfo> { ana, luis };

            foreach (var pending in new[] { "'000000042', '007', 1", "'000000044', '007', 1", "'000000043', '007', 0" })
                Assert.True(IDB.NonQuery($"INSERT INTO EMPLEADOS_ESTADO{Company} (Codigo, IdTerminal, Estado) VALUES ({pending})"), IDB.Err.Description);

            var manager = new Manager { CompanyId = Company };
            var added = new List<string>();
            var messages = new List<string>();
            manager.OnTerminalAdded += (sender, e) => added.Add(e.DeviceData.Code);
            manager.ShowNewMessage += (sender, e) => messages.Add(e.Message);
            manager.AddDevice("007", true, "127.0.0.1", 14602, DeviceModel.ZkIClockFingerprint, DeviceType.AttendanceOnly, EventPunchType.Statecode, "SN14602", "1", false);
            var handler = manager.GetDevice("007");
            Assert.True(handler.ConnectSynchronous());
            Assert.True(handler.ExecuteOrders(new DeviceCommands(Orders.EmployeesLoad, employees)).Ok, IDB.Err.Description);
            Assert.Equal(new[] { "007" }, added);
            Assert.Contains("Employees loaded.", messages);
            Assert.Equal(new[] { "000000043", "000000044" }, Column($"SELECT Codigo AS v FROM EMPLEADOS_ESTADO{Company} ORDER BY Codigo"));
            var device = Terminal(14602);
            device.EmployeesToUpdate = employees;
            Assert.True(device.LoadEmployees().Ok);

            var read = Terminal(14602).GetAllEmployeesInfo().OrderBy(e => e.Code).ToList();
            Assert.Equal(2, read.Count);
            Assert.Equal(("42", "Zoë Núñez", "4455", "321", 3, true), (read[0].Code, read[0].Alias, read[0].Card.Trim(), read[0].Password, read[0].Privileges, read[0].Enabled));
            Assert.Equal(("43", "Luis", 0, false), (read[1].Code, read[1].Alias, read[1].Privileges, read[1].Enabled));
            var raw = new zkemkeeper.CZKEMClass();
            Assert.True(raw.Connect_Net("127.0.0.1", 14602));
            Assert.True(raw.SSR_GetUserInfo(1, "42", out string name, out _, out _, out _));
            Assert.Equal("ZoÃ« NÃºÃ±ez", name);

            Assert.Equal(new[] { "2:0", "0:2" }, Column($"SELECT Correctos || ':' || Actualizados AS v FROM TERMINALES_HISTORICO{Company} ORDER BY Correctos DESC"));

            // The "delete employees" menu's order takes them off the terminal and clears their pending deletions.
            var deleted = (global::BrabeTro.UpdateEmployeeResultItem)handler.ExecuteOrders(new DeviceCommands(Orders.EmployeesDelete, new List<string> { "000000043" }));
            manager.Dispose();
            Assert.Equal(new[] { "000000043" }, deleted.DeletedEmployees.Cast<string>());
            Assert.Equal(new[] { "42" }, Terminal(14602).GetAllEmployeesInfo().Select(e => e.Code));
            Assert.Equal(new[] { "000000044" }, Column($"SELECT Codigo AS v FROM EMPLEADOS_ESTADO{Company} ORDER BY Codigo"));
        }

        /// <summary>
        /// A daylight-saving change (the summer offset that the DST task hands a terminal) reaches a
        /// terminal as it is stored (UTC+1, summer from the last Sunday of March at 02:00 to the last
        /// Sunday of October at 03:00). The program keeps the time (the standalone SDK's DST mode is
        /// the server's when no setting names one): the terminal gets its base zone, its own DST rule
        /// off, and this computer's clock.
        /// </summary>
        [Fact]
        public void ADaylightSavingChangeSetsTheTerminalsZoneRuleAndClock()
        {
            string rule = ", ApplyDST NUMERIC(1)";
            foreach (var field in new[] { "AFDMonth", "AFDWeek", "AFDDay", "AFDHour", "ABDMonth", "ABDWeek", "ABDDay", "ABDHour" })
                rule += $", {field} VARCHAR(10)";
            Assert.True(IDB.NonQuery($"CREATE TABLE TERMINALES{Company} (Codigo VARCHAR(3), Descripcion VARCHAR(30), Tipo NUMERIC(1), Modelo NUMERIC(1), IP VARCHAR(80), Puerto VARCHAR(30), Ethernet NUMERIC(1), Workcode NUMERIC(1), NumeroSerie VARCHAR(50), UTC VARCHAR(6), DesplazamientoDST VARCHAR(6), EnablePush NUMERIC(1){rule})"), IDB.Err.Description);
            Assert.True(IDB.NonQuery($"INSERT INTO TERMINALES{Company} VALUES ('007', 'Door', 0, {(int)DeviceModel.ZkIClockFingerprint}, '127.0.0.1', '14603', 1, 0, 'SN14603', '1', '0', 0, 1, '3', '5', '0', '0200', '10', '5', '0', '0300')"), IDB.Err.Description);
            var device = DeviceHandlerLocator.GetCompanyDevicesFromDatabase(Company, "007").Single();

            device.SetUtcDST(CommonData.PushSDK.OperationTypeData.Utc.Create(ConnectionType.ZKSDK, 1f, 1f, CommonData.PushSDK.OperationTypeData.DSTAction.On));

            var raw = new zkemkeeper.CZKEMClass();
            Assert.True(raw.Connect_Net("127.0.0.1", 14603));
            string Option(string name) => raw.GetSysOption(1, name, out string value) ? value : null;
            Assert.Equal(("1", "UTC+01:00", "0"), (Option("MachineTZFunOn"), Option("MachineTZ"), Option("DaylightSavingTimeOn")));
            Assert.Null(Option("WeekOfMonth1"));
            int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
            Assert.True(raw.GetDeviceTime(1, ref year, ref month, ref day, ref hour, ref minute, ref second));
            Assert.InRange(new DateTime(year, month, day, hour, minute, second), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        /// <summary>The part of the main program's communication manager that this job goes through.</summary>
        private class Manager : global::BrabeTro.CommunicationManagerBase
        {
            public Manager() : base(null) { }

            public override string SoftwareName => "Enterprise";

            protected override global::NorreTra.Punches.PunchManagerBase CreatePunchManager(DbManagerBase dbManager, string companyId) =>
                throw new NotSupportedException();
        }

        private static List<string> Column(string sql)
        {
            var values = new List<string>();
            IDB db = IDB.Create(sql);
            while (db.Read()) values.Add(db.GetString("v"));
            db.CloseReader();
            Assert.False(db.HasErrors, IDB.Err.Description);
            return values;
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
