/*
 * Checks that a string parses as a double. With limits, it also checks that the value lies inside
 * an inclusive range, where a null bound becomes double.MinValue or double.MaxValue.
 */
using System;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class DoubleValidator : IValidator
    {
        readonly Func<object?, double> Parse = Convert.ToDouble;
        
        public Type UnderlyingType => typeof(double);
        public bool Validate(string option)
        {
            /************************************/
            bool result;
            
            try
            {
                // Only whether this throws matters; the parsed value is discarded, and the limit
                // overload parses the text again through Parse.
                double.Parse(option); 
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
        /// Example: option "5", lowerLimit 0 and upperLimit null give 5 &gt;= 0 and 5 &lt;=
        /// double.MaxValue, so true. Unparsable text returns false before either limit is
        /// converted.
        /// </summary>
        public bool Validate(string option, object? lowerLimit, object? upperLimit)
            => Validate(option) 
                ? (Parse(option) >= (lowerLimit != null ? Parse(lowerLimit) : double.MinValue))
                    && (Parse(option) <= (upperLimit != null ? Parse(upperLimit) : double.MaxValue))
                : false
                ;
    }

    /*--------------------------------------------------------------------------*/
}
