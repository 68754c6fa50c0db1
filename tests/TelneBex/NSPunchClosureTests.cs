using BD;
using System;
using NorreTra.Workday;
using TelneBex.Punches;
using Tests.NorreTra;
using Utils;
using Xunit;

namespace Tests.TelneBex
{
    /// <summary>
    /// The new system's closure (TelneBex's NSPunchClosure on NorreTra's QUAVEVIOPunchClosure) as the Pro
    /// transfer's expected time generation (DBTransfer.Classes.Transfer) runs it: started on a company, it gives each
    /// calendar day its workday, or the variant the calendar names, and that workday's hours.
    /// </summary>
    [Collection("BD.IDB")]
    public class NSPunchClosureTests : EnterpriseCompanyDatabase
    {
        [Fact]
        public void AWeeksExpectedHoursComeFromTheCalendarDaysWorkdaysAndVariants()
        {
            const string columns = " (Codigo, Descripcion, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, TotalPrimera, " +
                "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2, TotalSegunda, Desde, Hasta, TipoHorario, ControlVariante) VALUES ";
            Sql("INSERT INTO HORARIOS" + m_company + columns +
                "('1', 'Split', '0700', '0800', '0900', '1200', '1300', '1400', 300, '1330', '1400', '1430', '1600', '1700', '1800', 180, '0000', '2359', 0, 0), " +
                "('2', 'Morning', '0700', '0800', '0900', '1300', '1400', '1500', 360, '', '', '', '', '', '', 0, '0000', '2359', 0, 0)");
            Sql("INSERT INTO HORARIO_VARIANTES" + m_company + " (IdVariante, IdHorarioPadre, IdHorario) VALUES ('1', '1', '2')");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, IdCalendario, IdHorario, IdPerfil, Privilegios, Activo) VALUES ('42', 'Ana', '" + Calendar + "', '1', '000000000', 0, 1)");
            var calendar = new NSCalendarManager(DbId);
            Assert.True(calendar.GenerateCalendar(Calendar, 2026));
            // Wednesday of the week runs the variant.
            Sql("UPDATE CALENDARIO" + m_company + " SET IdVariante = '1' WHERE Fecha = '20260506' AND Publico = 1");

            using (var closure = new NSPunchClosure(DbId))
            {
                Assert.True(closure.StartManagers());

                int minutes = 0;
                for (var day = new DateTime(2026, 5, 4); day <= new DateTime(2026, 5, 10); day = day.AddDays(1))
                {
                    Assert.True(calendar.GetDayInfo(day, "42", out DayInfo info));
                    if (calendar.IsWorkingDay(info.DayTypeId) != DayType.WorkingDay)
                        continue;
                    string workdayId = "1";
                    if (info.VariantId != string.Empty)
                        Assert.True(closure.SearchVariant("1", info.VariantId, out workdayId));
                    Assert.True(closure.GetWorkday(workdayId, out WorkdayData workday));
                    minutes += workday.WorkdayTotalTime;
                }

                // Four split days of 8 h and the variant's 6 h; the weekend adds nothing.
                Assert.Equal(4 * 480 + 360, minutes);
                // An unknown variant keeps the employee's own workday.
                Assert.True(closure.SearchVariant("1", "9", out string unknown));
                Assert.Equal("1", unknown);
            }
        }

