/*
 * Stores TerminalesTeclasFuncion rows, which link a terminal's function key to an incidence id, in
 * a company-specific TERMINALES_TECLAS_FUNCION table through GeneralRepository overrides. A row is
 * found by terminal and key.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class TerminalesTeclasFuncionRepository : GeneralRepository<TerminalesTeclasFuncion>
    {
        public TerminalesTeclasFuncionRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(TerminalesTeclasFuncion entity)
        {
            string[] valores =
            {
                entity.IdIncidencia,
                entity.IdTerminal,
                entity.TeclaFuncion
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            // Concatenation treats a null companyId as empty, leaving the bare
            // TERMINALES_TECLAS_FUNCION name.
            return "TERMINALES_TECLAS_FUNCION" + companyId;
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "IdIncidencia",
                "IdTerminal",
                "TeclaFuncion"
            };

            return columnas;
        }
        protected override string GetCondition(TerminalesTeclasFuncion entity)
        {
            // IdIncidencia is not in the key, so changing it keeps the same condition. In the
            // concatenation, a null after ?. adds nothing, giving IdTerminal='', and key F'1
            // becomes TeclaFuncion='F''1'.
            string condition =
            "IdTerminal='" + entity.IdTerminal?.Replace("'", "''") + "' AND TeclaFuncion='" + entity.TeclaFuncion?.Replace("'", "''") + "'";

            return condition;
        }
        protected override TerminalesTeclasFuncion GetEntityFromDb(TELVORIA dr)
        {
            TerminalesTeclasFuncion terminalesTeclasFuncion = new TerminalesTeclasFuncion()
            {
                IdIncidencia = dr.GetString("IdIncidencia"),
                TeclaFuncion = dr.GetString("TeclaFuncion"),
                IdTerminal = dr.GetString("IdTerminal")
            };

            return terminalesTeclasFuncion;
        }
    }
}
