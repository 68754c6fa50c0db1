/*
 * Maps profile-to-interruption assignments to per-company PERFILES_INTERRUPCIONES tables for
 * GeneralRepository. Each assignment links an interruption, a profile and a day type, with a
 * boolean Publico flag, and all four columns identify a row.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesInterrupcionesRepository : GeneralRepository<PerfilesInterrupciones>
    {
        public PerfilesInterrupcionesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesInterrupciones entity)
        {
            // The four values follow GetColumnNames order, with Publico converted through
            // ToStringExt.
            return new string[] { entity.IdInterrupcion, entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToStringExt() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_INTERRUPCIONES{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "IdInterrupcion", "IdPerfil", "IdTipoDia", "Publico" };
        }

        protected override string GetCondition(PerfilesInterrupciones entity)
        {
            // All four columns form the key. The ids double single quotes, and Publico uses the
            // same ToStringExt form as when written.
            return $@"IdInterrupcion='{entity.IdInterrupcion?.Replace("'", "''")}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}'AND IdTipoDia='{entity.IdTipoDia?.Replace("'", "''")}'AND Publico='{entity.Publico.ToStringExt()}'";
        }

        protected override PerfilesInterrupciones GetEntityFromDb(TELVORIA dr)
        {
            // Each column is read by name, with Publico as a boolean and the ids as strings.
            return new PerfilesInterrupciones()
            {
                IdInterrupcion = dr.GetString("IdInterrupcion"),
                IdPerfil = dr.GetString("IdPerfil"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Publico = dr.GetBool("Publico")
            };
        }
    }
}
