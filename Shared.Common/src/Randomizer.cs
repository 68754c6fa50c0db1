using System;
using System.Linq;

namespace Shared.Common
{
    /// <summary>
    /// Random values for session ids, registry codes and random picks; one generator is shared,
    /// under a lock.
    /// </summary>
    public static class Randomizer
    {
        private const string Alphanumeric = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly Random m_random = new Random();

        /// <summary>
        /// A number from 0 up to, not including, max.
        /// </summary>
        public static int GetRandom(int max)
        {
            lock (m_random)
                return m_random.Next(max);
        }

        public static string GetRandomAlphanumeric(int length)
        {
            lock (m_random)
                return new string(Enumerable.Range(0, length).Select(_ => Alphanumeric[m_random.Next(Alphanumeric.Length)]).ToArray());
        }
    }
}
