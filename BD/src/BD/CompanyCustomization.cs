using System;
using System.Linq;
using CommonData;
using CommonData.Devices;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace BD
{
    /// <summary>
    /// Detalle de cada personalización
    /// </summary>
    public class CompanyCustomization : IEquatable<CompanyCustomization>, IComparable, IComparable<CompanyCustomization>, ICloneable
    {
        /// <summary>
        /// Type of customization.
        /// </summary>
        private CustomizationType type;

        /// <summary>
        /// Value of the customization.
        /// </summary>
        private string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomization"/> class.
        /// </summary>
        public CompanyCustomization()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomization"/> class.
        /// </summary>
        /// <param name="dr">The structure with the data for the object</param>
        public CompanyCustomization(TELVORIA dr)
            : this(GetCustomizationType(dr.GetString(dr.GetFieldName(0))).Value, dr.GetString(dr.GetFieldName(1)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomization"/> class.
        /// </summary>
        /// <param name="type">The type of customization.</param>
        /// <param name="value">The value of the customization.</param>
        private CompanyCustomization(CustomizationType type, string value)
        {
            this.type = type;
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomization"/> class.
        /// </summary>
        /// <param name="customization">The customization to be cloned.</param>
        private CompanyCustomization(CompanyCustomization customization)
            : this(customization.Type, customization.Value)
        {

        }

        /// <summary>
        /// Gets the type of the customization.
        /// </summary>
        /// <value>The type of customization.</value>
        public CustomizationType Type
        {
            get
            {
                return this.type;
            }
        }

        /// <summary>
        /// Gets the value of the customization.
        /// </summary>
        /// <value>The value of customization.</value>
        public string Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Gets the customization type whose configured label matches the given name.
        /// </summary>
        /// <param name="custName">The label of the customization.</param>
        /// <returns>The matching customization type, or null if none matches.</returns>
        public static CustomizationType? GetCustomizationType(string custName)
        {
            Func<CustomizationType, bool> queryCriteria = c => c.GetAttribute<CustomizationConfigurationAttribute>().Label == custName;
            if (!typeof(CustomizationType).ToEnumerable(queryCriteria).Any())
            {
                return null;
            }

            // Single throws if two members share a label, so labels must be unique.
            return typeof(CustomizationType).ToEnumerable(queryCriteria).Single();
        }

        /// <summary>
        /// Tries CustomizationType labels first and falls back to PluginType descriptions. The
        /// plugin match ignores case, but the customization match does not.
        /// </summary>
        public static bool TryGetCustomizationType(string custName, out Enum customization)
        {
            Func<CustomizationType, bool> queryCriteria = c => c.GetAttribute<CustomizationConfigurationAttribute>().Label == custName;
            var customizations = typeof(CustomizationType).ToEnumerable(queryCriteria);
            if (customizations.Any())
            {
                customization = customizations.Single();
                return true;
            }

            Func<PluginType, bool> pluginQueryCriteria = c => string.Equals(c.ToDescription(), custName, StringComparison.InvariantCultureIgnoreCase);
            var plugins = typeof(PluginType).ToEnumerable(pluginQueryCriteria);
            if (plugins.Any())
            {
                customization = plugins.Single();
                return true;
            }

            customization = null;
            return false;

        }

        /// <summary>
        /// Creates the specified type and by parsing the value of a string to match the expectations of the indicated type.
        /// </summary>
        /// <param name="type">The type of customization.</param>
        /// <param name="value">The value of the customization.</param>
        /// <returns>A CompanyCustomization object created from the given parameters.</returns>
        public static CompanyCustomization Create(CustomizationType type, string value)
        {
            return new CompanyCustomization(type, value);
        }

        /// <summary>
        /// Check for equality between this and the specified object.
        /// </summary>
        /// <param name="other">The object to be compared with.</param>
        /// <returns>True if the object if of the same type, false otherwise.</returns>
        public bool Equals(CompanyCustomization other)
        {
            if (other == null)
            {
                return false;
            }

            bool sameType = this.Type.Equals(other.Type);
            // Values compare case-sensitively, unlike the connection fields in
            // DbSettingsEqualityComparer. A null Value makes this throw.
            bool sameValue = this.Value.Equals(other.Value);

            return sameType && sameValue;
        }

        /// <summary>
        /// Check for equality between this and the specified object.
        /// </summary>
        /// <param name="val">The object to be compared with.</param>
        /// <returns>True if the object if of the same type, false otherwise.</returns>
        public override bool Equals(object val)
        {
            if (val == null)
            {
                return false;
            }

            if (!(val is CompanyCustomization))
            {
                return false;
            }

            var cust = (CompanyCustomization)val;

            return this.Equals(cust);
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="CompanyCustomization"/> object.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // This hash must agree with Equals, so it mixes the same two fields. Like Equals, it
            // requires a non-null Value.
            return this.Type.GetHashCode() ^ this.Value.GetHashCode();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of the current object.</returns>
        public object Clone()
        {
            return new CompanyCustomization(this);
        }

        /// <summary>
        /// Compares the val with the current isntance.
        /// </summary>
        /// <param name="val">Right to compare.</param>
        /// <returns>A value that indicates the relative order of the instances.</returns>
        public int CompareTo(CompanyCustomization val)
        {
            if (this.Type != val.Type)
            {
                return this.Type.CompareTo(val.Type);
            }

            return String.Compare(this.Value.ToString(), val.Value.ToString(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Compares the val with the current isntance.
        /// </summary>
        /// <param name="val">Right to compare.</param>
        /// <returns>A value that indicates the relative order of the instances.</returns>
        public int CompareTo(object val)
        {
            // Null sorts before any instance, following the IComparable convention.
            if (val == null)
            {
                return 1;
            }

            if (!(val is CompanyCustomization))
            {
                throw new ArgumentException("val");
            }

            return this.CompareTo((CompanyCustomization)val);
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents the current customization.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents the current customization.
        /// </returns>
        public override string ToString()
        {
            return Type.IfNullAndQuoted() + Value.IfNullAndQuoted();
        }
    }
}
