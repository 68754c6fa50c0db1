/*
 * Maps access profile entries to per-company PERFILES_ACCESOS tables for GeneralRepository. An
 * entry has no single key column. GetCondition matches on all eight columns, so a row is
 * identified only by the full set of its values, and GetEntityFromDb reads those same eight
 * columns back.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesAccesoRepository : GeneralRepository<PerfilesAcceso>
    {
        /// <summary>
        /// databaseSettings is optional and reaches the base constructor as null when omitted.
        /// </summary>
        public PerfilesAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesAcceso entity)
        {
            // Acceso, Publico and Tipo are integers converted with ToString. The values line up
            // with GetColumnNames by index.
            return new string[] { entity.Acceso.ToString(), entity.IdPerfil, entity.IdTerminal, entity.Opcion1, entity.Opcion2, entity.Opcion3, entity.Publico.ToString(), entity.Tipo.ToString() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_ACCESOS{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Acceso", "IdPerfil", "IdTerminal", "Opcion1", "Opcion2", "Opcion3", "Publico", "Tipo" };
        }

        protected override string GetCondition(PerfilesAcceso entity)
        {
            // Every column appears in the condition. String fields double their single quotes, and
            // integers are quoted as text, so Acceso 2 gives Acceso='2'. A null string field
            // yields an empty literal such as Opcion3=''.
            return $@"Acceso='{entity.Acceso}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND IdTerminal='{entity.IdTerminal?.Replace("'", "''")}' AND Opcion1='{entity.Opcion1?.Replace("'", "''")}' AND Opcion2='{entity.Opcion2?.Replace("'", "''")}' AND Opcion3='{entity.Opcion3?.Replace("'", "''")}' AND Publico='{entity.Publico}' AND Tipo='{entity.Tipo}'";
        }

        protected override PerfilesAcceso GetEntityFromDb(TELVORIA dr)
        {
            // Acceso, Publico and Tipo are read as integers and the rest as strings, matching the
            // types that GetValuesFromEntity converts.
            return new PerfilesAcceso()
            {
                Acceso = dr.GetInt("Acceso"),
                IdPerfil = dr.GetString("IdPerfil"),
                IdTerminal = dr.GetString("IdTerminal"),
                Opcion1 = dr.GetString("Opcion1"),
                Opcion2 = dr.GetString("Opcion2"),
                Opcion3 = dr.GetString("Opcion3"),
                Publico = dr.GetInt("Publico"),
                Tipo = dr.GetInt("Tipo")
            };
        }
    }
}
