/*
 * Encrypts and decrypts byte arrays with Rijndael in two incompatible ways, and each way must be
 * paired with its own counterpart. Encrypt and Decrypt build a 256-bit key and a 16-byte IV
 * directly from the UTF-8 bytes of the password joined with KeySalt or IvSalt. EncryptWithPassword
 * and DecryptWithPassword instead derive the key and IV from the password through
 * PasswordDeriveBytes, using a salt made from the password's length. Data encrypted by one pair
 * cannot be decrypted by the other.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Localization;

namespace GameData
{
    public class CryptoHelper
    {
        /// <summary>
        /// Appended to the password to form the key text, so changing it makes data from Encrypt
        /// unreadable by Decrypt.
        /// </summary>
        public static readonly string KeySalt = StringTable.GetString0();

        public static readonly string IvSalt = StringTable.GetString1();

        public static byte[] Encrypt(byte[] data, string password)
        {
            // Null or empty input returns null rather than an empty array.
            if (data == null || data.Length <= 0)
            {
                return null;
            }
            using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
            {
                rijndaelManaged.KeySize = 256;
                rijndaelManaged.Mode = CipherMode.CBC;
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                string keyText = password + KeySalt;
                byte[] key = new byte[32];
                // GetBytes encodes exactly the first 32 characters, so password plus KeySalt must
                // be at least 32 characters or this throws. Non-ASCII characters yield more than
                // 32 bytes, and only the first 32 are kept.
                Array.Copy(Encoding.UTF8.GetBytes(keyText.ToCharArray(), 0, 32), key, 32);
                rijndaelManaged.Key = key;
                string ivText = password + IvSalt;
                byte[] iv = new byte[16];
                // Same rule for the IV: password plus IvSalt needs at least 16 characters, and
                // only the first 16 encoded bytes are used.
                Array.Copy(Encoding.UTF8.GetBytes(ivText.ToCharArray(), 0, 16), iv, 16);
                rijndaelManaged.IV = iv;
                using (ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(data, 0, data.Length);
                        }
                        // ToArray runs after the CryptoStream is disposed because disposing writes
                        // the final padded block; reading the stream any earlier would miss that
                        // block.
                        return memoryStream.ToArray();
                    }
                }
            }
        }

        public static byte[] Decrypt(byte[] data, string password)
        {
            if (data == null || data.Length <= 0)
            {
                return null;
            }
            using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
            {
                rijndaelManaged.KeySize = 256;
                rijndaelManaged.Mode = CipherMode.CBC;
                rijndaelManaged.Padding = PaddingMode.PKCS7;
                string keyText = password + KeySalt;
                byte[] key = new byte[32];
                Array.Copy(Encoding.UTF8.GetBytes(keyText.ToCharArray(), 0, 32), key, 32);
                rijndaelManaged.Key = key;
                string ivText = password + IvSalt;
                byte[] iv = new byte[16];
                Array.Copy(Encoding.UTF8.GetBytes(ivText.ToCharArray(), 0, 16), iv, 16);
                rijndaelManaged.IV = iv;
                // Uses the Key and IV set just above, which must be derived exactly as in Encrypt
                // for the data to round-trip.
                using (ICryptoTransform transform = rijndaelManaged.CreateDecryptor())
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(data, 0, data.Length);
                        }
                        // With a wrong password, the PKCS7 padding check on the last block usually
                        // fails when the CryptoStream is disposed, which throws a
                        // CryptographicException.
                        return memoryStream.ToArray();
                    }
                }
            }
        }

        public static byte[] EncryptWithPassword(byte[] data, string password)
        {
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            // The salt is the password length written as ASCII digits, so a 5-character password
            // gives the one byte for "5". The salt depends only on the length.
            byte[] salt = Encoding.ASCII.GetBytes(password.Length.ToString());
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, salt);
            // The key and then the IV come from successive GetBytes calls on one generator, so
            // decryption must request 32 bytes and then 16 in the same order. RijndaelManaged's
            // CBC and PKCS7 defaults apply. There is no null check here, so null data or a null
            // password throws.
            ICryptoTransform transform = rijndaelManaged.CreateEncryptor(deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
            cryptoStream.Write(data, 0, data.Length);
            // Writes the padded last block before ToArray reads the output.
            cryptoStream.FlushFinalBlock();
            byte[] result = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            return result;
        }

        public static byte[] DecryptWithPassword(byte[] data, string password)
        {
            RijndaelManaged rijndaelManaged = new RijndaelManaged();
            byte[] salt = Encoding.ASCII.GetBytes(password.Length.ToString());
            PasswordDeriveBytes deriveBytes = new PasswordDeriveBytes(password, salt);
            ICryptoTransform transform = rijndaelManaged.CreateDecryptor(deriveBytes.GetBytes(32), deriveBytes.GetBytes(16));
            MemoryStream stream = new MemoryStream(data);
            Stream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read);
            // Plaintext is never longer than the padded ciphertext, so a buffer of data.Length is
            // enough. The loop reads until Read returns 0, and Array.Resize then trims to the
            // bytes actually decrypted; 32 ciphertext bytes holding 20 plaintext bytes end as a
            // 20-byte array.
            byte[] result = new byte[data.Length];
            int total = 0;
            int read;
            while ((read = cryptoStream.Read(result, total, result.Length - total)) > 0)
            {
                total += read;
            }
            Array.Resize(ref result, total);
            stream.Close();
            cryptoStream.Close();
            return result;
        }
    }
}
