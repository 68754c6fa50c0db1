/*
 * Attaches to each customization kind the label it is looked up by, its cardinality and an
 * optional validator. The validator comes either from the ValidationAttribute on a DataType value
 * or, when a Type is given, from GetValidatorType. MustValidate is true only when a validator was
 * obtained, and the collection's Add checks it before calling Validate on the value.
 */
using System;
using CommonData;
using Shared.Common;

namespace BD
{
    public class CustomizationConfigurationAttribute : Attribute
    {
        private Cardinality cardinality;
        private string label;
        private IValidator validator;
        private Type underlyingType;

        public CustomizationConfigurationAttribute(DataType dataType, Cardinality cardinality, string label)
        {
            // The null-conditional calls leave validator and underlyingType null when the data
            // type has no ValidationAttribute, so MustValidate is then false.
            this.validator = dataType.GetAttribute<ValidationAttribute>()?.GetValidatorInstance();
            this.underlyingType = this.validator?.UnderlyingType;
            this.cardinality = cardinality;
            this.label = label;
        }

        public CustomizationConfigurationAttribute(Type type, Cardinality cardinality, string label)
        {
            this.underlyingType = type;
            this.validator = this.GetValidatorType();
            this.cardinality = cardinality;
            this.label = label;
        }

        public Cardinality Cardinality
        {
            get { return this.cardinality; }
        }

        public string Label
        {
            get { return this.label; }
        }

        public IValidator Validator
        {
            get { return this.validator; }
        }

        public Type UnderlyingType
        {
            get { return this.underlyingType; }
        }

        public bool MustValidate
        {
            get { return this.validator != null; }
        }

        private IValidator GetValidatorType()
        {
            // Only PluginType gets a validator; any other type leaves validator null, so its
            // values are added unchecked.
            if (this.underlyingType == typeof(PluginType))
            {
                return new PluginValidator();
            }

            return null;
        }
    }
}
