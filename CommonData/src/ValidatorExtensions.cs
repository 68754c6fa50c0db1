/*
 * Turns raw text into a normalised string for a validator's underlying type. Empty text becomes
 * that type's placeholder from GetDefaultValue. Numbers are parsed and printed again, booleans
 * become "Yes" or "No", and dates become a database string. Devices.Version text is built into
 * that version type, and null input stays null.
 */
using System;
using System.Globalization;
using CommonData.PushSDK;
using ExtensionMethods;
using Shared.Common;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public static class ValidatorExtensions
    {
        public static string? TransformValue(this IValidator validator, string value)
            => ToStringValue(validator.UnderlyingType, value);

        static string? ToStringValue(Type typeValue, string value)
        {
            /*--------------------------------------------------------------------------*/
            var defaultValue = typeValue.GetDefaultValue();

            // Null returns here before any conversion, whereas an empty string continues and is
            // treated as "use the default" by IsDefault.
            if(value is null)
            {
                return null;
            }

            string? result;

            if(typeValue == typeof(Devices.Version))
            {
                // Empty text uses MinVersion; otherwise a full version of unknown type is built
                // from the text. The string cast relies on a conversion from Devices.Version to
                // string.
                result = (string)(IsDefault(value)
                            ? (Devices.Version)defaultValue
                            : Devices.Version.CreateFullVersion(Devices.VersionType.Unknown, value));
            }
            else
            {
                // Switches on TypeCode, so enum types dispatch by the code of their underlying
                // integer type. Example: an int validator given "" yields "-1", and given "42"
                // yields "42". A bool given "" yields "No". Int64 uses Convert.ToInt64 because its
                // default is boxed as int. The Int16 branch prints value.ToInt(), an int, without
                // narrowing it to short.
                result
                    = Type.GetTypeCode(typeValue) switch
                    {
                        TypeCode.Int16 => IsDefault(value)
                                            ? $"{(short)defaultValue}"
                                            : $"{value.ToInt()}",
                        TypeCode.Int32 => IsDefault(value)
                                            ? $"{(int)defaultValue}"
                                            : $"{value.ToInt()}",
                        TypeCode.Int64 => IsDefault(value)
                                            ? $"{Convert.ToInt64(defaultValue)}"
                                            : $"{value.ToLong()}",
                        TypeCode.Boolean => (IsDefault(value) 
                                            ? (bool)defaultValue
                                            : value.ToBool()) ? "Yes" : "No",
                        TypeCode.Decimal => IsDefault(value)
                                            ? $"{(decimal)defaultValue}"
                                            : $"{decimal.Parse(value)}",
                        TypeCode.Double => IsDefault(value)
                                            ? $"{(double)defaultValue}"
                                            : $"{value.ToDouble()}",
                        TypeCode.String => value ?? "",
                        TypeCode.DateTime => IsDefault(value)
                                            ? $"{(DateTime)defaultValue}"
                                            : DateTime.Parse(value, CultureInfo.CurrentCulture).ToDatabaseString()
                                            ?? "",
                        _ => value ?? ""
                    };
            }

            /*--------------------------------------------------------------------------*/
            return result;
        }

        /// <summary>
        /// Only null or empty counts as default; whitespace such as " " is passed on to the
        /// parsers.
        /// </summary>
        static bool IsDefault(string value) => string.IsNullOrEmpty(value);
    }

    /*--------------------------------------------------------------------------*/
}
