using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Installer
{
    /// <summary>
    /// The Installer running as itself (its window reads its settings from the running program),
    /// once for all its tests, in an application domain of its own with its window on its own
    /// thread. Mono's drawing library keeps its fonts for one window thread, so the Uninstaller's
    /// window, which reads nothing from the running program, opens on that thread too. The steps
    /// run in that domain (Domain.DoCallBack) and hand their results back through its data.
    /// </summary>
    public class WizardRun : IDisposable
    {
        public readonly AppDomain Domain;
        private readonly Thread windowThread;

        public WizardRun()
        {
            string exe = typeof(global::Installer.WizardPage2).Assembly.Location;
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" };
            Domain = AppDomain.CreateDomain("Installer", null, setup);
            windowThread = new Thread(() => Domain.ExecuteAssembly(exe));
            windowThread.SetApartmentState(ApartmentState.STA);
            windowThread.Start();
            Domain.DoCallBack(() => Window("Installer.frmMain"));
        }

        public void Dispose()
        {
            Domain.DoCallBack(CloseAll);
            Assert.True(windowThread.Join(TimeSpan.FromSeconds(60)), "the Installer did not close");
        }

        /// <summary>The open window of the type, once it shows.</summary>
        public static Form Window(string type)
        {
            for (int i = 0; i < 600; i++)
            {
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().FullName == type && form.IsHandleCreated && form.Visible)
                        return form;
                Thread.Sleep(100);
            }
            throw new TimeoutException(type + " did not show");
        }

        /// <summary>Runs the step on the window's thread.</summary>
        public static T On<T>(Form form, Func<T> step)
        {
            return (T)form.Invoke(step);
        }

        /// <summary>
        /// Waits until the wizard shows one of the pages (the installation steps run on a
        /// worker) and gives its name.
        /// </summary>
        public static string WaitFor(Form form, params string[] pages)
        {
            for (int i = 0; i < 1200; i++)
            {
                string current = On(form, () => ((Wizard.WizardBase)form).CurrentPage.Name);
                if (Array.IndexOf(pages, current) >= 0) return current;
                Thread.Sleep(100);
            }
            throw new TimeoutException("none of " + string.Join(", ", pages) + " showed");
        }

        public static object Field(Form form, string name)
        {
            return form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Closes the windows, the Installer's last.</summary>
        private static void CloseAll()
        {
            Form main = Window("Installer.frmMain");
            main.Invoke(new Action(() =>
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                    if (form != main) form.Close();
                main.Close();
            }));
        }
    }

    [CollectionDefinition("Installer")]
    public class InstallerCollection : ICollectionFixture<WizardRun>
    {
    }
}
