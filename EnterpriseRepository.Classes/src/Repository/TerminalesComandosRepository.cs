/*
 * Maps TerminalesComandos rows between the per-company TERMINALES_COMANDOS table and entity
 * objects for the GeneralRepository base. Each row pairs a terminal serial number with a command
 * id and an Enviado flag, and rows are keyed by IdComando plus NumeroSerie, with Enviado as the
 * only custom column. Loading related data fetches the matching Comandos through a short-lived
 * ComandosRepository and links the two in both directions. Saving added rows also saves any
 * attached Comando under the caller's transaction.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using ConditionalBehaviours = CommonData.ConditionalBehaviours;
using ExtensionMethods;
using BD;
using IRepository;
using Shared.Common.Extensions;

#endregion

namespace EnterpriseRepository.Classes.Repository
{
	public class TerminalesComandosRepository : GeneralRepository<TerminalesComandos>, IRepository<TerminalesComandos>
	{
		public TerminalesComandosRepository(DbSettings databaseSettings) : base(databaseSettings)
		{
		}

		#region Protected Override Methods

		protected override string[] GetValuesFromEntity(TerminalesComandos entity)
		{
			return new[] { entity.NumeroSerie, entity.IdComando.ToString(), entity.Enviado.ToStringExt() };
		}

		protected override string[] GetCustomValuesFromEntity(TerminalesComandos entity)
		{
			return new[] { entity.Enviado.ToStringExt() };
		}

		protected override IEnumerable<string[]> GetCustomValuesFromEntities(IEnumerable<TerminalesComandos> entities)
		{
			// Distinct().Single() requires every entity passed in to share one Enviado value; an
			// empty sequence, or a mix of true and false, makes Single throw
			// InvalidOperationException.
			var enviado = entities.Select(e => e.Enviado).Distinct().Single();

			var customValuesList = new List<string[]>();
			customValuesList.Add(new[] { enviado.ToStringExt() });

			return customValuesList;
		}

		protected override string GetTableName(string companyId)
		{
			return $"TERMINALES_COMANDOS{companyId}";
		}

		protected override string[] GetColumnNames()
		{
			return new[] { "NumeroSerie", "IdComando", "Enviado" };
		}

		protected override string[] GetCustomColumnNames()
		{
			return new[] { "Enviado" };
		}

		protected override string GetCondition(TerminalesComandos entity)
		{
			// Single quotes in the serial are doubled so the value stays inside its SQL literal.
			return $"IdComando='{entity.IdComando}' AND NumeroSerie='{entity.NumeroSerie?.Replace("'", "''")}'";
		}

		protected override string[] GetConditions(IEnumerable<TerminalesComandos> entities)
		{
			var entityList = entities.ToList();

			var lookupNumeroSerie = entityList.ToLookup(e => e.NumeroSerie);

			var serialList = entityList.Select(e => e.NumeroSerie).Distinct().ToList();

			Func<string, IEnumerable<long>, string> ProjectQuery = (serialNumber, idComands) =>
				$"(NumeroSerie='{serialNumber?.Replace("'", "''")}' AND IdComando IN ('{String.Join("','", idComands)}'))";

			// Builds one clause per distinct serial from its sorted, distinct command ids and
			// joins the clauses with OR into a single condition; for (A,3), (A,1) and (B,2) it
			// yields (NumeroSerie='A' AND IdComando IN ('1','3')) OR (NumeroSerie='B' AND
			// IdComando IN ('2')). A null NumeroSerie makes ToDictionary throw, because dictionary
			// keys cannot be null.
			var queryPair = serialList.ToDictionary(serial => serial, serial => lookupNumeroSerie[serial].OrderBy(tc => tc.IdComando).Select(tc => tc.IdComando).Distinct()).Select(kvp => ProjectQuery(kvp.Key, kvp.Value));

			var query = string.Join(" OR ", queryPair);
			return new[] { query };
		}

		protected override TerminalesComandos GetEntityFromDb(TELVORIA dr)
		{
			return new TerminalesComandos()
			{
				Enviado = dr.GetBool("Enviado"),
				NumeroSerie = dr.GetString("NumeroSerie"),
				IdComando = dr.GetLong("IdComando"),
			};
		}

		protected override void LoadRelatedEntities(HashSet<TerminalesComandos> entities = null, IEnumerable<Type> relatedTypes = null, int? maxRelatedThreshold = null)
		{
			if ((entities == null) || !entities.Any()) return;
			
			// List of Comandos to retrieve
			var idsComandos = entities.Select(tc => tc.IdComando).Distinct();

			System.Linq.Expressions.Expression<Func<Comandos, bool>> queryConditions = com => idsComandos.Contains(com.Id);

			// Create context and query it
			IEnumerable<Comandos> comandos;
			using (ComandosRepository comandosRepository = new ComandosRepository(m_databaseSettings))
			{
				// The Comandos query is limited to the ids held by the entities and capped by
				// maxRelatedThreshold; the using block disposes the repository once Select has
				// returned.
				comandosRepository.GetContext(queryConditions, null, maxRelatedThreshold); 
				comandos = comandosRepository.Select();
			}

			//Create Lookup to faster query result
			var lookupComandos = entities.ToLookup(c => c.IdComando);

			//Link list of TerminalesComandos to Comando
			entities.ForEach(tc => tc.Comando = comandos.SingleOrDefault(c => c.Id == tc.IdComando));

			//Link Comando to list of TerminalesComandos
			foreach (var comando in comandos)
			{
				// Each command receives its own sorted copy of the rows that share its id, so the
				// links run both ways; Sort relies on the default comparer of TerminalesComandos.
				var terminalesComandos = lookupComandos[comando.Id].ToList();
				terminalesComandos.Sort();
				comando.TerminalesComandos = new List<TerminalesComandos>(terminalesComandos);
			}
		}
		#endregion

		#region Override ChildList Methods
		protected override void SaveRelatedData(TELVORIA transaction)
		{
			// Only added entities that carry a Comando contribute; those commands are added
			// through a separate ComandosRepository and saved inside the transaction passed in.
			var comandos = m_addList.Where(c => c.Comando != null).Select(c => c.Comando);
			if (comandos.Any())
			{
				using (var comandosRepository = new ComandosRepository(m_databaseSettings))
				{
					comandosRepository.Add(comandos);
					comandosRepository.SaveChanges(transaction);
				}
			}
		}
		#endregion

		#region Related Entities

		protected override void ClearRelatedEntities(HashSet<TerminalesComandos> hashSet)
		{
			// Each entity drops its own links through its ClearRelatedEntities.
			hashSet.ForEach(RemoveRelatedEntities);
		}

		private void RemoveRelatedEntities(TerminalesComandos entity)
		{
			entity.ClearRelatedEntities();
		}
		#endregion
	}
}
