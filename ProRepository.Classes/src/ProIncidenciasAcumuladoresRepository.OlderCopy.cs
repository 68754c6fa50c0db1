/*
 * Builds incidence-accumulator links for IncidenciasAcumuladores from incidence records instead of
 * querying its own table. GetDataFromDatabase loads every ProIncidencias through a
 * ProIncidenciasRepository that shares this repository's settings. GetEventAcumFromProEvent turns
 * each filled Acumulador/Operacion slot pair of an incidence into one link. GetIdAcum rewrites
 * accumulator codes 0001 to 0009 into an S-prefixed form and zero-pads the rest.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using ExtensionMethods;
using IRepository;
using Library.IDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ProRepository.Classes
{
    public class ProIncidenciasAcumuladoresRepository : GeneralRepository<IncidenciasAcumuladores>
    {
        public ProIncidenciasAcumuladoresRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// INCIDENCIAS plus the company id, e.g. INCIDENCIAS01 for company 01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return string.Format("INCIDENCIAS{0}", companyId);
        }

        /// <summary>
        /// The expression argument is not read here, so every incidence returned by Select is
        /// expanded.
        /// </summary>
        protected override HashSet<IncidenciasAcumuladores> GetDataFromDatabase(Expression<Func<IncidenciasAcumuladores, bool>> expression = null)
        {
            var result = new HashSet<IncidenciasAcumuladores>();
            // GetContext is called on the new repository before Select is run on it.
            var ProEventRepo = new ProIncidenciasRepository(m_databaseSettings);
            ProEventRepo.GetContext();
            foreach (var proEvent in ProEventRepo.Select())
            {
                result.UnionWith(GetEventAcumFromProEvent(proEvent));
            }
            return result;
        }

        /// <summary>
        /// Each of the five slots is checked separately. An incidence with slots 1 and 4 filled
        /// yields two links, each carrying the incidence's Codigo and that slot's own Operacion.
        /// Empty or null slots are skipped.
        /// </summary>
        private IEnumerable<IncidenciasAcumuladores> GetEventAcumFromProEvent(ProIncidencias proEvent)
        {
            // A set is used, so two slots that produce equal links under the type's equality
            // collapse into one.
            var result = new HashSet<IncidenciasAcumuladores>();
            if (!string.IsNullOrEmpty(proEvent.Acumulador1))
            {
                result.Add(new IncidenciasAcumuladores()
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador1),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion1
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador2))
            {
                result.Add(new IncidenciasAcumuladores()
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador2),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion2
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador3))
            {
                result.Add(new IncidenciasAcumuladores()
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador3),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion3
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador4))
            {
                result.Add(new IncidenciasAcumuladores()
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador4),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion4
                });
            }

            if (!string.IsNullOrEmpty(proEvent.Acumulador5))
            {
                result.Add(new IncidenciasAcumuladores()
                {
                    IdAcumulador = GetIdAcum(proEvent.Acumulador5),
                    IdIncidencia = proEvent.Codigo,
                    Operacion = proEvent.Operacion5
                });
            }

            return result;
        }

        /// <summary>
        /// 0003 becomes S003 by dropping the first character and prefixing S. Values such as 0010
        /// or 12 fall to the default and are left-padded with zeros to CodeLengths.EventId. Only
        /// exact four-character strings match the cases.
        /// </summary>
        private string GetIdAcum(string p)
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
                    return string.Format("S{0}", p.Substring(1));
                default:
                    return p.PadLeft(CodeLengths.EventId, '0');
            }
        }
    }
}
