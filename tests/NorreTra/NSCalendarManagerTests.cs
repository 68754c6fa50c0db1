using System;
using System.Collections.Generic;
using BD;
using Utils;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// The new system's calendar (NorreTra's QUAVEVIOCalendarManager through TelneBex's NSCalendarManager)
    /// on an Enterprise database made on this machine's MariaDB as the program's start makes it:
    /// a year generated from the calendar's rotation, holidays and events, then read back per
    /// employee.
    /// </summary>
    [Collection("BD.IDB")]
    public class NSCalendarManagerTests : EnterpriseCompanyDatabase
    {
        /// <summary>
        /// A year generated from the rotation (first day a Monday: five working days, then the two
        /// rest day types) with a holiday, read back for an employee on that calendar; a private
        /// day of the employee stands before the public one.
        /// </summary>
        [Fact]
        public void AGeneratedYearGivesEachEmployeeDayItsTypeHolidayOrPrivateDay()
        {
            Sql("INSERT INTO CALENDARIO_FESTIVOS" + m_company + " (Fecha, IdTipoDia, IdCalendario, Descripcion) VALUES ('0501', '0', '" + Calendar + "', 'Labour day')");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, IdCalendario, IdHorario, Privilegios, Activo) VALUES ('42', 'Ana', '" + Calendar + "', '1', 0, 1)");
            var manager = new NSCalendarManager(DbId);

            Assert.True(manager.GenerateCalendar(Calendar, 2026));
            Sql("INSERT INTO CALENDARIO" + m_company + " (Fecha, Publico, IdTipoDia, IdVariante, IdIncidencia, IdHorario, TipoVariante, IdCalendario) VALUES ('20260429', 0, '3', '', 'S004', '', 0, '42')");

            Assert.Equal(365, Count("SELECT COUNT(*) FROM CALENDARIO" + m_company + " WHERE Publico = 1 AND IdCalendario = '" + Calendar + "'"));
            var expected = new Dictionary<DateTime, string>
            {
                { new DateTime(2026, 1, 1), "1" },   // a Thursday
                { new DateTime(2026, 4, 27), "1" },  // Monday
                { new DateTime(2026, 4, 29), "3" },  // the employee's private day
                { new DateTime(2026, 5, 1), "0" },   // the holiday, a Friday
                { new DateTime(2026, 5, 2), "3" },   // Saturday
                { new DateTime(2026, 5, 3), "4" },   // Sunday
            };
            foreach (var day in expected)
            {
                Assert.True(manager.GetDayInfo(day.Key, "42", out DayInfo info));
                Assert.Equal(day.Value, info.DayTypeId);
            }
            Assert.True(manager.GetDayInfo(new DateTime(2026, 4, 29), "42", out DayInfo privateDay));
            Assert.Equal("S004", privateDay.EventId);
            Assert.Equal(DayType.WorkingDay, manager.IsWorkingDay("42", "20260427"));
            Assert.Equal(DayType.Holiday, manager.IsWorkingDay("42", "20260501"));
        }

        /// <summary>
        /// A date past the generated year is in neither the employee's private calendar nor the
        /// public one: it is an undefined day, in the new system's calendar and in the old one's,
        /// and the old one finds no day for it however often it is asked.
        /// </summary>
        [Fact]
        public void ADateInNoCalendarRowIsAnUndefinedDay()
        {
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, IdCalendario, IdHorario, Privilegios, Activo) VALUES ('42', 'Ana', '" + Calendar + "', '1', 0, 1)");
            var manager = new NSCalendarManager(DbId);

            Assert.True(manager.GenerateCalendar(Calendar, 2026));

            Assert.Equal(DayType.Invalid, manager.IsWorkingDay("42", "20270104"));
            var classic = new CalendarManager(m_company);
            Assert.Equal(DayType.Invalid, classic.IsWorkingDay("42", "20270104"));
            // Asked again, for another employee of the calendar, the day is still not found.
            Assert.False(classic.GetDayInfo("20270104", "43", Calendar, out _));
        }

        /// <summary>
        /// A calendar event marks the generated days its AplicarDias chooses: all days, every day
        /// that is not a holiday type (so a conditional day too), or working days only.
        /// </summary>
        [Fact]
        public void ACalendarEventMarksTheDaysItsApplyToChooses()
        {
            Sql("INSERT INTO TIPO_DIA" + m_company + " (Codigo, Descripcion, Laborable) VALUES ('5', 'Conditional', 2)");
            Sql("UPDATE CALENDARIO_GENERACION" + m_company + " SET IdTipoDia = '5' WHERE Posicion = 5 AND IdCalendario = '" + Calendar + "'");
            Sql("INSERT INTO CALENDARIO_INCIDENCIAS" + m_company + " (FechaInicio, FechaFin, IdIncidencia, AplicarDias, IdCalendario) VALUES " +
                "('20260427', '20260503', 'S004', " + (int)EventDays.OnlyWorkingDays + ", '" + Calendar + "'), " +
                "('20260601', '20260607', 'S005', " + (int)EventDays.IgnoreHolidays + ", '" + Calendar + "'), " +
                "('20260608', '20260614', 'S006', " + (int)EventDays.AllDays + ", '" + Calendar + "')");
            var manager = new NSCalendarManager(DbId);

            Assert.True(manager.GenerateCalendar(Calendar, 2026));

            var expected = new Dictionary<DateTime, string>
            {
                { new DateTime(2026, 4, 27), "S004" }, // working day
                { new DateTime(2026, 5, 2), "" },      // conditional day: not a working day
                { new DateTime(2026, 6, 6), "S005" },  // conditional day: not a holiday
                { new DateTime(2026, 6, 7), "" },      // rest day type (Laborable 0)
                { new DateTime(2026, 6, 14), "S006" }, // rest day type, all days
            };
            foreach (var day in expected)
            {
                Assert.True(manager.GetPublicDayInfo(day.Key, Calendar, out DayInfo info));
                Assert.Equal(day.Value, info.EventId);
            }
            Assert.Equal(DayType.Conditional, manager.IsWorkingDay("5"));
            // A day type that is in no row is undefined, not an error.
            Assert.Equal(DayType.Invalid, manager.IsWorkingDay("9"));
        }

        /// <summary>
        /// A December date in an attendance month from 21 December to 20 January: the month ends in
        /// the next year, in the new system's calendar and in the old one's (CalendarManager).
        /// </summary>
        [Fact]
        public void ADecemberDateInAPeriodToJanuaryEndsItNextYear()
        {
            Sql("INSERT INTO PERIODOS_PRESENCIA" + m_company + " (Mes, Desde, Hasta) VALUES ('01', '1221', '0120')");
            var day = new DateTime(2026, 12, 25);
            var expected = new[] { new DateTime(2026, 12, 21), new DateTime(2027, 1, 20) };

            Assert.True(new NSCalendarManager(DbId).GetPeriodLimits(day, out DateTime start, out DateTime ending));
            Assert.Equal(expected, new[] { start, ending });
            Assert.True(new CalendarManager(m_company).GetPeriodLimits(day, out start, out ending));
            Assert.Equal(expected, new[] { start, ending });
        }
    }
}
