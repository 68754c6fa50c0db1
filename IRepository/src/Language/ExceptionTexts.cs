/*
 * Gives strongly typed access to three exception message strings in the assembly's resources.
 */
using System.Globalization;
using System.Resources;

namespace IRepository.Language
{
    /// <summary>
    /// Messages of the repositories' exceptions, looked up in ExceptionTexts.resx for the current UI
    /// culture.
    /// </summary>
    internal class ExceptionTexts
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// Created on first use and kept for later lookups.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("IRepository.Language.ExceptionTexts", typeof(ExceptionTexts).Assembly));

        /// <summary>
        /// While this is null, GetString uses the current UI culture; set it to look messages up in
        /// another culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string EntityExists => ResourceManager.GetString("EntityExists", Culture);
        internal static string EntityNotFound => ResourceManager.GetString("EntityNotFound", Culture);
        internal static string CommandFieldNotSupported => ResourceManager.GetString("CommandFieldNotSupported", Culture);
    }
}
