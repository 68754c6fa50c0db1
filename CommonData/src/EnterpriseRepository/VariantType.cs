namespace CommonData.EnterpriseRepository
{
    /// <summary>
    /// How a calendar day's variant applies, as stored in TipoVariante: 0 suggests the workday, 1
    /// forces the variant's workday. The other kinds come from other edits of the day.
    /// </summary>
    public enum VariantType
    {
        Workday = 0,
        Variant = 1,
        AditionalIncident = 2,
        Temporary = 3,
        Employee = 4,

        WorkdayPlan = Workday,
        VariantForcesWorkday = Variant,
        ForcesWorkday = Variant,
        WorkDayForcer = Variant,
        // A variant from a generated calendar's list of variant date ranges (NorreTra's generation control).
        ListType = Variant,
    }
}
