namespace ZallaTec
{
    /// <summary>
    /// The names under which the event report screen stores its settings (LISTADOS_FILTROS.Tipo);
    /// the event listing (TelneBex.Reports...Listings.Event) reads the event range under the same
    /// names, and the orientation under the name every report reads.
    /// </summary>
    public static class EnumReportSettings
    {
        public const string FromEvent = "FromEvent";
        public const string ToEvent = "ToEvent";
        public const string Orientacion = "OrientacionPapel";
        public const string FromEventID = "FromEventID";
        public const string ToEventID = "ToEventID";
    }
}
