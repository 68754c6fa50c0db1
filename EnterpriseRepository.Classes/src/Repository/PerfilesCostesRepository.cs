/*
 * Maps profile cost assignments to per-company PERFILES_COSTES tables for GeneralRepository. Each
 * assignment links a profile, a cost and a day type, and carries a boolean Publico flag. All four
 * columns together identify a row.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesCostesRepository : GeneralRepository<PerfilesCostes>
    {
        public PerfilesCostesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesCostes entity)
        {
            // Publico uses ToStringExt, the same conversion GetCondition applies, so the written
            // and matched text take the same form.
            return new string[] { entity.IdCoste, entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToStringExt() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_COSTES{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "IdCoste", "IdPerfil", "IdTipoDia", "Publico" };
        }

        protected override string GetCondition(PerfilesCostes entity)
        {
            // All four columns form the key. The string ids double single quotes, and a null id
            // becomes an empty literal, e.g. IdTipoDia=''.
            return $@"IdCoste='{entity.IdCoste?.Replace("'", "''")}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND IdTipoDia='{entity.IdTipoDia?.Replace("'", "''")}' AND Publico='{entity.Publico.ToStringExt()}'";
        }

        protected override PerfilesCostes GetEntityFromDb(TELVORIA dr)
        {
            // The properties are assigned in a different order from the columns. This has no
            // effect because each one is read by column name.
            return new PerfilesCostes()
            {
                IdPerfil = dr.GetString("IdPerfil"),
                IdCoste = dr.GetString("IdCoste"),
                Publico = dr.GetBool("Publico"),
                IdTipoDia = dr.GetString("IdTipoDia")
            };
        }
    }
}
