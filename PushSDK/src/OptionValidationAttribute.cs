/*
 * Attaches a validator type and an error code or literal message to an option, and turns a numeric
 * error code back into display text. The ErrorCodes constructors pass code.GetHashCode() to the
 * base as the numeric code with a null message. The message constructors pass the text straight to
 * the base, with optional lower and upper limit objects. GetMessageCode reverses the numeric code
 * into ErrorCodes and looks up the matching ErrorMessages text.
 */
using PushSDK.Texts;
using CommonData;

using System;
using ExtensionMethods;

namespace PushSDK
{
    public class OptionValidationAttribute : ValidationAttribute
    {
        public OptionValidationAttribute(Type validatorType, ErrorCodes code) : base(validatorType, code.GetHashCode(), null)
        {
        }

        public OptionValidationAttribute(Type validatorType, ErrorCodes code, object lowerLimit, object upperLimit) : base(validatorType, code.GetHashCode(), null, lowerLimit, upperLimit)
        {
        }

        public OptionValidationAttribute(Type validatorType, string message) : base(validatorType, message: message)
        {
        }

        public OptionValidationAttribute(Type validatorType, string message, object lowerLimit, object upperLimit) : base(validatorType, message: message, lowerLimit: lowerLimit, upperLimit: upperLimit)
        {
        }

        /// <summary>
        /// Parses the numeric code back into ErrorCodes and returns the matching ErrorMessages
        /// entry. Any code without a case here, including ones that parse to an unlisted value,
        /// yields an empty string rather than null.
        /// </summary>
        protected override string GetMessageCode(int errorCode)
        {
            string message = string.Empty;

            switch (errorCode.ParseEnum<ErrorCodes>())
            {
                case ErrorCodes.BadIdFormat:
                    message = ErrorMessages.BadIdFormat;
                    break;
                case ErrorCodes.BadBooleanValue:
                    message = ErrorMessages.BadBooleanValue;
                    break;
                case ErrorCodes.BadIpFormat:
                    message = ErrorMessages.BadIpformat;
                    break;
                case ErrorCodes.BadVolumeFormat:
                    message = ErrorMessages.BadVolumeFormat;
                    break;
                case ErrorCodes.BadMacFormat:
                    message = ErrorMessages.BadMacFormat;
                    break;
                case ErrorCodes.BadTimeFormat:
                    message = ErrorMessages.BadTimeFormat;
                    break;
                case ErrorCodes.BadUnlockNumberValue:
                    message = ErrorMessages.BadUnlockNumberValue;
                    break;
                case ErrorCodes.BadIntegerFormat:
                    message = ErrorMessages.BadIntegerFormat;
                    break;
                case ErrorCodes.BadVersionFormat:
                    message = ErrorMessages.BadVersionFormat;
                    break;
                case ErrorCodes.BadMultiBioFormat:
                    message = ErrorMessages.BadMultiBioFormat;
                    break;
                default:
                    break;
            }

            return message;
        }
    }
}
