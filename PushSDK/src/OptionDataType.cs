using CommonData;

namespace PushSDK
{
    /// <summary>
    /// Enumeration for defining data types of the PushSDK Option values.
    /// This is ready to enrich validations of values.
    /// Mostly used by devices from different manufacturers.
    /// </summary>
    public enum OptionDataType
    {
        /// <summary>
        /// All data understood as a string.
        /// </summary>
        String = 1,
        /// <summary>
        /// Integer numbers.
        /// </summary>
        [OptionValidation(typeof(IntegerValidator), ErrorCodes.BadIntegerFormat)]
        Integer = 2,
        /// <summary>
        /// Long integers.
        /// </summary>
        [OptionValidation(typeof(IntegerValidator), ErrorCodes.BadIntegerFormat)]
        LongInteger = 3,
        /// <summary>
        /// Float numbers.
        /// </summary>
        [OptionValidation(typeof(DoubleValidator), ErrorCodes.BadIntegerFormat)]
        Decimal = 4,
        /// <summary>
        /// Data that is expected to be true or false.
        /// </summary>
        [OptionValidation(typeof(BooleanValidator), ErrorCodes.BadBooleanValue)]
        Boolean = 5,
        /// <summary>
        /// The PushSDK TIME Specification format.
        /// </summary>
        [OptionValidation(typeof(TimeValidator), ErrorCodes.BadTimeFormat)]
        Time = 6,
        /// <summary>
        /// A timestamp contains a 
        /// <see cref="OperationType.Date"/> and a 
        /// <see cref="Time"/>
        /// </summary>
        [OptionValidation(typeof(TimeStampValidator), ErrorCodes.BadTimeFormat)]
        TimeStamp = 11,
        /// <summary>
        /// An IP address.
        /// </summary>
        IP = 7,
        /// <summary>
        /// A MAC Address
        /// </summary>
        MACAddress = 8,
        /// <summary>
        /// A version.
        /// </summary>
        [OptionValidation(typeof(VersionValidator), ErrorCodes.BadVersionFormat)]
        Version = 9,
        /// <summary>
        /// A MultiBio is the device name followed by the firmware version.
        /// </summary>
        [OptionValidation(typeof(MultiBioValidator), ErrorCodes.BadMultiBioFormat)]
        MultiBio = 10
    }
}
