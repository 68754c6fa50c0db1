/*
 * Compares two DbSettings field by field and computes a hash code that matches that comparison.
 * Equals and GetHashCode must change together: a field added to one needs adding to the other with
 * the same string comparer, or settings that Equals calls equal could hash differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BD
{
    /// <summary>
    /// Decides when two DbSettings describe the same connection setup. Text fields other than the password
    /// compare ignoring case, and customizations compare as a multiset ordered by Type.
    /// </summary>
    public class DbSettingsEqualityComparer : IEqualityComparer<DbSettings>
    {
        public bool Equals(DbSettings settings1, DbSettings settings2)
        {
            // Either side null, including both, gives false, so a null settings never equals
            // anything, not even another null.
            if (settings1 == null || settings2 == null)
            {
                return false;
            }

            if (ReferenceEquals(settings1, settings2))
            {
                return true;
            }

            var sameDbServerType = settings1.DbServerType.Equals(settings2.DbServerType);
            var sameServerAddress = string.Equals(settings1.ServerAddress, settings2.ServerAddress, StringComparison.InvariantCultureIgnoreCase);
            var sameUser = string.Equals(settings1.User, settings2.User, StringComparison.InvariantCultureIgnoreCase);
            // Only the password compares ordinally, so passwords that differ just in letter case
            // make the settings unequal.
            var samePassword = string.Equals(settings1.Password, settings2.Password, StringComparison.Ordinal);
            var sameDatabase = string.Equals(settings1.Database, settings2.Database, StringComparison.InvariantCultureIgnoreCase);
            var sameCompanyId = string.Equals(settings1.CompanyId, settings2.CompanyId, StringComparison.InvariantCultureIgnoreCase);
            var sameTimeout = settings1.Timeout.Equals(settings2.Timeout);
            var sameCommandTimeout = settings1.CommandTimeout.Equals(settings2.CommandTimeout);
            var sameDatabaseAuthentificationSystem = settings1.DbAuthentificationSystem.Equals(settings2.DbAuthentificationSystem);
            var sameEncryptionConnection = settings1.EncryptConnection.Equals(settings2.EncryptConnection);
            var sameAcceptAnyCertificate = settings1.AcceptAnyCertificate.Equals(settings2.AcceptAnyCertificate);
            var sameExpirationDate = settings1.ExpirationDate.Equals(settings2.ExpirationDate);

            // OrderBy is stable and sorts by Type alone, so customizations sharing a Type keep
            // their original relative order. SequenceEqual then pairs them with
            // CompanyCustomization.Equals, which checks type and value. For example, [Plugin "a",
            // Plugin "b"] against [Plugin "b", Plugin "a"] compares unequal.
            var sameCustomizations = settings1.Customizations.OrderBy(x => x.Type).SequenceEqual(settings2.Customizations.OrderBy(x => x.Type));
            return sameDbServerType && sameServerAddress && sameUser && samePassword && sameDatabase && sameCompanyId && sameTimeout
                   && sameCommandTimeout && sameDatabaseAuthentificationSystem && sameEncryptionConnection && sameAcceptAnyCertificate && sameExpirationDate && sameCustomizations;
        }

        /// <summary>
        /// This must agree with Equals. Every string is hashed with the same
        /// comparer that Equals uses, so values that Equals treats as equal hash alike.
        /// </summary>
        public int GetHashCode(DbSettings obj)
        {
            // The following is selected to minimize the chances of collision as much as possible
            unchecked
            {
                // Each step multiplies the running hash by the prime 397 and XORs in the next
                // field; unchecked lets the overflow wrap instead of throwing.
                var hashCode = (int)obj.DbServerType;
                hashCode = (hashCode * 397) ^ (obj.ServerAddress == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.ServerAddress));
                hashCode = (hashCode * 397) ^ (obj.User == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.User));
                hashCode = (hashCode * 397) ^ (obj.Password == null ? 0 : StringComparer.Ordinal.GetHashCode(obj.Password));
                hashCode = (hashCode * 397) ^ (obj.Database == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.Database));
                hashCode = (hashCode * 397) ^ (obj.CompanyId == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.CompanyId));
                hashCode = (hashCode * 397) ^ obj.Timeout;
                hashCode = (hashCode * 397) ^ obj.CommandTimeout;
                hashCode = (hashCode * 397) ^ (int)obj.DbAuthentificationSystem;
                hashCode = (hashCode * 397) ^ obj.EncryptConnection.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.AcceptAnyCertificate.GetHashCode();
                hashCode = (hashCode * 397) ^ obj.ExpirationDate.GetHashCode();
                // Only the count of customizations enters the hash, so settings that differ only
                // in customization values collide. This still agrees with Equals, which needs
                // equal counts for SequenceEqual to succeed.
                hashCode = (hashCode * 397) ^ obj.Customizations.Count;
                return hashCode;
            }
        }
    }
}
