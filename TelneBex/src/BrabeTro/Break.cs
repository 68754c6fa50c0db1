/*
 * Describes a break with two time windows, each paired with an incident and stored as database
 * strings. The TimeSpan properties convert those strings through Conversor.StringToTime on every
 * read, so changing a Db field changes them too.
 */
using System;
using NorreTra_Db;
using Utils;

namespace BrabeTro
{
    public struct Break
    {
        public string Id;
        public string Description;
        public string TimeFrom1Db;
        public string TimeTo1Db;
        public string Incident1;
        public string TimeFrom2Db;
        public string TimeTo2Db;
        public string Incident2;

		public TimeSpan TimeFrom1 { get { return Conversor.StringToTime(TimeFrom1Db, true); } }
		public TimeSpan TimeTo1 { get { return Conversor.StringToTime(TimeTo1Db, true); } }
		public TimeSpan TimeFrom2 { get { return Conversor.StringToTime(TimeFrom2Db, true); } }
		public TimeSpan TimeTo2 { get { return Conversor.StringToTime(TimeTo2Db, true); } }

    }
}
