/*
 * Maps CostesConceptos entities to and from the COSTES_CONCEPTOS{companyId} table through the
 * hooks of GeneralRepository. GetValuesFromEntity and GetColumnNames list nine fields in the same
 * alphabetical order, so a value's position decides its column. Rows are matched on Codigo alone,
 * and GetEntityFromDb reads the same nine columns back by name.
 */
using BD;
using CommonData.EnterpriseRepository;
using Database.Enterprise.Company;
using ExtensionMethods;
using IRepository;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class CostesConceptosRepository : GeneralRepository<CostesConceptos>
    {
        public CostesConceptosRepository(DbSettings databaseSettings):base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(CostesConceptos entity)
        {
            // Every numeric field is written with ToString, while the bool TiempoReal goes through
            // ToStringExt; keep each position aligned with the column at the same index.
            return new string[]
                    {
                        entity.Accion.ToString(),
                        entity.Codigo,
                        entity.Descripcion,
                        entity.Minimo.ToString(),
                        entity.Peso.ToString(),
                        entity.Tiempo.ToString(),
                        entity.TiempoAccion.ToString(),
                        entity.TiempoMinimo.ToString(),
                        entity.TiempoReal.ToStringExt()
                    };
        }

        protected override string GetTableName(string companyId) => $"COSTES_CONCEPTOS{companyId}";

        protected override string[] GetColumnNames()
        {
                return new string[]
                    {
                        "Accion",
                        "Codigo",
                        "Descripcion",
                        "Minimo",
                        "Peso",
                        "Tiempo",
                        "TiempoAccion",
                        "TiempoMinimo",
                        "TiempoReal"
                    };
        }

        protected override string GetCondition(CostesConceptos entity)
        {
            // Quotes in Codigo are doubled before it goes into the WHERE text; a null Codigo gives
            // Codigo=''.
            return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override CostesConceptos GetEntityFromDb(TELVORIA dr)
        {
            // All columns except Codigo and Descripcion are read as int, with TiempoReal read as
            // bool.
            return new CostesConceptos
            {
                Accion = dr.GetInt("Accion"),
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                Minimo = dr.GetInt("Minimo"),
                Peso = dr.GetInt("Peso"),
                Tiempo = dr.GetInt("Tiempo"),
                TiempoAccion = dr.GetInt("TiempoAccion"),
                TiempoMinimo = dr.GetInt("TiempoMinimo"),
                TiempoReal = dr.GetBool("TiempoReal")
            };
        }

    }
}
