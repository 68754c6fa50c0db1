/*
 * Builds links between events and accumulators that have no table of their own: the events are
 * loaded through ProIncidenciasRepository, and each event's five accumulator slots are turned into
 * link entities. Only reading is possible, because the hooks for values, columns, key condition
 * and single-row mapping all throw NotSupportedException, so any base path that reaches them
 * fails. Accumulator codes are normalised on the way: the nine codes "0001" to "0009" get an S
 * prefix, and every other code is left-padded.
 */
using BD;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using IRepository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProRepository.Classes
{
    public class ProIncidenciasAcumuladoresRepository : GeneralRepository<IncidenciasAcumuladores>
    {

        public ProIncidenciasAcumuladoresRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
             
        }

        protected override string GetTableName(string companyId)
        {
            return $"INCIDENCIAS{companyId}";
        }

        // The links are derived from the events' accumulator columns: they are read, never stored.
        protected override string[] GetValuesFromEntity(IncidenciasAcumuladores entity) => throw new NotSupportedException();

        protected override string[] GetColumnNames() => throw new NotSupportedException();

        protected override string GetCondition(IncidenciasAcumuladores entity) => throw new NotSupportedException();

        protected override IncidenciasAcumuladores GetEntityFromDb(TELVORIA dr) => throw new NotSupportedException();

        /// <summary>
        /// Creates an events repository with the same database settings, calls GetContext on it and
        /// then Select, and merges the links of each returned event into one set.
        /// </summary>
        protected override HashSet<IncidenciasAcumuladores> GetDataFromDatabase(System.Linq.Expressions.Expression<Func<IncidenciasAcumuladores, bool>> expression = null, int? maxEntitiesThreshold = default(int?), bool selectFieldsOverride = false)
        {
            var results = new HashSet<IncidenciasAcumuladores>();

            var repo = new ProIncidenciasRepository(m_databaseSettings);
            repo.GetContext();

            var events = repo.Select();

            foreach (var proEvent in events)
            {
                results.UnionWith(GetEventAcumFromProEvent(proEvent));
            }

            return results;
        }

        /// <summary>
        /// Checks the five Acumulador/Operacion pairs in order and adds a link for each filled
        /// slot, with the event's Codigo as IdIncidencia and that slot's operation. A null or empty
        /// accumulator is skipped, so an event with none yields an empty set. Two slots giving
        /// links the set counts as equal produce a single link.
        /// </summary>
        private IEnumerable<IncidenciasAcumuladores> GetEventAcumFromProEvent(ProIncidencias proEvent)
        {
            var results = new HashSet<IncidenciasAcumuladores>();

            if (!string.IsNullOrEmpty(proEvent.Acumulador1))
            {
                results.Add(new IncidenciasAcumuladores
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador1),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion1
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador2))
            {
                results.Add(new IncidenciasAcumuladores
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador2),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion2
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador3))
            {
                results.Add(new IncidenciasAcumuladores
                {
                    IdAcumulador =GetIdAcum(proEvent.Acumulador3),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion3
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador4))
            {
                results.Add(new IncidenciasAcumuladores
                {
                    IdAcumulador =GetIdAcum(proEvent.Acumulador4),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion4
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador5))
            {
                results.Add(new IncidenciasAcumuladores
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador5),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion5
                });
            }

            return results;

            // Exactly the strings "0001" to "0009" map to "S" plus their last three characters, so
            // "0003" becomes "S003". Any other code, such as "0012" or "3", is left-padded with
            // '0' to CodeLengths.EventId, which leaves a string already that long unchanged.
            string GetIdAcum(string p)
            {
                switch (p)
                {
                    case "0001":
                    case "0002":
                    case "0003":
                    case "0004":
                    case "0005":
                    case "0006":
                    case "0007":
                    case "0008":
                    case "0009":
                        return $"S{p.Substring(1)}";

                    default:
                        return p.PadLeft(CommonData.CodeLenghts.CodeLengths.EventId, '0');
                }
            }
        }
    }
}
