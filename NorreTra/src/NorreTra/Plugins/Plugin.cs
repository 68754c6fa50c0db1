namespace NorreTra.Plugins
{
    /// <summary>
    /// An optional plug-in of the program, turned on by an activation code (see PluginManager).
    /// </summary>
    public sealed class Plugin
    {
        public static readonly Plugin ObviLix = new Plugin("ObviLix");
        public static readonly Plugin IxdeTra = new Plugin("IxdeTra");
        public static readonly Plugin CroatianReport = new Plugin("BririvexHash");
        public static readonly Plugin CroatianLawReport = new Plugin("BririvexHashLaw");
        public static readonly Plugin ADFS_MSAL = new Plugin("ADFS_MSAL");

        private Plugin(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public bool Activated => PluginManager.Get(Key, null);
    }
}
