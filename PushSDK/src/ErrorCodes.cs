namespace PushSDK
{
    /// <summary>
    /// Error codes used when validating PushSDK Option values.
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// The IP address is not valid.
        /// </summary>
        BadIpFormat = 1,
        /// <summary>
        /// The volume is not valid.
        /// </summary>
        BadVolumeFormat = 2,
        /// <summary>
        /// The MAC address is not valid.
        /// </summary>
        BadMacFormat = 3,
        /// <summary>
        /// The Id is not valid.
        /// </summary>
        BadIdFormat = 4,
        /// <summary>
        /// The time is not valid.
        /// </summary>
        BadTimeFormat = 5,
        /// <summary>
        /// The boolean value is not valid.
        /// </summary>
        BadBooleanValue = 6,
        /// <summary>
        /// The unlock numbers are not valid.
        /// </summary>
        BadUnlockNumberValue = 7,
        /// <summary>
        /// The integer is not valid.
        /// </summary>
        BadIntegerFormat = 8,
        /// <summary>
        /// The version is not valid.
        /// </summary>
        BadVersionFormat = 9,
        /// <summary>
        /// The MultiBio value is not valid.
        /// </summary>
        BadMultiBioFormat = 10
    }
}
