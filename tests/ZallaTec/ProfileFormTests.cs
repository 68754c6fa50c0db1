using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The profiles window (frmProfiles), as the main window's menu item opens it.</summary>
    [Collection("BD.IDB")]
    public class ProfileFormTests : CompanyWindowTest
    {
        private frmProfiles Open(MenuHost host)
        {
            WithMessagesAnswered(() => { Field<ToolStripMenuItem>(m_main, "m_mnuProfiles").PerformClick(); Settle(); });
            frmProfiles form = null;
            WithMessagesAnswered(() => { form = host.Take(frmProfiles.GetInstance()); Settle(); });
            return form;
        }

        private void Enter(frmProfiles form, string code)
        {
            Field<LiteTextBox>(form, "m_txtCode").Text = code;
            WithMessagesAnswered(() => Raise(form, "m_txtCode_Leave"));
        }

        /// <summary>Two new profiles, typed in and saved one after the other, are written to the company's PERFILES.</summary>
        [Fact]
        public void NewProfilesAreSavedToTheCompany()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    foreach (var (code, description) in new[] { ("3", "Part time"), ("4", "Night shift") })
                    {
                        Enter(form, code);
                        Field<LiteTextBox>(form, "m_txtDescription").Text = description;
                        WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());
                    }

                    Assert.Empty(m_messages);
                    Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES" + m_company + " WHERE Codigo = '000000003' AND Descripcion = 'Part time'"));
                    Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES" + m_company + " WHERE Codigo = '000000004' AND Descripcion = 'Night shift'"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// A no-access range typed into a new profile's first settings tab (its table headed From
        /// and To), its dates picked in the table's cells, is saved to PERFILES_SIN_ACCESO and
        /// shown again when the profile is read back.
        /// </summary>
        [Fact]
        public void AHolidayRangeIsSavedAndReadBack()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Enter(form, "6");
                    Field<LiteTextBox>(form, "m_txtDescription").Text = "Holidays";
                    var table = Field<LiteTable>(Field<object>(Field<object>(form, "m_profileSettingsControl"), "m_holidays"), "m_lvHolidays");
                    Assert.Equal(new[] { "From", "To" }, table.ColumnModel.Columns.Take(2).Select(c => c.Text));
                    // Each date as the user picks it: a double click on its cell, the date, Enter.
                    foreach (var (x, date) in new[] { (100, new DateTime(2026, 8, 3)), (450, new DateTime(2026, 8, 14)) })
                    {
                        On(table, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, 40, 0));
                        var picker = Field<DateTimePicker>(table.ColumnModel.Columns[x < 300 ? 0 : 1].Editor, "calendar");
                        picker.Value = date;
                        On(picker, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    }
                    WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());
                    Enter(form, "7");
                    Enter(form, "6");

                    Assert.Empty(m_messages);
                    Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES_SIN_ACCESO" + m_company + " WHERE IdPerfil = '000000006' AND Publico = 1 AND Desde = '20260803' AND Hasta = '20260814'"));
                    Assert.Equal(new DateTime(2026, 8, 14), table.TableModel[0, 1].Data);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// A rounding typed into a new profile's Roundings tab is saved to PERFILES_E_S and shown
        /// again when the profile is read back.
        /// </summary>
        [Fact]
        public void ARoundingIsSavedToTheProfileAndReadBack()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Enter(form, "8");
                    Field<LiteTextBox>(form, "m_txtDescription").Text = "Rounded";
                    var settings = Field<object>(form, "m_profileSettingsControl");
                    Field<TabControl>(settings, "m_tabs").SelectedIndex = 2;
                    var table = Field<LiteTable>(Field<object>(settings, "m_roundings"), "m_lvRoundings");
                    // Each cell as the user fills it: a double click on it, its value (the first
                    // day type, Entry), Enter.
                    foreach (var (column, time) in new[] { (0, ""), (1, "07:50"), (2, "08:10"), (3, "08:00"), (4, "") })
                    {
                        int x = table.HeaderRectangle.X + table.ColumnModel.Columns.Take(column).Sum(c => c.Width) + 4;
                        On(table, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, table.HeaderRectangle.Bottom + 4, 0));
                        var box = (Control)typeof(XPTable.Editors.CellEditor).GetProperty("Control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table.ColumnModel.Columns[column].Editor);
                        if (box is System.Windows.Forms.ComboBox combo) combo.SelectedIndex = 0;
                        else box.Text = time;
                        On(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    }
                    WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());
                    Enter(form, "9");
                    Enter(form, "8");

                    Assert.Empty(m_messages);
                    Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES_E_S" + m_company + " WHERE IdPerfil = '000000008' AND Publico = 1 AND Tipo = 0 AND Desde = '0750' AND Hasta = '0810' AND Redondeada = '0800'"));
                    Assert.Equal(new TimeSpan(7, 50, 0), table.TableModel[0, 1].Data);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// A profile an employee has, saved and its changes applied to its employees (Yes), gives
        /// the employee its own copy of the profile's no-access range.
        /// </summary>
        [Fact]
        public void AnAppliedProfileIsCopiedToItsEmployee()
        {
            Sql("INSERT INTO PERFILES" + m_company + " (Codigo, Descripcion) VALUES ('000000006', 'Holidays')");
            Sql("INSERT INTO PERFILES_SIN_ACCESO" + m_company + " (IdPerfil, Publico, Desde, Hasta) VALUES ('000000006', 1, '20260803', '20260814')");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil) VALUES ('000000001', 'Ann', 'Smith', '000000006')");
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Enter(form, "6");
                    WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                    Assert.Equal(1L, Count("SELECT COUNT(*) FROM PERFILES_SIN_ACCESO" + m_company + " WHERE IdPerfil = '000000001' AND Publico = 0 AND Desde = '20260803' AND Hasta = '20260814'"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        private static void On(Control control, string handler, EventArgs e) =>
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });

        /// <summary>
        /// A blank window cannot be saved; a new profile whose code is then emptied gets the code
        /// box's required-field message and is not saved.
        /// </summary>
        [Fact]
        public void AnEmptyCodeGetsTheFormsMessage()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Assert.False(Field<LiteButton>(form, "m_cmdSave").Enabled);
                    Enter(form, "5");
                    Field<LiteTextBox>(form, "m_txtDescription").Text = "No code";
                    var code = Field<LiteTextBox>(form, "m_txtCode");
                    code.Text = string.Empty;
                    WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());

                    Assert.Empty(m_messages);
                    Assert.Equal(string.Format(global::LiteControls.Idioma.GeneralTexts.NoBlankField, "Codigo"), Field<ToolTip>(code, "error").GetToolTip(code));
                    Assert.Equal(0L, Count("SELECT COUNT(*) FROM PERFILES" + m_company + " WHERE Descripcion = 'No code'"));
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
