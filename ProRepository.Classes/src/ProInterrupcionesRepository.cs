/*
 * Maps break definitions of the company-suffixed INTERRUPCIONES table, one row per Codigo, each
 * with two start/end time pairs and two event codes. Values follow the column order. On reading,
 * the codes are padded to fixed widths and the times are kept as read.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProInterrupcionesRepository : GeneralRepository<Interrupciones>
    {
        public ProInterrupcionesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
          
        }

        protected override string[] GetValuesFromEntity(Interrupciones entity)
        {
            return new[]
            {
                entity.Codigo, entity.Descripcion, entity.HoraFin1, entity.HoraFin2, entity.HoraInicio1,
                entity.HoraInicio2, entity.Incidencia1, entity.Incidencia2
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"INTERRUPCIONES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Codigo", "Descripcion", "HoraFin1", "HoraFin2",
                "HoraInicio1", "HoraInicio2", "Incidencia1", "Incidencia2"
            };
        }

        protected override string GetCondition(Interrupciones entity)
        {
            return $"Codigo='{entity.Codigo}'";
        }

        protected override Interrupciones GetEntityFromDb(TELVORIA dr)
        {
            // Incidencia2 stays empty when the column is empty and is otherwise left-padded with
            // '0' to CodeLengths.EventId. Incidencia1 is always padded, so an empty value becomes
            // a string of zeros of that length.
            var incidencia2 = string.IsNullOrEmpty(dr.GetString("Incidencia2")) ? string.Empty : dr.GetString("Incidencia2").PadLeft(CodeLengths.EventId, '0');
            
            return new Interrupciones
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.Breaks, '0'),
                Descripcion = dr.GetString("Descripcion"),
                HoraFin1 = dr.GetString("HoraFin1"),
                HoraFin2 = dr.GetString("HoraFin2"),
                HoraInicio1 = dr.GetString("HoraInicio1"),
                HoraInicio2 = dr.GetString("HoraInicio2"),
                Incidencia1 = dr.GetString("Incidencia1").PadLeft(CodeLengths.EventId, '0'),
                Incidencia2 = incidencia2
            };
        }

    }
}
