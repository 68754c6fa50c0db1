/*
 * Maps FichajesAcceso access records to and from the company-suffixed FICHAJES_ACCESO table,
 * through nine parallel column names and values. A record is identified by employee, time and
 * date. On read, every id and the card number are zero-padded to their CodeLengths widths, while
 * Fecha and Hora stay as raw strings.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using System.Text;

namespace ProRepository.Classes
{
    public class ProFichajesAccesoRepository : GeneralRepository<FichajesAcceso>
    {
        public ProFichajesAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }
        /// <summary>
        /// Values follow GetColumnNames position by position. Denegado is written through
        /// ToStringExt, and all the other fields are already strings.
        /// </summary>
        protected override string[] GetValuesFromEntity(FichajesAcceso entity)
        {
            return new string[] {
                entity.Denegado.ToStringExt(),
                entity.Fecha,
                entity.Hora,
                entity.IdCentro,
                entity.IdEmpleado,
                entity.IdIncidencia,
                entity.IdTerminal,
                entity.IdUbicacion,
                entity.Tarjeta,
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"FICHAJES_ACCESO{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] {
                "Denegado",
                "Fecha",
                "Hora",
                "IdCentro",
                "IdEmpleado",
                "IdIncidencia",
                "IdTerminal",
                "IdUbicacion",
                "Tarjeta",
            };
        }

        /// <summary>
        /// The key is IdEmpleado plus Hora plus Fecha, each escaped. Two access records for the
        /// same employee at the same date and time therefore match the same condition.
        /// </summary>
        protected override string GetCondition(FichajesAcceso entity)
        {
            return $"IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}' AND Hora='{EscapeLiteral(entity.Hora)}' AND Fecha='{EscapeLiteral(entity.Fecha)}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Each id is padded to the width used for it elsewhere: IdCentro to CenterId, IdEmpleado
        /// to EmployeeId, IdIncidencia to EventId, IdTerminal to DeviceId and IdUbicacion to
        /// DepartmentId. Tarjeta is padded to CardId.
        /// </summary>
        protected override FichajesAcceso GetEntityFromDb(TELVORIA dr)
        {
            return new FichajesAcceso
            {
                Denegado = dr.GetBool("Denegado"),
                Fecha = dr.GetString("Fecha"), 
                Hora = dr.GetString("Hora"),
                IdCentro = dr.GetString("IdCentro").PadLeft(CodeLengths.CenterId,'0'),
                IdEmpleado = dr.GetString("IdEmpleado").PadLeft(CodeLengths.EmployeeId,'0'),
                IdIncidencia = dr.GetString("IdIncidencia").PadLeft(CodeLengths.EventId,'0'),
                IdTerminal = dr.GetString("IdTerminal").PadLeft(CodeLengths.DeviceId,'0'),
                IdUbicacion = dr.GetString("IdUbicacion").PadLeft(CodeLengths.DepartmentId,'0'),
                Tarjeta = dr.GetString("Tarjeta").PadLeft(CodeLengths.CardId,'0')
            };
        }
    }
}
