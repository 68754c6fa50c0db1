namespace NorreTra.Workday
{
    /// <summary>
    /// Whether a workday's event time is a minimum or a maximum (column Maximo of HORARIO_INCIDENCIAS,
    /// a boolean): under a minimum the missing time is added, over a maximum the exceeding time goes to
    /// another event.
    /// </summary>
    public enum Handles
    {
        Less = 0,
        Add = Less,
        More = 1,
        Exceed = More
    }
}
