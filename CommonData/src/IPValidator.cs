/*
 * Accepts a string when IPAddress.Parse can read it as an IPv4 or IPv6 address. Every parse
 * exception, including the one for null input, becomes false. The overload that takes limits
 * ignores them.
 */
using System;
using System.Net;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public class IPValidator : IValidator
    {
        public Type UnderlyingType => typeof(IPAddress);
        public bool Validate(string option) 
        {
            /************************************/
            bool result;
            
            try
            {
                // IPAddress.Parse also accepts shortened IPv4 forms such as "10.1", so this is
                // looser than a strict dotted-quad check.
                IPAddress.Parse(option); 
            }
            catch(Exception)
            { 
                return false;
            }

            result = true;
            /************************************/

            return result;
        }

        public bool Validate(string option, object? lowerLimit, object? upperLimit)
            => Validate(option);
    }

    /*--------------------------------------------------------------------------*/
}
