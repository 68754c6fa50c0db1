/*
 * Maps forced-access profile windows to per-company PERFILES_FORZAR_ACCESO tables for
 * GeneralRepository. Five columns are written, but rows are matched by an integer Indice column,
 * which GetEntityFromDb also reads back into the entity.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesForzarAccesoRepository : GeneralRepository<PerfilesForzarAcceso>
    {
        public PerfilesForzarAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesForzarAcceso entity)
        {
            // The values pair with the five names in GetColumnNames, with Publico converted
            // through ToStringExt.
            return new string[] { entity.Desde, entity.Hasta, entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToStringExt() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_FORZAR_ACCESO{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Desde", "Hasta", "IdPerfil", "IdTipoDia", "Publico" };
        }

        protected override string GetCondition(PerfilesForzarAcceso entity)
        {
            // The integer Indice alone identifies the row, so Indice 7 gives Indice='7'. An entity
            // built by GetEntityFromDb carries the Indice read from its row.
            return $@"Indice='{entity.Indice}'";
        }

        protected override PerfilesForzarAcceso GetEntityFromDb(TELVORIA dr)
        {
            // Indice is read here along with the five written columns.
            return new PerfilesForzarAcceso()
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                IdPerfil = dr.GetString("IdPerfil"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Indice = dr.GetInt("Indice"),
                Publico = dr.GetBool("Publico")
            };
        }
    }
}
