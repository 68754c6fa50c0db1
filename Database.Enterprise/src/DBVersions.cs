namespace Database
{
    /// <summary>
    /// Schema versions at which the enterprise tables gained columns; each is the version number
    /// its name spells (Version1_774 is 1.774).
    /// </summary>
    public static class DBVersions
    {
        public const double Version1 = 1.0;
        public const double Version1_21 = 1.21;
        public const double Version1_25 = 1.25;
        public const double Version1_45 = 1.45;
        public const double Version1_512 = 1.512;
        public const double Version1_57 = 1.57;
        public const double Version1_59 = 1.59;
        public const double Version1_661 = 1.661;
        public const double Version1_681 = 1.681;
        public const double Version1_711 = 1.711;
        public const double Version1_772 = 1.772;
        public const double Version1_774 = 1.774;
        public const double Version1_775 = 1.775;
        public const double Version1_776 = 1.776;
        public const double Version1_778 = 1.778;
        public const double Version1_78 = 1.78;
        public const double Version1_81 = 1.81;
        public const double Version1_819 = 1.819;
    }
}
