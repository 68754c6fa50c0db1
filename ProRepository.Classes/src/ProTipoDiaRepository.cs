/*
 * Maps day types between the TipoDia entity and a per-company TIPO_DIA table. It writes Codigo,
 * Descripcion and Laborable in matching column order and reads all three back, with the code
 * zero-padded to the DayTypeId length.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
	public class ProTipoDiaRepository : GeneralRepository<TipoDia>
	{
		/// <summary>
		/// Unlike the terminal and location repositories, the settings have no default value and
		/// must be passed.
		/// </summary>
		public ProTipoDiaRepository(DbSettings databaseSettings) : base(databaseSettings)
		{
		}

		protected override string[] GetValuesFromEntity(TipoDia entity)
		{
			return new string[]{
				entity.Codigo,
				entity.Descripcion,
				entity.Laborable.ToStringExt()
			};
		}
		protected override string GetTableName(string companyId)
		{
			return string.Format("TIPO_DIA{0}", companyId);
		}

		protected override string[] GetColumnNames()
		{
			return new string[]
			{
				"Codigo",
				"Descripcion",
				"Laborable"
			};
		}
		/// <summary>
		/// Matches on Codigo with single quotes doubled, and a null Codigo gives Codigo=''.
		/// </summary>
		protected override string GetCondition(TipoDia entity)
		{
			return string.Format("Codigo='{0}'", entity.Codigo?.Replace("'", "''"));
		}

		protected override TipoDia GetEntityFromDb(TELVORIA dr)
		{
			return new TipoDia
			{
				Codigo = dr.GetString("Codigo").PadLeft(CommonData.CodeLenghts.CodeLengths.DayTypeId, '0'),
				Descripcion = dr.GetString("Descripcion"),
				Laborable = dr.GetBool("Laborable")
			};
		}
	}
}
