/*
 * Keeps the database connection choices in an INI file under the machine-wide application data
 * folder, reading or writing the file on every property access so nothing is cached between calls.
 * The engine and authentication entries share the ConnectionInfo section, and the stored
 * authentication digit only gains its meaning from the engine read alongside it. A pair of private
 * helpers translates engine names to and from the ServerType enum, and a private routine copies
 * settings from an older file beside the executable when the new file is missing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ExtensionMethods;
using Utils;

namespace BD {
    public static class ConnectionSettings {
        public static string ProductName { get; set; }

        public static string ConnectionSettingsFilePath {
            // Every setting below reads and writes this single path, which is rebuilt from the
            // directory on each access.
            get => Path.Combine(ConnectionSettingsDirectory, "DatabaseSettings.ini");
        }

        public static string ConnectionSettingsDirectory {
            // The folder name comes from Application.ProductName, not from the ProductName
            // property above.
            get => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Application.ProductName);
        }

        public static AuthentificationSystem AuthentificationSystem {
            get {
                var currentType = AuthentificationSystem.DatabaseLogin;
                // A missing key yields "0", so an empty file reports the first option of whichever
                // engine family is configured.
                var currentAuthentification = IniFiles.ReadKey(ConnectionSettingsFilePath,
                        "ConnectionInfo", "Authentication", "0");

                // The same digit means different things per engine: with Oracle, "0" is NoTNS and
                // anything else is TNS; for every other engine, "0" is DatabaseLogin and anything
                // else is TrustedConnection. Example: Authentication=1 with DatabaseEngine=Oracle
                // returns TNS.
                if (ServerType == ServerType.Oracle) {
                    currentType = currentAuthentification == "0"
                        ? AuthentificationSystem.NoTNS
                        : AuthentificationSystem.TNS;
                } else {
                    currentType = currentAuthentification == "0"
                        ? AuthentificationSystem.DatabaseLogin
                        : AuthentificationSystem.TrustedConnection;
                }

                return currentType;
            }
            set {
                // Only a digit is stored, so DatabaseLogin and NoTNS both write "0" and
                // TrustedConnection and TNS both write "1"; the engine must be set consistently
                // for the value to read back as the same member.
                switch (value) {
                    case AuthentificationSystem.DatabaseLogin:
                    // Any value outside the named members falls here and is stored as "0".
                    default:
                        var newAuthentification = "0";
                        IniFiles.WriteKey(ConnectionSettingsFilePath,
                             "ConnectionInfo", "Authentication", newAuthentification);
                        break;
                    case AuthentificationSystem.TrustedConnection:
                        newAuthentification = "1";
                        IniFiles.WriteKey(ConnectionSettingsFilePath,
                            "ConnectionInfo", "Authentication", newAuthentification);
                        break;
                    case AuthentificationSystem.NoTNS:
                        newAuthentification = "0";
                        IniFiles.WriteKey(ConnectionSettingsFilePath,
                              "ConnectionInfo", "Authentication", newAuthentification);
                        break;
                    case AuthentificationSystem.TNS:
                        newAuthentification = "1";
                        IniFiles.WriteKey(ConnectionSettingsFilePath,
                             "ConnectionInfo", "Authentication", newAuthentification);
                        break;
                }
            }
        }

        public static ServerType ServerType {
            get {
                var databaseSystem = IniFiles.ReadKey(ConnectionSettingsFilePath,
                        "ConnectionInfo", "DatabaseEngine", "MySQL");
                return GetServerType(databaseSystem);
            }
            set {
                SetServerType(value);
            }
        }

        public static bool EncryptConnection {
            // Absent keys default to "0"; conversion to and from text relies on the ToBool and
            // ToStringExt extensions.
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "ConnectionInfo", "EncryptConnection", "0").ToBool();
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "EncryptConnection", value.ToStringExt());
        }

        public static bool AcceptAnyCertificate {
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "ConnectionInfo", "AcceptAnyCertificate", "0").ToBool();
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "AcceptAnyCertificate", value.ToStringExt());
        }

        public static string ServerAddress {
            // No default argument is passed for these connection keys, unlike the MonitorService
            // keys below.
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "ConnectionInfo", "ServerAddress");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "ServerAddress", value);
        }

        public static string DatabaseUser {
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "ConnectionInfo", "Login");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "Login", value);
        }

        public static string DatabaseName {
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "ConnectionInfo", "DatabaseName");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "DatabaseName", value);
        }

        public static string DatabasePassword {
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "ConnectionInfo", "Password");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "Password", value);
        }

        public static string ServiceIP {
            // The MonitorService keys live in their own section and fall back to built-in
            // defaults, with the port kept as text.
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "MonitorService", "ServiceIP", "localhost");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "MonitorService", "ServiceIP", value);
        }

        public static string ServicePort {
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "MonitorService", "ServicePort", "4535");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "MonitorService", "ServicePort", value);
        }

        public static string ServiceType {
            get => IniFiles.ReadKey(ConnectionSettingsFilePath, "MonitorService", "Servicetype", "Server");
            set => IniFiles.WriteKey(ConnectionSettingsFilePath, "MonitorService", "Servicetype", value);
        }

        /// <summary>
        /// Actualiza el archivo de configuracion, pasandolo a la carpeta ProgramData
        /// si es que no existe ya
        /// </summary>
        private static void UpdateConfigFile() {
            // An existing file ends the routine, so the copy from the older file only runs while
            // the new file is absent.
            if (File.Exists(ConnectionSettingsFilePath)) {
                return;
            }

            // The folder is created first so the property setters below have somewhere to write
            // the new file.
            if (!Directory.Exists(ConnectionSettingsDirectory)) {
                Directory.CreateDirectory(ConnectionSettingsDirectory);
            }

            // The older file sits beside the executable and keeps its values in a TipoConexion
            // section under different key names.
            var oldSettingsPath = IniFiles.AppPath + "Conexion.ini";
            if (File.Exists(oldSettingsPath)) {
                // The engine is written before authentication, and the stored text goes through
                // GetServerType, so an unrecognised name becomes Oracle.
                ServerType = GetServerType(IniFiles.ReadKey(oldSettingsPath, "TipoConexion", "TipoServidor"));
                // The older numeric code is cast straight to the enum and then stored through the
                // setter as "0" or "1".
                AuthentificationSystem =
                        (AuthentificationSystem)Convert.ToInt32(IniFiles.ReadKey(oldSettingsPath, "TipoConexion", "TipoAutentificacion"));
                ServerAddress = IniFiles.ReadKey(oldSettingsPath, "TipoConexion", "DireccionServidor");
                DatabaseUser = IniFiles.ReadKey(oldSettingsPath, "TipoConexion", "Login");
                DatabasePassword = IniFiles.ReadKey(oldSettingsPath, "TipoConexion", "Password");
                DatabaseName = IniFiles.ReadKey(oldSettingsPath, "TipoConexion", "Database");
            }
        }

        private static ServerType GetServerType(string newServer) {
            // Names must match exactly; any text not listed, including "Oracle", maps to Oracle.
            switch (newServer) {
                case "SQL Server":
                    return ServerType.SqlServer;
                case "MySQL":
                    return ServerType.MySql;
                case "Access":
                    return ServerType.Access;
                case "PostgreSQL":
                    return ServerType.PostgreSQL;
                default:
                    return ServerType.Oracle;
            }
        }

        private static void SetServerType(ServerType currentType) {
            var serverName = string.Empty;
            // This reverses GetServerType, except that unnamed enum values write "MySQL" rather
            // than "Oracle".
            switch (currentType) {
                case ServerType.SqlServer:
                    serverName = "SQL Server";
                    break;
                case ServerType.MySql:
                default:
                    serverName = "MySQL";
                    break;
                case ServerType.Access:
                    serverName = "Access";
                    break;
                case ServerType.Oracle:
                    serverName = "Oracle";
                    break;
                case ServerType.PostgreSQL:
                    serverName = "PostgreSQL";
                    break;
            }
            // Only the name is written and the authentication digit is left as it was, so its
            // meaning can change with the engine.
            IniFiles.WriteKey(ConnectionSettingsFilePath, "ConnectionInfo", "DatabaseEngine", serverName);
        }
    }
}
