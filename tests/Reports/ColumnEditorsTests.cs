/*
 * Drives the report column editors as their screens are used, clicking buttons and filling fields
 * on the real forms, against a database and company that each test builds and drops. The
 * constructor creates the database, schemas and company tables, marks user 1 as root, and seeds a
 * shared column model with three saved columns. Each test wires views, controllers and that model,
 * then checks the model, the grids or the stored rows. Modal dialogs are driven through WhenShown,
 * which attaches steps before the call that shows the dialog, and Rethrow, which raises their
 * failures after that call returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BD;
using CommonData.Class;
using TelneBex.Database;
using TelneBex.Reports;
using Xunit;
using ZallaTec.Formularios.Reports;
using ZallaTec.Formularios.Reports.View.Implementations;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.Reports
{
    /// <summary>
    /// The report column and formula editors as the report screens open them (custom columns,
    /// adding a column or a new formula, the condition), on a company of its own on this machine's
    /// MariaDB, signed in as the administrator.
    /// </summary>
    [Collection("BD.IDB")]
    public class ColumnEditorsTests : IDisposable
    {
        /// <summary>
        /// Three hex characters of a fresh GUID, for example a3f; it ends every company table name,
        /// so Execute turns LISTADOS{0} into LISTADOSa3f and Dispose drops tables by the same
        /// suffix.
        /// </summary>
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        /// <summary>
        /// A new database for each test instance, created in the constructor and dropped in
        /// Dispose, so tests never share rows.
        /// </summary>
        private readonly string m_database = "coleditors_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;
        private readonly GeneralColumnModel m_model;
        /// <summary>
        /// MDI parent that the editor screens open into; it is shown at the end of the constructor
        /// and disposed in Dispose.
        /// </summary>
        private readonly Form m_main = new global::TelneBex.EnterpriseTemplate { IsMdiContainer = true };

        public ColumnEditorsTests()
        {
            // The software type is set in both global places before the manager is chosen, so the
            // Enterprise table set is used throughout.
            global::DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            global::CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            // The server's own mysql database is used only to run CREATE DATABASE; the connection
            // then moves to the new database for everything else.
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);
            // The Enterprise manager's table list drives both the schema creation here and the
            // drops in Dispose.
            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            // Each table may name schemas; null names are skipped and duplicates removed, and the
            // schemas exist before the company tables are created, which Dispose later drops as
            // schema.table plus company.
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            // The company record carries a description and the manager's current version; each
            // step inside the transaction is asserted, so a failure stops the constructor before
            // the commit.
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            global::DrasaNix.Template.companyId = m_company;
            global::ZallaTec.UserInfo.Id = "1";
            global::ZallaTec.UserInfo.Root = true;
            m_main.Show();

            // A report's saved columns, as its model holds them once loaded.
            m_model = new GeneralColumnModel(m_company, "1");
            // The columns take orders 1 to 3 in this order, which is why a column added later gets
            // order 4.
            m_model.AddColumn(new ReportColumn { Name = "Hours", Info = new ReportColumnInfo(ReportColumnType.StandardHours, "std") });
            m_model.AddColumn(new ReportColumn { Name = "Presence", Info = new ReportColumnInfo(ReportColumnType.TotalAttendance, "att") });
            m_model.AddColumn(new ReportColumn { Name = "Holidays", Info = new ReportColumnInfo(ReportColumnType.Accruals, "01") });
            // ApplyChanges makes these three columns the saved state that Cancel on the order
            // screen brings back.
            m_model.ApplyChanges();
        }

        /// <summary>
        /// Searches the whole control tree by name; Single throws when no control or more than one
        /// has that name, and the cast throws when the type differs, so a renamed or retyped
        /// control fails the test at once.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Raises the button's click through IButtonControl.PerformClick instead of simulating the
        /// mouse.
        /// </summary>
        private static void Click(Form form, string button) => ((IButtonControl)Find<Control>(form, button)).PerformClick();

        /// <summary>
        /// Returns the row model behind a named grid; tests read cells from it and select rows
        /// through its Selections.
        /// </summary>
        private static global::XPTable.Models.TableModel Rows(Form form, string table) => Find<global::DrasaNix.LiteTable>(form, table).TableModel;

        /// <summary>
        /// First exception thrown by any dialog step; later ones are dropped, so the test reports
        /// the first failure.
        /// </summary>
        private Exception m_failure;
        /// <summary>
        /// Last screen a test opened; Dispose closes it if it is still open.
        /// </summary>
        private Form m_screen;

        /// <summary>
        /// Runs the steps on the dialog once it shows and its loop runs; its loop is ended after them
        /// whatever happens (under Mono a dialog closed from inside a nested dialog keeps its loop
        /// until its DialogResult is set), and what failed in them is thrown again by Rethrow.
        /// </summary>
        private void WhenShown(Form dialog, Action steps)
        {
            // The handler is declared first and assigned afterwards so the lambda can unsubscribe
            // itself, which means the steps run only on the first Shown.
            EventHandler handler = null;
            handler = (s, e) =>
            {
                dialog.Shown -= handler;
                // The form template pumps the messages queued so far while it shows, before the
                // dialog's loop runs: the steps wait for a timer tick.
                var timer = new Timer { Interval = 300 };
                // The timer is disposed on its first tick, so the steps run once even though a
                // Forms timer repeats.
                timer.Tick += (t, a) =>
                {
                    timer.Dispose();
                    // Exceptions are stored rather than thrown, because one leaving a timer tick
                    // would not reach the test method.
                    try { steps(); }
                    catch (Exception ex) { m_failure = m_failure ?? ex; }
                    finally { if (!dialog.IsDisposed) dialog.DialogResult = DialogResult.Cancel; }
                };
                timer.Start();
            };
            // The handler is attached before the call that shows the dialog, because that call
            // blocks until the dialog closes.
            dialog.Shown += handler;
        }

        /// <summary>
        /// Called after the dialog call returns; it wraps the first stored step failure as the
        /// inner exception and does nothing when every step passed.
        /// </summary>
        private void Rethrow()
        {
            if (m_failure != null)
                throw new Exception("a step in a dialog failed", m_failure);
        }

        /// <summary>Custom columns, as the workday report opens them.</summary>
        private IOrderController OpenOrderScreen(out Form screen)
        {
            // Takes the shared instance of the order screen; the view and controller are wired
            // both ways before the model is added.
            OrderColView view = frmWorkdayColumnOrder.GetInstance();
            IOrderController controller = new OrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_model);
            // Columns are loaded before Open, so the model holds the saved columns when the screen
            // appears.
            m_model.LoadColumns();
            frmWorkdayColumnOrder.Open(m_main);
            // Kept in m_screen so Dispose closes it whatever the test did.
            screen = m_screen = view;
            return controller;
        }

        [Fact]
        public void OrderScreenMovesAColumnUpAndCancelGivesTheSavedOrderBack()
        {
            OpenOrderScreen(out Form screen);
            var rows = Rows(screen, "m_lvSelectedColumns");
            // Cell 1 holds each column's name, in saved order.
            Assert.Equal(new[] { "Hours", "Presence", "Holidays" }, rows.Rows.Cast<global::XPTable.Models.Row>().Select(r => r.Cells[1].Text));
            // Cell 2 carries the column type as data: the third row is Holidays, an Accruals
            // column.
            Assert.Equal(ReportColumnType.Accruals, rows.Rows[2].Cells[2].Data);

            // Row 1 is Presence. Moving it up swaps it with Hours in the model at once, before any
            // Accept, and the grid follows.
            rows.Selections.SelectRow(1);
            Click(screen, "m_cmdSortUp");
            Assert.Equal(new[] { "Presence", "Hours", "Holidays" }, m_model.GetColumns().Select(c => c.Name));
            Assert.Equal("Presence", rows.Rows[0].Cells[1].Text);

            // Cancel brings back the order saved by ApplyChanges in the constructor and hides the
            // screen.
            Click(screen, "m_cmdCancel");
            Assert.Equal(new[] { "Hours", "Presence", "Holidays" }, m_model.GetColumns().Select(c => c.Name));
            Assert.False(screen.Visible);
        }

        [Fact]
        public void OrderScreenAcceptKeepsTheDeletionAsTheSavedColumns()
        {
            OpenOrderScreen(out Form screen);
            var rows = Rows(screen, "m_lvSelectedColumns");
            rows.Selections.SelectRow(0);
            Click(screen, "m_cmdDelete");
            Assert.Equal(new[] { "Presence", "Holidays" }, rows.Rows.Cast<global::XPTable.Models.Row>().Select(r => r.Cells[1].Text));

            // Accept saves the deletion and renumbers the remaining columns from 1: Presence and
            // Holidays go from orders 2 and 3 to 1 and 2.
            Click(screen, "m_cmdAccept");
            Assert.False(m_model.ChangesUnsaved);
            Assert.Equal(new[] { 1, 2 }, m_model.GetColumns().Select(c => c.Order));
        }

        [Fact]
        public void ColumnPickedInTheChoiceFormIsAddedToTheReport()
        {
            IOrderController controller = OpenOrderScreen(out Form screen);
            // GetInstance returns the same choice form that AddColumn shows, so the steps can be
            // attached to it beforehand.
            var choice = (Form)frmColumnChoice.GetInstance();
            WhenShown(choice, () =>
            {
                // Picks the StandardHours type, its first listed column and a display name, then
                // accepts; accepting must hide the form.
                Find<global::DrasaNix.LiteComboBox>(choice, "m_cmbColumnType").SelectItem(ReportColumnType.StandardHours.ToString());
                Rows(choice, "m_lvColumnsToSelect").Selections.SelectRow(0);
                Find<global::DrasaNix.LiteTextBox>(choice, "m_tbColumnName").Text = "Standard";
                Click(choice, "m_cmdAccept");
                Assert.False(choice.Visible);
            });
            // Shows the choice dialog and returns once the steps have ended it, so Rethrow comes
            // right after.
            controller.AddColumn();
            Rethrow();

            var added = m_model.GetColumns().Last();
            Assert.Equal("Standard", added.Name);
            Assert.Equal(ReportColumnType.StandardHours, added.Info.Type);
            // Order 4 is one past the three saved columns, and the new column is also the fourth
            // row in the grid.
            Assert.Equal(4, added.Order);
            Assert.Equal("Standard", Rows(screen, "m_lvSelectedColumns").Rows[3].Cells[1].Text);
        }

        [Fact]
        public void NewFormulaEntryOpensTheFormulaFormAndItsFormulaBecomesAColumn()
        {
            // No view is attached, so only the model receives the new column while the choice and
            // formula forms are driven directly.
            IOrderController controller = new OrderController();
            controller.AddModel(m_model);
            var choice = (Form)frmColumnChoice.GetInstance();
            var formula = (Form)frmFormulaChoice.GetInstance();
            // Both sets of steps are attached before AddColumn. Choosing the Formula type in the
            // choice form leads to the formula form, whose steps run inside the choice dialog.
            WhenShown(formula, () =>
            {
                Find<global::DrasaNix.LiteComboBox>(formula, "m_cmbType").SelectItem(ReportColumnType.TotalAttendance.ToString());
                // Adding the only TotalAttendance column moves it out of the available list,
                // leaving that list empty, and the column becomes alias a in the formula text.
                Rows(formula, "m_lvColumns").Selections.SelectRow(0);
                Click(formula, "m_cmdAdd");
                Assert.Empty(Rows(formula, "m_lvColumns").Rows.Cast<global::XPTable.Models.Row>());
                Find<global::DrasaNix.LiteTextBox>(formula, "m_tbFormula").Text = "a*2";
                Find<global::DrasaNix.LiteTextBox>(formula, "m_tbFormulaName").Text = "Double";
                Click(formula, "m_cmdAccept");
            });
            WhenShown(choice, () =>
            {
                Find<global::DrasaNix.LiteComboBox>(choice, "m_cmbColumnType").SelectItem(ReportColumnType.Formula.ToString());
                Rows(choice, "m_lvColumnsToSelect").Selections.SelectRow(0);
                Find<global::DrasaNix.LiteTextBox>(choice, "m_tbColumnName").Text = "Double";
                Click(choice, "m_cmdAccept");
            });
            controller.AddColumn();
            Rethrow();

            var added = m_model.GetColumns().Last();
            Assert.Equal(ReportColumnType.Formula, added.Info.Type);
            Assert.Equal("a*2", added.Formula.Value);
            // a*2 is classed Arithmetic, unlike the a>1 condition later, which is Logic.
            Assert.Equal(ReportFormulaType.Arithmetic, added.Formula.FormulaType);
            Assert.Equal("a", added.Formula.FormulaColumns.Single().Alias);
            Assert.Equal(ReportColumnType.TotalAttendance, added.Formula.FormulaColumns.Single().type);
            Assert.False(choice.Visible);
        }

        /// <summary>
        /// Formula management, as the reports menu opens it: a formula written in the formula form
        /// is stored as an arithmetic formula with its column, and listed again when reloaded.
        /// </summary>
        [Fact]
        public void FormulaAddedInFormulaManagementIsStoredAndListed()
        {
            // Formula management uses its own model and a FormulaOrderController instead of the
            // shared column model, but it is wired in the same order as the order screen.
            IGeneralColumnModel model = new FormulaManagementModel(m_company, "1");
            OrderColView view = frmFormulaEdit.GetInstance();
            IOrderController controller = new FormulaOrderController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(model);
            // Stored formulas are loaded before the screen opens, and loaded again after the add
            // to check the listing.
            model.LoadAllFormulasFromDatabase();
            frmFormulaEdit.Open(m_main);
            m_screen = view;

            var formula = (Form)frmFormulaChoice.GetInstance();
            WhenShown(formula, () =>
            {
                Find<global::DrasaNix.LiteComboBox>(formula, "m_cmbType").SelectItem(ReportColumnType.StandardHours.ToString());
                Rows(formula, "m_lvColumns").Selections.SelectRow(0);
                Click(formula, "m_cmdAdd");
                Find<global::DrasaNix.LiteTextBox>(formula, "m_tbFormula").Text = "a/2";
                Find<global::DrasaNix.LiteTextBox>(formula, "m_tbFormulaName").Text = "Half";
                Click(formula, "m_cmdAccept");
            });
            controller.AddColumn();
            Rethrow();

            using (IDB db = IDB.Create())
            {
                // The company's formula table must hold exactly one row, with the name, the type
                // stored as the text Arithmetic, and the formula text.
                db.Query("SELECT Nombre, Tipo, Valor FROM LISTADOS_FOR" + m_company);
                Assert.True(db.Read(), IDB.Err.Description);
                Assert.Equal(new[] { "Half", "Arithmetic", "a/2" }, new[] { db.GetString("Nombre"), db.GetString("Tipo"), db.GetString("Valor") });
                Assert.False(db.Read());
            }
            // Reloading refills the m_ltSelection grid from the database; cell 0 of its single row
            // holds the formula name.
            model.LoadAllFormulasFromDatabase();
            Assert.Equal("Half", Rows(view, "m_ltSelection").Rows.Cast<global::XPTable.Models.Row>().Single().Cells[0].Text);
        }

        /// <summary>The condition, as the time check report opens it.</summary>
        private Form OpenCondition(Action steps)
        {
            // Same wiring order as the order screen, but the form is shown with ShowDialog, so
            // WhenShown is attached before it and Rethrow follows it.
            IConditionalFormulaView view = frmConditionalFormula.GetInstance();
            var controller = new ConditionalFormulaController();
            view.AddController(controller);
            controller.AddView(view);
            controller.AddModel(m_model);
            // Column types and any stored condition are loaded before the dialog shows, so the
            // form can fill its type combo and reopen an existing condition.
            m_model.LoadColumnTypes();
            m_model.LoadCondition();
            var form = (Form)view;
            WhenShown(form, steps);
            view.ShowDialog();
            Rethrow();
            return form;
        }

        [Fact]
        public void ConditionIsKeptAsALogicFormulaWithTheRangeChosen()
        {
            OpenCondition(() =>
            {
                // The steps fetch the form again through GetInstance because the lambda is written
                // before OpenCondition creates its own local.
                var form = (Form)frmConditionalFormula.GetInstance();
                Find<global::DrasaNix.LiteComboBox>(form, "m_cmbType").SelectItem(ReportColumnType.TotalAttendance.ToString());
                Rows(form, "m_lvColumns").Selections.SelectRow(0);
                Click(form, "m_cmdAdd");
                Find<global::DrasaNix.LiteTextBox>(form, "m_tbFormula").Text = "a>1";
                // The one-record option maps to ReportConditionApplyRange.AtLeastOneRecord in the
                // saved condition.
                Find<RadioButton>(form, "m_rbOneRecord").Checked = true;
                Click(form, "m_cmdAccept");
            });

            ReportCondition condition = m_model.GetCondition();
            Assert.Equal("a>1", condition.Formula.Value);
            Assert.Equal(ReportFormulaType.Logic, condition.Formula.FormulaType);
            Assert.Equal(ReportConditionApplyRange.AtLeastOneRecord, condition.Range);
            Assert.Equal("a", condition.Formula.FormulaColumns.Single().Alias);
        }

        [Fact]
        public void ReopenedConditionShowsItsRangeAndColumnsAndLeavesThemOutOfTheList()
        {
            ReportColumn presence = default(ReportColumn);
            // Captures the single column listed for TotalAttendance, whose type and value the
            // stored condition must use to match it; the handler is removed right away so later
            // loads cannot overwrite it.
            UpdateColumnListHandler listed = (s, e) => presence = e.Columns.Single();
            m_model.onLoadColumnsFromType += listed;
            m_model.LoadColumnsFromType(ReportColumnType.TotalAttendance);
            m_model.onLoadColumnsFromType -= listed;
            // A condition set up as if it had been saved earlier: every record, formula a>1, with
            // Presence as alias a.
            m_model.AddCondition(new ReportCondition
            {
                Range = ReportConditionApplyRange.EveryRecord,
                Formula = new ReportFormula
                {
                    Value = "a>1",
                    FormulaType = ReportFormulaType.Logic,
                    FormulaColumns = new System.Collections.Generic.List<ReportFormulaColumn>
                    {
                        new ReportFormulaColumn { Alias = "a", Name = "Presence", type = presence.Info.Type, value = presence.Info.Value }
                    }
                }
            });
            // Form state is copied out inside the steps and asserted after ShowDialog returns, in
            // the test method itself.
            string[] selected = null;
            int offered = -1;
            bool everyRecord = false;
            OpenCondition(() =>
            {
                var form = (Form)frmConditionalFormula.GetInstance();
                // Selecting the type fills the available list, but the column already used in the
                // condition is left out of it, so offered ends at 0.
                Find<global::DrasaNix.LiteComboBox>(form, "m_cmbType").SelectItem(ReportColumnType.TotalAttendance.ToString());
                selected = Rows(form, "m_lvSelectedColumns").Rows.Cast<global::XPTable.Models.Row>().Select(r => r.Cells[1].Text).ToArray();
                offered = Rows(form, "m_lvColumns").Rows.Count;
                // The EveryRecord range reopens with the all-records option ticked.
                everyRecord = Find<RadioButton>(form, "m_rbAllRecord").Checked;
            });

            Assert.Equal(new[] { "a" }, selected);
            Assert.Equal(0, offered);
            Assert.True(everyRecord);
        }

        /// <summary>
        /// Report visibility, as the reports menu opens it: the users ticked for a saved report
        /// are stored as the ones who may see it, its owner aside.
        /// </summary>
        [Fact]
        public void UsersTickedForAReportAreStoredAsTheOnesWhoSeeIt()
        {
            // Two non-root users of this company, and report 7 owned by user 11.
            Execute("INSERT INTO users (id, name, root, companyId) VALUES (11, 'ann', 0, '{0}')");
            Execute("INSERT INTO users (id, name, root, companyId) VALUES (12, 'bob', 0, '{0}')");
            Execute("INSERT INTO LISTADOS{0} (IdListado, Titulo, Tipo, IdUsuario) VALUES (7, 'Staff', '00', 11)");
            // Started before the form opens, because message boxes may appear while it loads users
            // and again on Accept.
            var dismiss = DismissMessageBoxes();
            var form = frmReportVisibility.GetInstance();
            frmReportVisibility.Open(m_main);
            m_screen = form;

            var tree = Find<global::Aga.Controls.Tree.TreeViewAdv>(form, "m_tvChart");
            // Report nodes hang one level below the type nodes, and report 7 must appear among
            // them exactly once.
            var report = tree.Model.Nodes.SelectMany(type => type.Nodes).OfType<ReportNode>().Single(node => node.ReportId == "7");
            // TreeNodeAdv is built by reflection through a non-public constructor from the report
            // node and the number 2, then set as the selection; this fills the users grid for that
            // report.
            tree.SelectedNode = (global::Aga.Controls.Tree.TreeNodeAdv)Activator.CreateInstance(typeof(global::Aga.Controls.Tree.TreeNodeAdv),
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { report, 2 }, null);
            var users = Rows(form, "m_lvUsers").Rows.Cast<global::XPTable.Models.Row>().ToList();
            // The owner's row, user 11, is disabled, so the owner cannot be ticked.
            Assert.False(users.Single(row => row.Cells[0].SelectedKey == "11").Enabled);
            users.Single(row => row.Cells[0].SelectedKey == "12").Cells[0].Checked = true;

            Click(form, "m_cmdAccept");
            // Stops the message-box timer once Accept has finished.
            dismiss.Dispose();

            using (IDB db = IDB.Create())
            {
                // Only one row is stored, report 7 visible to user 12, and the owner is not
                // listed.
                db.Query("SELECT IdConfiguracion, IdUsuario FROM LISTADOS_VISIBILIDAD" + m_company);
                Assert.True(db.Read(), IDB.Err.Description);
                Assert.Equal(new[] { 7L, 12L }, new[] { db.GetLong("IdConfiguracion"), db.GetLong("IdUsuario") });
                Assert.False(db.Read());
            }
        }

        /// <summary>
        /// Closes message boxes as they come while it runs: the visibility forms tell that they are
        /// done in one, and the users' names, kept encrypted with the key the first commit does not
        /// hold, give one each.
        /// </summary>
        private static Timer DismissMessageBoxes()
        {
            // On every tick this closes all open forms whose type name contains MessageBox; the
            // list is copied first because closing a form changes Application.OpenForms.
            var dismiss = new Timer { Interval = 300 };
            dismiss.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    box.Close();
            };
            dismiss.Start();
            // Returned while running; the caller disposes it to stop closing boxes.
            return dismiss;
        }

        /// <summary>
        /// Replaces {0} with the company code and fails the test with the database error text when
        /// the statement fails.
        /// </summary>
        private void Execute(string sql) => Assert.True(IDB.NonQuery(string.Format(sql, m_company)), IDB.Err.Description);

        /// <summary>
        /// Points the shared connection at a database on the local server using database login; it
        /// is used first for mysql, then for the test database.
        /// </summary>
        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // Closes a screen a test left open and pumps pending messages so the close completes
            // before the MDI parent is disposed.
            if (m_screen != null && !m_screen.IsDisposed)
                m_screen.Close();
            Application.DoEvents();
            m_main.Dispose();
            // Drops every company table from each schema that names it; a null m_manager gives an
            // empty sequence. Results are not checked, so a missing table does not stop the
            // database drop.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
