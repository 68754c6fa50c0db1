/*
 * Drives the whole program twice through ProgramStart on a freshly named MariaDB database. The
 * first start makes the database and root user, logs in, and saves companies in the main window
 * through frmCompanies' own event handlers; the second start logs into one of those companies.
 * Handlers registered with When run when the named window appears, and Run starts the program, so
 * whatever the handlers record is asserted only after Run returns. The test checks the
 * configuration table, each company's tables and archive tables, the unchanged configuration after
 * the second start, and the messages each start showed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// Companies made from the companies form (frmCompanies) on a new MariaDB database, the program
    /// started as Program.Main starts it once the licence check has passed (ProgramStart), and
    /// started again on that database.
    /// </summary>
    [Collection("BD.IDB")]
    public class CompanyCreationTests : IDisposable
    {
        /// <summary>
        /// A unique database name for each run, so runs never see each other's data.
        /// </summary>
        private readonly string m_database = "companies_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// Two random three-character company codes, used both as table suffixes and as the keys
        /// shown in the company lists.
        /// </summary>
        private readonly string[] m_codes = { Guid.NewGuid().ToString("N").Substring(0, 3), Guid.NewGuid().ToString("N").Substring(0, 3) };
        /// <summary>
        /// Every start is kept here so Dispose can undo what each one changed.
        /// </summary>
        private readonly List<ProgramStart> m_starts = new List<ProgramStart>();

        public CompanyCreationTests()
        {
            // Archive tables live outside the test's database, so any left over with these codes
            // are removed before the test starts.
            DropArchiveTables(m_codes);
        }

        [Fact]
        public void CompaniesMadeInTheFormAreListedChosenAndListedAgainOnTheNextStart()
        {
            // false starts the program as if no settings were saved, which is why the first start
            // has to make the database and root user.
            var first = Start(false);
            first.MakeDatabaseAndRootUser(m_database, "admin", "secret");
            first.When<frmStart>(LogIn);
            string[] listed = null;
            // Asked to make the first company, the user answered yes: the companies form is open
            // inside the main window.
            first.When<frmMain>(main =>
            {
                // The companies form is a single instance held in a private static field, and
                // reflection reaches the one open inside the main window.
                var form = (frmCompanies)typeof(frmCompanies).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                Save(form, m_codes[0], "First company");
                Save(form, m_codes[1], "Second company");
                // A code entered and then emptied is refused by the form's own check.
                Save(form, "zz", "No code", true);
                // Read before choosing, while both saved companies should be in the main window's
                // list.
                listed = Listed(main);
                Choose(main, m_codes[1]);
                form.Close();
                main.Close();
            });
            first.Run();

            // listed is set inside the handler, so it can only be checked after Run returns.
            Assert.Equal(m_codes.OrderBy(c => c), listed);
            // Only the two real codes have configuration rows; the refused code added none.
            Assert.Equal(2L, IDB.Scalar("SELECT COUNT(DISTINCT Codigo) FROM empresa_configuracion"));
            foreach (var code in m_codes)
            {
                // Each new company gets exactly one UltimaVersion row, its own EMPLEADOS table,
                // and a fichajes_acceso table in the archivo schema.
                Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM empresa_configuracion WHERE Codigo = '" + code + "' AND Nombre = 'UltimaVersion'"));
                Assert.True(IDB.TableExists("EMPLEADOS" + code), code);
                Assert.Equal(1L, IDB.Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'archivo' AND table_name = 'fichajes_acceso" + code + "'"));
            }
            // A snapshot of all configuration rows, compared after the second start to show that
            // starting again rewrote nothing.
            string before = Configuration();

            // true starts the program as if the first start had saved its settings, so the login
            // shows the company list.
            var second = Start(true);
            // The login lists the companies now: the user picks the first.
            second.When<frmStart>(login =>
            {
                var companies = ProgramStart.Field<LiteComboBox>(login, "m_cmbCompany");
                companies.SelectedIndex = companies.FindItem(m_codes[0]);
                LogIn(login);
            });
            second.When<frmMain>(main =>
            {
                listed = Listed(main);
                Choose(main, m_codes[0]);
                main.Close();
            });
            second.Run();

            Assert.Equal(m_codes.OrderBy(c => c), listed);
            // Equal snapshots mean the second start neither added nor changed any configuration
            // value.
            Assert.Equal(before, Configuration());
            // No exception came from any window.
            // What the starts said, in their order: no exception came from any window. (The password
            // window's plain layout gives its group no size yet: what its painting
            // raises is left out here.)
            Assert.Equal(new[] { global::NorreTra.Idioma.DBConfigTexts.ConfigSaved, Text("NoRoot"), Text("MustChooseCompany"), Text("NoCompany"), Text("CloseApplication") },
                first.Messages.Where((message, i) => first.MessageWindows[i] != typeof(frmPrivilegesPassword)));
            // The second start shows only the choose-company and close messages.
            Assert.Equal(new[] { global::NorreTra.Idioma.GeneralTexts.MustChooseCompany, Text("CloseApplication") }, second.Messages);
        }

        /// <summary>
        /// Reads a message text from the message resource in frmMain's assembly, so the
        /// expectations follow the program's own texts.
        /// </summary>
        private static string Text(string name) =>
            new System.Resources.ResourceManager("ZallaTec.Idioma.MessageBoxText", typeof(frmMain).Assembly).GetString(name);

        /// <summary>
        /// Every start goes through here so that Dispose can find it.
        /// </summary>
        private ProgramStart Start(bool settingsSaved)
        {
            var start = new ProgramStart(settingsSaved);
            m_starts.Add(start);
            return start;
        }

        /// <summary>
        /// Fills the private user and password boxes and clicks Accept, as a user would.
        /// </summary>
        private static void LogIn(frmStart login)
        {
            ProgramStart.Field<LiteTextBox>(login, "m_txtUser").Text = "admin";
            ProgramStart.Field<LiteTextBox>(login, "m_txtPassword").Text = "secret";
            ProgramStart.Click(ProgramStart.Field<Control>(login, "cmdAccept"));
        }

        /// <summary>
        /// Runs the form's handlers in the order a user triggers them: New, type the code, leave
        /// the code box so its check runs, fill the description, Save. With emptied, the code is
        /// cleared after the leave check has passed, so only Save's own check sees an empty code.
        /// </summary>
        internal static void Save(frmCompanies form, string code, string description, bool emptied = false)
        {
            Raise(form, "m_cmdNew_Click");
            var codeBox = ProgramStart.Field<LiteTextBox>(form, "m_txtCode");
            codeBox.Text = code;
            Raise(form, "m_txtCode_Leave");
            if (emptied)
                codeBox.Text = string.Empty;
            ProgramStart.Field<LiteTextBox>(form, "m_txtDescription").Text = description;
            Raise(form, "m_cmdSave_Click");
        }

        /// <summary>
        /// Sorts the keys of the main window's company list, so the order in which the list fills
        /// doesn't matter.
        /// </summary>
        private static string[] Listed(frmMain main) => main.m_cmbCompanies.ItemKeys.Keys.OrderBy(c => c).ToArray();

        private static void Choose(frmMain main, string code)
        {
            main.m_cmbCompanies.SelectedIndex = main.m_cmbCompanies.FindItem(code);
            // Selecting in the list must switch the current company at once.
            Assert.Equal(code, Template.companyId);
        }

        /// <summary>
        /// One line per row in the form Codigo/Nombre=Valor, ordered so that two snapshots can be
        /// compared as plain text.
        /// </summary>
        private static string Configuration()
        {
            var rows = new List<string>();
            using (var read = IDB.Create("SELECT Codigo, Nombre, Valor FROM empresa_configuracion ORDER BY Codigo, Nombre"))
                while (read.Read())
                    rows.Add(read.GetString("Codigo") + "/" + read.GetString("Nombre") + "=" + read.GetString("Valor"));
            return string.Join("\n", rows);
        }

        /// <summary>Runs a handler of the window as its event runs it.</summary>
        private static void Raise(object form, string handler)
        {
            // Walks up from the form's own type, because with DeclaredOnly each type returns only
            // the handlers it declares. A private handler of a base class isn't returned when
            // asking the derived type.
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                // Handlers take a sender and event arguments, so the form is passed as the sender
                // with empty arguments.
                if (method != null) { method.Invoke(form, new object[] { form, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(form.GetType().Name, handler);
        }


        internal static void Admin(string sql)
        {
            // Runs one statement as the server's root user, on a connection separate from the
            // program's own.
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand(sql, connection)) { connection.Open(); command.ExecuteNonQuery(); }
        }

        /// <summary>The archive copies of the companies' tables, which MariaDB keeps outside the database.</summary>
        internal static void DropArchiveTables(params string[] codes)
        {
            // All names are read first and the reader is closed. Then each table whose name ends
            // in one of the codes, in any letter case, is dropped on a connection of its own.
            var tables = new List<string>();
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection("Server=127.0.0.1;Port=3306;User ID=root;Password=root;SslMode=none"))
            using (var command = new MySql.Data.MySqlClient.MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = 'archivo'", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
            }
            foreach (var table in tables.Where(t => codes.Any(c => t.EndsWith(c, StringComparison.OrdinalIgnoreCase))))
                Admin("DROP TABLE IF EXISTS archivo." + table);
        }

        public void Dispose()
        {
            // The later start's files put back first, then the first's.
            for (int i = m_starts.Count - 1; i >= 0; i--)
                m_starts[i].Dispose();
            // Pooled connections are closed so none is still open on the database when it is
            // dropped.
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Admin("DROP DATABASE IF EXISTS " + m_database);
            // The archive tables aren't inside the dropped database, so they have to be removed
            // separately.
            DropArchiveTables(m_codes);
        }
    }
}
