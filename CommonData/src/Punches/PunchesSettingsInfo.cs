/*
 * Holds one company's punch settings as read-only properties and moves them to and from a
 * CompanyConfiguration. One SetConfiguration overload reads each setting from the configuration's
 * "Valor" entry under a key equal to the property's label, falling back to a defaults instance
 * when the entry is missing. The other overload rebuilds Configuration from the current field
 * values, optionally lower-casing the keys. DefaultsSELNOLIX and DefaultsALDENOR create default
 * instances and build their Configuration through that second overload. Fields change only through
 * these static methods, in-class object initializers and SetOverwriteClosure, and none of these
 * refresh Configuration except the overload that builds it.
 */
using Shared.Common;
using CommonData.Class;
using ExtensionMethods;
using System;
using System.Linq;

namespace CommonData.Punches
{
    public class PunchesSettingsInfo
    {
        /// <summary>
        /// Only the identifiers are set here; every setting keeps its type default (0, false or
        /// null), and Configuration stays null until one of the SetConfiguration overloads runs.
        /// </summary>
        public PunchesSettingsInfo(string dbId, string companyId)
        {
            m_dbId = dbId;
            m_companyId = companyId;
        }

        #region Properties

        /// <summary>
        /// Both SetConfiguration overloads assign this; the reading overload does so before its try
        /// block, so it holds the new configuration even when that call returns false.
        /// </summary>
        public CompanyConfiguration Configuration { get; private set; }

        /// <summary>
        /// Fixed at construction; the defaults factories pass null, and the reading
        /// SetConfiguration never touches it.
        /// </summary>
        readonly string m_dbId;

        public string DbId
        {
            get { return m_dbId; }
        }

        /// <summary>
        /// Not readonly because the reading SetConfiguration replaces it with the configuration's
        /// CompanyId.
        /// </summary>
        string m_companyId;

        public string CompanyId
        {
            get { return m_companyId; }
        }

        int m_maxTime;

        /// <summary>
        /// Each label equals the configuration key that both SetConfiguration overloads use for its
        /// property, before any lower-casing.
        /// </summary>
        [LabelAttribute("TiempoMaximo")]
        public int MaxTime
        {
            get { return m_maxTime; }
        }

        int m_minTime;

        [LabelAttribute("TiempoMinimo")]
        public int MinTime
        {
            get { return m_minTime; }
        }

        int m_eventMinTime;

        [LabelAttribute("TiempoMinimoIncidencia")]
        public int EventMinTime
        {
            get { return m_eventMinTime; }
        }

        bool m_automaticClosure;

        [LabelAttribute("CierreAutomatico")]
        public bool AutomaticClosure
        {
            get { return m_automaticClosure; }
        }

        ClosureOverwrite m_overwriteClosure;

        [LabelAttribute("SobreescribirCierre")]
        public ClosureOverwrite OverwriteClosure
        {
            get { return m_overwriteClosure; }
        }

        bool m_roundEvents;

        [LabelAttribute("RedondearIncidencia")]
        public bool RoundEvents
        {
            get { return m_roundEvents; }
        }

        bool m_deleteAfterDownload;

        [LabelAttribute("BorrarFichajes")]
        public bool DeleteAfterDownload
        {
            get { return m_deleteAfterDownload; }
        }

        bool m_closeWithEndOfSession;

        [LabelAttribute("CierreFinSesion")]
        public bool CloseWithEndOfSession
        {
            get { return m_closeWithEndOfSession; }
        }

        bool m_ovewriteTemplates;

        [LabelAttribute("SobreescribirHuellas")]
        public bool OvewriteTemplates
        {
            get { return m_ovewriteTemplates; }
        }

        bool m_applyProfile;

        [LabelAttribute("AplicarPerfil")]
        public bool ApplyProfile
        {
            get { return m_applyProfile; }
        }

        bool m_applyCalendar;

        [LabelAttribute("AplicarCalendario")]
        public bool ApplyCalendar
        {
            get { return m_applyCalendar; }
        }

        bool m_passwordLenght;

        [LabelAttribute("LongitudPasswords")]
        public bool PasswordLenght
        {
            get { return m_passwordLenght; }
        }

        string m_periodBFFNumber;

