/*
 * Accepts a MAC address written as six two-digit hex pairs separated by colons or hyphens. The
 * overload that takes limits ignores them.
 */
using System;
using System.Text.RegularExpressions;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/
    
    public class MACValidator : IValidator
    {
        /// <summary>
        /// Each separator is chosen separately, so "00:11-22:33-44:55" also matches. The anchors
        /// reject any leading or trailing text.
        /// </summary>
        const string Pattern = @"^([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})$";

        public Type UnderlyingType => typeof(Regex);
        public bool Validate(string option) => Regex.IsMatch(option, Pattern);
            
        public bool Validate(string option, object? lowerLimit, object? upperLimit) => Validate(option);
    }

    /*--------------------------------------------------------------------------*/
}
