/*
 * Creates a new PostgreSQL database the way the program does on first start. The tests check the
 * procedures, functions and triggers each company gets, and what the pushed-data procedures write.
 * The constructor points the connection settings at a new, uniquely named database, creates it
 * with its system tables, and registers a TELVORIA connection for one company code under DbId.
 * Dispose drops that database and restores the settings file and the software type it replaced.
 * The data tests make the company through MakeCompany. The first test drives the companies form
 * instead, answering its message boxes through Answered and reaching its private members through
 * Field and Raise.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BD;
using CommonData.Class;
using Database.Enterprise.Functions;
using Database.Enterprise.StoredProcedures.FillDeviceWithData;
using Database.Enterprise.StoredProcedures.InsertBioDataPushSDK;
using Database.Enterprise.StoredProcedures.InsertEmployeePhotoPushSDK;
using Database.Enterprise.StoredProcedures.InsertEmployeePushSDK;
using Database.Enterprise.StoredProcedures.InsertEventPushSDK;
using Database.Enterprise.StoredProcedures.InsertFingerprintPushSDK;
using Database.Enterprise.StoredProcedures.Propagator;
using DB.Clases;
using ExtensionMethods;
using TelneBex.Database;
using Utils;
using ZallaTec;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.DatabaseSchemas
{
    /// <summary>
    /// The PostgreSQL scripts that Database.Enterprise's EnterpriseDbManager registers (Database.Enterprise/Scripts, read from
    /// the build output's Scripts folder): a new database made as ZallaTec.Program's PrepareDatabase makes it, two
    /// companies made from the companies form, and each script that the code calls run through its class's own
    /// call on a company saved as that form's ExecuteSave saves it (its tables, stored procedures and scripts in
    /// one transaction).
    /// </summary>
    [Collection("BD.IDB")]
    public class PostgreSQLScriptsTests : IDisposable
    {
        /// <summary>
        /// The key under which the test's connection is registered with TELVORIAProvider; Dispose
        /// removes it again.
        /// </summary>
        private const string DbId = "PostgreSQLScriptsDbId";
        /// <summary>
        /// A Guid-based name keeps each test instance's database apart from others. Only lowercase
        /// hex is used, which matches how PostgreSQL stores unquoted names.
        /// </summary>
        private readonly string m_database = "pgscripts_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// The company code is "c" plus two hex characters, for example "c3f"; the first test
        /// derives a second code from it by replacing the "c" with "d".
        /// </summary>
        private readonly string m_company = "c" + Guid.NewGuid().ToString("N").Substring(0, 2);
        /// <summary>
        /// The settings file is read before the constructor overwrites it, so Dispose can put it
        /// back byte for byte, or delete it if there was none.
        /// </summary>
        private readonly byte[] m_savedSettings = File.Exists(ConnectionSettings.ConnectionSettingsFilePath)
            ? File.ReadAllBytes(ConnectionSettings.ConnectionSettingsFilePath) : null;
        /// <summary>
        /// Saved for Dispose, because the constructor switches the shared software type to
        /// Enterprise.
        /// </summary>
        private readonly SoftwareType m_savedSoftware = CommonData.ConditionalBehaviours.Software;
        private readonly DbManagerBase m_manager;
        /// <summary>
        /// Set only after CREATE DATABASE succeeds, so Dispose drops only a database this instance
        /// made.
        /// </summary>
        private bool m_created;

        public PostgreSQLScriptsTests()
        {
            GiveTheDomainAnEntryAssembly();
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            // The settings directory is created so the file can be written where none existed.
            Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
            ConnectionSettings.ServerType = ServerType.PostgreSQL;
            ConnectionSettings.AuthentificationSystem = AuthentificationSystem.DatabaseLogin;
            ConnectionSettings.ServerAddress = "127.0.0.1,5432";
            ConnectionSettings.DatabaseUser = "postgres";
            ConnectionSettings.DatabasePassword = "postgres";
            ConnectionSettings.DatabaseName = m_database;
            // The values are written to the settings file, then the file's cached entry is
            // disposed; Dispose does the same before restoring the saved file.
            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);

            // ZallaTec.Program.PrepareDatabase on a database that does not exist yet.
            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            // This first connection string names no database, so CREATE DATABASE runs against the
            // server itself.
            LoadConnectionString(true);
            // The name is concatenated unquoted, so PostgreSQL stores it in lowercase, which the
            // Guid part already is.
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            m_created = true;
            // From here on, the connection targets the new database, where the schemas are created
            // and then the system tables.
            LoadConnectionString(false);
            Assert.True(new global::EnterpriseRepository.Classes.Database.DbGenerator(null, m_manager).CreateArchivableSchemas(), IDB.Err.Description);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // Registers a connection for the test's company under DbId; Count, Sql and every
            // procedure call open their connection through this key.
            TELVORIAProvider.AddTELVORIAConfig(new DbSettings(DbId, ServerType.PostgreSQL, "127.0.0.1,5432", "postgres", "postgres", m_database,
                AuthentificationSystem.DatabaseLogin, m_company, false, false));
        }

        [Fact]
        public void CompaniesFormMakesTwoCompaniesWithEveryScriptAndTheNextStartRemakesNone()
        {
            // The second company keeps the same Guid characters but starts with "d", so "c3f"
            // gives "d3f".
            var second = "d" + m_company.Substring(1);
            // The companies form, opened from the main window of the new database's first start, as root.
            Licences.CurrentApp.App = Licences.Apps.Enterprise;
            global::ZallaTec.UserInfo.Root = true;
            global::ZallaTec.UserInfo.Id = "1";
            var main = global::Tests.ZallaTec.MainWindow.Open(m_manager);
            var form = frmCompanies.GetInstance();
            try
            {
                form.Show();
                foreach (var company in new[] { m_company, second })
                {
                    // Each click and field change runs inside Answered, so any message box it
                    // opens is answered instead of blocking the test.
                    Answered(() => Field<DrasaNix.LiteButton>(form, "m_cmdNew").PerformClick());
                    Field<DrasaNix.LiteTextBox>(form, "m_txtCode").Text = company;
                    // The Leave handler is invoked directly through reflection, with the form as
                    // sender and empty event arguments.
                    Answered(() => Raise(form, "m_txtCode_Leave"));
                    Field<DrasaNix.LiteTextBox>(form, "m_txtDescription").Text = "Company " + company;
                    // Once saved, the main window chooses the company (LoadCompanies), which reads the saved database
                    // password through Utils.Encryption, whose key files are not here (README): that stop goes to the
                    // program's exception handler, after the company is made.
                    Answered(() =>
                    {
                        // Only an IndexOutOfRangeException thrown from Utils.Encryption.Decrypt is
                        // caught and kept in m_messages; any other error fails the test.
                        try { Field<DrasaNix.LiteButton>(form, "m_cmdSave").PerformClick(); }
                        catch (IndexOutOfRangeException e) when (e.StackTrace.Contains("Utils.Encryption.Decrypt")) { m_messages.Add(e.Message); }
                    });
                    // The company must exist in the company table; on failure, the collected
                    // message box texts are shown.
                    Assert.True(Count("SELECT COUNT(*) FROM " + m_manager.GetCompanyTable().TableName + " WHERE Codigo = '" + company + "'") > 0, string.Join(" / ", m_messages));
                }
            }
            finally
            {
                // Both forms are disposed and their static m_instance fields are cleared, so a
                // later GetInstance builds new forms instead of returning disposed ones.
                form.Dispose();
                typeof(frmCompanies).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                main.Dispose();
                typeof(frmMain).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }

            // Procedures and scripts are gathered from the same factories that company creation
            // uses, and PostgreSQL must have seven of each.
            var procedures = m_manager.GetStoredProceduresFromFactories(ServerType.PostgreSQL).Cast<DBStoredProcedure>().ToList();
            var scripts = m_manager.GetScriptsFromFactories(ServerType.PostgreSQL).ToList();
            Assert.Equal(7, procedures.Count);
            Assert.Equal(7, scripts.Count);
            // The script's name is held in a private field, which is read here through reflection.
            var scriptName = typeof(DBScript).GetField("m_name", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var company in new[] { m_company, second })
            {
                // Each procedure name is formatted with the company code and lowercased, because
                // PostgreSQL keeps unquoted names in lowercase. prokind 'p' counts procedures
                // only, and exactly one must exist for each company.
                foreach (var procedure in procedures)
                    Assert.True(Count("SELECT COUNT(*) FROM pg_proc WHERE prokind = 'p' AND proname = '" + string.Format(procedure.ProcedureName, company).ToLowerInvariant() + "'") == 1, procedure.ProcedureName);
                // A script named without the company is made for each company under its name and the company's.
                foreach (var script in scripts)
                {
                    var name = ((string)scriptName.GetValue(script)).ToLowerInvariant();
                    // Either form of the name counts, so the query asks for both and needs at
                    // least one match.
                    Assert.True(Count("SELECT COUNT(*) FROM pg_proc WHERE proname IN ('" + string.Format(name, company) + "', '" + name + company + "')") >= 1, name);
                }
                // Exactly one employee-status trigger must exist for each company, named
                // employeestatus followed by the company code.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM pg_trigger WHERE tgname = 'employeestatus" + company + "'"));
            }

            // The next start (Program.CreateOrUpdateSystemTables, then the main window's UpdateDatabase) finds the
            // companies at the program's version: no procedure or script is made again.
            var oids = Count("SELECT SUM(oid::bigint) FROM pg_proc WHERE pronamespace = 'public'::regnamespace");
            var manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, true, null);
            Assert.True(manager.FixDatabaseVersionIfNeeded(), IDB.Err.Description);
            // Each company's UltimaVersion setting is read as a number; two companies were made,
            // so two versions come back.
            var versions = manager.GetCompaniesConfiguration(null, null).Select(c => c["UltimaVersion", "Valor"].ToString().ToDouble()).ToList();
            Assert.Equal(2, versions.Count);
            // No company is below the program's version, so UpdateDatabase has nothing to upgrade.
            Assert.All(versions, version => Assert.False(manager.VersionUpperThan(VersionableExtensions.CurrentVersionSelector, version, false)));
            Assert.True(manager.UpdateDatabase(null, false), IDB.Err.Description);
            // Recreating a function would give it a new oid and change the sum, so an equal sum
            // shows that none was dropped and made again.
            Assert.Equal(oids, Count("SELECT SUM(oid::bigint) FROM pg_proc WHERE pronamespace = 'public'::regnamespace"));
        }

        [Fact]
        public void PushedEmployeeIsSavedAndToBeSentToEveryTerminal()
        {
            // Each data test first saves the company with two push terminals: SN1 as '001' and SN2
            // as '002'.
            CompanyWithTwoPushTerminals();
            var employee = new CommonData.PushSDK.Employee { EmployeeID = "7", Alias = "Ann \"A\"", Card = "123", Passwd = "11", Privileges = "14" };
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                InsertEmployee.ExecuteProcedure(dr, employee, string.Empty);

            // The employee id "7" and the card "123" are padded to nine digits, and the privilege
            // "14" is stored as 2. Each double quote in the alias is stored with a backslash
            // before it.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM EMPLEADOS{0} WHERE Codigo = '000000007' AND Alias = 'Ann \\\"A\\\"' AND Tarjeta = '000000123' AND Password = '11' AND Privilegios = 2"));
            // The employees' status trigger: every terminal is to get it.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM EMPLEADOS_ESTADO{0} WHERE Codigo = '000000007' AND Estado = 1"));
        }

        [Fact]
        public void PushedFingerprintIsStoredUnderThePaddedEmployee()
        {
            CompanyWithTwoPushTerminals();
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
            {
                // The same employee, finger and algorithm are inserted twice, each time with a
                // different template.
                InsertFingerprint.ExecuteProcedure(dr, "7", "3", "10", "TEMPLATE1");
                InsertFingerprint.ExecuteProcedure(dr, "7", "3", "10", "TEMPLATE2");
            }

            // The id "7" is padded as it is for employees and the row has type 1; the row with the
            // second template must be present exactly once.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM EMPLEADOS_BIOMETRIAS{0} WHERE IdEmpleado = '000000007' AND Tipo = 1 AND Numero = 3 AND Algoritmo = '10' AND Cadena = 'TEMPLATE2'"));
        }

        [Fact]
        public void PushedBioDataIsStored()
        {
            CompanyWithTwoPushTerminals();
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                InsertBioData.ExecuteProcedure(dr, "7", 0, 1, true, 2, "7.0", 0, "FACE");

            // The face record is stored with type 2 and index 1, and the true flag is stored as
            // BajoCoaccion = 1.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM EMPLEADOS_BIOMETRIAS{0} WHERE IdEmpleado = '000000007' AND Tipo = 2 AND Numero = 0 AND Indice = 1 AND Algoritmo = '7.0' AND Cadena = 'FACE' AND BajoCoaccion = 1"));
        }

        [Fact]
        public void PushedEmployeePhotoBecomesTheEmployeesPhoto()
        {
            CompanyWithTwoPushTerminals();
            // The employee row is created first, so the photo has an employee to belong to.
            Sql("INSERT INTO EMPLEADOS{0} (Codigo) VALUES ('000000007')");
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                InsertEmployeePhoto.ExecuteProcedure(dr, "7", Convert.ToBase64String(new byte[] { 1, 2, 3 }));

            // The Base64 text of bytes 1, 2 and 3 is decoded and stored as the bytea \x010203.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM EMPLEADOS{0} WHERE Codigo = '000000007' AND Foto = '\\x010203'::bytea"));
        }

        [Fact]
        public void PushedEventIsSavedAndToBeSentToTheOtherTerminals()
        {
            CompanyWithTwoPushTerminals();
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                InsertEvent.ExecuteProcedure(dr, "0042", "Doctor", "SN1", null, null, 5);

            Assert.Equal(1, Count("SELECT COUNT(*) FROM INCIDENCIAS{0} WHERE Codigo = '0042' AND Descripcion = 'Doctor' AND PermiteFichaje = 1"));
            // Scalar returns the Estado value itself here. It is 2 for '001', the SN1 terminal the
            // event came from, and 1 for '002', which still has to receive the event.
            Assert.Equal(2, Count("SELECT Estado FROM INCIDENCIAS_ESTADO{0} WHERE Codigo = '0042' AND IdTerminal = '001'"));
            Assert.Equal(1, Count("SELECT Estado FROM INCIDENCIAS_ESTADO{0} WHERE Codigo = '0042' AND IdTerminal = '002'"));
        }

        [Fact]
        public void PropagatedCommandIsQueuedForItsTerminal()
        {
            CompanyWithTwoPushTerminals();
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                CommandPropagator.ExecuteProcedure(dr, 900, 2, 1234, "SN2", "000000007", false, "{\"EmployeeID\":\"7\"}");

            // One command row holds the id, type, stamp and JSON value as they were given.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM COMANDOS{0} WHERE Id = '900' AND TipoComando = 2 AND StampComando = 1234 AND Valor = '{\"EmployeeID\":\"7\"}'"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM TERMINALES_COMANDOS{0} WHERE IdComando = '900' AND NumeroSerie = 'SN2' AND Enviado = 0"));
            // Only SN2 gets a terminal row, with Enviado 0 until the command is sent; the total of
            // 1 shows that SN1 was not queued.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM TERMINALES_COMANDOS{0}"));
        }

        [Fact]
        public void FilledDeviceGetsTheActiveEmployeesEventsAndBiometricsOfItsVersions()
        {
            CompanyWithTwoPushTerminals();
            // Employee '000000002' is inactive, so the fill must skip it.
            Sql("INSERT INTO EMPLEADOS{0} (Codigo, Activo) VALUES ('000000001', 1), ('000000002', 0)");
            Sql("INSERT INTO INCIDENCIAS{0} (Codigo, Descripcion, PermiteFichaje) VALUES ('0001', 'Punch', 1), ('0002', 'No punch', 0)");
            // Employee 1 has fingerprints in algorithms '10' and '9' and a face in '7.0'; only the
            // ones that match the versions passed are to be sent.
            Sql("INSERT INTO EMPLEADOS_BIOMETRIAS{0} (IdEmpleado, Tipo, Numero, Indice, Algoritmo, Cadena) VALUES " +
                "('000000001', 1, 0, 0, '10', 'A'), ('000000001', 1, 0, 0, '9', 'B'), ('000000001', 2, 0, 0, '7.0', 'C')");
            // What the employees' status trigger marked is on the terminals already.
            Sql("UPDATE EMPLEADOS_ESTADO{0} SET Estado = 2");
            // The rows show the versions array is indexed by biometry type: index 1 gives
            // fingerprint version 10, index 2 face version 7.0, and index 0 is unused.
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                FillDevice.ExecuteProcedure(dr, "SN2", 1234, false, new[] { null, new Version(10, 0), new Version(7, 0) });

            Assert.Equal(1, Count("SELECT COUNT(*) FROM EMPLEADOS_ESTADO{0} WHERE IdTerminal = '002' AND Estado = 1 AND Codigo = '000000001'"));
            // Every status was set to 2 beforehand, so the single row with Estado 1 is the one
            // this fill marked.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM EMPLEADOS_ESTADO{0} WHERE Estado = 1"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM INCIDENCIAS_ESTADO{0} WHERE IdTerminal = '002' AND Codigo = '0001'"));
            // Only '0001', the event that allows punching, is queued.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM INCIDENCIAS_ESTADO{0} WHERE Codigo IN ('0001', '0002')"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM BIOMETRIAS_ESTADO{0} WHERE IdTerminal = '002' AND Algoritmo IN ('10', '7.0')"));
            // Fingerprint '9' is left out, so exactly two biometry statuses exist, both for SN2.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM BIOMETRIAS_ESTADO{0}"));
        }

        [Fact]
        public void FilledDeviceAccessQueuesTheTerminalsTimeSlotsGroupsAndClosedDays()
        {
            CompanyWithTwoPushTerminals();
            // Time slot '02' belongs to terminal '001', so it must not appear in SN2's command.
            Sql("INSERT INTO TERMINALES_FRANJAS{0} (Codigo, IdTerminal, Descripcion) VALUES ('01', '002', 'Morning'), ('02', '001', 'Other')");
            Sql("INSERT INTO TERMINALES_GRUPOS{0} (Codigo, IdTerminal, Descripcion, IdFranja1) VALUES (1, '002', 'Staff', '01')");
            // The function uses 500 as the first command id and numbers the next two commands 501
            // and 502.
            using (var dr = TELVORIAProvider.GetTELVORIA(DbId))
                FillDeviceAccess.ExecuteFunction(dr, 500, "SN2", 1234, true);

            Assert.Equal(1, Count("SELECT COUNT(*) FROM COMANDOS{0} WHERE Id = '500' AND TipoComando = 34 AND StampComando = 1234 AND Valor LIKE '%Morning%' AND Valor NOT LIKE '%Other%'"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM COMANDOS{0} WHERE Id = '501' AND TipoComando = 35 AND Valor LIKE '%Staff%'"));
            // No closed days were inserted, and the value of this third command is two characters
            // long.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM COMANDOS{0} WHERE Id = '502' AND TipoComando = 36 AND LENGTH(Valor) = 2"));
            // All three commands are queued for SN2 and are still unsent.
            Assert.Equal(3, Count("SELECT COUNT(*) FROM TERMINALES_COMANDOS{0} WHERE NumeroSerie = 'SN2' AND Enviado = 0"));
        }

        /// <summary>
        /// The program's process has an entry assembly, which the PostgreSQL connections name themselves after
        /// (NSPostgresSQL.GetApplicationName); the runner's test domain has none until one is run in it: an
        /// empty program, written to the temporary folder.
        /// </summary>
        private static void GiveTheDomainAnEntryAssembly()
        {
            // A second construction in the same domain finds the entry assembly already set and
            // returns at once.
            if (System.Reflection.Assembly.GetEntryAssembly() != null)
                return;
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pgscripts-entry-" + Guid.NewGuid().ToString("N"))).FullName;
            // The assembly is built for saving only, so it has to be written to disk before
            // ExecuteAssembly can load it.
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("TestsEntry"), System.Reflection.Emit.AssemblyBuilderAccess.Save, folder);
            var type = assembly.DefineDynamicModule("TestsEntry", "TestsEntry.exe").DefineType("EntryPoint", TypeAttributes.Public);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
            // Main is a single return, so running it does nothing beyond giving the domain its
            // entry assembly.
            main.GetILGenerator().Emit(System.Reflection.Emit.OpCodes.Ret);
            type.CreateType();
            assembly.SetEntryPoint(main);
            assembly.Save("TestsEntry.exe");
            // Executing the saved file in the current domain makes it the domain's entry assembly.
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(folder, "TestsEntry.exe"));
        }

        /// <summary>
        /// Collects the texts of answered message boxes and of caught decryption errors, which are
        /// shown when a company check fails.
        /// </summary>
        private readonly System.Collections.Generic.List<string> m_messages = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Runs the action, and its queued window messages, while every message box it opens is answered with its
        /// first button (Yes / OK), the texts kept in m_messages.
        /// </summary>
        private void Answered(Action action)
        {
            // A Windows Forms timer ticks only while messages are pumped, and a message box's
            // modal loop pumps them, so the tick closes the boxes the action opened.
            using (var closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        // The text is read from a private field of the box; if that field does not
                        // exist, null is added.
                        m_messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        // Mono's message box buttons carry no DialogResult: the answer is set on the box.
                        box.DialogResult = box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.OK;
                        box.Close();
                    }
                };
                closer.Start();
                action();
                // After the action, ten rounds of DoEvents about 10 ms apart let queued messages,
                // and boxes opened late, be handled before the timer is disposed.
                for (int i = 0; i < 10; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        private static T Field<T>(object form, string name)
        {
            // Walking up the base types with DeclaredOnly finds private fields declared in base
            // classes, which GetField on the derived type alone does not return.
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(form);
            }
            // A missing field fails with its form type and name rather than with a null cast.
            throw new MissingFieldException(form.GetType().Name, name);
        }

        private static void Raise(object form, string handler)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                // The first handler found up the hierarchy is called, with the form as sender and
                // empty event arguments.
                if (method != null) { method.Invoke(form, new object[] { form, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(form.GetType().Name, handler);
        }

        /// <summary>The test's company, saved as the companies form saves it, with two push terminals.</summary>
        private void CompanyWithTwoPushTerminals()
        {
            MakeCompany(m_manager, m_company);
            // Inserts two push-enabled terminals into the company's table: '001' with serial SN1
            // and '002' with SN2.
            Sql("INSERT INTO TERMINALES{0} (Codigo, Descripcion, NumeroSerie, EnablePush) VALUES ('001', 'One', 'SN1', 1), ('002', 'Two', 'SN2', 1)");
        }

        /// <summary>As the companies form's ExecuteSave saves a new company, in one transaction.</summary>
        private static void MakeCompany(DbManagerBase manager, string company)
        {
            // The company record carries the manager's current version as UltimaVersion, so a
            // later start finds the company up to date.
            var configuration = CompanyConfiguration.Create(manager.GetCompanyTable().CompanyField, company,
                BaseConfiguration.Create("Descripcion", "Company " + company),
                BaseConfiguration.Create("UltimaVersion", manager.CurrentVersionString));
            // The configuration, tables, procedures and scripts are made in one transaction, which
            // is committed only after all four succeed.
            using (IDB transaction = IDB.Create())
            {
                Assert.True(manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(manager.CreateTables(company, transaction), IDB.Err.Description);
                Assert.True(manager.CreateStoredProcedures(company, transaction), IDB.Err.Description);
                Assert.True(manager.CreateScripts(company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
        }

        private long Count(string sql)
        {
            // {0} becomes the company code, since the tables are named per company; the query must
            // return a single numeric value.
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
                return db.Scalar(sql.Replace("{0}", m_company));
        }

        private void Sql(string sql)
        {
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
                Assert.True(db.NonQuery(sql.Replace("{0}", m_company)), db.Err.Description);
        }

        /// <summary>The steps of ZallaTec.Program.LoadConnectionString, the password apart.</summary>
        private static void LoadConnectionString(bool sysDB)
        {
            // The server type is set before the connection string is built.
            IDB.CurrentServer = ConnectionSettings.ServerType;
            // With sysDB set, the string names no database, for server-level commands such as
            // CREATE DATABASE; otherwise it names the configured database with its address and
            // login type.
            if (sysDB)
                IDB.ObtainConnectionString(ConnectionSettings.DatabaseUser, ConnectionSettings.DatabasePassword,
                    ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);
            else
                IDB.ObtainConnectionString(ConnectionSettings.DatabaseUser, ConnectionSettings.DatabasePassword, ConnectionSettings.DatabaseName,
                    (int)ConnectionSettings.AuthentificationSystem, ConnectionSettings.ServerAddress,
                    ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);
        }

        public void Dispose()
        {
            // The connection is removed first and the pools are then cleared, so no pooled
            // connection keeps the database open.
            TELVORIAProvider.DeleteTELVORIA(DbId);
            if (m_created)
            {
                Npgsql.NpgsqlConnection.ClearAllPools();
                // PostgreSQL refuses to drop a database that has open sessions, so the remaining
                // sessions are ended first, from a connection to the postgres database.
                using (var connection = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=postgres"))
                using (var command = new Npgsql.NpgsqlCommand("SELECT pg_terminate_backend(pid) FROM pg_stat_activity WHERE datname = @database", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("database", m_database);
                    command.ExecuteNonQuery();
                    command.CommandText = "DROP DATABASE IF EXISTS " + m_database;
                    command.ExecuteNonQuery();
                }
            }
            // Restores the software type and the settings file, or deletes the file if none
            // existed before the test.
            CommonData.ConditionalBehaviours.Software = m_savedSoftware;
            IniFiles.Dispose(ConnectionSettings.ConnectionSettingsFilePath);
            if (m_savedSettings != null)
                File.WriteAllBytes(ConnectionSettings.ConnectionSettingsFilePath, m_savedSettings);
            else if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                File.Delete(ConnectionSettings.ConnectionSettingsFilePath);
        }
    }
}
