/*
 * Converts Lite punches into Enterprise Fichajes that start open, with Estado 0 and not virtual.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;

namespace Parsers.LiteToEnterprise
{
    public class FichajesParser : GeneralParser<LiteFichajes, Fichajes>
    {
        protected override Fichajes ParseEntity(LiteFichajes entity)
        {
            // The source date fills Fecha, FechaOriginal and FechaValor; the time fills Hora and
            // HoraOriginal; and the padded incident ID fills both incident fields. Every new
            // record therefore starts with its original values equal to its current ones.
            return new Fichajes()
            {
                Cerrado = false,
                Estado = 0,
                Fecha = entity.Fecha,
                FechaOriginal = entity.Fecha,
                FechaValor = entity.Fecha,
                Hora = entity.Hora,
                HoraOriginal = entity.Hora,
                IdEmpleado = entity.IdEmpleado.ToDatabaseField(CodeLengths.EmployeeId),
                IdIncidencia = entity.IdIncidencia.PadLeft(CodeLengths.EventId, '0'),
                IdIncidenciaOriginal = entity.IdIncidencia.PadLeft(CodeLengths.EventId, '0'),
                IdTerminal = entity.IdTerminal.PadLeft(CodeLengths.DeviceId, '0'),
                Virtual = false
            };
        }
    }
}
