/*
 * Keeps a calendar's id, its public flag and a list of per-day entries. SelectModifiedDays takes a
 * list of dates and looks up each one in that list with a linear search on exact DateTime
 * equality. It returns a DayState for each date it finds, in the order the dates were requested.
 * DayState holds the fields for one day and reports itself empty when its date is
 * DateTime.MinValue.
 */
using System.Collections.Generic;

using VariantType = CommonData.EnterpriseRepository.VariantType;

namespace ZallaTec
{
    /// <summary>
    /// Estado de los dias de un calendario.
    /// </summary>
    public struct CalendarState
    {
        public string Id;
        /// <summary>
        /// Only the two-argument constructor creates this list, so a default(CalendarState) has it
        /// null and SelectModifiedDays will throw on it.
        /// </summary>
        public List<DayState> m_days;
        public bool IsPublic;

        public DayState[] SelectModifiedDays(List<System.DateTime> days)
        {
            List<DayState> modifiedDays = new List<DayState>();
            int iPos = 0;
            for (int pos = 0; pos < days.Count; pos++)
            {
                // A date that is not found is skipped. A date that appears twice in the request
                // gives two results. Only the first matching entry in m_days is used, and the time
                // part must match too.
                if ((iPos = FindIndexOf(m_days, days[pos])) != -1)
                {
                    modifiedDays.Add(new DayState(m_days[iPos].Date, m_days[iPos].DayType, m_days[iPos].Variant, m_days[iPos].VariantType, m_days[iPos].Incident, m_days[iPos].Workday, m_days[iPos].Comments));
                }
            }
            return modifiedDays.ToArray();
        }

        /// <summary>
        /// Returns the index of the first entry whose Date equals dateTime exactly, or -1 when
        /// there is none or the list is empty.
        /// </summary>
        private int FindIndexOf(List<DayState> days, System.DateTime dateTime)
        {
            int index = -1;
            for (int pos = 0; pos < days.Count; pos++)
            {
                if (days[pos].Date == dateTime)
                {
                    index = pos;
                    break;
                }
            }

            return index;
        }

        public CalendarState(string szId, bool bPublic)
        {
            Id = szId;
            m_days = new List<DayState>();
            IsPublic = bPublic;
        }
    }

    /// <summary>
    /// Estado de un dia que contiene información de los días y servirá para la utilización del panel de todos los días.
    /// </summary>
    public struct DayState
    {
        public System.DateTime Date;
        public string DayType;
        public string Variant;
        public bool IsEmpty
        {
            get
            {
                // A default(DayState) has Date set to MinValue, so an unset entry reads as empty.
                return Date == System.DateTime.MinValue;
            }
        }

        public VariantType VariantType;
        public string Incident;
        public string Workday;
        public string Comments;

        public DayState(System.DateTime date, string szDayType, string szVariant, VariantType variantType, string szIncident, string szWorkday, string szComments)
        {
            Date = date;
            DayType = szDayType;
            Variant = szVariant;
            VariantType = variantType;
            Incident = szIncident;
            Workday = szWorkday;
            Comments = szComments;
        }
    }
}
