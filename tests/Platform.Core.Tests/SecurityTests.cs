/*
 * Checks that Encryption.Encrypt and Decrypt round-trip text, including non-ASCII characters, with
 * the machine's MAC address or an empty key. A different key is expected not to give back the
 * text, and failing input is expected to give an empty string.
 */
using Platform.Core.Communication;
using Platform.Core.Security;
using Xunit;

namespace Platform.Core.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void RememberedPasswordComesBackWithTheMachineKey()
        {
            string encrypted = Encryption.Encrypt("lösenord€", Network.NetworkInterfaceMACAddress);

            Assert.NotEqual("lösenord€", encrypted);
            Assert.Equal("lösenord€", Encryption.Decrypt(encrypted, Network.NetworkInterfaceMACAddress));
        }

        [Fact]
        public void KeyShorterThanEightCharactersStillEncrypts()
        {
            string encrypted = Encryption.Encrypt("secret", "");

            Assert.Equal("secret", Encryption.Decrypt(encrypted, ""));
            // Decrypting with a different key must not give back the original text.
            Assert.NotEqual("secret", Encryption.Decrypt(encrypted, "00155D01"));
            // Text that cannot be encrypted or decrypted gives no text, not the error's message.
            Assert.Equal(string.Empty, Encryption.Encrypt(null, ""));
            Assert.Equal(string.Empty, Encryption.Decrypt("not encrypted", ""));
        }
    }
}
