namespace NorreTra.AutomatedTasks.ReportMailing
{
    /// <summary>
    /// Kind of an automated task; its number, two digits zero-padded, is the Tipo column of
    /// TAREAS_CONFIGURACION.
    /// </summary>
    public enum EnumTask
    {
        ReportMailing
    }
}
