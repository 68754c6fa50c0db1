namespace NorreTra
{
    /// <summary>
    /// Which workdays IEmployeeManager gives as related to a workday: all of them, those of its
    /// rotation, or its variants.
    /// </summary>
    public enum RelatedWorkdays
    {
        AllWorkdays,
        RotationWorkdays,
        VariantWorkdays
    }
}
