/*
 * Maps calendar profiles between CalendarioPerfil entities and the per-company CALENDARIO_PERFIL
 * table for GeneralRepository. Entity values are listed in the same order as the column names, and
 * rows are keyed by Codigo alone. Reading takes only Codigo and Descripcion from the row and sets
 * the other fields to fixed defaults.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Library.IDB;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCalendarioPerfilRepository : GeneralRepository<CalendarioPerfil>, IRepository<CalendarioPerfil>
    {
        public ProCalendarioPerfilRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Each position lines up with the same position in GetColumnNames. PrimerDia is written
        /// through ToDatabaseString, and Metodo through ToString.
        /// </summary>
        protected override string[] GetValuesFromEntity(CalendarioPerfil entity)
        {
            return new string[]
            {
                entity.Codigo,
                entity.Descripcion,
                entity.Metodo.ToString(),
                entity.PrimerDia.ToDatabaseString(),
                entity.UltimoPais
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("CALENDARIO_PERFIL{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Codigo",
                "Descripcion",
                "Metodo",
                "PrimerDia",
                "UltimoPais"
            };
        }

        protected override string GetCondition(CalendarioPerfil entity)
        {
            // Codigo alone identifies the row, and any quotes in it are doubled before it is
            // placed between single quotes.
            return string.Format("Codigo='{0}' ", QuoteLiteral(entity.Codigo));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Codigo is zero-padded to CodeLengths.CalendarId. Metodo, PrimerDia and UltimoPais are
        /// not read from the row: they are set to 0, a fixed date parsed by ToDate, and an empty
        /// string.
        /// </summary>
        protected override CalendarioPerfil GetEntityFromDb(TELVORIA dr)
        {
            return new CalendarioPerfil()
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                Descripcion = dr.GetString("Descripcion"),
                Metodo = 0,
                PrimerDia = "20100201".ToDate(),
                UltimoPais = string.Empty
            };
        }
    }
}
