/*
 * Reads the "homologation" configuration section once and exposes its two comma-separated
 * attributes as string arrays. The static constructor fetches the section before splitting either
 * attribute, so both arrays are fixed for the life of the process and later edits to the
 * configuration file are not seen.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;

namespace Configuration.Common {
    public class HomologationSection : ConfigurationSection
    {
        /// <summary>
        /// An omitted attribute reads as this default text, so the split array built from it has
        /// one entry rather than none.
        /// </summary>
        [ConfigurationProperty("disabledPlatforms", DefaultValue = "000130", IsRequired = false)]
        public string DisabledPlatforms
        {
            get { return (string)this["disabledPlatforms"]; }
            set { this["disabledPlatforms"] = value; }
        }

        [ConfigurationProperty("disabledModels", DefaultValue = "000130", IsRequired = false)]
        public string DisabledModels
        {
            get { return (string)this["disabledModels"]; }
            set { this["disabledModels"] = value; }
        }
    }


    public static class Homologation
    {
        private static HomologationSection homologationSection;

        static Homologation()
        {
            // If the section is not declared, or is declared with another type, the as cast yields
            // null and both lists become empty arrays.
            homologationSection = ConfigurationManager.GetSection("homologation") as HomologationSection;
            DisabledPlatforms = LoadDisabledPlatforms();
            DisabledModels = LoadDisabledModels();
        }

        /// <summary>
        /// Split(',') keeps spaces and empty entries: "a, b" gives "a" and " b", and an empty
        /// string gives one empty element.
        /// </summary>
        private static string[] LoadDisabledPlatforms()
        {
            return homologationSection?.DisabledPlatforms?.Split(',') ?? new string[] { };
        }

        private static string[] LoadDisabledModels()
        {
            return homologationSection?.DisabledModels?.Split(',') ?? new string[] { };
        }
        public static string[] DisabledPlatforms { get; }
        public static string[] DisabledModels { get; }
    }
}