        [LabelAttribute("NumeroPeriodoBFF")]
        public string PeriodBFFNumber
        {
            get { return m_periodBFFNumber; }
        }

        string m_periodBFF;

        [LabelAttribute("PeriodoBFF")]
        public string PeriodBFF
        {
            get { return m_periodBFF; }
        }

        string m_lastPhotoDeletionF;

        [LabelAttribute("UltimoBorradoFotosF")]
        public string LastPhotoDeletionF
        {
            get { return m_lastPhotoDeletionF; }
        }

        string m_periodBFBNumber;

        [LabelAttribute("NumeroPeriodoBFB")]
        public string PeriodBFBNumber
        {
            get { return m_periodBFBNumber; }
        }

        string m_periodBFB;

        [LabelAttribute("PeriodoBFB")]
        public string PeriodBFB
        {
            get { return m_periodBFB; }
        }

        string m_lastPhotoDeletionB;

        [LabelAttribute("UltimoBorradoFotosB")]
        public string LastPhotoDeletionB
        {
            get { return m_lastPhotoDeletionB; }
        }

        string m_defaultBioKey;

        [LabelAttribute("Defaultbiokey")]
        public string DefaultBioKey
        {
            get { return m_defaultBioKey; }
        }

        bool m_manualRounding;

        [LabelAttribute("RedondearManual")]
        public bool ManualRounding
        {
            get { return m_manualRounding; }
        }

        string m_closureTime;

        [LabelAttribute("HoraCierre")]
        public string ClosureTime
        {
            get { return m_closureTime; }
        }

        bool m_index;

        [LabelAttribute("Indice")]
        public bool Index
        {
            get { return m_index; }
        }

        double m_latitude;

        [LabelAttribute("Latitud")]
        public double Latitude
        {
            get { return m_latitude; }
        }

        double m_longitude;

        [LabelAttribute("Longitud")]
        public double Longitude
        {
            get { return m_longitude; }
        }

        string m_punchesLimit;

