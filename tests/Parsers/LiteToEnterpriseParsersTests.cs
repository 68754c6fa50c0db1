/*
 * Feeds single records of the Lite edition, and events of the Pro edition, through the transfer
 * parsers and checks the Enterprise entities they return. The checks cover codes zero-padded to
 * each field's width, some event codes filtered out, types and models renumbered, and empty or
 * null values normalised.
 */
using System;
using System.Linq;
using CommonData.LiteRepository;
using CommonData.ProRepository;
using Xunit;
using LiteParsers = Parsers.LiteToEnterprise;
using ProParsers = Parsers.Database.ProToEnterprise;

namespace Tests.Parsers
{
    /// <summary>
    /// The rules by which the transfer turns another edition's records into Enterprise entities.
    /// </summary>
    public class LiteToEnterpriseParsersTests
    {
        [Fact]
        public void PunchesKeepTheirMomentAndGetEnterpriseWideCodes()
        {
            var punch = new LiteFichajes { IdEmpleado = "42", Fecha = new DateTime(2026, 3, 2), Hora = new TimeSpan(8, 5, 30), IdIncidencia = "7", IdTerminal = "2" };

            // Employee 42 is padded to nine digits, event 7 to four and terminal 2 to three. The
            // date and time are copied into the original fields, and the punch is not virtual.
            var parsed = new LiteParsers.FichajesParser().ParseData(new[] { punch }).Single();

            Assert.Equal("000000042", parsed.IdEmpleado);
            Assert.Equal("0007", parsed.IdIncidencia);
            Assert.Equal("0007", parsed.IdIncidenciaOriginal);
            Assert.Equal("002", parsed.IdTerminal);
            Assert.Equal(punch.Fecha, parsed.Fecha);
            Assert.Equal(punch.Fecha, parsed.FechaOriginal);
            Assert.Equal(punch.Hora, parsed.HoraOriginal);
            Assert.False(parsed.Virtual);
        }

        [Fact]
        public void EventsDropCode000AndBecomeAbsencesOrPresences()
        {
            var events = new[]
            {
                new LiteIncidencias { Codigo = "000", TipoIncidencia = 0 },
                new LiteIncidencias { Codigo = "5", TipoIncidencia = 0 },
                new LiteIncidencias { Codigo = "12", TipoIncidencia = 1 },
            };

            // Code "000" produces no entity. TipoIncidencia 0 becomes Tipo 3 and 1 becomes Tipo 2,
            // and codes are padded to four digits, so "5" becomes "0005".
            var parsed = new LiteParsers.IncidenciasParser().ParseData(events).ToList();

            Assert.Equal(new[] { "0005", "0012" }, parsed.Select(e => e.Codigo));
            Assert.Equal(new[] { 3, 2 }, parsed.Select(e => e.Tipo));
        }

        [Fact]
        public void ProEventsDropTheFixedCodes()
        {
            var events = new[] { new ProIncidencias { Codigo = "0003" }, new ProIncidencias { Codigo = "0010", Tipo = 2 } };

            // Of the two Pro events only "0010" passes, and it keeps its Tipo of 2.
            var parsed = new ProParsers.IncidenciasParser().ParseData(events).Single();

            Assert.Equal("0010", parsed.Codigo);
            Assert.Equal(2, parsed.Tipo);
        }

        [Fact]
        public void TerminalsMapTheirModelAndWriteDaylightSavingHoursAsTheDatabaseDoes()
        {
            var terminals = new[]
            {
                new LiteTerminales { Codigo = "1", Modelo = 6, ABDHour = "020000", AFDHour = "031500", NumeroSerie = null },
                new LiteTerminales { Codigo = "2", Modelo = 5, ABDHour = "", AFDHour = "" },
            };

            // Modelo 6 maps to 5 and 5 maps to 0. Six-digit hours pass through unchanged, empty
            // hours become "000000", and a null serial number becomes an empty string.
            var parsed = new LiteParsers.TerminalesParser().ParseData(terminals).ToList();

            Assert.Equal("001", parsed[0].Codigo);
            Assert.Equal(5, parsed[0].Modelo);
            Assert.Equal(0, parsed[1].Modelo);
            Assert.Equal("020000", parsed[0].ABDHour);
            Assert.Equal("031500", parsed[0].AFDHour);
            Assert.Equal("000000", parsed[1].ABDHour);
            Assert.Equal(string.Empty, parsed[0].NumeroSerie);
        }

        [Fact]
        public void EmployeesTakeTheChosenDefaultsAndPaddedCodes()
        {
            var employee = new LiteEmpleados { Codigo = "15", IdCentro = "1", IdUbicacion = "3", Nombre = "Ana" };

            // With the parser's defaults "0001", "1" and "2", the employee gets calendar and
            // schedule "0001" and profile "000000002". Its own code is padded to nine digits and
            // its centre to five.
            var parsed = new LiteParsers.EmpleadosParser("0001", "1", "2").ParseData(new[] { employee }).Single();

            Assert.Equal("000000015", parsed.Codigo);
            Assert.Equal("0001", parsed.IdCalendario);
            Assert.Equal("0001", parsed.IdHorario);
            Assert.Equal("000000002", parsed.IdPerfil);
            Assert.Equal("00001", parsed.IdCentro);
            Assert.Equal("Ana", parsed.Nombre);
        }

        [Fact]
        public void AccessByGroupPutsTheGroupInTheFirstSlotAndEmptyGroupSlotsStayEmpty()
        {
            var access = new LiteEmpleadosAcceso { IdEmpleado = "9", IdTerminal = "1", TipoAcceso = 0, IdGrupo = "4", IdFranja1 = "", IdFranja2 = "", IdFranja3 = "", TieneAcceso = true };
            // With TipoAcceso 0, group "4" goes into Opcion1 padded to "04", and TieneAcceso true
            // becomes Acceso 1.
            var parsedAccess = new LiteParsers.EmpleadosAccesoParser().ParseData(new[] { access }).Single();
            Assert.Equal("04", parsedAccess.Opcion1);
            Assert.Equal(1, parsedAccess.Acceso);

            var group = new LiteAccesosGrupos { Codigo = "1", IdTerminal = "3", IdFranja1 = "2", IdFranja2 = "", IdFranja3 = null };
            // Group slots are padded to two digits, and both an empty and a null slot come out as
            // an empty string.
            var parsedGroup = new LiteParsers.AccesosGruposParser().ParseData(new[] { group }).Single();
            Assert.Equal("02", parsedGroup.IdFranja1);
            Assert.Equal(string.Empty, parsedGroup.IdFranja2);
            Assert.Equal(string.Empty, parsedGroup.IdFranja3);
        }
    }
}
