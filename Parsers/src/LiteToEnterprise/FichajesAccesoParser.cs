/*
 * Converts Lite access punches into FichajesAcceso records. Date and time are turned into database
 * strings, and each reference ID is padded to its own CodeLengths width.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;
using Shared.Common;

namespace Parsers.LiteToEnterprise
{
    public class FichajesAccesoParser : GeneralParser<LiteFichajesAcceso, FichajesAcceso>
    {
        protected override FichajesAcceso ParseEntity(LiteFichajesAcceso entity)
        {
            // Hora uses the Complete time format. IdIncidencia pads to EventId and IdUbicacion to
            // DepartmentId, while the employee ID goes through ToDatabaseField instead of PadLeft.
            // Denegado and Tarjeta are copied.
            return new FichajesAcceso()
            {
                Denegado = entity.Denegado,
                Fecha = entity.Fecha.ToDatabaseString(),
                Hora = entity.Hora.ToDatabaseString(TimeStringFormat.Complete),
                IdCentro = entity.IdCentro.PadLeft(CodeLengths.CenterId, '0'),
                IdEmpleado = entity.IdEmpleado.ToDatabaseField(CodeLengths.EmployeeId),
                IdIncidencia = entity.IdIncidencia.PadLeft(CodeLengths.EventId, '0'),
                IdTerminal = entity.IdTerminal.PadLeft(CodeLengths.DeviceId, '0'),
                IdUbicacion = entity.IdUbicacion.PadLeft(CodeLengths.DepartmentId, '0'),
                Tarjeta = entity.Tarjeta
            };
        }
    }
}
