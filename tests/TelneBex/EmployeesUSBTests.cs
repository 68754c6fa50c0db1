/*
 * Sets up a fresh PostgreSQL database per test with the company 001 tables that the USB screens
 * and classes read: employees, access profiles, fingerprints, terminals, locations and centres. It
 * adds two terminals, one of them of the reader type. Two tests open the Windows Forms screens and
 * reach their private controls by reflection. The other two export employees to a temporary
 * folder, import them back and count rows to check what was written. Dispose removes the folder
 * and drops the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BD;
using TelneBex.Employees;
using Utility.Clases.EmployeesUSB;
using Xunit;

namespace Tests.TelneBex
{
    /// <summary>
    /// The USB export and import of employees (TelneBex's Export*/Import* classes on their Utility
    /// bases, as the export and import screens run them) on a company's tables of a database of its
    /// own on this machine's PostgreSQL, through a folder as the USB drive.
    /// </summary>
    [Collection("BD.IDB")]
    public class EmployeesUSBTests : IDisposable
    {
        private readonly string m_database = "usbtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "usb_" + Guid.NewGuid().ToString("N"));

        public EmployeesUSBTests()
        {
            IDB.CurrentServer = ServerType.PostgreSQL;
            Connect("postgres");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            Sql("CREATE TABLE EMPLEADOS001 (Codigo VARCHAR(9) PRIMARY KEY, Tarjeta VARCHAR(10), Nombre VARCHAR(50), Apellidos VARCHAR(50), Alias VARCHAR(50), Password VARCHAR(10), Privilegios SMALLINT, IdUbicacion VARCHAR(5), IdCentro VARCHAR(5), IdResponsable VARCHAR(9), IdCalendario VARCHAR(9), IdHorario VARCHAR(4), IdPerfil VARCHAR(9))");
            Sql("CREATE TABLE PERFILES_ACCESOS001 (IdPerfil VARCHAR(9), Publico NUMERIC(1), IdTerminal VARCHAR(3), Acceso NUMERIC(1), Tipo NUMERIC(1), Opcion1 VARCHAR(2), Opcion2 VARCHAR(2), Opcion3 VARCHAR(2))");
            Sql("CREATE TABLE EMPLEADOS_HUELLAS001 (IdEmpleado VARCHAR(9), Dedo INT, Cadena VARCHAR(2000), Algoritmo SMALLINT)");
            Sql("CREATE TABLE TERMINALES001 (Codigo VARCHAR(3), Descripcion VARCHAR(30), Tipo NUMERIC(1), Modelo NUMERIC(2))");
            Sql("CREATE TABLE UBICACIONES001 (Codigo VARCHAR(5), Descripcion VARCHAR(30))");
            Sql("CREATE TABLE CENTROS001 (Codigo VARCHAR(5), Descripcion VARCHAR(30))");
            // Terminal 001 is a type 1 terminal of model iClock2500; 002 has the Reader type,
            // which the import screen leaves out.
            Sql("INSERT INTO TERMINALES001 VALUES ('001', 'Door', 1, " + (int)CommonData.Devices.DeviceModel.iClock2500 + "), ('002', 'Reader', " + (int)CommonData.Devices.DeviceType.Reader + ", 1)");
            Directory.CreateDirectory(m_folder);
            // Set to 001 to match the tables' suffix before any screen or class is used.
            DrasaNix.Template.companyId = "001";
        }

        [Fact]
        public void ImportScreenOffersTheTerminalsButReadersAfterIgnoringThem()
        {
            var form = global::ZallaTec.frmEmployeeImportUSB.GetInstance();
            try
            {
                form.Show();
                // DoEvents lets the form's pending messages, such as its load, run before the
                // controls are read.
                Application.DoEvents();

                var terminals = Field<DrasaNix.LiteComboBox>(form, "m_cmbTerminal");
                // The two items are the entry for ignoring access settings, selected first, and
                // terminal 001; the reader 002 is not offered.
                Assert.Equal(2, terminals.ItemCount);
                Assert.Equal(ImportEmployeesUSBBase.IgnoreAccessSettings, terminals.SelectedKey);
                terminals.SelectedIndex = 1;
                Assert.Equal("001", terminals.SelectedKey);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ExportScreenListsTheEmployeesOfTheChosenRange()
        {
            Sql("INSERT INTO EMPLEADOS001 (Codigo, Nombre, Apellidos, Tarjeta, Alias, Password, Privilegios) VALUES ('000000042', 'Ana', 'Perez', '', 'Ana', '', 0), ('000000043', 'Bob', 'Lee', '', 'Bob', '', 0), ('000000044', 'Eva', 'Ruiz', '', 'Eva', '', 0)");
            var form = global::ZallaTec.Formularios.frmEmployeeExportUSB.GetInstance();
            try
            {
                form.Show();
                Application.DoEvents();

                var employees = Field<XPTable.Models.TableModel>(form, "m_tmEmployees");
                Assert.Equal(3, employees.Rows.Count);
                Assert.True(Field<DrasaNix.LiteButton>(form, "m_cmdAccept").Enabled);

                Field<global::TelneBex.Forms.ComboPlusSearchButton>(form, "m_cmbEmployeeFrom").SelectedIndex = 2;
                Field<global::TelneBex.Forms.ComboPlusSearchButton>(form, "m_cmbEmployeeTo").SelectedIndex = 3;
                // Narrowing the range and refreshing leaves 2 of the 3 rows, starting at
                // 000000043.
                Field<DrasaNix.LiteButton>(form, "m_cmdRefresh").PerformClick();
                Assert.Equal(2, employees.Rows.Count);
                Assert.Equal("000000043", employees[0, 0].SelectedKey);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ColouredExportIsImportedBackWithTheEmployeesAccess()
        {
            // Own time slots 01, 02 and 03 on terminal 001.
            Sql("INSERT INTO PERFILES_ACCESOS001 VALUES ('000000042', 0, '001', 1, 1, '01', '02', '03')");

            // Two employees are exported for terminal 001: 000000042 with a card, privileges 2 and
            // the access row above, and 000000043 with no card.
            Assert.True(new ExportColouredEmployeesUSB("001").ExportEmployees(m_folder, "001", ExportationType.ColouredDevice,
                new List<EmployeeUSBInfo> { Employee("000000042", "0000012345", "Ana Perez", 2), Employee("000000043", "", "Bob", 0) }),
                IDB.Err.Description);
            // Each coloured record takes 72 bytes, so two employees give 144.
            Assert.Equal(2 * 72, new FileInfo(Path.Combine(m_folder, "user.dat")).Length);

            // The access rows are removed so that the row found after the import can only come
            // from the file.
            Sql("DELETE FROM PERFILES_ACCESOS001");
            var import = new ImportColouredScreenEmployeesUSB("001");
            Assert.True(import.GetEmployees(Path.Combine(m_folder, "user.dat"), "001"), IDB.Err.Description);
            Assert.True(import.GetTemplates(m_folder), IDB.Err.Description);

            // COUNT(*) is bigint in PostgreSQL, so the scalar is a boxed long and is compared with
            // 1L.
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS001 WHERE Codigo = '000000042' AND Tarjeta = '0000012345' AND Nombre = 'Ana Perez' AND Privilegios = 2"));
            // COALESCE lets an empty card pass whether it is stored as NULL or as empty text.
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS001 WHERE Codigo = '000000043' AND COALESCE(Tarjeta, '') = '' AND Privilegios = 0"));
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM PERFILES_ACCESOS001 WHERE IdPerfil = '000000042' AND IdTerminal = '001' AND Acceso = 1 AND Opcion1 = '01' AND Opcion2 = '02' AND Opcion3 = '03'"));
            // The template of the first employee, named in its file by the record's number.
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS_HUELLAS001 WHERE IdEmpleado = '000000042' AND Dedo = 6 AND Cadena = 'QUJDRA==' AND Algoritmo = 10"));
        }

        [Fact]
        public void BlackAndWhiteExportKeepsTheGroupAndTheIgnoredTerminalGetsNoAccess()
        {
            // On terminal 001, employee 000000042 has no access and group 05 (type 0).
            Sql("INSERT INTO PERFILES_ACCESOS001 VALUES ('000000042', 0, '001', 0, 0, '05', '00', '00')");
            Sql("INSERT INTO EMPLEADOS001 (Codigo, Tarjeta, Nombre, Alias, Password, Privilegios) VALUES ('000000042', '', 'Kept name', 'Old', '', 0)");

            // The card 77 is expected back as 0000000077, zero-padded to the column's ten
            // characters.
            Assert.True(new ExportBlackAndWhiteEmployeesUSB("001").ExportEmployees(m_folder, "001", ExportationType.ColouredDevice,
                new List<EmployeeUSBInfo> { Employee("000000042", "77", "Ana", 3) }), IDB.Err.Description);
            // One black-and-white record takes 28 bytes.
            Assert.Equal(28, new FileInfo(Path.Combine(m_folder, "user.dat")).Length);

            var import = new ImportBlackAndWhiteUSB("001");
            Assert.True(import.GetEmployees(Path.Combine(m_folder, "user.dat"), ImportEmployeesUSBBase.IgnoreAccessSettings), IDB.Err.Description);
            // An existing employee keeps the name; card, alias and privileges come from the file.
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS001 WHERE Codigo = '000000042' AND Nombre = 'Kept name' AND Alias = 'Ana' AND Tarjeta = '0000000077' AND Privilegios = 3"));
            // With access settings ignored, no access row is added, so only the row inserted above
            // remains.
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM PERFILES_ACCESOS001"));

            // Read on a terminal, the group comes back as the first option.
            Assert.True(import.GetEmployees(Path.Combine(m_folder, "user.dat"), "002"), IDB.Err.Description);
            // Acceso 0 from the exported row carries over, so terminal 002 gets a row without
            // access.
            Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM PERFILES_ACCESOS001 WHERE IdTerminal = '002' AND Acceso = 0 AND Opcion1 = '05'"));
        }

        /// <summary>
        /// Every exported employee gets the same password and one fingerprint template, finger 6
        /// with algorithm 10, which the coloured test looks for after the import.
        /// </summary>
        private static EmployeeUSBInfo Employee(string code, string card, string name, int privileges) => new EmployeeUSBInfo
        {
            Code = code,
            Card = card,
            Name = name,
            Password = "1234",
            Privileges = privileges,
            Fingerprints = new List<EmployeeFingerprint> { new EmployeeFingerprint(6, "QUJDRA==", 10) },
        };

        /// <summary>
        /// Reads a control by its field name. GetField returns null for a name it does not find, so
        /// renaming a field makes these tests throw rather than fail an assertion.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        /// <summary>
        /// IDB reports failure by returning false and filling Err, whose description becomes the
        /// assertion message.
        /// </summary>
        private static void Sql(string sql) => Assert.True(IDB.NonQuery(sql), IDB.Err.Description);

        public void Dispose()
        {
            // The folder is deleted recursively, taking user.dat and any template files with it.
            Directory.Delete(m_folder, true);
            // Pooled connections are cleared and the connection moves to postgres, since
            // PostgreSQL will not drop a database that is still in use.
            Npgsql.NpgsqlConnection.ClearAllPools();
            Connect("postgres");
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("postgres", "postgres", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,5432", false, false);
    }
}
