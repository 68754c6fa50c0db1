using System.Security.Cryptography;

namespace Shared.Common.Cryptography.HashAlgorithms
{
    /// <summary>
    /// Hashes a text: text.UseSha256().ComputeHashedString() gives the SHA-256 digest of its UTF-8
    /// bytes as lower-case hex.
    /// </summary>
    public static class HashExtensions
    {
        public static HashedText UseSha256(this string text) => new HashedText(text, SHA256.Create);
    }
}
