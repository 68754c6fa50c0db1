/*
 * Checks that a string parses as an int. With limits, it also checks that the value falls inside
 * an inclusive range, where a missing bound becomes int.MinValue or int.MaxValue.
 */
using System;
using Shared.Common.Extensions;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class IntegerValidator : IValidator
    {
        /// <summary>
        /// isLower chooses the fallback for a null input: true gives int.MinValue, false gives
        /// int.MaxValue, and null gives null. Non-null inputs go through Convert.ToInt32, which
        /// throws on non-numeric text or overflow.
        /// </summary>
        readonly Func<object?, bool?, int?> Parse
            = (o, isLower) => o != null
                            ? Convert.ToInt32(o)
                            : isLower == null
                                ? (int?)null
                                : isLower.Value
                                    ? int.MinValue
                                    : int.MaxValue
            ;

        public Type UnderlyingType => typeof(int);
        public bool Validate(string option)
        {
            /************************************/
            bool result;
            
            try
            {
                // int.Parse rejects fractions and values outside the int range, so both "3.5" and
                // "3000000000" fail.
                int.Parse(option); 
            }
            catch (Exception)
            {
                return false;
            }
            result = true;

            /************************************/
            return result;
        }

        /// <summary>
        /// Example: option "7", lowerLimit null and upperLimit 10 test whether 7 lies between
        /// int.MinValue and 10 with both ends included, so the result is true. Invalid text returns
        /// false before either limit is converted.
        /// </summary>
        public bool Validate(string option, object? lowerLimit, object? upperLimit) =>
            Validate(option)
                ? Parse(option, null).Value.IsBetween(Parse(lowerLimit, true).Value, Parse(upperLimit, false).Value, true, true) 
                : false;
    }

    /*--------------------------------------------------------------------------*/
}
