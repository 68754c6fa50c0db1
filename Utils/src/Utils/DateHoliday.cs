/*
 * Pairs a date, held as text, with a day type id.
 */
namespace Utils
{
  public struct DateHoliday
  {
    public string Date;
    public string DayTypeId;
  }
}
