/*
 * Maps Ubicaciones entities to a per-company UBICACIONES table through the GeneralRepository
 * overrides: table name, column list, row values, a key condition on Codigo and conversion of a
 * row back to an entity.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProUbicacionesRepository : GeneralRepository<Ubicaciones>
    {
        public ProUbicacionesRepository(BD.DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Values are listed in the same order as the names from GetColumnNames.
        /// </summary>
        protected override string[] GetValuesFromEntity(Ubicaciones entity)
        {
            return new string[]
            {
                entity.Codigo,
                entity.Descripcion,
            };
        }

        protected override string GetTableName(string companyId)
        {
            // The company id is appended as is, so "01" gives UBICACIONES01.
            return $"UBICACIONES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Codigo",
                "Descripcion",
            };
        }

        protected override string GetCondition(Ubicaciones entity)
        {
            // Single quotes are doubled, so O'Neil becomes 'O''Neil' inside the literal; a null
            // Codigo yields Codigo=''.
            return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Ubicaciones GetEntityFromDb(BD.TELVORIA dr)
        {
            return new Ubicaciones
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.DepartmentId, '0'),
                Descripcion = dr.GetString("Descripcion")
            };
        }
    }
}
