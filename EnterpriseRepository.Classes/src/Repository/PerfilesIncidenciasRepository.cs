/*
 * Maps per-profile incidence rules to per-company PERFILES_INCIDENCIAS tables for
 * GeneralRepository. Each rule ties a profile and day type to an incidence over a Desde/Hasta
 * range, with an integer Tipo and a boolean Publico flag. GetCondition uses all seven columns as
 * the key.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesIncidenciasRepository : GeneralRepository<PerfilesIncidencias>
    {
        public PerfilesIncidenciasRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesIncidencias entity)
        {
            // IdIncidencia and Tipo come after Publico, matching their positions in
            // GetColumnNames.
            return new string[] { entity.Desde, entity.Hasta, entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToStringExt(), entity.IdIncidencia, entity.Tipo.ToString() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_INCIDENCIAS{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Desde", "Hasta", "IdPerfil", "IdTipoDia", "Publico", "IdIncidencia", "Tipo" };
        }

        protected override string GetCondition(PerfilesIncidencias entity)
        {
            // Every column takes part in the match. String fields double single quotes, and null
            // strings become '', while Publico uses the same ToStringExt form as the written
            // value.
            return $@"Desde='{entity.Desde?.Replace("'", "''")}' AND Hasta='{entity.Hasta?.Replace("'", "''")}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND IdTipoDia='{entity.IdTipoDia?.Replace("'", "''")}' AND Publico='{entity.Publico.ToStringExt()}' AND IdIncidencia='{entity.IdIncidencia?.Replace("'", "''")}' AND Tipo='{entity.Tipo}'";
        }

        protected override PerfilesIncidencias GetEntityFromDb(TELVORIA dr)
        {
            // Columns are read by name: Publico as a boolean, Tipo as an integer and the rest as
            // strings.
            return new PerfilesIncidencias()
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                IdPerfil = dr.GetString("IdPerfil"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Publico = dr.GetBool("Publico"),
                IdIncidencia = dr.GetString("IdIncidencia"),
                Tipo = dr.GetInt("Tipo")
            };
        }
    }
}
