/*
 * Maps Terminales rows in the per-company TERMINALES table, keyed by Codigo, and on request
 * attaches two kinds of related data. The first is the terminal's TerminalesComandos, fetched in
 * one query by serial number through a TerminalesComandosRepository kept for the repository's
 * lifetime. The second is the ids of employees reachable from the terminal's group, fetched with
 * one SQL query per terminal over a shared TELVORIA reader. Clearing related data breaks the
 * references between terminals, command links and commands.
 */
#region Using Directives

using CommonData.EnterpriseRepository;

using BD;
using System;
using System.Collections.Generic;
using System.Linq;
using static CommonData.ConditionalBehaviours;
using ConditionalBehaviours = CommonData.ConditionalBehaviours;
using ExtensionMethods;
using IRepository;
using Shared.Common.Extensions;

#endregion

namespace EnterpriseRepository.Classes.Repository
{
	public class TerminalesRepository : GeneralRepository<Terminales>, IRepository<Terminales>
	{
		/// <summary>
		/// Created once in the constructor with the same settings and reused by every
		/// LoadRelatedEntities call.
		/// </summary>
		private TerminalesComandosRepository m_terminalesComandosRepository;
		
		public TerminalesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
		{
			m_terminalesComandosRepository = new TerminalesComandosRepository(databaseSettings);
		}

		#region Protected Overriden Methods

		protected override string[] GetValuesFromEntity(Terminales entity)
		{
			return new[]
			{
				entity.ABDDay,
				entity.ABDHour,
				entity.ABDMonth,
				entity.ABDWeek,
				entity.AFDDay,
				entity.AFDHour,
				entity.AFDMonth,
				entity.AFDWeek,
				entity.ApplyDST.ToStringExt(),
				entity.AttLogStamp,
				entity.AttPhotoStamp,
				entity.Codigo,
				entity.Descripcion,
				entity.EnablePush.ToStringExt(),
				entity.Ethernet.ToStringExt(),
				entity.FechaUltimaConexion,
				entity.HoraUltimaConexion,
				entity.IP,
				entity.Modelo.ToString(),
				entity.NumeroSerie,
				entity.OpLogStamp,
				entity.Protocolo.ToString(),
				entity.Puerto.ToString(),
				entity.PushVersion.ToString(),
				entity.Sincronizado.ToStringExt(),
				entity.UpdateUsers.ToStringExt(),
				entity.UserInfoStamp,
				entity.Utc,
				entity.Tipo.ToString(),
				entity.Workcode.ToString(),
				entity.TiempoReal.ToStringExt(),
				entity.ModoEntradaSalida.ToString(),
				entity.IdGrupo
			};
		}
		/// <summary>
		/// An IdGrupo equal to this, compared ignoring case, selects every employee instead of
		/// walking group membership.
		/// </summary>
		private static string GrupoTodos => "all";

		/// <summary>
		/// For "all" in any case, the query lists every Codigo from EMPLEADOS. Otherwise a
		/// recursive CTE starts at the group whose Codigo equals idGrupo and keeps adding the group
		/// named in the previous row's IdSuperior. A group G3 under G2 under G1 therefore yields
		/// G3, G2 and G1 at levels 0, 1 and 2, and the distinct employees assigned to any of them
		/// in EMPLEADOS_GRUPOS come back ordered by id.
		/// </summary>
		private static Func<string, string, string> GetQuery => (companyId, idGrupo) =>
		{
			var query = string.Equals(idGrupo, GrupoTodos, StringComparison.InvariantCultureIgnoreCase)
				? $"SELECT Codigo AS IdEmpleado FROM EMPLEADOS{companyId} ORDER BY Codigo"
				: $"WITH RECURSIVE recursive AS (SELECT t.*, 0 AS level FROM TERMINALES_GRUPOS{companyId} t WHERE t.Codigo = '{idGrupo?.Replace("'", "''")}' UNION ALL SELECT next.*, prev.level + 1 FROM recursive prev JOIN TERMINALES_GRUPOS{companyId} next ON(next.Codigo = prev.IdSuperior)) " +
				  $"SELECT DISTINCT te.IdEmpleado FROM recursive tg INNER JOIN EMPLEADOS_GRUPOS{companyId} te ON tg.Codigo = te.IdGrupo ORDER BY te.IdEmpleado";
			return query;
		};

