/*
 * Maps two views of the company-suffixed CALENDARIO_PERFIL table onto entities by overriding the
 * GeneralRepository hooks: table name, column list, values per column, key condition and row
 * mapping. ProCalendarioPerfilRepository treats each row as one CalendarioPerfil.
 * ProCalendarioGeneracionRepository reads the same rows but replaces the data load, so each row's
 * seven day columns become seven CalendarioGeneracion entries with Posicion 0 to 6. In both
 * classes the values array and the column-name array are listed in the same order, entry by entry,
 * so a column added to one belongs at the same place in the other.
 */
using System;
using System.Collections.Generic;
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using IRepository.Exceptions;
using Shared.Common;

namespace ProRepository.Classes
{
    public class ProCalendarioPerfilRepository : GeneralRepository<CalendarioPerfil>
    {

        public ProCalendarioPerfilRepository(DbSettings databaseSettings ) : base(databaseSettings)
        {
        }



        protected override string[] GetValuesFromEntity(CalendarioPerfil entity)
        {
            // Values are listed in GetColumnNames order, and PrimerDia is turned into text with
            // ToDatabaseString.
            return new[] {
                entity.Codigo, entity.Descripcion, entity.Metodo.ToString(), entity.PrimerDia.ToDatabaseString(),
                entity.UltimoPais
            };
        }

        protected override string GetTableName(string companyId)
        {
            // The company id is appended directly to the fixed prefix, so company "01" gives
            // CALENDARIO_PERFIL01; the generation repository below uses the same table.
            return $"CALENDARIO_PERFIL{companyId}";

        }

        protected override string[] GetColumnNames()
        {
            return new[] { "Codigo", "Descripcion", "Metodo", "PrimerDia", "UltimoPais" };
        }

        protected override string GetCondition(CalendarioPerfil entity)
        {
            // Codigo alone identifies a profile row and is placed between quotes as it stands.
            return $"Codigo='{entity.Codigo}' ";
        }

        protected override CalendarioPerfil GetEntityFromDb(TELVORIA dr)
        {
            // Only Codigo and Descripcion come from the row, with Codigo left-padded with '0' to
            // CodeLengths.CalendarId. Metodo, PrimerDia and UltimoPais get the same fixed values
            // for every row, so writing such an entity back stores those fixed values rather than
            // what the table held.
            return new CalendarioPerfil
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                Descripcion = dr.GetString("Descripcion"),
                Metodo = 0,
                PrimerDia = "20100201".ToDate(),
                UltimoPais = string.Empty
            };
            
        }
    }

    public class ProCalendarioGeneracionRepository : GeneralRepository<CalendarioGeneracion>
    {
        public ProCalendarioGeneracionRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Generation entries have no table of their own; they are spread across the day columns of
        /// each profile row.
        /// </summary>
        protected  override string GetTableName(string companyId)
        {
            return $"CALENDARIO_PERFIL{companyId}";

        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
               "Posicion", "IdCalendario", "IdTipoDia","IdVariante","TipoVariante"
            };
        }

        protected override string GetCondition(CalendarioGeneracion entity)
        {
            // Posicion together with IdCalendario is the key of an entry, matching the seven
            // positions built per calendar when reading.
            return $"Posicion='{entity.Posicion}' AND IdCalendario='{entity.IdCalendario}'";
        }

        protected override string[] GetValuesFromEntity(CalendarioGeneracion entity)
        {
            return new[] { entity.Posicion.ToString(), entity.IdCalendario, entity.IdTipoDia, entity.IdVariante, entity.TipoVariante.ToString() };
        }

        /// <summary>
        /// A row holds the seven days of a week: it is read through GetEntitiesFromDb.
        /// </summary>
        protected override CalendarioGeneracion GetEntityFromDb(TELVORIA dr)
        {
            throw new NotSupportedException("A CALENDARIO_PERFIL row holds seven entries; read them with GetContext.");
        }

        /// <summary>
        /// Replaces the base load because one row yields seven entities. The reader sits in a using
        /// block, so it is disposed on every path. The select comes from GetSelectQuery with the
        /// given expression, and each row is expanded by GetEntitiesFromDb and merged into the set.
        /// Errors are checked only after the reader is closed; if any occurred, a
        /// RepositoryException carries the reader's description and the collected entries are not
        /// returned.
        /// </summary>
        protected override HashSet<CalendarioGeneracion> GetDataFromDatabase(System.Linq.Expressions.Expression<Func<CalendarioGeneracion, bool>> expression = null, int? maxEntitiesThreshold = default(int?),
            bool selectFieldsOverride = false)
        {
            var results = new HashSet<CalendarioGeneracion>();

            using (var dr = GetTELVORIA())
            {
                var query = GetSelectQuery(expression, dr);

                dr.Query(query);
                
                while (dr.Read())
                {
                    // UnionWith adds the row's seven entries; an entry the set already counts as
                    // equal is not added twice.
                    results.UnionWith(GetEntitiesFromDb(dr));
                }

                dr.CloseReader();

                if (dr.HasErrors)
                {
                    throw new RepositoryException(dr.Err.Description);
                }
            }

            return results;
        }

        /// <summary>
        /// Builds one entry per weekday column, from Lunes at Posicion 0 to Domingo at Posicion 6,
        /// each with its Var column as IdVariante and TipoVariante fixed at 1. Codigo is padded to
        /// CodeLengths.CalendarId and each day type to CodeLengths.DayTypeId, while the variant is
        /// kept as read. For a row with Codigo "3" and Jueves "2", the Posicion 3 entry gets "3"
        /// and "2", each left-padded with '0' to its width.
        /// </summary>
        protected IEnumerable<CalendarioGeneracion> GetEntitiesFromDb(TELVORIA dr)
        {
            return new List<CalendarioGeneracion>
            {
                new CalendarioGeneracion
                {

                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 0,
                    IdTipoDia = dr.GetString("Lunes").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarLunes"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 1,
                    IdTipoDia = dr.GetString("Martes").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarMartes"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion
                {

                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 2,
                    IdTipoDia = dr.GetString("Miercoles").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarMiercoles"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion
                { 
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 3,
                    IdTipoDia = dr.GetString("Jueves").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarJueves"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 4,
                    IdTipoDia = dr.GetString("Viernes").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("varViernes"),
                    TipoVariante = 1
                } ,
                new CalendarioGeneracion
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 5,
                    IdTipoDia = dr.GetString("Sabado").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarSabado"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 6,
                    IdTipoDia = dr.GetString("Domingo").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarDomingo"),
                    TipoVariante = 1
                }
        };
        }
    }
}
