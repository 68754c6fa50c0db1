/*
 * Maps TerminalesSinAcceso periods, each a Desde to Hasta range for one terminal, to and from the
 * company-suffixed TERMINALES_SIN_ACCESO table. The class also declares
 * IRepository.IRepository<TerminalesSinAcceso> directly.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using System.Text;

namespace ProRepository.Classes
{
    public class ProTerminalesSinAccesoRepository : GeneralRepository<TerminalesSinAcceso>, IRepository.IRepository<TerminalesSinAcceso>
    {
        public ProTerminalesSinAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        /// <summary>
        /// The order Desde, Hasta, IdTerminal matches GetColumnNames index by index.
        /// </summary>
        protected override string[] GetValuesFromEntity(TerminalesSinAcceso entity)
        {
            return new string[] { entity.Desde, entity.Hasta, entity.IdTerminal };
        }

        protected override string GetTableName(string companyId)
        {
            return $"TERMINALES_SIN_ACCESO{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Desde",
                "Hasta",
                "IdTerminal",
            };
        }

        /// <summary>
        /// A period is keyed by terminal and start only, so Hasta can be changed on an existing
        /// row. Two periods with the same terminal and Desde match the same condition.
        /// </summary>
        protected override string GetCondition(TerminalesSinAcceso entity)
        {
            return $"IdTerminal='{EscapeLiteral(entity.IdTerminal)}' AND Desde='{EscapeLiteral(entity.Desde)}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Desde and Hasta are kept as raw strings, and IdTerminal is zero-padded to
        /// CodeLengths.DeviceId like terminal ids in the access repositories.
        /// </summary>
        protected override TerminalesSinAcceso GetEntityFromDb(TELVORIA dr)
        {
            return new TerminalesSinAcceso()
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                IdTerminal = dr.GetString("IdTerminal").PadLeft(CodeLengths.DeviceId, '0')
            };
        }
    }
}
