/*
 * Connects an MSAL token cache to a file. Before each access the file is unprotected and loaded,
 * and after an access that changed state the cache is protected and written back. Protection uses
 * DPAPI with the current-user scope. Reads, writes and Clear all take FileLock, so within this
 * process a delete never interleaves with a load or a save.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Identity.Client;

namespace ZallaTec.ADFSMSAL
{
    /// <summary>
    /// Keeps the MSAL user token cache between runs: a file in the user's local application data
    /// folder, protected for the current user. Clear deletes it (logout).
    /// </summary>
    static class TokenCache
    {
        private static readonly object FileLock = new object();

        public static string CacheFilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), System.Windows.Forms.Application.ProductName, "msalcache.bin");

        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        public static void Clear()
        {
            lock (FileLock)
            {
                if (File.Exists(CacheFilePath))
                    File.Delete(CacheFilePath);
            }
        }

        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                // With no file, null is passed, so MSAL starts from an empty cache. Unprotect
                // throws if the bytes were protected by a different Windows user or are damaged.
                args.TokenCache.DeserializeMsalV3(File.Exists(CacheFilePath)
                    ? ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser)
                    : null);
            }
        }

        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // Skips the write when MSAL reports no change, so plain token reads do not touch the
            // disk.
            if (!args.HasStateChanged)
                return;
            lock (FileLock)
            {
                // Creates the product folder the first time a save happens. WriteAllBytes would
                // fail if the folder were missing.
                Directory.CreateDirectory(Path.GetDirectoryName(CacheFilePath));
                File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
            }
        }
    }
}
