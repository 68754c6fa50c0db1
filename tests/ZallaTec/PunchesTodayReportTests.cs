/*
 * Runs the day punch report from start to finish on a fresh MariaDB database. The constructor
 * builds the Enterprise system tables, their schemas, the company configuration and the
 * per-company tables through the database manager. It signs in as root and seeds two workdays,
 * three employees, one calendar day and today's punches. The test opens the report form, finds the
 * viewer it opens, exports the report to text and compares the cells per employee. Dispose drops
 * each company table in its own schema, then the database. The BD.IDB collection keeps these tests
 * from running in parallel with others that switch IDB's static connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BD;
using CommonData.Class;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;
using TelneBex.Database;
using Utils;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The day punch report (frmPunchesTodayReport) as the communications menu opens it, on an
    /// Enterprise company of its own on this machine's MariaDB, signed in as the administrator:
    /// today's punches are shown per hired employee in the generic report viewer.
    /// </summary>
    [Collection("BD.IDB")]
    public class PunchesTodayReportTests : IDisposable
    {
        /// <summary>
        /// Three hex characters form the company code, which becomes the suffix of every company
        /// table.
        /// </summary>
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "viewerstest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;
        /// <summary>
        /// Today's date in the text form that the punch and calendar rows below store, so the
        /// report's today matches them.
        /// </summary>
        private readonly string m_today = Conversor.DateToString(DateTime.Today);

        public PunchesTodayReportTests()
        {
            // Both the template and the shared behaviours read the software type, so each is set
            // to Enterprise, the same type as the manager chosen below.
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // Some tables live in named schemas, and each schema must exist before CreateTables. A
            // null schema means the table has none, and Distinct creates each schema only once.
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            // The company's configuration row and its tables are committed together in one
            // transaction.
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            DrasaNix.Template.companyId = m_company;
            global::ZallaTec.UserInfo.Id = "1";
            global::ZallaTec.UserInfo.Root = true;
            // Root user 1 is the signed-in administrator, and SetActivePrivileges must succeed
            // before any form is opened.
            Assert.True(global::ZallaTec.Privileges.SetActivePrivileges());

            // Execute replaces {0} in each statement with the company code.
            Execute("INSERT INTO HORARIOS{0} (Codigo, Descripcion, EntradaTeorica1) VALUES ('0001', 'Day', '0800')");
            Execute("INSERT INTO HORARIOS{0} (Codigo, Descripcion, EntradaTeorica1) VALUES ('0002', 'Late shift', '1400')");
            // Ann and Cid are hired (Activo 1) and Bob is not, so Bob must be left out even though
            // he punches. Cid's calendar gets today's row below, which puts him on workday 0002.
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdHorario, IdCalendario, Activo) VALUES ('000000001', 'Ann', 'Smith', '0001', '000000001', 1)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdHorario, IdCalendario, Activo) VALUES ('000000002', 'Bob', 'Jones', '0001', '000000001', 0)");
            Execute("INSERT INTO EMPLEADOS{0} (Codigo, Nombre, Apellidos, IdHorario, IdCalendario, Activo) VALUES ('000000003', 'Cid', 'Brown', '0001', '000000003', 1)");
            Execute("INSERT INTO CALENDARIO{0} (IdCalendario, Fecha, Publico, IdTipoDia, IdHorario) VALUES ('000000003', '" + m_today + "', 1, '1', '0002')");
            // Each string is a nine-character employee code followed by the time. Ann punches
            // 081000, 130000 and 140000, Bob punches 090000 and Cid has no punches.
            foreach (var punch in new[] { "000000001081000", "000000001130000", "000000001140000", "000000002090000" })
                Execute("INSERT INTO FICHAJES{0} (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdIncidenciaOriginal, IdTerminal, Cerrado, FechaValor, Estado, `Virtual`) " +
                    "VALUES ('" + punch.Substring(0, 9) + "', '" + m_today + "', '" + punch.Substring(9) + "', '" + m_today + "', '" + punch.Substring(9) + "', '0000', '0000', '001', 0, '', 0, 0)");
        }

        /// <summary>
        /// Each hired employee is listed with today's sessions, lateness against the first entry of
        /// the day's workday (the calendar's, else the employee's), absence, whether in or out and
        /// the last punch; the employee who is no longer hired is left out.
        /// </summary>
        [Fact]
        public void TodaysPunchesAreShownPerHiredEmployee()
        {
            // GetInstance hands back the form the way the menu opens it, and it is closed in
            // finally so a failed assertion does not leave it open.
            var form = global::ZallaTec.frmPunchesTodayReport.GetInstance();
            try
            {
                form.Show();
                form.ShowReport();

                var viewer = Application.OpenForms.OfType<global::ZallaTec.frmGenericReportViewer>().Single();
                var rows = Rows(viewer.Controls.OfType<StiViewerControl>().Single().Report);

                // Column 2 holds the employee code: Ann and Cid are listed and Bob is not.
                Assert.Equal(new[] { "000000001", "000000003" }, rows.Select(row => row[2]));
                Assert.Contains("Ann", rows[0][4]);
                // Ann's 08:10 and 13:00 punches close one session and 14:00 opens another. Her
                // lateness is 08:10 minus workday 0001's 08:00 entry, giving 00:10, and since her
                // last punch opened a session she is In.
                Assert.Equal(new[] { "08:10 - 13:00", "14:00", "00:10", "", "Day", "In", "14:00" }, rows[0].Skip(5).Take(7));
                // Cid has no punches, so he is marked absent and has no sessions. His workday is
                // Late shift from today's calendar row, not Day from his own workday.
                Assert.Equal(new[] { "", "", "", "Yes", "Late shift", "", "" }, rows[1].Skip(5).Take(7));
                viewer.Close();
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>The viewer's data rows, cut at the tabs of its text export.</summary>
        private static string[][] Rows(StiReport report)
        {
            // The text export puts each report row on its own line with tab-separated cells. Lines
            // with more than ten cells are header or data rows, and the header is dropped by its
            // Codigo cell.
            using (var stream = new MemoryStream())
            {
                report.ExportDocument(StiExportFormat.Text, stream, null);
                return Encoding.UTF8.GetString(stream.ToArray()).Replace("\r", string.Empty).Split('\n')
                    .Select(line => line.Split('\t')).Where(cells => cells.Length > 10 && cells[2] != "Codigo").ToArray();
            }
        }

        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // m_manager is null if the constructor failed before assigning it, and then only the
            // database is dropped. Tables in other schemas are not removed with the database, so
            // each one is dropped by its schema-qualified name.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
