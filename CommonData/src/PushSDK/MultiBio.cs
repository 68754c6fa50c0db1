/*
 * Holds one value per bio type for a multibio type and subtype pair. Values are typed by
 * ValueType. Construction seeds an entry for each bio type in MultiBioExtensions.BioTypes through
 * AddOrUpdate. Every stored value passes through MultiBioExtensions.ToStringValue and then
 * ToObjectValue. Reads through the indexer return the default for bio types that
 * ConfigurationExtensions.IsSupported rejects for this pair. Equality uses type, subtype and the
 * values in order. Ordering and hashing use only type and subtype. The implicit string conversion
 * parses text, and Dispose releases any disposable values.
 */
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonData.PushSDK
{
    public class MultiBio : IDisposable, IEquatable<MultiBio>, IComparable<MultiBio>, IComparable
    {
        private MultiBioType type;
        private MultiBioSubType subType;
        private Type valueType;
        /// <summary>
        /// Created as a SortedDictionary, so entries enumerate in BioDataType order. Equals
        /// compares Values in that order without their keys.
        /// </summary>
        private IDictionary<BioData.BioDataType, Object> bioValues;

        /// <summary>
        /// Chains to the value-type constructor, so the dictionary is seeded with defaults before
        /// type and subType are assigned.
        /// </summary>
        public MultiBio(MultiBioType multiBioType, MultiBioSubType multiBioSubType, Type valueType)
            :
            this(valueType)
        {
            this.type = multiBioType;
            this.subType = multiBioSubType;
        }

        /// <summary>
        /// Copies type, subtype and value type. It also copies the entries into a new dictionary
        /// from ToDictionary, whose value objects are shared with the source.
        /// </summary>
        private MultiBio(MultiBio multiBio)
        {
            this.type = multiBio.Type;
            this.subType = multiBio.SubType;
            this.valueType = multiBio.valueType;
            this.bioValues = multiBio.BioValues.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        private MultiBio(Type valueType)
        {
            this.valueType = valueType;
            this.bioValues = new SortedDictionary<BioData.BioDataType, Object>();

            InitializeValues();
        }

        /// <summary>
        /// Each seeded default goes through AddOrUpdate, so it is converted the same way as any
        /// later value.
        /// </summary>
        private void InitializeValues()
        {
            Object defaultValue = this.valueType.GetDefaultValue();
            MultiBioExtensions.BioTypes.ForEach(bt => AddOrUpdate(bt, defaultValue));
        }

        /// <summary>
        /// The getter returns the default for a bio type unsupported by (Type, SubType), even if an
        /// entry exists. A supported type without an entry throws KeyNotFoundException. The setter
        /// stores values whatever their support.
        /// </summary>
        public Object this[BioData.BioDataType bioType]
        {
            get
            {
                if (!bioType.IsSupported(this.Type, this.SubType))
                {
                    return this.valueType.GetDefaultValue();
                }

                return this.BioValues[bioType];
            }
            set
            {
                AddOrUpdate(bioType, value);
            }
        }

        public MultiBioType Type
        {
            get
            {
                return type;
            }
        }

        public MultiBioSubType SubType
        {
            get
            {
                return subType;
            }
        }

        public IDictionary<BioData.BioDataType, Object> BioValues
        {
            get
            {
                return this.bioValues;
            }
        }

        public Type ValueType
        {
            get
            {
                return this.valueType;
            }
        }

        public Object DefaultValue
        {
            get
            {
                return this.valueType.GetDefaultValue();
            }
        }

        /// <summary>
        /// True when every entry equals DefaultValue. An empty dictionary counts as transient,
        /// because All is true on no elements.
        /// </summary>
        public Boolean IsTransient
        {
            get
            {
                return this.BioValues.All(b => Object.Equals(b.Value, this.DefaultValue));
            }
        }

        /// <summary>
        /// Passes one-element type and subtype selections to HybridIdentification.Create. Single
        /// throws unless exactly one MultiBio comes back.
        /// </summary>
        public static MultiBio Create(MultiBioType multiBioType, MultiBioSubType multiBioSubType)
        {
            return HybridIdentification.Create(HybridIdentification.MultiBioTypes(multiBioType), HybridIdentification.MultiBioSubTypes(multiBioSubType)).Single();
        }

        public void AddOrUpdate(BioData.BioDataType bioType, Object value)
        {
            // A new key is first added with the default of the incoming value's runtime type,
            // which is then overwritten below. A null value is first added as null.
            if (!this.bioValues.ContainsKey(bioType))
            {
                this.bioValues.Add(bioType, value?.GetType().GetDefaultValue());
            }

            // The stored object is the converted result, not the argument itself.
            this.bioValues[bioType] = MultiBioExtensions.ToObjectValue(this, bioType, MultiBioExtensions.ToStringValue(value));
        }

        /// <summary>
        /// A string argument binds here at compile time. A null string throws on value.GetType()
        /// before any conversion, and the text goes straight to ToObjectValue.
        /// </summary>
        public void AddOrUpdate(BioData.BioDataType bioType, String value)
        {
            if (!this.bioValues.ContainsKey(bioType))
            {
                this.bioValues.Add(bioType, value.GetType().GetDefaultValue());
            }

            this.bioValues[bioType] = MultiBioExtensions.ToObjectValue(this, bioType, value);
        }

        /// <summary>
        /// Concatenates the quoted type label, the quoted subtype and the comma-joined entries from
        /// ProjectKeyValue.
        /// </summary>
        public override String ToString()
        {
            String type = (this.Type.Labeled(typeof(MultiBio)).Label.IfNullAndQuoted() ?? String.Empty);
            String subType = (SubType.IfNullAndQuoted() ?? String.Empty);
            String values = String.Join(",", this.BioValues.Select(ProjectKeyValue)) ?? String.Empty;
            return type + subType + values;
        }

        /// <summary>
        /// Devices.Version values are always printed as "label:value". Other values yield an empty
        /// string when their text equals the value type's default. An empty entry still adds a
        /// comma in ToString's join.
        /// </summary>
        private String ProjectKeyValue(KeyValuePair<BioData.BioDataType, Object> keyValue)
        {
            String value = null;
            String objectValue = MultiBioExtensions.ToStringValue(keyValue.Value);

            if (keyValue.Value is Devices.Version)
            {
                value = keyValue.Key.Labeled().Label + ":" + objectValue;
            }
            else
            {
                value = objectValue.Equals(this.valueType.GetDefaultValue()) ? String.Empty : keyValue.Key.Labeled().Label + ":" + objectValue;
            }

            return value;
        }

        /// <summary>
        /// Orders by Type first, then by SubType. Bio values are ignored, so two instances that
        /// differ only in values compare as 0.
        /// </summary>
        public Int32 CompareTo(MultiBio value)
        {
            return this.Type.Equals(value.Type) ? this.SubType.CompareTo(value.SubType) : this.Type.CompareTo(value.Type);
        }

        /// <summary>
        /// Null sorts before any instance. A non-MultiBio argument throws ArgumentException.
        /// </summary>
        public Int32 CompareTo(Object value)
        {
            if (value == null)
            {
                return 1;
            }
            if (!(value is MultiBio))
            {
                throw new ArgumentException();
            }

            return CompareTo((MultiBio)value);
        }

        /// <summary>
        /// Equal instances always share type and subtype, which keeps GetHashCode's
        /// type-and-subtype hash consistent with this method.
        /// </summary>
        public Boolean Equals(MultiBio value)
        {
            if (value == null)
            {
                return false;
            }

            return this.Type.Equals(value.Type) &&
                   this.SubType.Equals(value.SubType) &&
                   this.BioValues.Values.SequenceEqual(value.BioValues.Values);
        }

        public override Boolean Equals(Object value)
        {
            if (value == null)
            {
                return false;
            }
            if (!(value is MultiBio))
            {
                return false;
            }

            return Equals((MultiBio)value);
        }

        public override Int32 GetHashCode()
        {
            return this.Type.GetHashCode() ^ this.SubType.GetHashCode();
        }

        /// <summary>
        /// The text before the first Labels.LCommon.Equal is the label, and the text after it is
        /// the values. Parts after a second separator are dropped. Text without the separator
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static implicit operator MultiBio(String multiBioRaw)
        {
            String[] multiBioElements = multiBioRaw.Split(Labels.LCommon.Equal);
            String labelMultiBio = multiBioElements[0];
            String multiBioValues = multiBioElements[1];

            return MultiBioExtensions.Parse(labelMultiBio, multiBioValues);
        }

        /// <summary>
        /// Disposes each IDisposable value, then clears and drops the dictionary. A second call
        /// returns early because bioValues is already null.
        /// </summary>
        public void Dispose()
        {
            this.valueType = null;
            var v = this.bioValues;
            if (v == null)
            {
                return;
            }
            v
                .Where(b => b.Value is IDisposable)
                .ForEach(
                    kvp => ((IDisposable)kvp.Value).Dispose())
                ;
            
            this.bioValues?.Clear();
            this.bioValues = null;
        }
    }
}
