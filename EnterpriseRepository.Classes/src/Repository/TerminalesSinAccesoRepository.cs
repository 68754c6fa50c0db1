/*
 * Maps TerminalesSinAcceso rows, each a Desde and Hasta pair for a terminal, to and from the
 * per-company TERMINALES_SIN_ACCESO table.
 */
#region Using Directives

using CommonData.EnterpriseRepository;

using BD;
using IRepository;

#endregion

namespace EnterpriseRepository.Classes.Repository
{
	public class TerminalesSinAccesoRepository : GeneralRepository<TerminalesSinAcceso>, IRepository.IRepository<TerminalesSinAcceso>
	{
		public TerminalesSinAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings)
		{
		}

		#region Protected Overriden Methods

		protected override string[] GetValuesFromEntity(TerminalesSinAcceso entity)
		{
			// Values follow the column order Desde, Hasta, IdTerminal, the same order
			// GetColumnNames uses.
			return new[] {	entity.Desde,
							entity.Hasta,
							entity.IdTerminal
			};
		}

		protected override string GetTableName(string companyId)
		{
			return $"TERMINALES_SIN_ACCESO{companyId}";
		}

		protected override string[] GetColumnNames()
		{
			return new[]
			{
				"Desde",
				"Hasta",
				"IdTerminal"
			};
		}

		protected override string GetCondition(TerminalesSinAcceso entity)
		{
			// The terminal and its Desde value together identify a row, so one terminal can hold
			// several rows with different Desde values; quotes are doubled in both.
			return $"IdTerminal='{entity.IdTerminal?.Replace("'", "''")}' AND Desde='{entity.Desde?.Replace("'", "''")}'";
		}

		protected override TerminalesSinAcceso GetEntityFromDb(TELVORIA dr)
		{
			TerminalesSinAcceso terminalesSinAcceso = new TerminalesSinAcceso
			{
				Desde = dr.GetString("Desde"),
				Hasta = dr.GetString("Hasta"),
				IdTerminal = dr.GetString("IdTerminal")
			};
			return terminalesSinAcceso;
		}
		#endregion
	}
}
