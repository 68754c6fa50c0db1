using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The main program's start (ZallaTec.Program.Main) on a machine without a licence: the licence
    /// check stays in force, so it says so and ends before any database or window of its own.
    /// </summary>
    public class ProgramStartTests
    {
        [Fact]
        public void WithoutALicenceTheProgramSaysSoAndEnds()
        {
            var program = typeof(global::ZallaTec.frmMain).Assembly.GetType("ZallaTec.Program");
            string expected = new ResourceManager("ZallaTec.Idioma.MessageBoxText", program.Assembly).GetString("NoLicenceFound");
            string shown = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // The message box's own loop runs this timer; it reads what the box says and closes it.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null)
                        return;
                    shown = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).FirstOrDefault(t => t == expected);
                    box.Close();
                };
                timer.Start();
                // A process of its own: the single-instance mutex is this thread's, as it is the
                // main thread's in a new process (other tests' windows touch Program first).
                program.GetField("mutex", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Mutex(true));
                try
                {
                    program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the program did not end");
            Assert.Null(failure);
            Assert.Equal(expected, shown);
            Assert.False(Application.OpenForms.OfType<global::ZallaTec.frmMain>().Any());
        }
    }
}