        [LabelAttribute("PunchesLimit")]
        public string PunchesLimit
        {
            get { return m_punchesLimit; }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A floating-point quarter of MaxTime: the default 16 gives 4.0, and 15 gives 3.75 rather
        /// than a truncated 3.
        /// </summary>
        public double GracePeriod => MaxTime / 4.0;

        #endregion

        #region Static

        /// <summary>
        /// Converts any value through its string form with ToInt.
        /// </summary>
        static Func<object, object> IntTransform = o => o.ToString().ToInt();

        public static bool SetConfiguration(PunchesSettingsInfo punchesSettings
                                            , CompanyConfiguration companyConfig
                                            , PunchesSettingsInfo defaults)
        {
            punchesSettings.Configuration = companyConfig;
            // Any exception from a lookup, a conversion or a null defaults ends the call with
            // false. Fields assigned before the failing line keep their new values, and the later
            // ones keep their previous values.
            try
            {
                // A null configuration sets the company id to null instead of keeping the one
                // passed to the constructor.
                punchesSettings.m_companyId = companyConfig?.CompanyId;

                // With no entry and a defaults MaxTime of 16, the string "16" is parsed back to
                // 16.
                punchesSettings.m_maxTime = (companyConfig?["TiempoMaximo", "Valor"]?.ToString() ?? defaults.MaxTime.ToString()).ToInt();
                punchesSettings.m_minTime = (companyConfig?["TiempoMinimo", "Valor"]?.ToString() ?? defaults.MinTime.ToString()).ToInt();
                punchesSettings.m_eventMinTime = (companyConfig?["TiempoMinimoIncidencia", "Valor"]?.ToString() ?? defaults.EventMinTime.ToString()).ToInt();
                punchesSettings.m_automaticClosure = (companyConfig?["CierreAutomatico", "Valor"]?.ToString() ?? defaults.AutomaticClosure.ToString()).ToBool();
                // Here the fallback is decided by parsing rather than by a null lookup alone. A
                // value that is not an integer, such as "yes", yields null and so the default; "0"
                // gives DoNotForceOverwrite, and "1" or "-2" gives ForceOverwrite.
                punchesSettings.m_overwriteClosure = GetOverwriteClosure(companyConfig?["SobreescribirCierre", "Valor"]?.ToString()) ?? (defaults.OverwriteClosure);
                punchesSettings.m_roundEvents = (companyConfig?["RedondearIncidencia", "Valor"]?.ToString() ?? defaults.RoundEvents.ToString()).ToBool();
                punchesSettings.m_deleteAfterDownload = (companyConfig?["BorrarFichajes", "Valor"]?.ToString() ?? defaults.DeleteAfterDownload.ToString()).ToBool();
                punchesSettings.m_closeWithEndOfSession = (companyConfig?["CierreFinSesion", "Valor"]?.ToString() ?? defaults.CloseWithEndOfSession.ToString()).ToBool();
                punchesSettings.m_ovewriteTemplates = (companyConfig?["SobreescribirHuellas", "Valor"]?.ToString() ?? defaults.OvewriteTemplates.ToString()).ToBool();
                punchesSettings.m_applyProfile = (companyConfig?["AplicarPerfil", "Valor"]?.ToString() ?? defaults.ApplyProfile.ToString()).ToBool();
                punchesSettings.m_applyCalendar = (companyConfig?["AplicarCalendario", "Valor"]?.ToString() ?? defaults.ApplyCalendar.ToString()).ToBool();
                punchesSettings.m_passwordLenght = (companyConfig?["LongitudPasswords", "Valor"]?.ToString() ?? defaults.PasswordLenght.ToString()).ToBool();
                // String settings are copied without parsing; only a null lookup falls back to the
                // defaults value.
                punchesSettings.m_periodBFFNumber = companyConfig?["NumeroPeriodoBFF", "Valor"]?.ToString() ?? defaults.PeriodBFFNumber;
                punchesSettings.m_periodBFF = companyConfig?["PeriodoBFF", "Valor"]?.ToString() ?? defaults.PeriodBFF;
                punchesSettings.m_lastPhotoDeletionF = companyConfig?["UltimoBorradoFotosF", "Valor"]?.ToString() ?? defaults.LastPhotoDeletionF;
                punchesSettings.m_periodBFBNumber = companyConfig?["NumeroPeriodoBFB", "Valor"]?.ToString() ?? defaults.PeriodBFBNumber;
                punchesSettings.m_periodBFB = companyConfig?["PeriodoBFB", "Valor"]?.ToString() ?? defaults.PeriodBFB;
                punchesSettings.m_lastPhotoDeletionB = companyConfig?["UltimoBorradoFotosB", "Valor"]?.ToString() ?? defaults.LastPhotoDeletionB;
                punchesSettings.m_defaultBioKey = companyConfig?["Defaultbiokey", "Valor"]?.ToString() ?? defaults.DefaultBioKey;
                punchesSettings.m_manualRounding = (companyConfig?["RedondearManual", "Valor"]?.ToString() ?? defaults.ManualRounding.ToString()).ToBool();
                punchesSettings.m_closureTime = companyConfig?["HoraCierre", "Valor"]?.ToString() ?? defaults.ClosureTime;
                punchesSettings.m_index = (companyConfig?["Indice", "Valor"]?.ToString() ?? defaults.Index.ToString()).ToBool();
                punchesSettings.m_latitude = (companyConfig?["Latitud", "Valor"]?.ToString() ?? defaults.Latitude.ToString()).ToDouble();
                punchesSettings.m_longitude = (companyConfig?["Longitud", "Valor"]?.ToString() ?? defaults.Longitude.ToString()).ToDouble();
                punchesSettings.m_punchesLimit = companyConfig?["PunchesLimit", "Valor"]?.ToString() ?? defaults.PunchesLimit;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a new CompanyConfiguration keyed by companyField and the current CompanyId, with
        /// one entry per setting in the same order as the reading overload. OverwriteClosure is
        /// written through GetOverwriteClosure(ClosureOverwrite) as boolean text rather than as the
        /// enum value.
        /// </summary>
        public static void SetConfiguration(PunchesSettingsInfo punchesSettings, string companyField, bool lowerCase)
        {
            punchesSettings.Configuration = CompanyConfiguration.Create(companyField, punchesSettings.CompanyId,
                                                      BaseConfiguration.Create(lowerCase ? "TiempoMaximo".ToLower() : "TiempoMaximo", punchesSettings.MaxTime),
                                                      BaseConfiguration.Create(lowerCase ? "TiempoMinimo".ToLower() : "TiempoMinimo", punchesSettings.MinTime),
                                                      BaseConfiguration.Create(lowerCase ? "TiempoMinimoIncidencia".ToLower() : "TiempoMinimoIncidencia", punchesSettings.EventMinTime),
                                                      BaseConfiguration.Create(lowerCase ? "CierreAutomatico".ToLower() : "CierreAutomatico", punchesSettings.AutomaticClosure),
                                                      BaseConfiguration.Create(lowerCase ? "SobreescribirCierre".ToLower() : "SobreescribirCierre", GetOverwriteClosure(punchesSettings.OverwriteClosure)),
                                                      BaseConfiguration.Create(lowerCase ? "RedondearIncidencia".ToLower() : "RedondearIncidencia", punchesSettings.RoundEvents),
                                                      BaseConfiguration.Create(lowerCase ? "BorrarFichajes".ToLower() : "BorrarFichajes", punchesSettings.DeleteAfterDownload),
                                                      BaseConfiguration.Create(lowerCase ? "CierreFinSesion".ToLower() : "CierreFinSesion", punchesSettings.CloseWithEndOfSession),
                                                      BaseConfiguration.Create(lowerCase ? "SobreescribirHuellas".ToLower() : "SobreescribirHuellas", punchesSettings.OvewriteTemplates),
                                                      BaseConfiguration.Create(lowerCase ? "AplicarPerfil".ToLower() : "AplicarPerfil", punchesSettings.ApplyProfile),
                                                      BaseConfiguration.Create(lowerCase ? "AplicarCalendario".ToLower() : "AplicarCalendario", punchesSettings.ApplyCalendar),
                                                      BaseConfiguration.Create(lowerCase ? "LongitudPasswords".ToLower() : "LongitudPasswords", punchesSettings.PasswordLenght),
                                                      BaseConfiguration.Create(lowerCase ? "NumeroPeriodoBFF".ToLower() : "NumeroPeriodoBFF", punchesSettings.PeriodBFFNumber),
                                                      BaseConfiguration.Create(lowerCase ? "PeriodoBFF".ToLower() : "PeriodoBFF", punchesSettings.PeriodBFF),
                                                      BaseConfiguration.Create(lowerCase ? "UltimoBorradoFotosF".ToLower() : "UltimoBorradoFotosF", punchesSettings.LastPhotoDeletionF),
                                                      BaseConfiguration.Create(lowerCase ? "NumeroPeriodoBFB".ToLower() : "NumeroPeriodoBFB", punchesSettings.PeriodBFBNumber),
                                                      BaseConfiguration.Create(lowerCase ? "PeriodoBFB".ToLower() : "PeriodoBFB", punchesSettings.PeriodBFB),
                                                      BaseConfiguration.Create(lowerCase ? "UltimoBorradoFotosB".ToLower() : "UltimoBorradoFotosB", punchesSettings.LastPhotoDeletionB),
                                                      BaseConfiguration.Create(lowerCase ? "Defaultbiokey".ToLower() : "Defaultbiokey", punchesSettings.DefaultBioKey),
                                                      BaseConfiguration.Create(lowerCase ? "RedondearManual".ToLower() : "RedondearManual", punchesSettings.ManualRounding),
                                                      BaseConfiguration.Create(lowerCase ? "HoraCierre".ToLower() : "HoraCierre", punchesSettings.ClosureTime),
                                                      BaseConfiguration.Create(lowerCase ? "Indice".ToLower() : "Indice", punchesSettings.Index),
                                                      BaseConfiguration.Create(lowerCase ? "Latitud".ToLower() : "Latitud", punchesSettings.Latitude),
                                                      BaseConfiguration.Create(lowerCase ? "Longitud".ToLower() : "Longitud", punchesSettings.Longitude),
                                                      BaseConfiguration.Create(lowerCase ? "PunchesLimit".ToLower() : "PunchesLimit", punchesSettings.PunchesLimit));
        }

        /// <summary>
        /// Defaults for the SELNOLIX device family. Keys are written in their mixed-case form, and the
        /// closure is not forced to overwrite. The DbId is left null.
        /// </summary>
        public static PunchesSettingsInfo DefaultsSELNOLIX(string companyId, string companyField)
        {
            // The initializer can write the private fields because it runs inside the class;
            // m_maxTime of 16 makes GracePeriod 4.0.
            var psi = new PunchesSettingsInfo(null, companyId)
            {
                m_maxTime = 16,
                m_minTime = 60,
                m_eventMinTime = 3,
                m_automaticClosure = false,
                m_overwriteClosure = ClosureOverwrite.DoNotForceOverwrite,
                m_roundEvents = false,
                m_deleteAfterDownload = true,
                m_closeWithEndOfSession = false,
                m_ovewriteTemplates = false,
                m_applyProfile = false,
                m_applyCalendar = false,
                m_passwordLenght = false,
                m_periodBFFNumber = "0",
                m_periodBFF = "2",
                m_lastPhotoDeletionF = "00010101",
                m_periodBFBNumber = "0",
                m_periodBFB = "2",
                m_lastPhotoDeletionB = "00010101",
                m_defaultBioKey = "0",
                m_manualRounding = true,
                m_closureTime = "0000",
                m_index = false,
                m_latitude = 0,
                m_longitude = 0,
                m_punchesLimit = "00/01/00",
            };

            // Gives the returned instance a Configuration that matches its fields, using
            // mixed-case keys.
            SetConfiguration(psi, companyField, false);

            return psi;
        }

        /// <summary>
        /// Defaults for the ALDENOR device family. The values match DefaultsSELNOLIX except that the
        /// closure is forced to overwrite and the keys are stored in lower case.
        /// </summary>
        public static PunchesSettingsInfo DefaultsALDENOR(string companyId, string companyField)
        {
            // Repeats the SELNOLIX initializer field by field, so a change to one list must be
            // copied to the other to keep them matching apart from m_overwriteClosure.
            var psi = new PunchesSettingsInfo(null, companyId)
            {
                m_maxTime = 16,
                m_minTime = 60,
                m_eventMinTime = 3,
                m_automaticClosure = false,
                m_overwriteClosure = ClosureOverwrite.ForceOverwrite,
                m_roundEvents = false,
                m_deleteAfterDownload = true,
                m_closeWithEndOfSession = false,
                m_ovewriteTemplates = false,
                m_applyProfile = false,
                m_applyCalendar = false,
                m_passwordLenght = false,
                m_periodBFFNumber = "0",
                m_periodBFF = "2",
                m_lastPhotoDeletionF = "00010101",
                m_periodBFBNumber = "0",
                m_periodBFB = "2",
                m_lastPhotoDeletionB = "00010101",
                m_defaultBioKey = "0",
                m_manualRounding = true,
                m_closureTime = "0000",
                m_index = false,
                m_latitude = 0,
                m_longitude = 0,
                m_punchesLimit = "00/01/00",
            };

            // Passing true lower-cases every key; for example "CierreAutomatico" is stored as
            // "cierreautomatico".
            SetConfiguration(psi, companyField, true);

            return psi;
        }

        /// <summary>
        /// Null or non-integer input leaves the result null so the caller can choose a fallback;
        /// zero maps to DoNotForceOverwrite and every other integer maps to ForceOverwrite.
        /// </summary>
        public static ClosureOverwrite? GetOverwriteClosure(string value)
        {
            ClosureOverwrite? forceOverwrite = null;
            if (Int32.TryParse(value, out int i))
            {
                if (i == 0)
                    forceOverwrite = ClosureOverwrite.DoNotForceOverwrite;
                else
                    forceOverwrite = ClosureOverwrite.ForceOverwrite;
            }

            return forceOverwrite;
        }

        public static string GetOverwriteClosure(ClosureOverwrite forceOverwrite)
        {
            // Only DoNotForceOverwrite maps to false; any other ClosureOverwrite value maps to
            // true, and ToStringExt renders that boolean.
            return (forceOverwrite == ClosureOverwrite.DoNotForceOverwrite ? false : true).ToStringExt();
        }

        /// <summary>
        /// Changes only the field; Configuration keeps the old value until the writing
        /// SetConfiguration overload runs again.
        /// </summary>
        public void SetOverwriteClosure(ClosureOverwrite forceOverwrite)
        {
            m_overwriteClosure = forceOverwrite;
        }

        #endregion
    }
}
