/*
 * Maps which break applies to a profile on a day type, using the company-suffixed
 * PERFILES_INTERRUPCIONES table. Every column is part of the key, so the condition compares all
 * four. Publico is read with GetBool and written through ToStringExt in both the values and the
 * condition, so the two use the same text.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesInterrupcionesRepository : GeneralRepository<PerfilesInterrupciones>
    {
        public ProPerfilesInterrupcionesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
          
        }

        protected override string[] GetValuesFromEntity(PerfilesInterrupciones entity)
        {
            return new[]
            {
                entity.IdInterrupcion, entity.IdPerfil, entity.IdTipoDia,entity.Publico.ToStringExt()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"PERFILES_INTERRUPCIONES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "IdInterrupcion", "IdPerfil", "IdTipoDia", "Publico"
            };
        }

        protected override string GetCondition(PerfilesInterrupciones entity)
        {
            return $"IdInterrupcion='{entity.IdInterrupcion}' AND IdPerfil='{entity.IdPerfil}'AND IdTipoDia='{entity.IdTipoDia}'AND Publico='{entity.Publico.ToStringExt()}'";
        }

        protected override PerfilesInterrupciones GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesInterrupciones
            {
               
                IdInterrupcion = dr.GetString("IdInterrupcion").PadLeft(CodeLengths.Breaks, '0'),
                IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0'),
                Publico = dr.GetBool("Publico")
            };
        }
    }
}
