/*
 * Marks a member with a validator type, an optional numeric code, a message and optional lower and
 * upper limits. When no message is given, the constructor derives one from the code through an
 * overridable lookup. GetValidatorInstance turns the stored type into an IValidator through
 * Factory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Shared.Common.Extensions;

namespace CommonData
{
    [SuppressMessage("ReSharper", "NotResolvedInText")]
    public class ValidationAttribute : Attribute
    {
        public object LowerLimit { get; set; }
        public object UpperLimit { get; set; }

        public Type ValidatorType { get; }
        public int? Code { get; }
        public string Message { get; }

        public ValidationAttribute(Type validatorType, int? code, string message, object lowerLimit = null, object upperLimit = null)
        {
            ValidatorType = validatorType;
            // An explicit message wins. Otherwise a code is turned into text by the virtual
            // GetMessageCode, and with neither the message is null.
            Message = message ?? (code.HasValue ? GetMessageCode(code.Value) : null);
            Code = code;

            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
        }

        public ValidationAttribute(Type validatorType, string message)
            : this(validatorType, null, message)
        { }

        public ValidationAttribute(Type validatorType, string message, object lowerLimit, object upperLimit)
            : this(validatorType, null, message, lowerLimit, upperLimit)
        { }

        public IValidator GetValidatorInstance()
        {
            // The validator is built on every call, because this attribute caches no instance.
            return Factory.Create<IValidator>(ValidatorType, null);
        }

        protected virtual string GetMessageCode(int errorCode)
        {
            // With this base behaviour, a code given without a message leaves Message null.
            return null;
        }
    }
}
