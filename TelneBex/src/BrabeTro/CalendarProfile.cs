/*
 * A calendar profile with id, description, first day as a database string and an integer method,
 * all set by the constructor.
 */
namespace BrabeTro
{
    public struct CalendarProfile
    {
        public string Id;
        public string Description;
        public string FirstDayDb;
        public int Method;

        public CalendarProfile(string szId, string szDesc, string szFirstDay, int nMethod){
            Id = szId;
            Description = szDesc;
            FirstDayDb = szFirstDay;
            Method = nMethod;
        }
    }
}
