namespace CommonData.Enterprise
{
    /// <summary>
    /// Outcome of saving a punch. The savers of each edition name the same outcomes differently,
    /// so synonyms share one value: success (Ok), an already stored punch (Duplicate), a database
    /// failure (DbError).
    /// </summary>
    public enum SavePunchResult
    {
        Ok = 0,
        Error = 1,
        UnknownError = 2,
        DbError = 3,
        Duplicate = 4,
        EmployeeNotFound = 5,
        InvalidTime = 6,
        NotValid = 7,
        Updated = 8,
        PunchUploadError = 9,
        AlreadyExistedAndNew = 10,
        AlreadyExistedAndProcessed = 11,
        TimeIsBeforeLastProcessed = 12,
        BalancedPunch = 13,
        NoProcess = 14,
        ConnectionError = 15,

        OK = Ok,
        AllOk = Ok,
        Success = Ok,
        OtherCause = UnknownError,
        Failure = Error,
        DBError = DbError,
        DatabaseError = DbError,
        Duplicated = Duplicate,
        RepeatedPunch = Duplicate,
        AlreadyExists = Duplicate,
        EQUAL_PUNCH_REGISTERED = Duplicate,
    }
}
