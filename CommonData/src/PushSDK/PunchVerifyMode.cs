namespace CommonData.PushSDK
{
    /// <summary>
    /// How a punch was verified on the device (the push protocol's verify field). Undefined stands
    /// for an empty field and Unknown for a value outside the list.
    /// </summary>
    public enum PunchVerifyMode
    {
        Undefined = -2,
        Unknown = -1,
        Password = 0,
        Fingerprint = 1,
        Card = 2,
        Face = 15,
        Automatic = 200,
    }
}
