/*
 * Maps TerminalesFranjas entities to and from a per-company table whose name depends on
 * DatabaseCommon.Use1812(): TERMINALES_ACCESOS_FRANJAS when it returns true and TERMINALES_FRANJAS
 * otherwise. Each row carries a code, a description, a terminal id and seven numbered Desde, Hasta
 * and Sin fields, and Codigo alone identifies a row.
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
	public class TerminalesFranjasRepository : GeneralRepository<TerminalesFranjas>, IRepository<TerminalesFranjas>
	{
		public TerminalesFranjasRepository(DbSettings databaseSettings ) : base(databaseSettings)
		{
		}

		#region Protected Overriden Methods

		protected override string[] GetValuesFromEntity(TerminalesFranjas entity)
		{
			// Each value sits at the same index as its name in GetColumnNames, so adding or moving
			// a column means changing both arrays and GetEntityFromDb together. The seven Sin
			// flags are turned into text with ToStringExt, while the Desde and Hasta values pass
			// through as stored strings.
			return new[] {	entity.Codigo,
							entity.Descripcion,
							entity.Desde1,
							entity.Desde2,
							entity.Desde3,
							entity.Desde4,
							entity.Desde5,
							entity.Desde6,
							entity.Desde7,
							entity.Hasta1,
							entity.Hasta2,
							entity.Hasta3,
							entity.Hasta4,
							entity.Hasta5,
							entity.Hasta6,
							entity.Hasta7,
							entity.IdTerminal,
							entity.Sin1.ToStringExt(),
							entity.Sin2.ToStringExt(),
							entity.Sin3.ToStringExt(),
							entity.Sin4.ToStringExt(),
							entity.Sin5.ToStringExt(),
							entity.Sin6.ToStringExt(),
							entity.Sin7.ToStringExt()
			};
		}

		protected override string GetTableName(string companyId)
		{
			// The companyId suffix goes after whichever base name is chosen, so company "01" reads
			// TERMINALES_FRANJAS01 when Use1812() is false.
			return $"{(DatabaseCommon.Use1812() ? "TERMINALES_ACCESOS_FRANJAS" : "TERMINALES_FRANJAS")}{companyId}";
		}

		protected override string[] GetColumnNames()
		{
			return new[]
			{
				"Codigo",
				"Descripcion",
				"Desde1",
				"Desde2",
				"Desde3",
				"Desde4",
				"Desde5",
				"Desde6",
				"Desde7",
				"Hasta1",
				"Hasta2",
				"Hasta3",
				"Hasta4",
				"Hasta5",
				"Hasta6",
				"Hasta7",
				"IdTerminal",
				"Sin1",
				"Sin2",
				"Sin3",
				"Sin4",
				"Sin5",
				"Sin6",
				"Sin7"
			};
		}

		protected override string GetCondition(TerminalesFranjas entity)
		{
			// The code is the only key, with single quotes doubled to keep it inside the SQL
			// literal.
			return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
		}

		protected override TerminalesFranjas GetEntityFromDb(TELVORIA dr)
		{
			TerminalesFranjas terminalesFranjas = new TerminalesFranjas
			{
				Codigo = dr.GetString("Codigo"),
				Descripcion = dr.GetString("Descripcion"),
				Desde1 = dr.GetString("Desde1"),
				Desde2 = dr.GetString("Desde2"),
				Desde3 = dr.GetString("Desde3"),
				Desde4 = dr.GetString("Desde4"),
				Desde5 = dr.GetString("Desde5"),
				Desde6 = dr.GetString("Desde6"),
				Desde7 = dr.GetString("Desde7"),
				Hasta1 = dr.GetString("Hasta1"),
				Hasta2 = dr.GetString("Hasta2"),
				Hasta3 = dr.GetString("Hasta3"),
				Hasta4 = dr.GetString("Hasta4"),
				Hasta5 = dr.GetString("Hasta5"),
				Hasta6 = dr.GetString("Hasta6"),
				Hasta7 = dr.GetString("Hasta7"),
				IdTerminal = dr.GetString("IdTerminal"),
				Sin1 = dr.GetBool("Sin1"),
				Sin2 = dr.GetBool("Sin2"),
				Sin3 = dr.GetBool("Sin3"),
				Sin4 = dr.GetBool("Sin4"),
				Sin5 = dr.GetBool("Sin5"),
				Sin6 = dr.GetBool("Sin6"),
				Sin7 = dr.GetBool("Sin7")
			};
			return terminalesFranjas;
		}
		#endregion
	}
}
