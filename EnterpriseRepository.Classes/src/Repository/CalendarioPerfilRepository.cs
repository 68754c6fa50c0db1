/*
 * Saves and loads CalendarioPerfil records keyed by Codigo in a company-specific CALENDARIO_PERFIL
 * table by overriding the GeneralRepository hooks. Metodo is an int stored as text. PrimerDia is a
 * date written with ToDatabaseString and read back with ToDate.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using Shared.Common;
    using ExtensionMethods;

    public class CalendarioPerfilRepository : GeneralRepository<CalendarioPerfil>
    {
        public CalendarioPerfilRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(CalendarioPerfil entity)
        {
            // The order matches GetColumnNames, pairing each value with the column at the same
            // index.
            string[] valores =
            {
                entity.Codigo,
                entity.Descripcion,
                entity.Metodo.ToString(),
                entity.PrimerDia.ToDatabaseString(),
                entity.UltimoPais
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO_PERFIL{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Codigo",
                "Descripcion",
                "Metodo",
                "PrimerDia",
                "UltimoPais"
            };

            return columnas;
        }
        protected override string GetCondition(CalendarioPerfil entity)
        {
            // Codigo alone identifies a profile. A code like A'B becomes Codigo='A''B', and a null
            // code gives Codigo=''.
            string condition =
            $"Codigo='{entity.Codigo?.Replace("'", "''")}' ";

            return condition;
        }
        protected override CalendarioPerfil GetEntityFromDb(TELVORIA dr)
        {
            // PrimerDia comes back as text and is parsed with ToDate, mirroring ToDatabaseString
            // on write.
            CalendarioPerfil calendarioPerfil = new CalendarioPerfil()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                Metodo = dr.GetInt("Metodo"),
                PrimerDia = dr.GetString("PrimerDia").ToDate(),
                UltimoPais = dr.GetString("UltimoPais")
            };

            return calendarioPerfil;
        }
    }
}
