/*
 * Central table of error codes held as strings, which the exception constructors in this namespace
 * read to fill ErrorCode. Codes are grouped by their thousands digit: 0 for the general case, the
 * 1000s for Watchmen, the 2000s for WatchmenWeb, the 3000s for Battlecat, the 4000s for Heman and
 * the 5000s for Training. Within each group the hundreds digit marks a subgroup. Every property
 * returns a string literal, so a value cannot be reassigned at run time.
 */
namespace Shared.Exceptions
{
    public static class ErrorCodes
    {
        #region Exceptions

        #region GeneralException
        /// <summary>
        /// Code 0 sits outside every numbered group.
        /// </summary>
        public static string GeneralException { get { return "0"; } }
        #endregion

        #region Watchmen

        #region General
        /// <summary>
        /// WatchdogException records this code in its general overloads before a more specific
        /// code, if any, replaces it.
        /// </summary>
        public static string GeneralMasterOfUniverseException { get { return "1000"; } }
        #endregion

        #region Watchmen.PushSDK
        /// <summary>
        /// Codes 1001 to 1003 cover listener and handler failures in the PushSDK subgroup.
        /// </summary>
        public static string PushSDKListenerNullException { get { return "1001"; } }
        public static string PushSDKListenerInnerException { get { return "1002"; } }
        public static string PushSDKHandlerInnerException { get { return "1003"; } }
        #endregion

        #region Watchmen.Skeleteor
        /// <summary>
        /// Opens the 1100 subgroup, whose first member uses the subgroup's round number.
        /// </summary>
        public static string ISkeletorException { get { return "1100"; } }
        public static string InvalidDeviceModelConfigurationException { get { return "1102"; } }
        public static string InvalidAccessTypeConfigurationException { get { return "1103"; } }
        public static string InvalidAccessInfoConfigurationException { get { return "1104"; } }
        public static string EmployeeExistInDatabaseException { get { return "1105"; } }
        public static string WorkCodeExistInDatabaseException { get { return "1106"; } }
        #endregion

        #region Watchmen.Closure
        /// <summary>
        /// ClosureException and its subclasses use 1200 to 1204; CalendarGenerationException uses
        /// 1205 even though it derives from WatchdogException rather than ClosureException.
        /// </summary>
        public static string ClosureException { get { return "1200"; } }
        public static string EmployeeClosureException { get { return "1201"; } }
        public static string GeneralClosureException { get { return "1202"; } }
        public static string PunchClosureException { get { return "1203"; } }
        public static string CalendarClosureException { get { return "1204"; } }
        public static string CalendarGenerationException { get { return "1205"; } }
        #endregion

        #region Watchmen.Validation
        /// <summary>
        /// Read by both ValidationCommandException constructors.
        /// </summary>
        public static string ValidactionException { get { return "1003"; } }
        #endregion

        #endregion

        #region WatchmenWeb

        #region General
        /// <summary>
        /// Web-layer codes, with the general one at the round value 2000.
        /// </summary>
        public static string GeneralJSonException { get { return "2000"; } }
        public static string TokenNotFoundException { get { return "2002"; } }
        public static string InvalidLoginAttempt { get { return "2003"; } }
        public static string NoCredentials { get { return "2004";}}
        public static string InvalidCompany { get { return "2005";}}
        #endregion

        #region WatchmenWeb.Api
        /// <summary>
        /// API input codes: 2101 for petitions, and 2201 to 2203 for device serial, enroll retries
        /// and overwrite values.
        /// </summary>
        public static string InvalidPetitionException { get { return "2101"; } }
        public static string InvalidDeviceSerialNumber { get { return "2201"; } }
        public static string InvalidEnrollRetriesValue { get { return "2202"; } }
        public static string InvalidOverwriteValue { get { return "2203"; } }
        #endregion

        #endregion

        #region Battlecat

        #region General
        /// <summary>
        /// General Battlecat code, at the round value of its group.
        /// </summary>
        public static string GeneralBattlecatException { get { return "3000"; } }
        #endregion

        #region Battlecat.Watchmen.Providers.SQLServer
        /// <summary>
        /// DatabaseBattlecatException and DeviceUploadCheckerException both use 3100. The task
        /// exceptions step by ten from 3200, and 3201 is a sub-code for bad picture formats under
        /// employee tasks.
        /// </summary>
        public static string DatabaseBattlecatException { get { return "3100"; } }
        public static string EmployeeTaskException { get { return "3200"; } }
        public static string EmployeeTaskBadPictureFormat { get { return "3201"; } }
        public static string PasswordTaskException { get { return "3210"; } }
        public static string FingerprintTaskException { get { return "3220"; } }
        public static string CardTaskException { get { return "3230"; } }
        public static string LoginCombinationTaskException { get { return "3240"; } }
        #endregion

        #region Battlecat.Wathmen.Punch
        /// <summary>
        /// Punch codes start at the round value 3300 and count up by one.
        /// </summary>
        public static string PunchError{ get { return "3300";}}
        public static string PunchAlreadyExists { get { return "3301"; } }
        public static string PunchEmployeeNotExists { get { return "3302"; } }
        public static string PunchInvalidDateTime { get { return "3303"; } }
        public static string MaxPunchesReachedException { get { return "3304"; } }
        #endregion

        #region Battlecat.Watchmen.AutoSynchronization
        /// <summary>
        /// Used by AutoSynchronizationException's stack-taking constructor.
        /// </summary>
        public static string AutoSynchronizationError { get { return "3400"; } }
        #endregion

        #endregion

        #region Heman

        #region General
        /// <summary>
        /// General Heman code, at the round value 4000.
        /// </summary>
        public static string HemanException { get { return "4000"; } }
        #endregion

        #region Heman.StarUniverseService
        /// <summary>
        /// Single code in the 4100 subgroup.
        /// </summary>
        public static string StartUniverseException { get { return "4100"; } }
        #endregion

        #endregion

        #region Training

        #region General
        /// <summary>
        /// General Training code, at the round value 5000.
        /// </summary>
        public static string TrainingException { get { return "5000"; } }
        #endregion

        #region Training.AlgorithmLibs
        /// <summary>
        /// The only Training code besides the general one.
        /// </summary>
        public static string TrainingNotFoundException { get { return "5001"; } }
        #endregion

        #endregion

        #endregion
    }
}
