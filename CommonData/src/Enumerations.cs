/*
 * Collects shared enums and contracts. They cover the data types of options, each with a validator
 * and message, string error codes, interfaces for company info, SDK parsing and validation, and
 * the plugin and temperature-unit enums.
 */
using CommonData.PushSDK;
using System;
using System.ComponentModel;

namespace CommonData
{
    public enum DataType
    {
        /// <summary>
        /// Numbering starts at 1, so the default 0 names no member; String alone carries no
        /// Validation attribute.
        /// </summary>
        String = 1,
        [Validation(typeof(IntegerValidator), "Invalid integer value.")]
        Integer,
        /// <summary>
        /// Long values use the same IntegerValidator as Integer, with their own message.
        /// </summary>
        [Validation(typeof(IntegerValidator), "Invalid long value.")]
        LongInteger,
        [Validation(typeof(DoubleValidator), "Invalid decimal value.")]
        Decimal,
        [Validation(typeof(BooleanValidator), "Invalid boolean value.")]
        Boolean,
        [Validation(typeof(TimeValidator), "Invalid time value.")]
        Time,
        [Validation(typeof(TimeStampValidator), "Invalid timestamp value.")]
        TimeStamp,
        [Validation(typeof(IPValidator), "Invalid ipaddress value.")]
        IP,
        [Validation(typeof(MACValidator), "Invalid macaddress value.")]
        MACAddress,
        [Validation(typeof(VersionValidator), "Invalid version value.")]
        Version,
    }

    public struct ErrorCode
    {
        /// <summary>
        /// The codes are strings, and only UnknownError is negative.
        /// </summary>
        public const string UnknownError = "-1";

        public const string InvalidPassword = "1";

        public const string IOError = "2";

        public const string TerminalCommError = "3";

        public const string OnRetrieveDataError = "4";

        public const string WriteFileError = "5";

        public const string DatabaseNotExists = "6";

        public const string FileAccessDenied = "7";
    }

    public interface ICompanyDataJoiner
    {
        string GetCompanyInfo();
    }

    /// <summary>
    /// The out modifier lets a parser of a derived target stand in for one of its base type; each
    /// target needs IDeviceShippable and a public parameterless constructor.
    /// </summary>
    public interface ISDKParseable<out TTarget>
        where TTarget : IDeviceShippable, new()
    {
        bool CanParse();

        TTarget ParseEntity();
    }

    public interface IValidator
    {
        Type UnderlyingType { get; }

        bool Validate(string option);
        bool Validate(string option, object lowerLimit, object upperLimit);
    }

    public enum PluginType
    {
        /// <summary>
        /// Plugin codes run from 401 to 407, each with a Description text.
        /// </summary>
        [Description("access")]
        Access = 401,
        [Description("galbelix")]
        Galbelix = 402,
        [Description("fundae")]
        Fundae = 403,
        [Description("sanitary")]
        Sanitary = 404,
        [Description("auth")]
        Security = 405,
        [Description("personio")]
        Personio = 406,
        [Description("lector720701")]
        Lector720701 = 407,
    }

    public enum TemperatureUnit
    {
        Kelvin = 0,
        Celsius = 1,
        Fahrenheit = 2
    }
}
