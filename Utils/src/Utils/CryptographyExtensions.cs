/*
 * Lets any string start token cryptography with a key, via TokenCryptography.Use.
 */
using CommonData.Cryptography.MelraVanCloud;

namespace Utils
{
  public static class CryptographyExtensions
  {
    public static TokenCryptography UseTokenCryptography(this string data, string key)
    {
      return TokenCryptography.Use(data, key);
    }
  }
}
