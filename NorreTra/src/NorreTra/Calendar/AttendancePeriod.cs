namespace NorreTra.Calendar
{
    /// <summary>
    /// One attendance month of a company (PERIODOS_PRESENCIA): its month and its first and last
    /// days as MMdd.
    /// </summary>
    public class AttendancePeriod
    {
        public int Month { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }
}
