/*
 * Uses a subclass of InputForm whose overrides only record each call in Calls, so a test can see
 * which actions a key or a leave event triggered and in what order. Protected members reached
 * through the subclass, plus Control's non-public handlers invoked by reflection, let the tests
 * press keys on the form and its list and leave the code box without showing a window. The
 * constructor sets a three-character code and puts one row, code 001, in the list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using LiteControls.Forms;
using XPTable.Models;
using Xunit;

namespace Tests.LiteControls
{
    /// <summary>
    /// The code-and-description maintenance form that the lookup screens derive from: its keys,
    /// its code box and the fields it reads and saves.
    /// </summary>
    [Collection("Windows Forms")]
    public class InputFormTests
    {
        private class CodesForm : InputForm
        {
            public readonly List<string> Calls = new List<string>();

            public CodesForm()
            {
                // Leaving the code box pads the code with zeros to this length, so 7 becomes 007.
                CodeLength = 3;
                m_tmItems.Rows.Add(new Row(new[] { "001", "Monday shift" }));
            }

            public override void CreateDefaults() { FormStyles.Ensure(); }
            protected override bool LoadListview() { Calls.Add("list"); return true; }
            protected override void Save() { Calls.Add("save"); }
            protected override void Delete() { Calls.Add("delete"); }
            protected override void LoadData(string code, bool clearScreen) { Calls.Add("load " + code + " " + clearScreen); }

            public void Key(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
            /// <summary>
            /// The list's and the code box's handlers are protected on Control, so they are called
            /// through reflection.
            /// </summary>
            public void ListKey(Keys keys) { Raise(m_lvItems, "OnKeyDown", new KeyEventArgs(keys)); }
            public void SelectFirstRow() { m_tmItems.Selections.SelectRow(0); }
            public void LeaveCode(string text) { m_txtCode.Text = text; Raise(m_txtCode, "OnLeave", EventArgs.Empty); }
            public string CodeText { get { return m_txtCode.Text; } }
            public void Scan() { FillFormTuples(); }
            public List<ControlDbFieldTuple> Tuples { get { return m_tuples; } }
            public LiteTextBox Description { get { return m_txtDescription; } }

            private static void Raise(Control control, string method, EventArgs e)
            {
                // The lookup uses the argument's runtime type, so a KeyEventArgs finds
                // OnKeyDown(KeyEventArgs).
                typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                    .Invoke(control, new object[] { e });
            }
        }

        [Fact]
        public void ShortcutKeysSaveAndRefreshTheForm()
        {
            using (var form = new CodesForm())
            {
                // Ctrl+S saves and F5 reloads the list. A bare S does nothing, so exactly save and
                // list are recorded.
                form.Key(Keys.Control | Keys.S);
                form.Key(Keys.S);
                form.Key(Keys.F5);
                Assert.Equal(new[] { "save", "list" }, form.Calls);
            }
        }

        [Fact]
        public void DeleteKeyOnTheListDeletesOnlyWhenARowIsSelected()
        {
            using (var form = new CodesForm())
            {
                // With no row selected, Delete on the list calls nothing.
                form.ListKey(Keys.Delete);
                Assert.Empty(form.Calls);
                form.SelectFirstRow();
                // With row 001 selected, its record is first loaded without clearing the screen
                // and then deleted.
                form.ListKey(Keys.Delete);
                Assert.Equal(new[] { "load 001 False", "delete" }, form.Calls);
            }
        }

        [Fact]
        public void LeavingTheCodeBoxPadsTheCodeAndLoadsItsRecord()
        {
            using (var form = new CodesForm())
            {
                form.LeaveCode("7");
                Assert.Equal("007", form.CodeText);
                Assert.Equal(new[] { "load 007 True" }, form.Calls);

                // A code of only spaces is emptied and loads nothing, so the call count stays at
                // one.
                form.LeaveCode("  ");
                Assert.Equal(string.Empty, form.CodeText);
                Assert.Single(form.Calls);
            }
        }

        [Fact]
        public void AFieldRenamedOnAControlIsReadAndSavedUnderItsNewName()
        {
            using (var form = new CodesForm())
            {
                // FillFormTuples pairs each control with its database field, and the description
                // and code boxes appear under Descripcion and Codigo.
                form.Scan();
                Assert.Contains(form.Tuples, t => t.DbField == "Descripcion");
                Assert.Contains(form.Tuples, t => t.DbField == "Codigo");

                // Changing DbField updates the existing pairs without another Scan. The old name
                // disappears, and exactly one pair under the new name points at the description
                // box.
                form.Description.DbField = "Nombre";
                Assert.DoesNotContain(form.Tuples, t => t.DbField == "Descripcion");
                Assert.Single(form.Tuples, t => t.DbField == "Nombre" && t.Control == form.Description);
            }
        }
    }
}
