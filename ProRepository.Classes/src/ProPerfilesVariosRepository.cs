/*
 * Maps miscellaneous profile settings of the company-suffixed PERFILES_VARIOS table: cost
 * assignment, absence event, profile and public flag, all four of which form the key condition.
 * Reading derives the absence event from two columns, AusenciaIncidencia and AusenciaAsociar. The
 * value written back to AusenciaIncidencia can therefore differ from what was stored.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Shared.Common;

namespace ProRepository.Classes
{
    public class ProPerfilesVariosRepository : GeneralRepository<PerfilesVarios>
    {
        public ProPerfilesVariosRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesVarios entity)
        {
            return new[]
            {
                entity.AsignacionCostes.ToString(), entity.AusenciaIncidencia, entity.IdPerfil, entity.Publico.ToStringExt()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"PERFILES_VARIOS{companyId}";
        }

        protected override string [] GetColumnNames()
        {
            return new[]
            {
                "AsignacionCostes", "AusenciaIncidencia", "IdPerfil", "Publico"
            };
        }

        protected override string GetCondition(PerfilesVarios entity)
        {
            return $"AsignacionCostes='{entity.AsignacionCostes}' AND AusenciaIncidencia='{entity.AusenciaIncidencia}' AND IdPerfil='{entity.IdPerfil}' AND Publico='{entity.Publico.ToStringExt()}'";
        }

        protected override PerfilesVarios GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesVarios
            {
                AsignacionCostes =dr.GetInt("AsignacionCostes"),
                AusenciaIncidencia = GetEventId(dr.GetString("AusenciaIncidencia"),dr.GetBool("AusenciaAsociar")),
                IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                Publico = dr.GetBool("Publico")
            };
            // When AusenciaAsociar is true, the result is "S004" whatever the code. Otherwise
            // every code from "0001" to "0009" also becomes "S004", not S plus its own digits as
            // in the accumulator mappings, so "0007" gives "S004". An empty or null code gives an
            // empty string, and any other code is left-padded with '0' to CodeLengths.EventId.
            string GetEventId(string p, bool absence)
            {
                if (absence)
                {
                    return "S004";
                }

                switch (p)
                {
                    case "0001":
                    case "0002":
                    case "0003":
                    case "0004":
                    case "0005":
                    case "0006":
                    case "0007":
                    case "0008":
                    case "0009":
                        return $"S004";
                    default:
                        return !string.IsNullOrEmpty(p) ? p.PadLeft(CodeLengths.EventId, '0') : string.Empty;
                }
            }
        }
    }
}
