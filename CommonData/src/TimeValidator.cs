/*
 * Accepts every string, with or without limits. Nothing is parsed and the bounds are ignored, even
 * though the declared underlying type is TimeSpan.
 */
using System;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class TimeValidator : IValidator
    {
            
        public Type UnderlyingType => typeof(TimeSpan);
        public bool Validate(string option) => true;

        public bool Validate(string option, object? lowerLimit, object? upperLimit) => true;
    }

    /*--------------------------------------------------------------------------*/
}
