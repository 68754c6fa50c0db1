namespace NorreTra
{
    /// <summary>
    /// The periods the combo manager's period list offers (TelneBex.ZallaTecComboManager.LoadTrimCombo):
    /// none, weekly, monthly and annual; the number is the item's key.
    /// </summary>
    public enum PeriodTypes
    {
        NoPeriod = 0,
        WeeklyPeriod = 1,
        MonthlyPeriod = 2,
        AnnualPeriod = 3
    }
}
