/*
 * Checks whether a string reads as a boolean. It accepts "1", "0", or true/false in any letter
 * case, compared with the invariant culture. The overload that takes limits ignores them.
 */
using System;
using System.Linq;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class BooleanValidator : IValidator
    {
        readonly string[] TrueValues = new[] { "1", bool.TrueString.ToLower(), bool.TrueString };
        readonly string[] FalseValues = new[] { "0", bool.FalseString.ToLower(), bool.FalseString };

        public Type UnderlyingType => typeof(bool);
        public bool Validate(string option)
            => TrueValues .Contains(option, StringComparer.InvariantCultureIgnoreCase) 
            || FalseValues.Contains(option, StringComparer.InvariantCultureIgnoreCase)
            ;

        /// <summary>
        /// A boolean has no range, so both limits are ignored and only the text is checked.
        /// </summary>
        public bool Validate(string option, object? lowerLimit, object? upperLimit) => Validate(option);
    }

    /*--------------------------------------------------------------------------*/
}
