namespace CommonData.PushSDK
{
    /// <summary>
    /// Operation code of a device's operation log (OPERLOG "OP" field). The codes that change data
    /// the server keeps say which subject they touch and how.
    /// </summary>
    public enum OperationType
    {
        Unknown = -1,
        Startup = 0,
        Shutdown = 1,
        AuthenticationFails = 2,
        Alarm = 3,
        EnterMenu = 4,
        [OperationInfo(OperationSubject.Options, OperationAction.EDIT)] ChangeSettings = 5,
        [OperationInfo(OperationSubject.Fingerprint, OperationAction.ADD)] EnrollFingerprint = 6,
        [OperationInfo(OperationSubject.User, OperationAction.EDIT)] EnrollPassword = 7,
        [OperationInfo(OperationSubject.User, OperationAction.EDIT)] EnrollCard = 8,
        [OperationInfo(OperationSubject.User, OperationAction.DELETE)] DeleteUser = 9,
        [OperationInfo(OperationSubject.Fingerprint, OperationAction.DELETE)] DeleteFingerprint = 10,
        [OperationInfo(OperationSubject.User, OperationAction.DELETE)] DeletePassword = 11,
        [OperationInfo(OperationSubject.User, OperationAction.DELETE)] DeleteCard = 12,
        ClearData = 13,
        [OperationInfo(OperationSubject.Face, OperationAction.ADD)] EnrollFace = 24,
        [OperationInfo(OperationSubject.User, OperationAction.ADD)] EnrollUser = 30,
        [OperationInfo(OperationSubject.User, OperationAction.EDIT)] ChangeUser = 36,
    }
}
