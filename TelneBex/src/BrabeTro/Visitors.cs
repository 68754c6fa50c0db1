/*
 * Models visitors and their visits. A Visit keeps its start and end as database strings and turns
 * them into midnight DateTime values on every read; IsEmpty guards the checks for current or
 * upcoming visits, and static helpers scan an array of visits or build date bounds around one.
 * Visitor is a mutable record of a visitor's identity, contact data, the responsible employee and
 * the id of the uploaded visit.
 */
using System;

namespace BrabeTro
{
    public struct Visit
    {
        public string DateFromDb;
        public string DateToDb;
        public string VisitorId;
        public string Description;
        public string Warning;
        public Guid Id;

        /// <summary>
        /// A struct constructor must assign every field, so Description and Warning start as empty
        /// strings and Id as Guid.Empty.
        /// </summary>
        public Visit(string szDateFrom, string szDateTo, string szVisitor)
        {
            DateFromDb = szDateFrom;
            DateToDb = szDateTo;
            VisitorId = szVisitor;
            this.Description = "";
            this.Warning = "";
            this.Id = Guid.Empty;
        }

        /// <summary>
        /// .Date drops any time part, so every comparison below works on whole days.
        /// </summary>
        public DateTime DateFrom { get { return Utils.Conversor.StringToDate(this.DateFromDb, true).Date; } }
        public DateTime DateTo { get { return Utils.Conversor.StringToDate(this.DateToDb, true).Date; } }

        public bool IsEmpty { get { return string.IsNullOrEmpty(this.DateFromDb) || string.IsNullOrEmpty(this.DateToDb); } }
        /// <summary>
        /// True only when both days are after today: a visit starting tomorrow qualifies, one
        /// starting today does not.
        /// </summary>
        public bool IsInFuture
        {
            get
            {
                DateTime now = DateTime.Now.Date;
                bool result = false;
                if (!IsEmpty)
                {
                    result = this.DateFrom > now && this.DateTo > now;
                }
                return result;
            }
        }

        /// <summary>
        /// Both ends are inclusive, so a visit that ends today still counts as current.
        /// </summary>
        public bool IsNow
        {
            get
            {
                DateTime now = DateTime.Now.Date;
                bool result = false;
                if (!IsEmpty)
                {
                    result = this.DateFrom <= now && this.DateTo >= now;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns null for an empty visit. Otherwise, read in pairs, the values span from six
        /// months before the visit to one second before its first midnight (23:59:59 the day
        /// before), and from the midnight after its last day to six months after that last day.
        /// </summary>
        public static DateTime[] GetNonAccessDays(Visit visit)
        {
            DateTime[] times = null;
            if (!visit.IsEmpty)
            {
                times = new DateTime[4];
                times[0] = visit.DateFrom.AddMonths(-6);
                times[1] = visit.DateFrom.AddSeconds(-1);
                times[2] = visit.DateTo.AddDays(1);
                times[3] = visit.DateTo.AddMonths(6);
            }
            return times;
        }

        /// <summary>
        /// A null array gives false; the loop stops at the first visit that is current or upcoming.
        /// </summary>
        public static bool ExistsVisitFutureOrNow(Visit[] visits)
        {
            bool result = false;
            if (visits != null)
            {
                for (int i = 0; i < visits.Length; i++)
                {
                    if (visits[i].IsInFuture || visits[i].IsNow) { result = true; break; }
                }
            }
            return result;
        }

        /// <summary>
        /// Inclusive on whole days: it tests whether either visit has an end inside the other,
        /// which also covers one visit containing the other. Visits on days 1-5 and 5-9 overlap
        /// because day 5 is shared. Neither visit's IsEmpty is checked first.
        /// </summary>
        public bool Overlaps(Visit v)
        {
            return (this.DateFrom >= v.DateFrom && this.DateFrom <= v.DateTo) || (this.DateTo >= v.DateFrom && this.DateTo <= v.DateTo) ||
                   (v.DateFrom >= this.DateFrom && v.DateFrom <= this.DateTo) || (v.DateTo >= this.DateFrom && v.DateTo <= this.DateTo);
        }
    }

    public class Visitor
    {
        private string m_szCode;
        private string m_szCard;
        private string m_szDocId;
        private string m_szFirstName;
        private string m_szSurname;
        private string m_szTelephone;
        private string m_szMobile;
        private string m_szEmpResponsible;
        private bool m_bVisiting;
        private Guid m_uploadedVisit = Guid.Empty;

        public string Code { get { return m_szCode; } set { m_szCode = value; } }
        public string Card { get { return m_szCard; } set { m_szCard = value; } }
        public string DocId { get { return m_szDocId; } set { m_szDocId = value; } }
        public string FirstName { get { return m_szFirstName; } set { m_szFirstName = value; } }
        public string Surname { get { return m_szSurname; } set { m_szSurname = value; } }
        public string Telephone { get { return m_szTelephone; } set { m_szTelephone = value; } }
        public string Mobile { get { return m_szMobile; } set { m_szMobile = value; } }
        public string EmpResponsible { get { return m_szEmpResponsible; } set { m_szEmpResponsible = value; } }
        public string FullName { get { return String.Format("{0} {1}", m_szFirstName, m_szSurname); } }
        public bool IsVisiting { get { return m_bVisiting; } set { m_bVisiting = value; } }
        /// <summary>
        /// Builds a new instance on each read, with every text field empty except EmpResponsible,
        /// which is set to "none"; UploadedVisit stays at Guid.Empty.
        /// </summary>
        public static Visitor Empty {
            get {
                return new Visitor{
                    Code = "",
                    Card = "",
                    DocId = "",
                    FirstName = "",
                    Surname = "",
                    Telephone = "",
                    Mobile = "",
                    EmpResponsible = Visitor.NoResponsibleString,
                    IsVisiting = false
                };
            }
        }
        public Guid UploadedVisit { get { return m_uploadedVisit; } set { m_uploadedVisit = value; } }
        public static string NoResponsibleString { get { return "none"; } }

        public override string ToString()
        {
            return String.Format("{0} - {1}", m_szDocId, this.FullName);
        }
    }
}
