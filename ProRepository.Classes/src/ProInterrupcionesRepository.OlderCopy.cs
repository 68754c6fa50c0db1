/*
 * Maps break definitions between Interrupciones entities and the per-company INTERRUPCIONES table.
 * Eight string fields are written in column order, and rows are matched by Codigo. Reading
 * zero-pads the code and incidence ids and leaves the time fields as stored.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;
using Library.IDB;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProInterrupcionesRepository : GeneralRepository<Interrupciones>
    {
        public ProInterrupcionesRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Interrupciones entity)
        {
            return new string[]
            {
                entity.Codigo,
                entity.Descripcion,
                entity.HoraFin1,
                entity.HoraFin2,
                entity.HoraInicio1,
                entity.HoraInicio2,
                entity.Incidencia1,
                entity.Incidencia2
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("INTERRUPCIONES{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Codigo",
                "Descripcion",
                "HoraFin1",
                "HoraFin2",
                "HoraInicio1",
                "HoraInicio2",
                "Incidencia1",
                "Incidencia2"
            };
        }

        /// <summary>
        /// Codigo alone identifies the break, and quotes inside it are doubled.
        /// </summary>
        protected override string GetCondition(Interrupciones entity)
        {
            return string.Format("Codigo='{0}'", QuoteLiteral(entity.Codigo));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override Interrupciones GetEntityFromDb(TELVORIA dr)
        {
            // The second incidence is optional: an empty or null value stays empty instead of
            // being padded. A value such as 7 gains leading zeros up to CodeLengths.EventId.
            var inc2 = string.IsNullOrEmpty(dr.GetString("Incidencia2")) ? string.Empty : dr.GetString("Incidencia2").PadLeft(CodeLengths.EventId, '0');
            // Incidencia1 is always padded, so an empty first incidence becomes a string of zeros
            // of EventId length. Codigo is padded to CodeLengths.Breaks, and the four time fields
            // are copied unchanged.
            return new Interrupciones()
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.Breaks, '0'),
                Descripcion = dr.GetString("Descripcion"),
                HoraFin1 = dr.GetString("HoraFin1"),
                HoraFin2 = dr.GetString("HoraFin2"),
                HoraInicio1 = dr.GetString("HoraInicio1"),
                HoraInicio2 = dr.GetString("HoraInicio2"),
                Incidencia1 = dr.GetString("Incidencia1").PadLeft(CodeLengths.EventId, '0'),
                Incidencia2 = inc2
            };
        }
    }
}
