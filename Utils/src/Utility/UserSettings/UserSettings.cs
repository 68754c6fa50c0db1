/*
 * Reads and writes per-user settings (last company, last user and language) in UserSettings.ini.
 * That file sits in a folder named after the product under the user's application data folder.
 * When the user file has no language, Language falls back to DefaultSettings.ini in the
 * application path. UpdateConfigFile seeds a missing user file from Conexion.ini and language.ini,
 * which also sit in the application path.
 */
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System;

namespace Utility.UserSettings
{
    /// <summary>
    /// Responsible for accessing user settings. If the language is not set then 
    /// reads it from DefaultSettings
    /// </summary>
    public static class UserSettings
    {
    #region private methods
    /// <summary>
    /// Returns at once if the user file already exists, so existing values are never overwritten.
    /// Otherwise it creates the directory before the setters below write into it.
    /// </summary>
    static void UpdateConfigFile()
    {
      if (File.Exists(UserSettingsFile))
      {
        return;
      }

      if (!Directory.Exists(UserSettingsDirectory))
        Directory.CreateDirectory(UserSettingsDirectory);

      string sPathConexion = Utils.IniFiles.AppPath + "Conexion.ini";
      string sPathIdioma = Utils.IniFiles.AppPath + "language.ini";
      if(File.Exists(sPathConexion))
      {
        // Values are copied only from whichever legacy file exists; a missing file leaves its keys
        // unset.
        LastUser = Utils.IniFiles.ReadKey(sPathConexion, "TipoConexion", "Usuario");
        LastCompany = Utils.IniFiles.ReadKey(sPathConexion, "Empresa", "Codigo");
      }
      if(File.Exists(sPathIdioma))
      {
        Language = Utils.IniFiles.ReadKey(sPathIdioma, "Language", "Value");
      }

    }

        static string GetDefaultLanguage()
    {
      return Utils.IniFiles.ReadKey(Utils.IniFiles.AppPath + "DefaultSettings.ini", "Language", "Language", "en");
    }

    #endregion

    /// <summary>
    /// User settings diretory
    /// </summary>
    public static string UserSettingsDirectory
    {
      get
      {
        // Joined with a literal backslash, so the path is Windows-style; the folder name comes
        // from Application.ProductName.
        return System.Environment.GetFolderPath( System.Environment.SpecialFolder.ApplicationData ) + "\\" + Application.ProductName;
      }
    }

    /// <summary>
    /// User settings file location
    /// </summary>
    public static string UserSettingsFile
    {
      get { return UserSettingsDirectory + @"\UserSettings.ini"; }
    }

    /// <summary>
    /// Last compay user logged in
    /// </summary>
    public static string LastCompany
    {
      get { return Utils.IniFiles.ReadKey(UserSettingsFile, "CurrentSettings", "LastCompany"); }
      set { Utils.IniFiles.WriteKey(UserSettingsFile, "CurrentSettings", "LastCompany", value, false); }
    }

    /// <summary>
    /// Current user name user logged in
    /// </summary>
    public static string LastUser
    {
      get { return Utils.IniFiles.ReadKey(UserSettingsFile, "CurrentSettings", "LastUser"); }
      set { Utils.IniFiles.WriteKey(UserSettingsFile, "CurrentSettings", "LastUser", value, false); }
    }

    /// <summary>
    /// Current user language
    /// </summary>
    public static string Language
    {
      get
      {
        string language = Utils.IniFiles.ReadKey(UserSettingsFile, "CurrentSettings", "Language");

        // Only an exact empty string triggers the fallback; any other value read is returned as
        // is.
        if (language == string.Empty)
          language = GetDefaultLanguage();
        return language;

      }
      // Unlike the LastCompany and LastUser setters, this one passes true as the last WriteKey
      // argument.
      set { Utils.IniFiles.WriteKey(UserSettingsFile, "CurrentSettings", "Language", value, true); }
    }

    public static CultureInfo CurrentCulture
    {
      // A new CultureInfo is built on every read, with user overrides disabled, from whatever
      // Language currently returns. An unknown name makes the constructor throw
      // CultureNotFoundException.
      get { return new CultureInfo(Language, false); }
    }


    }
}
