using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Identifies the required properties for a biodata instance based on the given type.
    /// </summary>
    public class BioDataConfigurationAttribute : Attribute
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="BioDataConfigurationAttribute"/> class.
        /// </summary>
        /// <param name="technology">
        /// The biometry technology, if any.
        /// </param>
        /// <param name="bioDataType">
        /// The class which will serve as a representation for the biodata concepts.
        /// </param>
        public BioDataConfigurationAttribute(BiometryTechnology technology, Type bioDataType)
        {
            Technology = technology;
            // The biometry instance is created when the attribute is constructed and is shared by
            // every lookup that reads the attribute, so GetBiometry returns that one instance.
            // bioDataType must derive from Biometry.
            Biometry = Factory.Create<Biometry>(bioDataType);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BioDataConfigurationAttribute"/> class.
        /// </summary>
        /// <param name="bioDataType">
        /// The class which will serve as a representation for the biodata concepts.
        /// </param>
        public BioDataConfigurationAttribute(Type bioDataType)
            : this(BiometryTechnology.Undefined, bioDataType)
        { }

        /// <summary>
        /// Defines the biometry technology, if any.
        /// </summary>
        public BiometryTechnology Technology { get; }

        /// <summary>
        /// Defines the associated biometry class.
        /// </summary>
        public Biometry Biometry { get; }
    }
}
