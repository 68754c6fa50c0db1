/*
 * Stores a presence period's month label and its start and end days, keeping both the raw day
 * strings and DateTime values built from them when the struct is constructed.
 */
using System;

namespace BrabeTro
{
    public struct PresencePeriod {
        public string Month;
        public DateTime DayFrom;
        public DateTime DayTo;
        public string DayFromDb;
        public string DayToDb;

        public PresencePeriod(string szMonth, string szDayFromDb, string szDayToDb) {
            Month = szMonth;
            // los dias pueden ser superiores a 2000 porque implican meses siguientes a 2000 en fechas
            // en el que el primer mes no es el de Enero (por ejemplo periodo de Junio a Mayo)
            DayFrom = Utils.Conversor.StringToDate("2000" + szDayFromDb, true);
            DayTo = Utils.Conversor.StringToDate("2000" + szDayToDb, true);
            // The raw day strings are kept as given, without the year prefix used to build DayFrom
            // and DayTo.
            DayFromDb = szDayFromDb;
            DayToDb = szDayToDb;
        }

    }
}
