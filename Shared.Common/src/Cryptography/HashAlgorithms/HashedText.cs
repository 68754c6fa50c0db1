/*
 * Hashes a text on demand. Each ComputeHashedString call creates a new algorithm from the factory,
 * digests the text's UTF-8 bytes (a null text counts as empty), disposes the algorithm and returns
 * the digest as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Shared.Common.Cryptography.HashAlgorithms
{
    /// <summary>
    /// A text paired with the hash algorithm that will digest it.
    /// </summary>
    public sealed class HashedText
    {
        private readonly string m_text;
        private readonly Func<HashAlgorithm> m_algorithm;

        public HashedText(string text, Func<HashAlgorithm> algorithm)
        {
            m_text = text;
            m_algorithm = algorithm;
        }

        public string ComputeHashedString()
        {
            using (var algorithm = m_algorithm())
            {
                var hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(m_text ?? string.Empty));
                var builder = new StringBuilder(hash.Length * 2);
                // Two hex digits per byte, so a 32-byte digest gives 64 characters.
                foreach (var b in hash) builder.Append(b.ToString("x2"));
                return builder.ToString();
            }
        }
    }
}
