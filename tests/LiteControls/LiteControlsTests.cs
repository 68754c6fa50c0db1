/*
 * Each test builds one control in code with no database, drives it through its own members and
 * checks what it returns, draws, raises or writes. Belonging to the "Windows Forms" collection
 * keeps these tests from running in parallel with the other classes of that collection.
 */
using System;
using System.IO;
using CommonData.Class;
using DrasaNix;
using XPTable.Models;
using Xunit;

namespace Tests.LiteControls
{
    /// <summary>
    /// The product's own controls that the screens are built from: a required text field, the
    /// wait window of long jobs, the tables' export to Excel, a dialog's buttons and a group's
    /// side header.
    /// </summary>
    [Collection("Windows Forms")]
    public class LiteControlsTests
    {
        [Fact]
        public void RequiredTextBoxLeftBlankFailsItsCheck()
        {
            var box = new LiteTextBox { DbField = "Descripcion" };
            // The value's field name matches DbField, and the value is only spaces, which this
            // required box must treat as blank and fail.
            box.SetValue(GroupConfiguration.Create(null, "Descripcion", "   "));
            Assert.False(box.CheckErrors());

            // The failed check's error is cleared before the box gets a real value and is checked
            // again.
            box.ClearError();
            box.SetValue(GroupConfiguration.Create(null, "Descripcion", "Night shift"));
            Assert.True(box.CheckErrors());
            Assert.Equal("Night shift", box.GetValue());

            // A nullable box passes with no value at all.
            var optional = new LiteTextBox { IsDbNullable = true };
            Assert.True(optional.CheckErrors());
        }

        [Fact]
        public void WaitWindowGivesBackTheJobsResultAndItsError()
        {
            // The 2 and 3 after the caption reach the job as e.Arguments; it sets 2 + 3 = 5 as
            // e.Result, which Show returns, after changing the window's message midway.
            object result = WaitWindow.Show((s, e) => { e.Window.Message = "Second step"; e.Result = (int)e.Arguments[0] + (int)e.Arguments[1]; }, "Working", 2, 3);
            Assert.Equal(5, result);

            // An exception thrown inside the job comes out of Show with its type and message kept.
            var error = Assert.Throws<InvalidOperationException>(() => WaitWindow.Show((s, e) => { throw new InvalidOperationException("no connection"); }, "Working"));
            Assert.Equal("no connection", error.Message);
        }

        /// <summary>
        /// A button pressed as a dialog's default button gives its form its dialog result, and a
        /// disabled one is not clicked.
        /// </summary>
        [Fact]
        public void APressedButtonGivesItsFormItsResultUnlessDisabled()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                // The button sits on a form so its DialogResult has a form to pass to.
                var button = new LiteButton { DialogResult = System.Windows.Forms.DialogResult.OK };
                form.Controls.Add(button);
                int clicks = 0;
                button.Click += (sender, e) => clicks++;
                // While disabled, PerformClick must raise no Click.
                button.Enabled = false;
                button.PerformClick();
                Assert.Equal(0, clicks);

                button.Enabled = true;
                button.PerformClick();
                Assert.Equal(1, clicks);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
            }
        }

        /// <summary>A group taller than wide with its header on the left has the whole side filled as header.</summary>
        [Fact]
        public void ALeftHeaderFillsTheWholeSideOfATallGroup()
        {
            // The group is 40 pixels wide and 200 tall with its header on the left.
            using (var group = new LiteGroup { Size = new System.Drawing.Size(40, 200), HeaderPosition = global::DrasaNix.Enums.HeaderPosition.Left })
            using (var picture = new System.Drawing.Bitmap(40, 200))
            {
                group.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, 40, 200));
                // x is the middle of the header's width, and pixels near the top (y 30) and the
                // bottom (y 170) of that column must match for the header to span the whole side.
                int x = group.HeaderSize / 2;
                Assert.Equal(picture.GetPixel(x, 170), picture.GetPixel(x, 30));
            }
        }

        [Fact]
        public void TableExportsItsVisibleColumnsAndRowsForExcel()
        {
            var table = new LiteTable { ColumnModel = new ColumnModel(), TableModel = new TableModel() };
            // The middle column is hidden, so it must be left out of the export.
            table.ColumnModel.Columns.AddRange(new Column[] { new TextColumn { Text = "Code" }, new TextColumn { Text = "Hidden", Visible = false }, new TextColumn { Text = "Name" } });
            // The last value holds &, < and >, which must come out escaped in the XML.
            table.TableModel.Rows.Add(new Row(new[] { "01", "x", "Smith & <Sons>" }));
            // GetTempFileName creates the file; the finally block deletes it whether or not an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                table.ExportToExcel(path);
                string xml = File.ReadAllText(path);
                // The header row holds only the visible titles, Code then Name.
                Assert.Contains("<Row><Cell><Data ss:Type=\"String\">Code</Data></Cell><Cell><Data ss:Type=\"String\">Name</Data></Cell></Row>", xml);
                Assert.Contains("<Row><Cell><Data ss:Type=\"String\">01</Data></Cell><Cell><Data ss:Type=\"String\">Smith &amp; &lt;Sons&gt;</Data></Cell></Row>", xml);
                Assert.DoesNotContain("Hidden", xml);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
