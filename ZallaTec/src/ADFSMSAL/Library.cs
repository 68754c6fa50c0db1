/*
 * Drives ADFS sign-in through one static Authentification instance, shared by DoLogin, DoLogout
 * and IsLogged. DoLogin reads the ADFS_ settings from the company configuration table and signs in
 * silently or interactively. It then hashes the configured claim of the token and looks that hash
 * up in the users table to activate the local user. Enabled is evaluated before GetConfiguration
 * and, as a side effect, sets IDB.CompanyId from the enabling row.
 */
using BD;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utils;
using NorreTra.Plugins;

namespace ZallaTec.ADFSMSAL
{
    class Library
    {
        private static Authentification auth;

        /// <summary>
        /// Returns None when the plugin or the setting is off or no token is obtained, and also
        /// when SetActiveUser rejects a found user. Returns OK when the hashed user is found and
        /// accepted, and Cancel when the user has no row.
        /// </summary>
        public static System.Windows.Forms.DialogResult DoLogin(bool autoLogin)
        {
            var result = System.Windows.Forms.DialogResult.None;

            if (Plugin.ADFS_MSAL.Activated && Enabled)
            {
                var config = GetConfiguration();
                // A missing configuration key throws KeyNotFoundException from the dictionary
                // indexer.
                auth = new Authentification(config["authority"], config["client_identifier"], config["redirect_uri"], config["party_identifier"]);
                if (autoLogin)
                    try
                    {
                        auth.AutoLogin().Wait();
                    }
                    catch
                    {
                        // Wait wraps failures in AggregateException; any failure leads to the
                        // interactive Login below.
                        autoLogin = false;
                    }
                
                // Also covers a silent attempt that ended without a token.
                if (!autoLogin || !auth.IsLogged) auth.Login().Wait();
                
                if (auth.IsLogged)
                {
                    string netUser = auth.GetClaim(config["claim"]);
                    string userVelsaFen = Encryption.Hash(netUser);

                    // Busco en base de datos
                    var idb = IDB.Create("SELECT * FROM users WHERE namehash='" + userVelsaFen + "'");
                    if (idb.Read())
                    {
                        if (Privileges.SetActiveUser(netUser, userVelsaFen, idb.GetString("pass"), idb.GetString("companyId")))
                            result = System.Windows.Forms.DialogResult.OK;
                    }
                    else // El usuario no existe en la base de datos de VelsaFen
                    {
                        MessageBox.Show("The user " + netUser + " does not exist on the application", "Microsoft ADFS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        result = System.Windows.Forms.DialogResult.Cancel;
                    }
                    idb.CloseReader();
                }
            }

            return result;
        }

        public static void DoLogout()
        {
            if (Plugin.ADFS_MSAL.Activated && Enabled)
            {
                auth.Logout().Wait();
            }
        }

        public static Dictionary<string, string> GetConfiguration()
        {
            var settings = new Dictionary<string, string>();

            var idb = IDB.Create("SELECT * FROM EMPRESA_CONFIGURACION WHERE Codigo='[c]' AND Nombre LIKE 'ADFS_%'");
            while (idb.Read())
            {
                // Replace removes every ADFS_ occurrence, so ADFS_authority becomes the key
                // authority. A repeated name makes Add throw ArgumentException.
                string key = idb.GetString("Nombre").Replace("ADFS_", "");
                string value = idb.GetString("Valor");

                settings.Add(key, value);
            }
            idb.CloseReader();

            return settings;
        }

        public static bool Enabled
        {
            get {
                var result = false;

                var idb = IDB.Create("SELECT * FROM EMPRESA_CONFIGURACION WHERE Nombre='ADFS_enabled'");
                // Only the first matching row counts, and only the exact string 1 enables the
                // feature.
                if (idb.Read() && idb.GetString("Valor") == "1") {
                    IDB.CompanyId = idb.GetString("Codigo");
                    result = true;
                }
                idb.CloseReader();

                return result;
            }
        }

        /// <summary>
        /// False until DoLogin has created the instance.
        /// </summary>
        public static bool IsLogged => auth != null && auth.IsLogged;
    }
}
