/*
 * Reads weekly calendar generation rows and turns them into CalendarioGeneracion entries, one per
 * weekday. GetDataFromDatabase opens a TELVORIA reader and runs the select built for the optional
 * filter. It hands each row to GetEntitiesFromDb, which splits the row into seven entries with
 * Posicion 0 to 6. The table name, column list and key condition reach GeneralRepository through
 * overrides, and the condition is keyed on Posicion and IdCalendario. Reader errors are checked
 * only after every row has been read and the reader closed.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;
using Library.IDB;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCalendarioGeneracionRepository : GeneralRepository<CalendarioGeneracion>
    {
        public ProCalendarioGeneracionRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Appends the company id to the fixed prefix, so company 01 gives CALENDARIO_PERFIL01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return string.Format("CALENDARIO_PERFIL{0}", companyId);
        }

        /// <summary>
        /// Names per-day columns, Posicion through TipoVariante. GetEntitiesFromDb instead reads a
        /// row layout with one column per weekday, such as Codigo, Lunes and VarLunes.
        /// </summary>
        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Posicion",
                "IdCalendario",
                "IdTipoDia",
                "IdVariante",
                "TipoVariante"
            };
        }

        /// <summary>
        /// Builds the key condition from Posicion and the quoted IdCalendario. Posicion is an
        /// integer and is written without escaping, so Posicion 3 with calendar O'X gives
        /// Posicion='3' AND IdCalendario='O''X'.
        /// </summary>
        protected override string GetCondition(CalendarioGeneracion entity)
        {
            return string.Format("Posicion='{0}' AND IdCalendario='{1}'", entity.Posicion, QuoteLiteral(entity.IdCalendario));
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted literal, e.g. ab'c
        /// becomes ab''c. A null value stays null, and string.Format then writes it as an empty
        /// string.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Collects all rows into one HashSet. Each row yields seven entries, so the result holds
        /// seven entries per row unless the set's equality treats some of them as equal.
        /// </summary>
        protected override HashSet<CalendarioGeneracion> GetDataFromDatabase(Expression<Func<CalendarioGeneracion, bool>> expression = null)
        {
            var result = new HashSet<CalendarioGeneracion>();
            // The using block disposes the reader even when the error check below throws.
            using (var dr = GetTELVORIA())
            {
                var query = GetSelectQuery(expression, dr);
                dr.Query(query);
                while (dr.Read())
                {
                    // UnionWith merges this row's seven weekday entries and drops any the set
                    // already holds.
                    result.UnionWith(GetEntitiesFromDb(dr));
                }
                // Closing comes before the error check, so the reader is closed whether or not an
                // exception follows.
                dr.CloseReader();
                // Errors are inspected only after the whole read. A failure raises
                // RepositoryException with the reader's description instead of returning the rows
                // gathered so far.
                if (dr.HasErrors)
                {
                    throw new IRepository.Exceptions.RepositoryException(dr.Err.Description);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one row to seven entries, Lunes through Domingo at Posicion 0 to 6. The day type is
        /// zero-padded to CodeLengths.DayTypeId. Variant ids are copied unpadded, and TipoVariante
        /// is always 1.
        /// </summary>
        protected IEnumerable<CalendarioGeneracion> GetEntitiesFromDb(TELVORIA dr)
        {
            return new List<CalendarioGeneracion>()
            {
                new CalendarioGeneracion()
                {
                    // Codigo is left-padded with zeros to CodeLengths.CalendarId. A shorter code
                    // gains leading zeros, and a code at or above that length is left unchanged,
                    // since PadLeft never truncates.
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 0,
                    IdTipoDia = dr.GetString("Lunes").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarLunes"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion()
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 1,
                    IdTipoDia = dr.GetString("Martes").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarMartes"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion()
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 2,
                    IdTipoDia = dr.GetString("Miercoles").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarMiercoles"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion()
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 3,
                    IdTipoDia = dr.GetString("Jueves").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarJueves"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion()
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 4,
                    IdTipoDia = dr.GetString("Viernes").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("varViernes"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion()
                {
                    IdCalendario = dr.GetString("Codigo").PadLeft(CodeLengths.CalendarId, '0'),
                    Posicion = 5,
                    IdTipoDia = dr.GetString("Sabado").PadLeft(CodeLengths.DayTypeId, '0'),
                    IdVariante = dr.GetString("VarSabado"),
                    TipoVariante = 1
                },
                new CalendarioGeneracion()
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
