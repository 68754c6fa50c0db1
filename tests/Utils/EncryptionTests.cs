using Utils;
using Xunit;

namespace Tests.Utils
{
    /// <summary>
    /// The hash that user names, passwords and plug-in codes are stored and compared under, and the
    /// encryption of the saved connection password and the users' names (on the program's key files).
    /// </summary>
    public class EncryptionTests
    {
        [Fact]
        public void HashIsTheLowerCaseHexMd5OfTheText()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Encryption.Hash("abc"));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Encryption.Hash(""));
        }
    
        [Theory]
        [InlineData("x")]
        [InlineData("abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMN")]
        public void EncryptedValuesDecryptToThemselves(string value)
        {
            string encrypted = Encryption.Encrypt(value);
            Assert.Equal(55, encrypted.Length);
            Assert.Equal(value, Encryption.Decrypt(encrypted));
        }
    }
}
