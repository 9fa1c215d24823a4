/*
 * Passphrase-based string cipher; Decrypt reverses Encrypt's output given the same passphrase.
 */
namespace Lantalia.App.Config
{
    public interface ICrypto
    {
        string Encrypt(string passPhrase, string plainText);
        string Decrypt(string passPhrase, string cipherText);
    }
}
