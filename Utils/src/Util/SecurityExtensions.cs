/*
 * Turns a string into a SecureString, and encrypts a SecureString by copying it to unmanaged
 * memory for Utils.Encryption.Encrypt.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Util
{
public static class SecurityExtensions
{
  public static SecureString AsSecure(this string cad)
  {
    SecureString segura = null;
    // An empty string returns null rather than an empty SecureString.
    if (cad.Length > 0)
    {
            segura = new SecureString();
            Array.ForEach<char>(cad.ToCharArray(), segura.AppendChar);
    }
    return segura;
  }
  public static string Encrypt(this SecureString secure)
  {
    IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(secure);
    try
    {
      return Utils.Encryption.Encrypt(Marshal.PtrToStringUni(ptr));
    }
    finally
    {
      // Runs even when the encryption call throws.
      Marshal.ZeroFreeGlobalAllocUnicode(ptr);
    }
  }
}
}