        /// <summary>
        /// Closing a week of an employee: each day gets its worked time from its punches and its
        /// expected time from its workday; a working day without punches gets the profile's absence
        /// event, a rest day none.
        /// </summary>
        [Fact]
        public void ClosingAWeekGivesEachDayItsWorkedAndExpectedTime()
        {
            const string columns = " (Codigo, Descripcion, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, TotalPrimera, " +
                "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2, TotalSegunda, Desde, Hasta, TipoHorario, ControlVariante) VALUES ";
            Sql("INSERT INTO HORARIOS" + m_company + columns +
                "('1', 'Split', '0700', '0800', '0900', '1200', '1300', '1400', 300, '1330', '1400', '1430', '1600', '1700', '1800', 180, '0000', '2359', 0, 0)");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, IdCalendario, IdHorario, IdPerfil, Privilegios, Activo) VALUES ('42', 'Ana', '" + Calendar + "', '1', '000000000', 0, 1)");
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('42', '20260101')");
            Assert.True(new NSCalendarManager(DbId).GenerateCalendar(Calendar, 2026));
            foreach (var punch in new[] { "20260504080000", "20260504170000", "20260505081500", "20260505163000" })
                Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdIncidenciaOriginal, IdTerminal, Cerrado, FechaValor, Estado, `Virtual`) " +
                    "VALUES ('42', '" + punch.Substring(0, 8) + "', '" + punch.Substring(8) + "', '" + punch.Substring(0, 8) + "', '" + punch.Substring(8) + "', '0000', '0000', '001', 0, '', 0, 0)");

            using (var closure = new NSPunchClosure(DbId))
            {
                Assert.True(closure.StartManagers());
                closure.SetClosureLimits(new DateTime(2026, 5, 4), new DateTime(2026, 5, 10), false);
                Assert.True(closure.ProcessPunches("42"), closure.Transaction.Err.Description);
            }

            // Event, worked and expected minutes, day kind (H and the workday, I an event, D rest).
            Assert.Equal("1|540|480|H1", Closure("20260504"));
            Assert.Equal("1|495|480|H1", Closure("20260505"));
            Assert.Equal("S004|0|480|I", Closure("20260506"));
            Assert.Equal("|0|0|D", Closure("20260509"));
        }

        /// <summary>
        /// A day the calendar gives a paid event, on a workday that justifies late entries by the
        /// calendar: an entry at 08:15, after the 08:00 start but within its margin, has the 15
        /// minutes from the start charged to that event, and they count as work.
        /// </summary>
        [Fact]
        public void ALateEntryOnACalendarEventDayIsChargedToTheEventFromTheStart()
        {
            const string columns = " (Codigo, Descripcion, InicioEntrada1, EntradaTeorica1, FinEntrada1, InicioSalida1, SalidaTeorica1, FinSalida1, TotalPrimera, " +
                "InicioEntrada2, EntradaTeorica2, FinEntrada2, InicioSalida2, SalidaTeorica2, FinSalida2, TotalSegunda, Desde, Hasta, TipoHorario, ControlVariante, JustificarRetrasoCalendario) VALUES ";
            Sql("INSERT INTO HORARIOS" + m_company + columns +
                "('1', 'Split', '0700', '0800', '0900', '1200', '1300', '1400', 300, '1330', '1400', '1430', '1600', '1700', '1800', 180, '0000', '2359', 0, 0, 1)");
            Sql("INSERT INTO INCIDENCIAS" + m_company + " (Codigo, Descripcion, Tipo, Valorada) VALUES ('0300', 'Training', 2, 1)");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, IdCalendario, IdHorario, IdPerfil, Privilegios, Activo) VALUES ('42', 'Ana', '" + Calendar + "', '1', '000000000', 0, 1)");
            Sql("INSERT INTO EMPLEADOS_ALTABAJA" + m_company + " (IdEmpleado, Fecha) VALUES ('42', '20260101')");
            Assert.True(new NSCalendarManager(DbId).GenerateCalendar(Calendar, 2026));
            Sql("UPDATE CALENDARIO" + m_company + " SET IdIncidencia = '0300' WHERE Fecha = '20260505'");
            foreach (var punch in new[] { "20260505081500", "20260505163000" })
                Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdIncidenciaOriginal, IdTerminal, Cerrado, FechaValor, Estado, `Virtual`) " +
                    "VALUES ('42', '" + punch.Substring(0, 8) + "', '" + punch.Substring(8) + "', '" + punch.Substring(0, 8) + "', '" + punch.Substring(8) + "', '0000', '0000', '001', 0, '', 0, 0)");

            using (var closure = new NSPunchClosure(DbId))
            {
                Assert.True(closure.StartManagers());
                closure.SetClosureLimits(new DateTime(2026, 5, 5), new DateTime(2026, 5, 5), false);
                Assert.True(closure.ProcessPunches("42"), closure.Transaction.Err.Description);
            }

            Assert.Equal("1|510|480|H1", Closure("20260505"));
        }

        /// <summary>
        /// Closing an employee code that has no row (e.g. one removed since its punches came in)
        /// is refused, rather than run with no employee.
        /// </summary>
        [Fact]
        public void ClosingAnUnknownEmployeeIsRefused()
        {
            using (var closure = new NSPunchClosure(DbId))
            {
                Assert.True(closure.StartManagers());
                closure.SetClosureLimits(new DateTime(2026, 5, 4), new DateTime(2026, 5, 10), false);
                Assert.False(closure.ProcessPunches("99"));
            }
        }

        /// <summary>
        /// The weekly payroll compensation a closure runs over its range: over late December into
        /// January (weeks 52 to 1), a week whose duty time item is under the profile's minimum is
        /// topped up from the matched item.
        /// </summary>
        [Fact]
        public void AWeeklyCompensationOverTheNewYearTopsUpTheWeekFromTheMatchedItem()
        {
            Sql("INSERT INTO PERFILES_COMPENSACION" + m_company + " (IdPerfil, Publico, Periodo, TipoCompensacion, MinimoHoras) VALUES ('42', 0, 0, 1, '0100')");
            Sql("INSERT INTO PERFILES_COMP_H_NORM" + m_company + " (IdPerfil, Publico, IdCosteConcepto) VALUES ('42', 0, '01')");
            Sql("INSERT INTO PERFILES_COMP_EQ" + m_company + " (IdPerfil, Publico, IdCosteConceptoOrigen, IdCosteConceptoDestino, TiempoMinimo) VALUES ('42', 0, '01', '02', 0)");
            Sql("INSERT INTO CIERRE_COSTES" + m_company + " (IdEmpleado, Fecha, IdCosteConcepto, Tiempo, Precio, Semana, Mes, Anho) VALUES " +
                "('42', '20251222', '01', 30, '0', 52, 12, 2025), ('42', '20251222', '02', 120, '0', 52, 12, 2025)");

            var payroll = new global::TelneBex.Payroll.NSPayrollManager(DbId);
            Assert.True(payroll.StartManager());
            payroll.SetEmployee(new global::TelneBex.Employees.ExtendedEmployee { Code = "42" });
            Assert.True(payroll.ApplyPayrollCompensation("42", new DateTime(2025, 12, 22), new DateTime(2026, 1, 2)));

            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
            {
                db.Query("SELECT IdCosteConcepto, Tiempo FROM CIERRE_COSTES" + m_company + " WHERE IdEmpleado = '42' ORDER BY IdCosteConcepto");
                string times = "";
                while (db.Read())
                    times += db.GetString("IdCosteConcepto") + "=" + db.GetInt("Tiempo") + " ";
                Assert.Equal("01=60 02=90 ", times);
            }
        }

        private string Closure(string date)
        {
            using (var db = TELVORIAProvider.GetTELVORIA(DbId))
            {
                db.Query("SELECT Incidencia, Total, HorasEstandar, TipoDia FROM CIERRE" + m_company + " WHERE IdEmpleado = '42' AND Fecha = '" + date + "'");
                return db.Read() ? db.GetString("Incidencia") + "|" + db.GetInt("Total") + "|" + db.GetInt("HorasEstandar") + "|" + db.GetString("TipoDia") : null;
            }
        }
    }
}
