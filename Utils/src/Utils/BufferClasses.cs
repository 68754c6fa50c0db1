/*
 * Two enums: possible results of saving a punch, and in/out states with fixed numeric values.
 */
namespace Utils {
    public enum SavePunchResult {
        Saved,
        AlreadyInDB,
        EmployeeNotExists,
        Mismatch,
        DBError,
        InvalidDateTime
    }

    public enum InOutState {
        Entry = 0,
        MissingExit = 1,
        Exit = 2,
        Unknown = 3,
        /// <summary>
        /// The values 4 to 6 have no name here, so casting them yields an unnamed InOutState.
        /// </summary>
        AccessDenied = 7
    }
}
