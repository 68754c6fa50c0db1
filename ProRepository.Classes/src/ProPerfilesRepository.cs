/*
 * Maps profiles of the company-suffixed PERFILES table, a code and a description per row, keyed by
 * Codigo. Values follow the column order. The code read back is left-padded with '0' to
 * CodeLengths.ProfileId, the width the other profile repositories here use for IdPerfil.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesRepository : GeneralRepository<Perfiles>
    {
        public ProPerfilesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {   
        }

        protected override string[] GetValuesFromEntity(Perfiles entity)
        {
            return new[]
            {
                entity.Codigo,entity.Descripcion
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"PERFILES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Codigo", "Descripcion"
            };
        }

        protected override string GetCondition(Perfiles entity)
        {
            return $"Codigo='{entity.Codigo}'";
        }

        protected override Perfiles GetEntityFromDb(TELVORIA dr)
        {
            return new Perfiles
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.ProfileId, '0'),
                Descripcion = dr.GetString("Descripcion")
            };
        }
    }
}
