namespace BD
{
    /// <summary>
    /// How many values a company may hold for one customization: one, or many (plugins).
    /// </summary>
    public enum Cardinality
    {
        OneToOne,
        ManyToOne
    }
}
