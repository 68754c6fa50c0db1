/*
 * Validates a date-time string. With limits, it also checks that the value lies inside an
 * inclusive range, where a missing bound becomes DateTime.MinValue or DateTime.MaxValue. All
 * parsing uses the current culture, and text without an offset is read as UTC.
 */
using System;
using System.Globalization;
using Shared.Common;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class TimeStampValidator : IValidator
    {
        /// <summary>
        /// Combined as "yyyy-MM-dd HH:mm:ss" to form the exact-format fallback in Validate.
        /// </summary>
        const string DateFomat = "yyyy-MM-dd";
        const string TimeFomat = "HH:mm:ss";

        /// <summary>
        /// isLower chooses the fallback for a null input: true gives DateTime.MinValue, false gives
        /// DateTime.MaxValue, and null gives null. Non-null inputs are converted through their
        /// string form with DateTime.Parse, which throws on unreadable text.
        /// </summary>
        readonly Func<object?, bool?, DateTime?> Parse
            = (o, isLower) => o != null
                            ? DateTime.Parse(o.ToString()!, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal)
                            : isLower == null
                                ? (DateTime?)null
                                : isLower.Value
                                    ? DateTime.MinValue
                                    : DateTime.MaxValue
            ;

        public Type UnderlyingType => typeof(DateTime);
        public bool Validate(string option)
        {
            /************************************/
            bool result;
            
            try
            {
                // The culture-aware parse is tried first; the exact pattern then catches the fixed
                // layout when the current culture's general parse rejects it.
                if(
                        DateTime.TryParse(option, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out _)
                    ||  DateTime.TryParseExact(option, $"{DateFomat} {TimeFomat}", CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out _)
                    )
                {
                    return true;
                }  
            }
            catch (Exception)
            {
                return false;
            }
            // Reached only when both parse attempts fail.
            result = false;

            /************************************/
            return result;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ?:, so the whole conjunction picks the branch. The option
        /// is parsed again with DateTime.Parse, and the limits are compared with both ends
        /// included.
        /// </summary>
        public bool Validate(string option, object? lowerLimit, object? upperLimit) =>
            Validate(option) && Parse(option, null) != null 
                ? Parse(option, null).Value.IsInRange(Parse(lowerLimit, true).Value, Parse(upperLimit, false).Value, true, true) 
                : false;
    }

    /*--------------------------------------------------------------------------*/
}
