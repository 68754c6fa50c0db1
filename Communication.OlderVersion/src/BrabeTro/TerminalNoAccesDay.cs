/*
 * Pairs two dates and exposes each as a string produced by Conversor.DateToString.
 */
using System;
using Utils;

namespace BrabeTro
{
    public struct TerminalNoAccesDay
    {
        public DateTime DayFrom;
        public string DayFromDb => Conversor.DateToString(DayFrom);
        public DateTime DayTo;
        public string DayToDb => Conversor.DateToString(DayTo);
    }


}
