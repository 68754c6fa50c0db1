/*
 * Every test instance gets its own database and three-character company code, built by the
 * constructor: connect to the server's mysql database, create the test database, reconnect to it,
 * create the system tables and every schema the tables use, then save the company and create its
 * tables in one transaction. The test inserts rows into the company's tables, sets the export
 * window's private fields by reflection, calls its ExportData and reads the written .xls back.
 * Dispose drops each company table from each of its schemas, then the database, and deletes the
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BD;
using CommonData.Class;
using DrasaNix;
using ExtensionMethods;
using TelneBex.Database;
using XPTable.Models;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.MivaNor
{
    /// <summary>
    /// The payroll export window (MivaNor.frmMegaExport, the main window's MivaNor menu): the
    /// closure's accrual totals of the chosen dates, one line an employee and mapped accrual,
    /// written to an Excel workbook when that option is chosen. On an Enterprise database and
    /// company of their own on this machine's MariaDB.
    /// </summary>
    [Collection("BD.IDB")]
    public class MegaExportTests : IDisposable
    {
        /// <summary>
        /// The code is appended to every company table name, through the {0} in Execute and in
        /// Dispose's DROP TABLE.
        /// </summary>
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "megatest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "megatest_" + Guid.NewGuid().ToString("N") + ".xls");
        private readonly DbManagerBase m_manager;

        public MegaExportTests()
        {
            // Both software settings are set to Enterprise, matching the manager requested below.
            Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            // The server's mysql database is used first because the test database does not exist
            // yet.
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // Tables may sit in schemas of their own; each distinct non-null schema is created
            // once before the company tables are.
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            // The company's configuration and its tables are written in the same transaction,
            // committed only after both succeed.
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            Template.companyId = m_company;
        }

        /// <summary>
        /// Two closed days of the employee's accrual 0001 (mapped to the export code H01) are
        /// summed into one row (employee as a number, code, hours); a day outside the dates and
        /// an accrual not mapped are left out. A total attendance row (P01) gives the closed days'
        /// total of the dates.
        /// </summary>
        [Fact]
        public void TheMappedAccrualTotalsOfTheDatesAreWrittenToTheWorkbook()
        {
            // The employee code 000000007 is expected back in the workbook as the number 7.
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000007', 'Ann', 'Smith', '000000000', '000000000', '0001', 0)");
            // Rows a and b (3 and 4 March, accrual 0001) give 60 + 30 = 90 minutes for H01; c
            // falls in April, outside the dates, and d is accrual 0002, which no export row maps.
            Execute("INSERT INTO CIERRE_ACUMULADORES{0} (IdCierre, IdEmpleado, IdAcumulador, Fecha, TotalTiempo, Semana, Mes, Anho) VALUES "
                + "('a', '000000007', '0001', '20250303', 60, 10, 3, '2025'), ('b', '000000007', '0001', '20250304', 30, 10, 3, '2025'), "
                + "('c', '000000007', '0001', '20250401', 600, 14, 4, '2025'), ('d', '000000007', '0002', '20250303', 45, 10, 3, '2025')");
            // Only the 3 March day (480 minutes) is inside the dates, so P01 must total 480, not
            // 480 + 600.
            Execute("INSERT INTO CIERRE{0} (IdEmpleado, Fecha, Total, TipoDia, Semana, Mes, Anho, HorasEstandar) VALUES "
                + "('000000007', '20250303', 480, 'L', 10, 3, '2025', 450), ('000000007', '20250401', 600, 'L', 14, 4, '2025', 450)");

            Tests.LiteControls.FormStyles.Ensure();
            using (var form = new global::MivaNor.frmMegaExport())
            {
                Field<LiteDateTimePicker>(form, "m_cmbDateFrom").Value = new DateTime(2025, 3, 1);
                Field<LiteDateTimePicker>(form, "m_cmbDateTo").Value = new DateTime(2025, 3, 31);
                // Choosing the Excel option makes ExportData write a workbook to the path it is
                // given.
                Field<System.Windows.Forms.RadioButton>(form, "m_rbExportToExcel").Checked = true;
                // Each export option row holds the export code, a cell with text and data, and the
                // accrual it takes from (0001 here).
                var row = new Row();
                row.Cells.Add(new Cell("H01"));
                row.Cells.Add(new Cell("Bolsa", "2"));
                row.Cells.Add(new Cell("0001", "0001"));
                Field<TableModel>(form, "m_tmExportOptions").Rows.Add(row);
                row = new Row();
                row.Cells.Add(new Cell("P01"));
                row.Cells.Add(new Cell("Total de presencia", "0"));
                row.Cells.Add(new Cell(string.Empty, string.Empty));
                Field<TableModel>(form, "m_tmExportOptions").Rows.Add(row);

                // ExportData is private, so it is found and called by reflection with the file to
                // write.
                typeof(global::MivaNor.frmMegaExport).GetMethod("ExportData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { m_file });
            }

            using (var stream = File.OpenRead(m_file))
            using (var reader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(stream))
            {
                Assert.True(reader.Read());
                // The expected hours are formatted by the same extension methods the export's
                // values are checked against, so the comparison does not depend on their format.
                Assert.Equal(new object[] { 7.0, "H01", 90L.MinutesToTime().ToRoundedDecimalString() },
                    new[] { reader.GetValue(0), reader.GetValue(1), reader.GetValue(2) });
                Assert.True(reader.Read());
                Assert.Equal(new object[] { 7.0, "P01", 480L.MinutesToTime().ToRoundedDecimalString() },
                    new[] { reader.GetValue(0), reader.GetValue(1), reader.GetValue(2) });
                // Exactly two rows: no row for the April day or for accrual 0002.
                Assert.False(reader.Read());
            }
        }

        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Any failing statement fails the test with the driver's error description.
        /// </summary>
        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // The company id is cleared first; m_manager is null-guarded so the cleanup still runs
            // if the manager was never set.
            Template.companyId = string.Empty;
            if (File.Exists(m_file)) File.Delete(m_file);
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
