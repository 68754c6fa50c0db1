using System;

namespace CommonData.PushSDK.BioData
{
    /// <summary>
    /// This attribute allows all the handled <see cref="MultiBioType"/> by current device.
    /// </summary>
    public class BioSupportAttribute : Attribute
    {
        /// <summary>
        /// Constructs a new instance of the <see cref="BioSupportAttribute"/> class.
        /// </summary>
        /// <param name="multiBioTypesSupport">
        /// Collection of handled <see cref="MultiBioType"/>.
        /// </param>
        public BioSupportAttribute(params MultiBioType[] multiBioTypesSupport)
        {
            // With no arguments, params gives an empty array rather than null, so SupportedTypes
            // is never null when the attribute is used without arguments.
            SupportedTypes = multiBioTypesSupport;
        }

        /// <summary>
        /// Collection of handled <see cref="MultiBioType"/>.
        /// </summary>
        public MultiBioType[] SupportedTypes { get; }
    }
}
