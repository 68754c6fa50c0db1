/*
 * Records a plugin activation for the current Windows user. ActivatePlugin passes both the
 * activation key and the code through Encryption.Hash, then stores the hashed code as a registry
 * value named by the hashed key under SOFTWARE\ZallaTec. The public constants expose a fixed hash
 * string for each named plugin.
 */
using Microsoft.Win32;
using Utils;

namespace GeneralKernel.Plugins
{
	/// <summary>
	/// Clase responsable de gestionar el acceso a
	/// las diferentes funcionalidades de los plugin
	/// </summary>
	public static class PluginManager
	{
		#region Constants

        /// <summary>
        /// Hash clave para activar el plugin.
        /// </summary>
        public const string BRIRIVEX_HASH = "fdac5f787ee701d9a3336e0f3ce5a2c1";
        
        /// <summary>
        /// Hash clave para activar el plugin.
        /// </summary>
        public const string ZENMEZO_HASH = "dd2e565f56fad65359651898257f1bdb";

        /// <summary>
        /// Hash clave para activar el plugin WeeklyReport.
        /// </summary>
	    public const string WEEKLY_REPORT_HASH = "61359152171d1237d07796a93d1e8a5e";

        /// <summary>
        /// Hash clave para activar el plugin BRIRIREN.
        /// </summary>
	    public const string BRIRIREN_HASH = "540569700718c6af5278509a374ad047";

        /// <summary>
	    /// Hash clave para activar el plugin Law
	    /// </summary>
	    public const string BRIRIVEX_HASH_LAW = "17c17cef312c46b38be8b208c781982f";

        /// <summary>
        /// Hash clave para activar el plugin
        /// </summary>
        public const string OBVERO_HASH = "0a2656469031c9f46263ca446f0cd531";

        /// <summary>
        /// Hash clave para activar el Plugin
        /// </summary>
	    public const string IXDETRA_HASH = "a3024f627bf64a7254d4c66d7b93adba";
		#endregion

		#region Methods

        /// <summary>
        /// Activa el plugin dado un activationKey y un activationCode
        /// </summary>
        /// <param name="activationKey">The activationKey identifying the plugin.</param>
        /// <param name="activationCode">The unencrypted activation code</param>
	    public static void ActivatePlugin(string activationKey, string activationCode)
	    {
            // CreateSubKey opens the key if it already exists or creates it, so the first
            // activation needs no setup. Under CurrentUser the record applies only to this user's
            // profile.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ZallaTec");
	        // Neither raw string is written. Activating the same key again overwrites its value,
	        // while each different key adds a separate value.
	        key.SetValue(Encryption.Hash(activationKey), Encryption.Hash(activationCode));
            // Flush writes the change to the registry store before the handle is released by
            // Close.
            key.Flush();
	        key.Close();
	    }
		#endregion
	}
}
