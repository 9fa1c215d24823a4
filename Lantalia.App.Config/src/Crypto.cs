/*
 * Encrypts and decrypts text with a passphrase: a 128-bit key is derived with PBKDF2 from a random
 * salt, and AES-128 in CBC mode with PKCS7 padding does the cipher work. Encrypt emits base64 of
 * salt, IV and ciphertext joined in that order, and Decrypt splits the same layout back apart, so
 * the two must keep identical sizes and settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Lantalia.App.Config
{
    public class Crypto : ICrypto
    {
        /// <summary>
        /// KeySize / 8 = 16 bytes sets the derived key length and also the salt and IV lengths.
        /// </summary>
        private const int KeySize = 128;
        private const int KeyBlockSize = 128;
        /// <summary>
        /// Both methods must use the same iteration count, or decryption derives a different key.
        /// </summary>
        private const int DerivationIterations = 10000;

        public string Encrypt(string passPhrase, string plainText)
        {
            var saltStringBytes = GenerateRandomEntropy();
            var ivStringBytes = GenerateRandomEntropy();
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                using (var symmetricKey = new RijndaelManaged())
                {
                    // The key comes from the passphrase and this call's fresh salt, so encrypting
                    // the same text twice gives different output.
                    var keyBytes = password.GetBytes(KeySize / 8);

                    symmetricKey.BlockSize = KeyBlockSize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;

                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                cryptoStream.FlushFinalBlock();
                                // Layout is a 16-byte salt, a 16-byte IV, then ciphertext; a
                                // 5-byte plaintext pads to one 16-byte block, giving 48 bytes,
                                // which base64 turns into 64 characters.
                                var cipherTextBytes =
                                    saltStringBytes.Concat(ivStringBytes).ToArray().Concat(memoryStream.ToArray()).ToArray();

                                memoryStream.Close();
                                cryptoStream.Close();

                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public string Decrypt(string passPhrase, string cipherText)
        {
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(KeySize / 8).ToArray();
            var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(KeySize / 8).Take(KeySize / 8).ToArray();
            // The 32 here equals the salt plus IV lengths, 2 × KeySize / 8, and must change with
            // KeySize.
            var cipherTextBytes =
                cipherTextBytesWithSaltAndIv.Skip(32).Take(cipherTextBytesWithSaltAndIv.Length - 32).ToArray();

            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                using (var symmetricKey = new RijndaelManaged())
                {
                    var keyBytes = password.GetBytes(KeySize / 8);
                    const int blockSize = 128;

                    // Must match the block size Encrypt sets through KeyBlockSize.
                    symmetricKey.BlockSize = blockSize;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;

                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // Padding only shrinks the output, so a buffer the size of the
                                // ciphertext is large enough; only decryptedByteCount bytes are
                                // turned back into text.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }
        
        private static byte[] GenerateRandomEntropy()
        {
            var randomBytes = new byte[KeySize / 8];
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
