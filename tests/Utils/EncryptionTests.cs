using Utils;
using Xunit;

namespace Tests.Utils
{
    /// <summary>
    /// The hash that user names, passwords and plug-in codes are stored and compared under. Encrypt
    /// and Decrypt are not tested: they read hidden resources that the code does not hold.
    /// </summary>
    public class EncryptionTests
    {
        [Fact]
        public void HashIsTheLowerCaseHexMd5OfTheText()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Encryption.Hash("abc"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Encryption.Hash(""));
        }
    }
}
