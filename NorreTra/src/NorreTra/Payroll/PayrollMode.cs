namespace NorreTra.Payroll
{
    /// <summary>
    /// How a payroll (COSTES.Metodo, a boolean column, chosen on the payroll form) shares worked
    /// time among its cost items: by the time slots each item covers, or by the total time, item
    /// after item. The payroll managers and reports name the two modes differently.
    /// </summary>
    public enum PayrollMode
    {
        TimeZones = 0,
        TotalTime = 1,

        TimeSlots = TimeZones,
        TimeSlotCosts = TimeZones,
        Continuous = TimeZones,
        Direct = TimeZones,
        Hours = TotalTime,
        TotalTimeCosts = TotalTime,
        Totals = TotalTime,
        Cascaded = TotalTime,
    }
}
