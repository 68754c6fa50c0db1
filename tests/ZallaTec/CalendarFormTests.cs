using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>The calendars window (frmCalendarios), as the main window's menu opens it.</summary>
    [Collection("BD.IDB")]
    public class CalendarFormTests : CompanyWindowTest
    {
        /// <summary>
        /// A code that the company does not hold starts a new calendar; saved, it is written to
        /// CALENDARIO_PERFIL under the padded code.
        /// </summary>
        [Fact]
        public void ANewCalendarIsSavedToTheCompany()
        {
            var form = frmCalendarios.GetInstance();
            form.Show();
            try
            {
                WithMessagesAnswered(Settle);
                var code = Field<LiteTextBox>(form, "txtCode");
                code.Text = "5";
                WithMessagesAnswered(() => Raise(form, "txtCode_Leave"));
                Assert.Equal("000000005", code.Text);
                Field<LiteTextBox>(form, "txtDescription").Text = "Shop calendar";
                Save(form);

                Assert.Equal(1L, Count("SELECT COUNT(*) FROM CALENDARIO_PERFIL" + m_company + " WHERE Codigo = '000000005' AND Descripcion = 'Shop calendar'"));
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Staff > Calendars: a new calendar saved, then "Calendar generate" for this year with a
        /// weekly pattern of two day types (five working days, then two Saturdays) stores each day of
        /// the year in CALENDARIO; a day made a holiday by "Apply changes" and saved is shown so when
        /// the calendar is opened again.
        /// </summary>
        [Fact]
        public void AGeneratedCalendarStoresItsDaysAndKeepsAHolidayChangedByHand()
        {
            int year = DateTime.Today.Year;
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    Enter(form, "5");
                    Field<LiteTextBox>(form, "txtDescription").Text = "Real calendar";
                    Save(form);
                    Enter(form, "5");
                    using (var user = new Timer { Interval = 300 })
                    {
                        user.Tick += (sender, e) =>
                        {
                            var dialog = Application.OpenForms.OfType<frmCalendarsGenerate>().FirstOrDefault(f => f.Visible);
                            if (dialog == null) return;
                            user.Stop();
                            try
                            {
                                // The period's last row (Sunday) is given the Saturday's day type in its cell's list.
                                var period = Field<XPTable.Models.Table>(Field<Control>(dialog, "m_cgcGeneration"), "m_lvDayTypes");
                                typeof(XPTable.Models.Table).GetMethod("EditCell", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(period, new object[] { 6, 0 });
                                var list = (XPTable.Editors.ComboBoxCellEditor)period.ColumnModel.Columns[0].Editor;
                                for (list.SelectedIndex = 0; list.SelectedKey != "3"; list.SelectedIndex++) { }
                                typeof(XPTable.Models.Table).GetMethod("StopEditing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(period, new object[] { true });
                                Field<LiteButton>(dialog, "m_cmdAccept").PerformClick();
                            }
                            finally
                            {
                                // A refused Accept leaves the dialog open: it is closed, generating nothing.
                                if (dialog.Visible) dialog.Close();
                            }
                        };
                        user.Start();
                        WithMessagesAnswered(() => Field<LiteButton>(form, "cmdCalendarGenerate").PerformClick());
                    }
                    Save(form);

                    string days = "SELECT COUNT(*) FROM CALENDARIO" + m_company + " WHERE IdCalendario = '000000005' AND Publico = 1";
                    Assert.Equal(DateTime.IsLeapYear(year) ? 366L : 365L, Count(days + " AND Fecha LIKE '" + year + "%'"));
                    int weekends = Enumerable.Range(0, DateTime.IsLeapYear(year) ? 366 : 365).Select(d => new DateTime(year, 1, 1).AddDays(d))
                        .Count(d => d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday);
                    Assert.Equal((long)weekends, Count(days + " AND IdTipoDia = '3'"));

                    // The first of this month is clicked and made a holiday (day type 0).
                    ApplyToFirstDay(form, "0");
                }
                finally
                {
                    form.Close();
                }

                form = Open(host);
                try
                {
                    Enter(form, "5");
                    Assert.Equal("0", Field<Mes>(form, "Calendar").MonthDays[0].DayTypeId);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>
        /// Staff > Calendars: the first of this month of a new calendar, made a working day by hand
        /// with "Apply changes" and saved, is stored under its date, and that day's closure is
        /// worked out again for the calendar's employee, who has two punches that day.
        /// </summary>
        [Fact]
        public void ADaySetByHandIsStoredAndClosedForTheCalendarsEmployee()
        {
            string day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("yyyyMMdd");
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    SaveCalendar5(form);
                    Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000001', 'Ann', 'Smith', '000000000', '000000005', '0001', 0)");
                    Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('000000001', '" + DateTime.Today.Year + "0101')");
                    Sql("INSERT INTO HORARIOS" + m_company + " (Codigo, Descripcion, Desde, Hasta, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, TotalPrimera, "
                        + "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2, TotalSegunda, TipoHorario) "
                        + "VALUES ('0001', 'Day', '0000', '2359', '0600', '0800', '1000', '1500', '1700', '2000', 540, '', '', '', '', '', '', 0, 0)");
                    foreach (var time in new[] { "080700", "170500" })
                        Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, FechaValor, IdTerminal, IdIncidencia, IdIncidenciaOriginal) VALUES ('000000001', '"
                            + day + "', '" + time + "', '" + day + "', '" + time + "', '" + day + "', '001', '0000', '0000')");

                    ApplyToFirstDay(form, "1");
                }
                finally
                {
                    form.Close();
                }
            }

            Assert.Equal(1L, Count("SELECT COUNT(*) FROM CALENDARIO" + m_company + " WHERE IdCalendario = '000000005' AND Publico = 1 AND Fecha = '" + day + "' AND IdTipoDia = '1'"));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM CIERRE" + m_company + " WHERE IdEmpleado = '000000001' AND Fecha = '" + day + "'"));
        }

        /// <summary>
        /// Staff > Calendars: a calendar given to an employee is deleted (its employee moved to the
        /// general calendar, as the question offers); its own days go with it, and the private days
        /// of the employee whose code is the calendar's stay.
        /// </summary>
        [Fact]
        public void ADeletedCalendarTakesItsDaysAndLeavesAnEmployeesPrivateDays()
        {
            using (var host = new MenuHost())
            {
                var form = Open(host);
                try
                {
                    SaveCalendar5(form);
                    Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, IdPerfil, IdCalendario, IdHorario, TurnoNoche) VALUES ('000000005', 'Ann', 'Smith', '000000000', '000000005', '0001', 0)");
                    Sql("INSERT INTO CALENDARIO" + m_company + " (IdCalendario, Fecha, Publico, IdTipoDia) VALUES ('000000005', '20250303', 1, '1'), ('000000005', '20250304', 0, '0')");

                    Enter(form, "5");
                    WithMessagesAnswered(() => Field<LiteButton>(form, "cmdDelete").PerformClick());
                }
                finally
                {
                    form.Close();
                }
            }

            Assert.Equal(0L, Count("SELECT COUNT(*) FROM CALENDARIO_PERFIL" + m_company + " WHERE Codigo = '000000005'"));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM CALENDARIO" + m_company + " WHERE IdCalendario = '000000005' AND Publico = 1"));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM CALENDARIO" + m_company + " WHERE IdCalendario = '000000005' AND Publico = 0"));
        }

        /// <summary>The calendars window as the Staff > Calendars menu item opens it.</summary>
        private frmCalendarios Open(MenuHost host)
        {
            WithMessagesAnswered(() => { Field<ToolStripMenuItem>(m_main, "m_mnuCalendars").PerformClick(); Settle(); });
            frmCalendarios form = null;
            WithMessagesAnswered(() => { form = host.Take(frmCalendarios.GetInstance()); Settle(); });
            return form;
        }

        /// <summary>The code typed in and its box left, which opens the calendar or starts a new one.</summary>
        private void Enter(frmCalendarios form, string code)
        {
            Field<LiteTextBox>(form, "txtCode").Text = code;
            WithMessagesAnswered(() => Raise(form, "txtCode_Leave"));
        }

        /// <summary>A new calendar 5 typed in and saved.</summary>
        private void SaveCalendar5(frmCalendarios form)
        {
            Enter(form, "5");
            Field<LiteTextBox>(form, "txtDescription").Text = "Shop calendar";
            Save(form);
        }

        /// <summary>
        /// Calendar 5 opened, the first of the shown month clicked, given the day type with "Apply
        /// changes", and the calendar saved.
        /// </summary>
        private void ApplyToFirstDay(frmCalendarios form, string dayType)
        {
            Enter(form, "5");
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Mes>(form, "Calendar").MonthDays[0], new object[] { EventArgs.Empty });
            Field<LiteComboBox>(form, "cmbDayType").SelectItem(dayType);
            Field<LiteButton>(form, "cmdApplyChanges").PerformClick();
            Save(form);
        }

        private void Save(frmCalendarios form)
        {
            WithMessagesAnswered(() =>
            {
                Field<LiteButton>(form, "cmdSave").PerformClick();
                // The saved days' closures are recalculated in the background; the window is
                // busy until they end.
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while ((bool)Field<object>(form, "m_bIsBusy") && clock.Elapsed.TotalSeconds < 30)
                    Settle();
            });
        }
    }
}
