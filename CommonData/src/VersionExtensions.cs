/*
 * Extension methods on Devices.Version for range checks, major-version compatibility and mapping a
 * version to a factory type. GetFactoryType searches the FactoryType members for one whose label
 * lists a comma-separated prefix that begins the raw version string. IsDevelopedBy compares
 * against that result.
 */
using System;
using System.Linq;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Exceptions;

namespace CommonData
{
    /*--------------------------------------------------------------------------*/

    public static class VersionExtensions
    {
        /// <summary>
        /// Uses the version's own comparison operators. Both ends are inclusive by default, so a
        /// version equal to lower or upper passes.
        /// </summary>
        public static bool IsBetween(this Devices.Version source, Devices.Version lower, Devices.Version upper, 
            bool lowerInclusive=true, bool upperInclusive=true)
            => (lowerInclusive
                ? source >= lower
                : source > lower)
            && (upperInclusive
                ? source <= upper
                : source < upper)
                ;

        /// <summary>
        /// Only the major numbers must match; minor and later parts are ignored.
        /// </summary>
        public static bool IsCompatibleWith(this Devices.Version source, Devices.Version version) 
            => source.VersionInfo.Major == version.VersionInfo.Major;
        /// <summary>
        /// A text-prefix test on the major number's digits, so major 1 also accepts "10.0" or "12".
        /// </summary>
        public static bool IsCompatibleWith(this Devices.Version source, string version)
            => version.StartsWith(source.VersionInfo.Major.ToString());

        /// <summary>
        /// Candidates are FactoryType members above zero whose label, split on commas, has a prefix
        /// that begins VersionRaw. Members without a label drop out through the null-conditional
        /// and the == true test.
        /// </summary>
        public static Devices.FactoryType GetFactoryType(this Devices.Version version)
        {
            /*----------------------------------------*/
            
            var factoryTypes 
                = EnumExtensions.ToEnumerable<Devices.FactoryType>(f 
                    => (f > 0) 
                        && f
                            .Labeled()?.Label
                            .Split(',')
                            .Any(version.VersionRaw.StartsWith)
                            == true
                    )
                ;

            // No candidate falls back to HeadQuarters, one candidate is returned, and more than
            // one throws DuplicatedValueException with the raw version and the count. Example:
            // labels "A1,A2" and "A" both match "A12".
            var result 
                = factoryTypes.Count() switch
                {
                    0 => Devices.FactoryType.HeadQuarters
                    , 1 => factoryTypes.Single()
                    , _  => throw new DuplicatedValueException<string>(version.VersionRaw, factoryTypes.Count())
                }
            ;

            /*----------------------------------------*/
            return result;
        }


        /// <summary>
        /// Relies on GetFactoryType, so it also throws when several factory prefixes match.
        /// </summary>
        public static bool IsDevelopedBy(this Devices.Version version, Devices.FactoryType factoryType)
            => GetFactoryType(version) == factoryType;
    }

    /*--------------------------------------------------------------------------*/
}
