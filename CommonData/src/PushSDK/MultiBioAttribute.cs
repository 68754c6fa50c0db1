/*
 * Attribute that lists the multibio types, subtypes and bio types an enum member supports.
 * ConfigurationExtensions reads it to answer subtype support and multibio configuration queries.
 * Every public constructor routes to the private one, with single values wrapped through
 * HybridIdentification. IsGeneral, IsConcrete and IsBioSpecific classify the attribute by how many
 * types it names. The Supports overloads test for overlap with given arrays.
 */
using System;
using System.Linq;
using CommonData.PushSDK.BioData;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Atributo para configurar los soportados de un tipo de biometría.
    /// </summary>
    public partial class MultiBioAttribute : Attribute
    {
        /// <summary>
        /// Stores the arrays as given, without copying them.
        /// </summary>
        private MultiBioAttribute(MultiBioType[] types, MultiBioSubType[] subTypes, params BioDataType[] bioTypes)
        {
            this.Types = types;
            this.SubTypes = subTypes;
            this.BioTypes = bioTypes;
        }

        /// <summary>
        /// Types come from HybridIdentification.MultiBioTypes called with no argument. BioTypes
        /// holds only Undefined.
        /// </summary>
        public MultiBioAttribute(params MultiBioSubType[] subTypes)
            : this(HybridIdentification.MultiBioTypes(), subTypes, BioDataType.Undefined)
        {
        }

        public MultiBioAttribute(MultiBioType type, MultiBioSubType subType)
            : this(HybridIdentification.MultiBioTypes(type), HybridIdentification.MultiBioSubTypes(subType), BioDataType.Undefined)
        {
        }

        public MultiBioAttribute(MultiBioType type, MultiBioSubType subType, params BioDataType[] bioTypes)
            : this(HybridIdentification.MultiBioTypes(type), HybridIdentification.MultiBioSubTypes(subType), bioTypes)
        {
        }

        /// <summary>
        /// SubTypes stays null, so Supports(subtypes) is false for this form.
        /// </summary>
        public MultiBioAttribute(params MultiBioType[] types)
            : this(types, null, BioDataType.Undefined)
        {
        }

        public MultiBioType[] Types { get; }
        public MultiBioSubType[] SubTypes { get; }
        public BioDataType[] BioTypes { get; }

        /// <summary>
        /// Requires no types and a subtype count other than one. For example, no types with two
        /// subtypes is general, and no types with one subtype is not.
        /// </summary>
        public Boolean IsGeneral
        {
            get
            {
                return ((this.Types == null || !this.Types.Any())) &&
                       ((this.SubTypes == null || this.SubTypes.Length != 1));
            }
        }

        /// <summary>
        /// True only when Types holds exactly one entry. For example, {A} is concrete and {A, B} is
        /// not.
        /// </summary>
        public Boolean IsConcrete
        {
            get
            {
                return this.Types != null && this.Types.Length == 1 && !IsGeneral;
            }
        }

        /// <summary>
        /// Constructors that put Undefined into BioTypes never qualify. A params call with no bio
        /// types gives an empty array, and All on an empty array is true.
        /// </summary>
        public Boolean IsBioSpecific
        {
            get
            {
                return this.IsConcrete && this.BioTypes.All(b => b != BioDataType.Undefined);
            }
        }

        /// <summary>
        /// Both the type overlap and the subtype overlap must hold.
        /// </summary>
        public Boolean Supports(MultiBioType[] types, MultiBioSubType[] subtypes)
        {
            return this.Supports(types) && this.Supports(subtypes);
        }

        /// <summary>
        /// True when one of the types is among this attribute's types.
        /// </summary>
        public Boolean Supports(MultiBioType[] types)
        {
            return this.Types != null && types != null && types.Any(t => this.Types.Contains(t));
        }

        /// <summary>
        /// True when one of the subtypes is among this attribute's subtypes.
        /// </summary>
        public Boolean Supports(MultiBioSubType[] subtypes)
        {
            return this.SubTypes != null && subtypes != null && subtypes.Any(t => this.SubTypes.Contains(t));
        }
    }
}
