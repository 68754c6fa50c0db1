using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using TelneBex.Database;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// A company's window of the main program, on an Enterprise company made on this machine's
    /// MariaDB as the program makes it, with what Program.Main and the main window set up once the
    /// licence check has passed, the user signed in and the company was chosen. The main window,
    /// which the menus make the MDI parent, is made but not shown (its message handling calls
    /// user32, which Mono does not have): the windows are shown on their own.
    /// </summary>
    public abstract class CompanyWindowTest : global::Tests.NorreTra.EnterpriseCompanyDatabase, IDisposable
    {
        protected readonly List<string> m_messages = new List<string>();
        protected readonly frmMain m_main;

        protected CompanyWindowTest()
        {
            Licences.CurrentApp.App = Licences.Apps.Enterprise;
            // The window exceptions go to a handler, as Program.Main's do.
            Application.ThreadException += OnThreadException;
            // The company chosen, as the main window's SelectCompany sets it.
            global::BD.IDB.CompanyId = m_company;
            global::Utils.Functions.CompanyId = m_company;
            global::Utils.ZallaTecFunctions.CompanyId = m_company;
            Template.companyId = m_company;
            // Its department and centre labels, those the companies window gives a new company.
            Template.departmentLabel = global::LiteControls.Idioma.GeneralTexts.DepartmentDefault;
            Template.centerLabel = global::LiteControls.Idioma.GeneralTexts.CenterDefault;
            UserInfo.Root = true;
            UserInfo.Id = "1";
            // The database manager at the database's current version, as the start's
            // PrepareDatabase leaves it.
            m_main = global::Tests.ZallaTec.MainWindow.Open(new DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, false, null));
        }

        private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) => m_messages.Add(e.Exception.Message);

        public new void Dispose()
        {
            Application.ThreadException -= OnThreadException;
            m_main.Dispose();
            // The next test's main window is made anew, as the next start makes it.
            typeof(frmMain).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            base.Dispose();
        }

        /// <summary>Lets the shown window handle its queued messages (its Shown and LoadComplete).</summary>
        protected static void Settle()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the action while every message box it opens on this thread is answered with its
        /// first button (Yes / OK), the texts kept in m_messages.
        /// </summary>
        protected void WithMessagesAnswered(Action action)
        {
            using (var closer = new Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired).ToList())
                    {
                        m_messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        // Mono's message box buttons carry no DialogResult: the answer is set on the box.
                        box.DialogResult = box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                        box.Close();
                    }
                };
                closer.Start();
                action();
            }
        }

        protected static T Field<T>(object form, string name)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(form);
            }
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>Runs a handler of the window as its event runs it.</summary>
        protected static void Raise(object form, string handler)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null) { method.Invoke(form, new object[] { form, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(form.GetType().Name, handler);
        }
    }
}
