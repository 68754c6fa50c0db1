/*
 * Maps TerminalesGrupos entities to a per-company table, named TERMINALES_ACCESOS_GRUPOS when
 * DatabaseCommon.Use1812() returns true and TERMINALES_GRUPOS otherwise. Each row holds a code, a
 * description, three franja ids and a terminal id, and Codigo is the sole row key.
 */
#region Using Directives

using CommonData.EnterpriseRepository;

using BD;
using CommonData.Constants;
using static CommonData.ConditionalBehaviours;
using ExtensionMethods;
using IRepository;
using Shared.Common;

#endregion

namespace EnterpriseRepository.Classes.Repository
{
	public class TerminalesGruposRepository : GeneralRepository<TerminalesGrupos>, IRepository<TerminalesGrupos>
	{
		public TerminalesGruposRepository(DbSettings databaseSettings ) : base(databaseSettings)
		{
		}

		#region Protected Overriden Methods

		protected override string[] GetValuesFromEntity(TerminalesGrupos entity)
		{
			// Values follow the order of GetColumnNames index by index.
			return new[] {	entity.Codigo.ToString(),
							entity.Descripcion,
							entity.IdFranja1,
							entity.IdFranja2,
							entity.IdFranja3,
							entity.IdTerminal
			};
		}

		protected override string GetTableName(string companyId)
		{
			return $"{(DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_GRUPOS" : "TERMINALES_GRUPOS")}{companyId}";
		}

		protected override string[] GetColumnNames()
		{
			return new[]
			{
				"Codigo",
				"Descripcion",
				"IdFranja1",
				"IdFranja2",
				"IdFranja3",
				"IdTerminal"
			};
		}

		protected override string GetCondition(TerminalesGrupos entity)
		{
			// Single quotes in Codigo are doubled so the code stays one SQL string literal.
			return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
		}

		protected override TerminalesGrupos GetEntityFromDb(TELVORIA dr)
		{
			TerminalesGrupos terminalesGrupos = new TerminalesGrupos
			{
				Codigo = dr.GetString("Codigo"),
				Descripcion = dr.GetString("Descripcion"),
				IdFranja1 = dr.GetString("IdFranja1"),
				IdFranja2 = dr.GetString("IdFranja2"),
				IdFranja3 = dr.GetString("IdFranja3"),
				IdTerminal = dr.GetString("IdTerminal"),
			};
			return terminalesGrupos;
		}
		#endregion
	}
}