		protected override string GetTableName(string companyId)
		{
			return $"TERMINALES{companyId}";
		}

		protected override string[] GetColumnNames()
		{
			return new[]
			{
				"ABDDay",
				"ABDHour",
				"ABDMonth",
				"ABDWeek",
				"AFDDay",
				"AFDHour",
				"AFDMonth",
				"AFDWeek",
				"ApplyDST",
				"AttLogStamp",
				"AttPhotoStamp",
				"Codigo",
				"Descripcion",
				"EnablePush",
				"Ethernet",
				"FechaUltimaConexion",
				"HoraUltimaConexion",
				"IP",
				"Modelo",
				"NumeroSerie",
				"OpLogStamp",
				"Protocolo",
				"Puerto",
				"PushVersion",
				"Sincronizado",
				"UpdateUsers",
				"UserInfoStamp",
				"Utc",
				"Tipo",
				"Workcode",
				"TiempoReal",
				"ModoEntradaSalida",
				"IdGrupo"
			};
		}

		protected override string GetCondition(Terminales entity)
		{
			return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
		}

		protected override string[] GetConditions(IEnumerable<Terminales> entities)
		{
			var entityList = entities.ToList();

			// All codes go into one IN list with quotes doubled, giving a single condition such as
			// Codigo IN ('T1','T2').
			var query = $"Codigo IN ('{string.Join("','", entityList.Select(e => e.Codigo?.Replace("'", "''")))}')";
			return new[] { query };
		}

		protected override Terminales GetEntityFromDb(TELVORIA dr)
		{
			// Puerto is read as text, with "0" given as the default, and converted with ToInt. Utc
			// is read as a float, formatted with at most two decimals and any comma replaced by a
			// dot, so 1.5 becomes "1.5" even where the culture writes "1,5". IdGrupo is null when
			// the reader has no such field.
			var terminales= new Terminales
			{
				ABDDay = dr.GetString("ABDDay"),
				ABDHour = dr.GetString("ABDHour"),
				ABDMonth = dr.GetString("ABDMonth"),
				ABDWeek = dr.GetString("ABDWeek"),
				AFDDay = dr.GetString("AFDDay"),
				AFDHour = dr.GetString("AFDHour"),
				AFDMonth = dr.GetString("AFDMonth"),
				AFDWeek = dr.GetString("AFDWeek"),
				ApplyDST = dr.GetBool("ApplyDST"),
				AttLogStamp = dr.GetString("AttLogStamp"),
				AttPhotoStamp = dr.GetString("AttPhotoStamp"),
				Codigo = dr.GetString("Codigo"),
				FechaUltimaConexion = dr.GetString("FechaUltimaConexion"),
				HoraUltimaConexion = dr.GetString("HoraUltimaConexion"),
				Descripcion = dr.GetString("Descripcion"),
				EnablePush = dr.GetBool("EnablePush"),
				Ethernet = dr.GetBool("Ethernet"),
				IP = dr.GetString("IP"),
				Modelo = dr.GetInt("Modelo"),
				NumeroSerie = dr.GetString("NumeroSerie"),
				OpLogStamp = dr.GetString("OpLogStamp"),
				Puerto = dr.GetString("Puerto", "0").ToInt(),
				PushVersion = dr.GetInt("PushVersion"),
				UpdateUsers = dr.GetBool("UpdateUsers"),
				UserInfoStamp = dr.GetString("UserInfoStamp"),
				Utc = dr.GetFloat("Utc").ToString("#0.##").ReplaceOcurrences(",", "."),
				Protocolo = dr.GetInt("Protocolo"),
				Sincronizado = dr.GetBool("Sincronizado"),
				ModoEntradaSalida = dr.GetInt("ModoEntradaSalida"),
				TiempoReal = dr.GetBool("TiempoReal"),
				Workcode = dr.GetInt("Workcode"),
				Tipo = dr.GetInt("Tipo"),
				IdGrupo = dr.HasField("IdGrupo") ? dr.GetString("IdGrupo") : null
			};
			return terminales;
		}

		protected override void LoadRelatedEntities(HashSet<Terminales> entities = null, IEnumerable<Type> relatedTypes = null, int? maxRelatedThreshold = null)
		{
			// Nothing is loaded unless at least one related type is requested and the set holds at
			// least one serial number.
			if ((relatedTypes == null) || !relatedTypes.Any()) return;

			var numerosSerie = entities?.Select(tc => tc.NumeroSerie).Distinct();
			if ((numerosSerie == null) || !numerosSerie.Any()) return;

			//Check related Entities Types
			bool isTerminalComandosType = relatedTypes.Any(t => t == typeof(TerminalesComandos));
			bool isEmpleadosType = relatedTypes.Any(t => t == typeof(Empleados));

			//Terminales - Comandos
			ILookup<string, TerminalesComandos> lookupComandosTerminales = null;
			if (isTerminalComandosType)
			{
				// One query filtered by the distinct serials and capped by maxRelatedThreshold
				// fetches the commands for all terminals; if Select returns null, command linking
				// is switched off for the loop below.
				System.Linq.Expressions.Expression<Func<TerminalesComandos, bool>> queryConditions = com => numerosSerie.Contains(com.NumeroSerie);
				m_terminalesComandosRepository.GetContext(queryConditions, null, maxRelatedThreshold);
				lookupComandosTerminales = m_terminalesComandosRepository.Select()?.ToLookup(tc => tc.NumeroSerie);
				isTerminalComandosType = lookupComandosTerminales != null;
			}

			//Terminales - Empleados
			TELVORIA telvoriaEmpleados = null;
			foreach (var terminal in entities)
			{
				//Comandos
				if (isTerminalComandosType)
				{
					var numeroSerie = terminal.NumeroSerie;

					// A serial with no commands gets an empty lookup group, so the terminal
					// receives an empty list rather than null.
					var terminalesComandos = lookupComandosTerminales[numeroSerie].ToList();
					terminalesComandos.Sort();
					terminal.TerminalesComandos = new List<TerminalesComandos>(terminalesComandos);
				}

				//Empleados
				if (isEmpleadosType)
				{
					// The reader opens on the first terminal that needs employees, is reused for
					// every later query, and is disposed after the loop; an existing Empleados
					// list is kept and appended to.
					telvoriaEmpleados = telvoriaEmpleados ?? GetTELVORIA(nameof(LoadRelatedEntities));
					terminal.Empleados = isEmpleadosType ? terminal.Empleados ?? new List<string>() : null;

					// Each terminal runs its own query built from its IdGrupo, so n terminals cost
					// n queries.
					var sql = GetQuery(m_databaseSettings.CompanyId, terminal.IdGrupo);
					telvoriaEmpleados.Query(sql);

					while (telvoriaEmpleados.Read())
					{
						if (isEmpleadosType)
						{
							terminal.Empleados.Add(telvoriaEmpleados.GetString("IdEmpleado"));
						}
					}
				}
			}
			telvoriaEmpleados?.Dispose();
		}

		#endregion

		#region Related Entities

		protected override void ClearRelatedEntities(HashSet<Terminales> hashSet)
		{
			hashSet.ForEach(RemoveRelatedEntities);
		}

		private void RemoveRelatedEntities(Terminales entity)
		{
			// Empleados is emptied and dropped. Each command link then loses its Comando after
			// that command's back-list is cleared, which breaks the loop from terminal to link to
			// command and back to links. The terminal's own TerminalesComandos list stays in
			// place.
			if (entity.Empleados != null)
			{
				entity.Empleados?.Clear();
				entity.Empleados = null;
			}

			var terminalesComandos = entity.TerminalesComandos;

			if (terminalesComandos == null) return;
			terminalesComandos.ForEach(RemoveRelatedEntities);
		}

		private void RemoveRelatedEntities(TerminalesComandos entity)
		{
			if (entity.Comando == null) return;
			if (entity.Comando.TerminalesComandos != null)
			{
				entity.Comando.TerminalesComandos?.Clear();
				entity.Comando.TerminalesComandos = null;
			}

			entity.Comando = null;
		}
		#endregion
	}
}
