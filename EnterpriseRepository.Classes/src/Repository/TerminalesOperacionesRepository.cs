/*
 * Persists TerminalesOperaciones entries in a company-specific TERMINALES_OPERACIONES table
 * through GeneralRepository overrides. Each entry is an operation type with four free value
 * strings, done by an admin on a terminal at a date and time. A row is identified by terminal,
 * date, time and operation type. Fecha and Hora stay plain strings.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class TerminalesOperacionesRepository : GeneralRepository<TerminalesOperaciones>
    {
        public TerminalesOperacionesRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(TerminalesOperaciones entity)
        {
            // IdAdmin comes first to match the column list. TipoOperacion is an int written with
            // ToString.
            string[] valores =
            {
                entity.IdAdmin,
                entity.Fecha,
                entity.Hora,
                entity.IdTerminal,
                entity.TipoOperacion.ToString(),
                entity.Valor1,
                entity.Valor2,
                entity.Valor3,
                entity.Valor4
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"TERMINALES_OPERACIONES{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "IdAdmin",
                "Fecha",
                "Hora",
                "IdTerminal",
                "TipoOperacion",
                "Valor1",
                "Valor2",
                "Valor3",
                "Valor4"
            };

            return columnas;
        }
        protected override string GetCondition(TerminalesOperaciones entity)
        {
            // The three string parts have their quotes doubled, and TipoOperacion, an int, is
            // placed as is, so operation 4 ends with TipoOperacion='4'. IdAdmin and the Valor
            // fields are not in the key, so they can change under the same condition.
            string condition =
            $"IdTerminal='{entity.IdTerminal?.Replace("'", "''")}' AND Fecha='{entity.Fecha?.Replace("'", "''")}' AND Hora='{entity.Hora?.Replace("'", "''")}' AND TipoOperacion='{entity.TipoOperacion}'";

            return condition;
        }
        protected override TerminalesOperaciones GetEntityFromDb(TELVORIA dr)
        {
            // The Valor fields are read as strings. Only TipoOperacion uses GetInt.
            TerminalesOperaciones terminalesOperaciones = new TerminalesOperaciones()
            {
                IdAdmin = dr.GetString("IdAdmin"),
                Fecha = dr.GetString("Fecha"),
                Hora = dr.GetString("Hora"),
                IdTerminal = dr.GetString("IdTerminal"),
                TipoOperacion = dr.GetInt("TipoOperacion"),
                Valor1 = dr.GetString("Valor1"),
                Valor2 = dr.GetString("Valor2"),
                Valor3 = dr.GetString("Valor3"),
                Valor4 = dr.GetString("Valor4"),
            };

            return terminalesOperaciones;
        }
    }
}
