namespace NorreTra.Workday
{
    /// <summary>
    /// How a workday's events out of its bounds start and close, and for how long at most (the
    /// Modo*IncidenciaFuera and TiempoFinIncidenciaFuera columns of HORARIOS).
    /// </summary>
    public class OutOfBoundsEvent
    {
        public StartEventOfBounds StartEventOfBounds { get; set; }

        public CloseEventOfBounds CloseEventOfBounds { get; set; }

        public int MaxOutOfBoundsTime { get; set; }
    }
}
