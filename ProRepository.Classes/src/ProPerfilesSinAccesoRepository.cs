/*
 * Maps PerfilesSinAcceso entities to and from a per-company table through the GeneralRepository
 * hooks. Values and column names are produced in matching order. The condition picks a row by all
 * five fields, and rows read back are rebuilt into entities.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Shared.Common;

namespace ProRepository.Classes
{
    public class ProPerfilesSinAccesoRepository : GeneralRepository<PerfilesSinAcceso>
    {
        public ProPerfilesSinAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }


        protected override string[] GetValuesFromEntity(PerfilesSinAcceso entity)
        {
            // The values must stay in the same order as GetColumnNames, because each value is
            // paired with the column at its position.
            return new[]
            {
                entity.Desde.ToDatabaseString(),entity.Hasta.ToDatabaseString(), entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            // The company id is appended with no separator, so company "01" gives
            // PERFILES_SIN_ACCESO01.
            return $"PERFILES_SIN_ACCESO{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
              "Desde", "Hasta", "IdPerfil", "IdTipoDia", "Publico"
            };
        }

        protected override string GetCondition(PerfilesSinAcceso entity)
        {
            // A row matches only when all five columns equal the entity's values, with the dates
            // formatted as in GetValuesFromEntity.
            return $"Desde='{entity.Desde.ToDatabaseString()}' AND Hasta='{entity.Hasta.ToDatabaseString()}' AND IdPerfil='{entity.IdPerfil}' AND IdTipoDia='{entity.IdTipoDia}' AND Publico='{entity.Publico}'";
        }

        protected override PerfilesSinAcceso GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesSinAcceso
            {
                Desde = dr.GetString("Desde").ToDate(),
                Hasta= dr.GetString("Hasta").ToDate(),
                IdPerfil= dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                IdTipoDia=string.Empty,
                Publico= dr.GetInt("Publico")
            };
        }
    }
}
