using System;

namespace Shared.Common.Cryptography.Extensions
{
    /// <summary>
    /// Writes bytes as base64 text.
    /// </summary>
    public static class Base64Extensions
    {
        public static string ToBase64String(this byte[] bytes, Base64FormattingOptions options)
        {
            return Convert.ToBase64String(bytes, options);
        }
    }
}
