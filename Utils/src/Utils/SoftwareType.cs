/*
 * Enumerates the software kinds as numbered values.
 */
namespace Utils
{
    public enum SoftwareType
    {
        /// <summary>
        /// Starts at 1, so the rest run to Fundae = 6 and the default 0 matches no member.
        /// </summary>
        Lite = 1,
        Enterprise,
        Extractor,
        Atalaya2,
        SmallBusiness,
        Fundae
    }
}
