using System;
using System.Collections.Generic;
using System.Linq;
using CommonData;
using CommonData.Devices;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace BD
{
    /// <summary>
    /// Colección de personalizaciones
    /// </summary>
    public class CompanyCustomizationCollection : List<CompanyCustomization>, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomizationCollection"/> class.
        /// </summary>
        public CompanyCustomizationCollection()
            : base(new List<CompanyCustomization>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomizationCollection"/> class.
        /// </summary>
        /// <param name="dr">The structure with the data for the object</param>
        public CompanyCustomizationCollection(TELVORIA dr)
            : this()
        {
            // Rows whose label matches no customization type are skipped by Add(TELVORIA).
            while (dr.Read())
            {
                this.Add(dr);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyCustomizationCollection"/> class.
        /// Member Clone
        /// </summary>
        /// <param name="collection">The collection to clone.</param>
        private CompanyCustomizationCollection(CompanyCustomizationCollection collection)
            : this()
        {
            // Deep copy: each item is cloned, so editing the copy leaves the original untouched.
            collection.ForEach(c => this.Add(c.Clone<CompanyCustomization>()));
        }

        /// <summary>
        /// Gets the customizations of the specified type, optionally restricted to the specified value
        /// </summary>
        /// <param name="type">Customization type</param>
        /// <param name="val">Customization value, or null for any value</param>
        public virtual List<CompanyCustomization> this[CustomizationType type, string val = null]
        {
            // Passing null for val matches any value. A non-null val compares case-sensitively.
            get
            {
                return this.Where(c => c.Type.Equals(type) && (val == null || c.Value.Equals(val))).ToList();
            }
        }

        public bool IsPluginActive(string pluginName) 
            => this[CustomizationType.Plugin, pluginName].Any();

        public bool IsPluginActive(PluginType pluginType) 
            => this.IsPluginActive(pluginType.ToDescription());

        /// <summary>
        /// The database device type is reported only while the Lector720701 plugin is active;
        /// otherwise the result is NONE.
        /// </summary>
        public DeviceType GetDeviceType(DeviceType dbDeviceType)
            => !this.IsPluginActive(PluginType.Lector720701) ? DeviceType.NONE : dbDeviceType;

        /// <summary>
        /// Adds the specified TELVORIA as a customization.
        /// </summary>
        /// <param name="dr">The structure with the data for the object</param>
        public void Add(TELVORIA dr)
        {
            CustomizationType? type = CompanyCustomization.GetCustomizationType(dr.GetString(dr.GetFieldName(0)));

            if (!type.HasValue)
            {
                //There's not exist a customization for the value set in KEY
                return;
            }

            CompanyCustomization customization = new CompanyCustomization(dr);
            this.Add(customization);
        }

        /// <summary>
        /// Validates the customization and adds it, replacing an equal one if present.
        /// </summary>
        /// <param name="customization">The customization to be added</param>
        public new void Add(CompanyCustomization customization)
        {
            var customizationConfiguration = customization.Type.GetAttribute<CustomizationConfigurationAttribute>();
            // The index is taken before validation. An equal item already present is replaced, so
            // a duplicate type and value pair is never stored twice.
            int index = this.IndexOf(customization);

            ApplyValidationStrategy(customizationConfiguration, customization, out bool addItem);

            // A value that fails validation is dropped silently and no exception is raised.
            if (!addItem)
            {
                return;
            }

            if (index != -1)
            {
                this[index] = customization;
            }
            else
            {
                base.Add(customization);
            }

            // Re-sorting after every insert keeps the list ordered by CompareTo, which is by type
            // and then value.
            this.Sort();
        }

        private void ApplyValidationStrategy(CustomizationConfigurationAttribute config, CompanyCustomization customization, out bool addItem)
        {
            addItem = true;

            if (config.MustValidate && !config.Validator.Validate(customization.Value)) //value validation
            {
                addItem = false; //we don't add the customization
            }
        }

        /// <summary>
        /// Removes the specified customization.
        /// </summary>
        /// <param name="customization">The customization to be removed.</param>
        public new void Remove(CompanyCustomization customization)
        {
            // Removes only the first equal item. Nothing happens when the item is absent.
            int index = this.FindIndex(c => c.Equals(customization));

            if (index != -1)
            {
                this.RemoveAt(index);
            }
        }

        /// <summary>
        /// Throws the customization error.
        /// </summary>
        /// <param name="customization">The customization.</param>
        /// <param name="type">The type.</param>
        private void ThrowCustomizationError(CompanyCustomization customization, Type type)
        {
            throw new ArgumentException("Value '" + customization.Value + "' is an invalid '" + type.Name + "' " + string.Format("for '{0}'.", customization.Type), "Value");
        }

        /// <summary>
        /// Devuelve una cadena que representa la colección.
        /// </summary>
        /// <returns>
        /// Una cadena que representa la colección.
        /// </returns>
        public override string ToString()
        {
            return this.Count.IfNullAndQuoted(null, "customizations") + string.Join(",", this.Select(c => c.ToString()));
        }

        /// <summary>
        /// Creates a new collection <see cref="ICloneable.Clone"/>that is a copy of the current instance.
        /// </summary>
        /// <returns>A new collection that is a copy of this collection.</returns>
        public object Clone()
        {
            return new CompanyCustomizationCollection(this);
        }
    }
}
