/*
 * Maps locations between the Ubicaciones entity and a per-company UBICACIONES table using only
 * Codigo and Descripcion. Rows are selected by Codigo, with single quotes escaped.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
	public class ProUbicacionesRepository : GeneralRepository<Ubicaciones>, IRepository<Ubicaciones>
    {
		public ProUbicacionesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
		{
		}

		protected override string[] GetValuesFromEntity(Ubicaciones entity)
		{
			return new string[]{
				entity.Codigo,
				entity.Descripcion
			};
		}
		/// <summary>
		/// For companyId "01" the table is UBICACIONES01.
		/// </summary>
		protected override string GetTableName(string companyId)
		{
			return string.Format("UBICACIONES{0}", companyId);
		}

		protected override string[] GetColumnNames()
		{
			return new string[]
			{
				"Codigo",
				"Descripcion"
			};
		}
		protected override string GetCondition(Ubicaciones entity)
		{
			return string.Format("Codigo='{0}'", entity.Codigo?.Replace("'", "''"));
		}

		protected override Ubicaciones GetEntityFromDb(TELVORIA dr)
		{
			return new Ubicaciones
			{
				Codigo = dr.GetString("Codigo").PadLeft(CommonData.CodeLenghts.CodeLengths.DepartmentId, '0'),
				Descripcion = dr.GetString("Descripcion")
			};
		}
	}
}
