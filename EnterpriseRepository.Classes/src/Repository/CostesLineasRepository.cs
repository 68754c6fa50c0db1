/*
 * Maps CostesLineas entities to and from the COSTES_LINEAS{companyId} table through the hooks of
 * GeneralRepository. Values and column names are parallel arrays of six entries, and a row is
 * identified by the combination of Desde, IdCoste and IdCosteConcepto.
 */
using BD;
using CommonData.EnterpriseRepository;
using Database.Enterprise.Company;
using IRepository;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class CostesLineasRepository : GeneralRepository<CostesLineas>
    {
        public CostesLineasRepository(DbSettings databaseSettings):base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(CostesLineas entity)
        {
            // Only TipoPrecio needs a conversion; the other five fields are already strings,
            // Precio included.
            return new string[]
                    {
                        entity.Desde,
                        entity.Hasta,
                        entity.IdCoste,
                        entity.IdCosteConcepto,
                        entity.Precio,
                        entity.TipoPrecio.ToString()
                    };
        }

        protected override string GetTableName(string companyId) => $"COSTES_LINEAS{companyId}";

        protected override string[] GetColumnNames()
        {
                return new string[]
                    {
                        "Desde",
                        "Hasta",
                        "IdCoste",
                        "IdCosteConcepto",
                        "Precio",
                        "TipoPrecio"
                    };
        }

        protected override string GetCondition(CostesLineas entity)
        {
            // Hasta and Precio are not part of the key. Example: Desde A, IdCoste C1 and
            // IdCosteConcepto X give Desde='A' AND IdCoste='C1' AND IdCosteConcepto='X', with any
            // quote in them doubled.
            return $"Desde='{entity.Desde?.Replace("'", "''")}' AND IdCoste='{entity.IdCoste?.Replace("'", "''")}' AND IdCosteConcepto='{entity.IdCosteConcepto?.Replace("'", "''")}'";
        }

        protected override CostesLineas GetEntityFromDb(TELVORIA dr)
        {
            return new CostesLineas
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                IdCoste = dr.GetString("IdCoste"),
                IdCosteConcepto = dr.GetString("IdCosteConcepto"),
                Precio = dr.GetString("Precio"),
                TipoPrecio = dr.GetInt("TipoPrecio")
            };
        }

    }
}
