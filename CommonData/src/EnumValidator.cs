/*
 * Validates a string against the members of an enum type supplied to the constructor. A member
 * matches by its name, ignoring case, or by its numeric value. The string passes only when exactly
 * one member matches it.
 */
using System;
using System.Linq;
using ExtensionMethods;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    /// <summary>
    /// Validator for an Enumeration type that supports flags, numeric casting
    /// </summary>
    public class EnumValidator : IValidator
    {
        //Returns the target Enumeration's type
        public Type UnderlyingType => enumType;

        //Holds what Enumeration type it is we're validating
        Type enumType;
        
        //The constructor requires the Enumeration type to validate against
        public EnumValidator(Type enumType) => this.enumType = enumType;

        /// <summary>
        /// Null or empty text fails before any member is examined.
        /// </summary>
        public bool Validate(string option) 
            => !string.IsNullOrEmpty(option) && IsDefined(option);

        /// <summary>
        /// Enum values have no range here, so the limits are ignored.
        /// </summary>
        public bool Validate(string option, object lowerLimit, object upperLimit) => Validate(option);

        /// <summary>
        /// Counts the members that match across the whole enum. Zero matches fail, and so do two or
        /// more, for example when two listed members share the given number.
        /// </summary>
        protected virtual bool IsDefined(string custName)
        {
            /*----------------------------------------*/
            int nb 
                = enumType
                    .ToEnumerable<Enum>()
                    .ToList()
                    .Count(c => IsDefined(c, custName))
                    ;

            /*----------------------------------------*/
            return nb == 1;
        }


        /// <summary>
        /// Tries the name first. Otherwise the text must parse as an int equal to the member's
        /// GetHashCode, which for an int-based enum is its underlying value. Example: "2" matches a
        /// member whose value is 2.
        /// </summary>
        bool IsDefined(Enum enumValue, string custName)
        {
            /************************************/
            if(string
                .Equals(enumValue.ToString(), custName, StringComparison.InvariantCultureIgnoreCase)
                )
            {
                return true;
            }

            /************************************/
            return (int.TryParse(custName, out int enumAsInt)
                    && enumValue.GetHashCode() == enumAsInt)
            ;
        }
    }

    /*--------------------------------------------------------------------------*/
}
