/*
 * Maps interruption definitions to per-company INTERRUPCIONES tables for GeneralRepository. Each
 * definition has a code, a description, two start/end hour pairs and two incidence references, all
 * held as strings, and rows are matched by Codigo.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class InterrupcionesRepository : GeneralRepository<Interrupciones>
    {
        public InterrupcionesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Interrupciones entity)
        {
            // The values follow GetColumnNames index for index, and all eight are strings passed
            // unchanged.
            return new string[] { entity.Codigo, entity.Descripcion, entity.HoraFin1, entity.HoraFin2, entity.HoraInicio1, entity.HoraInicio2, entity.Incidencia1, entity.Incidencia2 };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"INTERRUPCIONES{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Codigo", "Descripcion", "HoraFin1", "HoraFin2", "HoraInicio1", "HoraInicio2", "Incidencia1", "Incidencia2" };
        }

        protected override string GetCondition(Interrupciones entity)
        {
            // Doubling single quotes keeps the code a single SQL literal, and a null Codigo yields
            // Codigo=''.
            return $@"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Interrupciones GetEntityFromDb(TELVORIA dr)
        {
            // Every column is read without checking ContainsSelectField, so the row is expected to
            // carry all eight columns.
            return new Interrupciones()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                HoraFin1 = dr.GetString("HoraFin1"),
                HoraFin2 = dr.GetString("HoraFin2"),
                HoraInicio1 = dr.GetString("HoraInicio1"),
                HoraInicio2 = dr.GetString("HoraInicio2"),
                Incidencia1 = dr.GetString("Incidencia1"),
                Incidencia2 = dr.GetString("Incidencia2")
            };
        }
    }
}
