/*
 * Maps miscellaneous per-profile settings to per-company PERFILES_VARIOS tables for
 * GeneralRepository. Each setting holds an integer cost-assignment value, an absence incidence
 * code, the profile id and a boolean Publico flag. All four columns identify a row.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesVariosRepository : GeneralRepository<PerfilesVarios>
    {
        public PerfilesVariosRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesVarios entity)
        {
            // AsignacionCostes is an integer converted with ToString, and Publico a boolean
            // converted with ToStringExt, in GetColumnNames order.
            return new string[] { entity.AsignacionCostes.ToString(), entity.AusenciaIncidencia, entity.IdPerfil, entity.Publico.ToStringExt() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_VARIOS{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "AsignacionCostes", "AusenciaIncidencia", "IdPerfil", "Publico" };
        }

        protected override string GetCondition(PerfilesVarios entity)
        {
            // AsignacionCostes is quoted as a number, so 3 gives AsignacionCostes='3'. The strings
            // double their single quotes, and Publico matches the ToStringExt form used when
            // writing.
            return $@"AsignacionCostes='{entity.AsignacionCostes}' AND AusenciaIncidencia='{entity.AusenciaIncidencia?.Replace("'", "''")}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND Publico='{entity.Publico.ToStringExt()}'";
        }

        protected override PerfilesVarios GetEntityFromDb(TELVORIA dr)
        {
            // Each column is read by name as the type GetValuesFromEntity converts: an integer,
            // two strings and a boolean.
            return new PerfilesVarios()
            {
                AsignacionCostes = dr.GetInt("AsignacionCostes"),
                AusenciaIncidencia = dr.GetString("AusenciaIncidencia"),
                IdPerfil = dr.GetString("IdPerfil"),
                Publico = dr.GetBool("Publico")
            };
        }
    }
}
