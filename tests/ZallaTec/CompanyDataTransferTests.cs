using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BD;
using TelneBex.Database;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The company data transfer (frmCompanyDataTransfer, opened from the main window's menu): the
    /// information ticked in its tree is copied from one company of the database to another, inside
    /// one transaction.
    /// </summary>
    public class CompanyDataTransferTests : global::Tests.NorreTra.EnterpriseCompanyDatabase, IDisposable
    {
        private readonly string m_destination;

        public CompanyDataTransferTests()
        {
            // A code that no archive copy left by another run holds.
            do m_destination = Guid.NewGuid().ToString("N").Substring(0, 3);
            while (ArchiveTables(m_destination).Count > 0 || m_destination == m_company);
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            var configuration = CommonData.Class.CompanyConfiguration.Create(manager.GetCompanyTable().CompanyField, m_destination,
                CommonData.Class.BaseConfiguration.Create("Descripcion", "Destination company"),
                CommonData.Class.BaseConfiguration.Create("UltimaVersion", manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(manager.CreateTables(m_destination, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
        }

        /// <summary>
        /// The destination company's archive copies, which MariaDB keeps outside the test's database.
        /// </summary>
        public new void Dispose()
        {
            using (var connection = Admin())
                foreach (var table in ArchiveTables(m_destination))
                    using (var command = new MySql.Data.MySqlClient.MySqlCommand("DROP TABLE IF EXISTS archivo." + table, connection))
                        command.ExecuteNonQuery();
            base.Dispose();
        }

        private static MySql.Data.MySqlClient.MySqlConnection Admin()
        {
            var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none");
            connection.Open();
            return connection;
        }

        private static List<string> ArchiveTables(string company)
        {
            var tables = new List<string>();
            using (var connection = Admin())
            using (var command = new MySql.Data.MySqlClient.MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = 'archivo' AND table_name LIKE '%" + company + "'", connection))
            using (var reader = command.ExecuteReader())
                while (reader.Read()) tables.Add(reader.GetString(0));
            return tables;
        }

        private static void Employee(string company, string code, string name) =>
            Assert.True(IDB.NonQuery($"INSERT INTO EMPLEADOS{company} (Codigo, Nombre, Apellidos) VALUES ('{code}', '{name}', 'Test')"), IDB.Err.Description);

        private static void Punch(string company, string employee, string date, string time) =>
            Assert.True(IDB.NonQuery($"INSERT INTO FICHAJES{company} (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, FechaValor, IdTerminal, IdIncidencia, IdIncidenciaOriginal) VALUES ('{employee}', '{date}', '{time}', '{date}', '{time}', '{date}', '0', '0000', '0000')"), IDB.Err.Description);

        /// <summary>
        /// Opens the form as the menu does, picks the companies, dates and ticked information, presses
        /// Transfer and gives the captions of the message boxes it showed.
        /// </summary>
        private List<string> Transfer(string source, string destination, DateTime from, DateTime to, params string[] ticked)
        {
            var messages = new List<string>();
            // The window's exceptions go to a handler, as Program.Main's do (without one, Mono ends
            // the message loop and closes every window).
            System.Threading.ThreadExceptionEventHandler handler = (sender, e) => { };
            Application.ThreadException += handler;
            using (var closer = new Timer { Interval = 200 })
            using (var form = new global::ZallaTec.frmCompanyDataTransfer())
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired).ToList())
                    {
                        messages.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                form.Show();
                var group = form.Controls["gbMain"];
                ((DrasaNix.ComboBox)group.Controls["cmbSourceCompany"]).SelectItem(source);
                ((DrasaNix.ComboBox)group.Controls["cmbDestinationCompany"]).SelectItem(destination);
                ((DrasaNix.LiteDateTimePicker)group.Controls["cmbFromDate"]).Value = from;
                ((DrasaNix.LiteDateTimePicker)group.Controls["cmbToDate"]).Value = to;
                var tree = (TreeViewAdv)form.Controls["m_treeViewTables"];
                // The first node's text, the property of it that the tree's text box shows.
                var first = tree.Model.Nodes.Cast<Node>().First();
                Assert.Equal("Calendars", first.GetType().GetProperty(tree.NodeControls.OfType<Aga.Controls.Tree.NodeControls.NodeTextBox>().Single().DataPropertyName).GetValue(first));
                foreach (Node node in tree.Model.Nodes.Cast<Node>().Where(n => ticked.Contains(n.Text)))
                    node.CheckState = CheckState.Checked;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Controls["cmdAccept"], new object[] { EventArgs.Empty });
                form.Close();
            }
            Application.ThreadException -= handler;
            return messages;
        }

        [Fact]
        public void TheSourcesEmployeesReplaceTheDestinationsAndNothingElseOfItIsTouched()
        {
            Employee(m_company, "000000001", "Ann");
            Employee(m_company, "000000002", "Bob");
            Employee(m_destination, "000000009", "Old");
            Punch(m_destination, "000000009", "20240304", "080000");

            var messages = Transfer(m_company, m_destination, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), "Employees");

            Assert.Single(messages);
            Assert.Equal(2, IDB.Scalar($"SELECT COUNT(*) FROM EMPLEADOS{m_destination} WHERE Codigo IN ('000000001', '000000002')"));
            Assert.Equal(0, IDB.Scalar($"SELECT COUNT(*) FROM EMPLEADOS{m_destination} WHERE Codigo = '000000009'"));
            Assert.Equal(2, IDB.Scalar($"SELECT COUNT(*) FROM EMPLEADOS{m_company}"));
            Assert.Equal(1, IDB.Scalar($"SELECT COUNT(*) FROM FICHAJES{m_destination}"));
        }

        /// <summary>
        /// Punches are copied for the chosen dates only: the destination's punches of those dates are
        /// replaced and its others stay.
        /// </summary>
        [Fact]
        public void PunchesAreReplacedWithinTheChosenDatesOnly()
        {
            Punch(m_company, "000000001", "20240304", "080000");
            Punch(m_company, "000000001", "20240506", "080000");
            Punch(m_destination, "000000001", "20240305", "090000");
            Punch(m_destination, "000000001", "20240601", "090000");

            Transfer(m_company, m_destination, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), "Checks");

            Assert.True(IDB.Scalar($"SELECT COUNT(*) FROM FICHAJES{m_destination} WHERE Fecha = '20240304'") == 1, IDB.Err.Description);
            Assert.Equal(2, IDB.Scalar($"SELECT COUNT(*) FROM FICHAJES{m_destination}"));
            Assert.Equal(1, IDB.Scalar($"SELECT COUNT(*) FROM FICHAJES{m_destination} WHERE Fecha = '20240601'"));
        }

        /// <summary>
        /// Every kind of information ticked at once is copied in the one transaction: the closures
        /// bring the attendance periods whole, with the payroll and workday tables.
        /// </summary>
        [Fact]
        public void EveryKindOfInformationIsCopiedTogether()
        {
            Employee(m_company, "000000001", "Ann");
            Assert.True(IDB.NonQuery($"INSERT INTO PERIODOS_PRESENCIA{m_company} (Mes, Desde, Hasta) VALUES ('01', '0101', '0131')"), IDB.Err.Description);

            Transfer(m_company, m_destination, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31),
                "Calendars", "Checks", "Closures", "DepartmentsAndCenters", "Employees", "Incidents", "Reports", "Terminals");

            Assert.True(IDB.Scalar($"SELECT COUNT(*) FROM PERIODOS_PRESENCIA{m_destination}") == 1, IDB.Err.Description);
            Assert.Equal(1, IDB.Scalar($"SELECT COUNT(*) FROM EMPLEADOS{m_destination}"));
        }

        /// <summary>
        /// A company chosen as both source and destination is refused: nothing is copied.
        /// </summary>
        [Fact]
        public void TheSameCompanyOnBothSidesIsRefused()
        {
            Employee(m_company, "000000001", "Ann");

            var messages = Transfer(m_company, m_company, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), "Employees");

            Assert.Empty(messages);
            Assert.Equal(1, IDB.Scalar($"SELECT COUNT(*) FROM EMPLEADOS{m_company}"));
            Assert.Equal(0, IDB.Scalar($"SELECT COUNT(*) FROM EMPLEADOS{m_destination}"));
        }
    }
}
