using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// Represents attributes associated to biometry objects.
    /// </summary>
    public class BioDataAttribute : Attribute
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        private BioDataType bioType;

        /// <summary>
        /// Constructs a new instance of the <see cref="BioDataAttribute"/> class.
        /// </summary>
        public BioDataAttribute(BioDataType bioType)
        {
            this.bioType = bioType;
        }

        /// <summary>
        /// Retrieves the biometry type.
        /// </summary>
        public BioDataType BioType => bioType;
    }
}
