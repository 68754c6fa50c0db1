/*
 * Maps entry/exit profile rules to per-company PERFILES_E_S tables for GeneralRepository. Each
 * rule has a Desde/Hasta range held as text, a day type, a rounding text, an integer Tipo and a
 * boolean Publico flag. GetCondition matches on all seven columns.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesESRepository : GeneralRepository<PerfilesES>
    {
        public PerfilesESRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesES entity)
        {
            // Desde, Hasta and Redondeada are written as given. Publico goes through ToStringExt
            // and Tipo through ToString, in GetColumnNames order.
            return new string[] { entity.Desde, entity.Hasta, entity.IdPerfil, entity.IdTipoDia, entity.Publico.ToStringExt(), entity.Redondeada, entity.Tipo.ToString() };
        }

        protected override string GetTableName(string companyId)
        {
            // The underscores stay in the name, so company 01 gives PERFILES_E_S01.
            return $@"PERFILES_E_S{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Desde", "Hasta", "IdPerfil", "IdTipoDia", "Publico", "Redondeada", "Tipo" };
        }

        protected override string GetCondition(PerfilesES entity)
        {
            // The string fields double their single quotes, and Tipo is interpolated as a quoted
            // number. Desde and Hasta are compared as text, so they match only when written
            // exactly as stored.
            return $@"Desde='{entity.Desde?.Replace("'", "''")}' AND Hasta='{entity.Hasta?.Replace("'", "''")}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND IdTipoDia='{entity.IdTipoDia?.Replace("'", "''")}' AND Publico='{entity.Publico.ToStringExt()}' AND Redondeada='{entity.Redondeada?.Replace("'", "''")}' AND Tipo='{entity.Tipo}'";
        }

        protected override PerfilesES GetEntityFromDb(TELVORIA dr)
        {
            // Each column is read by name as the type written by GetValuesFromEntity: Publico as a
            // boolean, Tipo as an integer, the rest as strings.
            return new PerfilesES()
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                IdPerfil = dr.GetString("IdPerfil"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Publico = dr.GetBool("Publico"),
                Redondeada = dr.GetString("Redondeada"),
                Tipo = dr.GetInt("Tipo")
            };
        }
    }
}
