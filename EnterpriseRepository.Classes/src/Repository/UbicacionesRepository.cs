/*
 * Maps Ubicaciones entities to the per-company UBICACIONES table for GeneralRepository: the table
 * name is UBICACIONES followed by the company id, values come out in the same Codigo, Descripcion
 * order as the column names, and rows are matched by Codigo.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;

namespace EnterpriseRepository.Classes.Repository {
  public class UbicacionesRepository : GeneralRepository<Ubicaciones>, IRepository.IRepository<Ubicaciones> {
    public UbicacionesRepository(DbSettings databaseSettings = null)
    : base(databaseSettings) {

    }

    protected override string[] GetValuesFromEntity(Ubicaciones entity) {
      return new[] {
        entity.Codigo,
        entity.Descripcion,
      };
    }

    protected override string GetTableName(string companyId) {
      return string.Format("UBICACIONES{0}", companyId);
    }

    protected override string[] GetColumnNames() {
      return new string[] {
        "Codigo",
        "Descripcion",
      };
    }

    protected override string GetCondition(Ubicaciones entity) {
      // Single quotes are doubled and a null code becomes empty, e.g. A'1 gives Codigo='A''1'.
      return string.Format("Codigo='{0}'", (entity.Codigo ?? string.Empty).Replace("'", "''"));
    }

    protected override Ubicaciones GetEntityFromDb(TELVORIA dr) {
      return new Ubicaciones {
        Codigo = dr.GetString("Codigo"),
        Descripcion = dr.GetString("Descripcion"),
      };
    }
  }
}
