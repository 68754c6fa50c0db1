/*
 * Tests the main window's pop-up manager without a database. The first test shows two messages and
 * checks that they stack, then restack when one is hidden. The second clicks a pop-up's button and
 * checks that its method receives the open MDI form and that the pop-up hides.
 */
using System.Linq;
using System.Windows.Forms;
using NorreTra.PopUpMessage;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The main window's pop-ups (the communication messages frmMain.ShowPopup hands to its
    /// PopUpManager): NorreTra's IPopupManager stacks them over the task bar, and a button opens
    /// its form inside the main window.
    /// </summary>
    public class StartPopupTests
    {
        /// <summary>
        /// Finds the open notifier by its label text. Single fails when none or several match, so
        /// each message uses its own text.
        /// </summary>
        private static global::ZallaTec.TaskbarNotifier Shown(string content) =>
            Application.OpenForms.OfType<global::ZallaTec.TaskbarNotifier>().Single(n => n.Controls.OfType<Label>().Any(l => l.Text == content));

        [Fact]
        public void NewPopupStacksAboveAndHiddenOneLetsThoseAboveMoveDown()
        {
            var manager = new global::ZallaTec.PopUpManager();
            manager.ShowMessage("ZallaTec", "stack one", 500, 5000, 400, PopupButtons.None);
            var first = Shown("stack one");
            int bottom = first.Top;

            manager.ShowMessage("ZallaTec", "stack two", 500, 5000, 400, PopupButtons.None);
            var second = Shown("stack two");
            // The older pop-up moves up 20 pixels and the new one takes the bottom place.
            Assert.Equal(bottom - 20, first.Top);
            Assert.Equal(bottom, second.Top);

            second.Hide();
            // Hiding the lower pop-up lets the one above drop back to the bottom place.
            Assert.Equal(bottom, first.Top);
            first.Hide();
        }

        [Fact]
        public void ButtonRunsItsMethodWithTheMainWindowAndHidesThePopup()
        {
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                Form opened = null;
                new global::ZallaTec.PopUpManager().ShowMessage("ZallaTec", "missing exits", 500, 5000, 400, PopupButtons.Option1,
                    parent => opened = parent, null);
                var popup = Shown("missing exits");

                // PopupButtons.Option1 puts one button in the pop-up's flow panel, and clicking it
                // runs the callback.
                popup.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First().PerformClick();

                Assert.Same(main, opened);
                Assert.False(popup.Visible);
            }
        }
    }
}
