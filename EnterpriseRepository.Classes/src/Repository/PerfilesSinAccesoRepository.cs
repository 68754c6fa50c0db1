/*
 * Maps no-access profile windows to per-company PERFILES_SIN_ACCESO tables for GeneralRepository.
 * Desde and Hasta are held as dates in the entity and as text in the table. They are written
 * through ToDatabaseString and read back with ToDate. All five columns identify a row.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Shared.Common;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesSinAccesoRepository : GeneralRepository<PerfilesSinAcceso>
    {
        public PerfilesSinAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesSinAcceso entity)
        {
            // Desde and Hasta are converted with ToDatabaseString. Publico here is an integer
            // converted with ToString, not a boolean.
            return new string[] { entity.Desde.ToDatabaseString(), entity.Hasta.ToDatabaseString(), entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToString() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_SIN_ACCESO{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Desde", "Hasta", "IdPerfil", "IdTipoDia", "Publico" };
        }

        protected override string GetCondition(PerfilesSinAcceso entity)
        {
            // The condition interpolates Desde and Hasta with ToDatabaseString, so the matched
            // text is the stored form.
            return $@"Desde='{entity.Desde.ToDatabaseString()}' AND Hasta='{entity.Hasta.ToDatabaseString()}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND IdTipoDia='{entity.IdTipoDia?.Replace("'", "''")}' AND Publico='{entity.Publico}'";
        }

        protected override PerfilesSinAcceso GetEntityFromDb(TELVORIA dr)
        {
            // The date columns are read as strings and parsed with ToDate, reversing the
            // ToDatabaseString conversion used when writing. Publico is read as an integer.
            return new PerfilesSinAcceso()
            {
                Desde = dr.GetString("Desde").ToDate(),
                Hasta = dr.GetString("Hasta").ToDate(),
                IdPerfil = dr.GetString("IdPerfil"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Publico = dr.GetInt("Publico")
            };
        }
    }
}
