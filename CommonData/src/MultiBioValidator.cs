/*
 * Validates a string as a MultiBio value of a given type and subtype. The limit overload reads the
 * type from lowerLimit and the subtype from upperLimit and stores both in fields. It then calls
 * the one-argument Validate, which returns false while either field is still None. So the
 * one-argument form succeeds only after a limit call has set both fields, and that pair stays in
 * effect for later calls on the same instance.
 */
using System;
using ExtensionMethods;
using CommonData.PushSDK;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class MultiBioValidator : IValidator
    {
        /// <summary>
        /// Null or empty text yields null without parsing; otherwise the string's Parse extension
        /// decides, using the type and subtype passed in.
        /// </summary>
        readonly Func<object?, MultiBioType, MultiBioSubType, MultiBio?> Parse 
            = (o, t, st) => !string.IsNullOrEmpty(o?.ToString())
                ? o.ToString().Parse(t, st)
                : null
            ;

        MultiBioType multiBioType = MultiBioType.None;
        MultiBioSubType multiBioSubType = MultiBioSubType.None;

        public Type UnderlyingType => typeof(MultiBio);

        public bool Validate(string option)
        {
            if(
                multiBioType == MultiBioType.None
                ||
                multiBioSubType == MultiBioSubType.None
                )
            {
                return false;
            }

            /************************************/
            try
            {
                // A non-null parse result counts as valid; any exception from parsing is rethrown
                // to the caller instead of becoming false.
                return Parse(option, multiBioType, multiBioSubType) != null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool Validate(string option, object? lowerLimit, object? upperLimit)
        {
            /************************************/
            if(lowerLimit == null)
            {
                // Both limits are required here because they carry the type and subtype, not a
                // numeric range.
                throw new ArgumentNullException(nameof(lowerLimit), $"MultiBioType is mandatory for MultiBio validation.");
            }

            if(upperLimit == null)
            {
                throw new ArgumentNullException(nameof(upperLimit), $"MultiBioSubType is mandatory for MultiBio validation.");
            }

            // Each limit is converted through its string form to an int and then to the enum, so a
            // number or a numeric string is expected.
            multiBioType 
                = lowerLimit
                    .ToString()
                    .ToInt()
                    .ParseEnum<MultiBioType>()
                    ;
            multiBioSubType
                = upperLimit
                    .ToString()
                    .ToInt()
                    .ParseEnum<MultiBioSubType>()
                    ;
            /************************************/
            return Validate(option);
        }
    }

    /*--------------------------------------------------------------------------*/
}
