using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Helper
{
    /// <summary>
    /// There are two formats. EncryptString/DecryptString use the raw key and prepend the IV.
    /// EncryptEx/DecryptEx use a PBKDF2-derived key, prepend the salt and return the IV separately.
    /// Output from one pair cannot be read by the other.
    /// </summary>
    public class EncryptionHelper
    {
        // This is one of the key pasted externally
        private static string key = Constants.IES_ENCRYPTION_KEY;

        /// <summary>
        /// Basically I am using the AES symmetric algorithm for encrypting and decrypting password
        /// 1. here as plainText = password
        /// 2. so its encryption uses Initialization vector for doing XOR operation with the first block of the password
        /// 3. Later once the first block is encrypted it is send to the bufferCypher with other tools (0F - mode, encryption, AES alogrithm)
        /// 4. This later goes to next block of plainText "password" and this process continues until all blocks of password are finished
        /// 5. If password is not multiple of 128/8 = 16 bytes then Padding logic is used which fills the remaining bytes
        /// `6. like if the first block has remaining 4 bytes it will make each byte of 4 bytes the value = 4
        /// 7. this is handled by the default PADDING => OPTION
        /// </summary>
        /// <param name="plainText"></param>
        /// <param name="encryptionKey"> The UTF8 bytes of this string are used directly as the AES key (null: the default key)</param>
        /// <returns>Base64 of the random IV of this call followed by the encrypted bytes</returns>
        public static string EncryptString(string plainText, string encryptionKey = null)
        {
            byte[] iv;
            byte[] encryptedMemory;

            using (Aes aes = Aes.Create())
            {
                // The UTF8 bytes are used directly as the key, so they must come to exactly 16, 24
                // or 32 bytes or the Key setter throws. A 32-character ASCII key gives AES-256,
                // but a non-ASCII character takes more than one byte. With no argument and no
                // config entry, GetBytes(null) throws.
                aes.Key = Encoding.UTF8.GetBytes(encryptionKey ?? key);
                // Aes.Create() makes a fresh random IV, so the same text encrypts differently on
                // every call.
                iv = aes.IV;
                ICryptoTransform cryptoTransform = aes.CreateEncryptor(aes.Key, aes.IV);

                // memoryStream never returns the bytes unless we close it.. when we do close it.. memory stream can no longer be accessed and bytes are lost :(
                // to fight back this "NOT ALLOWING.. we use ToArray()" this just converts the memory stream into array of bytes and bam!! 
                using (MemoryStream ms = new MemoryStream())
                {
                    // The IV is written before the CryptoStream is attached, so it stays
                    // unencrypted at the front where DecryptString reads it back.
                    ms.Write(iv, 0, iv.Length);
                    using (CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(cs))
                        {
                            sw.Write(plainText);
                        }

                        // It is important that we place this outside using sw 
                        // because sw gets disposed after Using block our plainText is lost
                        encryptedMemory = ms.ToArray();
                    }
                }
            }

            // "secret" is 6 UTF8 bytes, padded to one 16-byte block. With the 16-byte IV that
            // makes 32 bytes, or 44 Base64 characters. An empty string also gives 32 bytes.
            return Convert.ToBase64String(encryptedMemory);
        }

        /// <summary>
        /// Firstly we know that in EncryptString() function we had a random IV(initializationvector) of 16 bytes.
        /// That Iv with xor operation made the password encrypted and sent to the pipeline/stream
        /// so that means we need to decrypt the ipheredText to get the plainText....
        /// EncryptString() put that IV in front of the encrypted bytes, so the first 16 bytes are taken back as the IV
        /// So we will create bytes array of ipheredText strings
        /// Later the above process just does the reverse we had done in Encryption on the bytes after the IV
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="encryptionKey">The key EncryptString() was given (null: the default key)</param>
        /// <returns></returns>
        public static string DecryptString(string cipherText, string encryptionKey = null)
        {
            // 16 bytes is the AES block and IV size. Input shorter than that makes BlockCopy
            // throw.
            byte[] iv = new byte[16];
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            Buffer.BlockCopy(cipherTextBytes, 0, iv, 0, iv.Length);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(encryptionKey ?? key);
                aes.IV = iv;
                ICryptoTransform cryptoTransform = aes.CreateDecryptor(aes.Key, aes.IV);

                // The ciphertext is read in place from offset 16, with no copy made.
                using (MemoryStream ms = new MemoryStream(cipherTextBytes, iv.Length, cipherTextBytes.Length - iv.Length))
                {
                    using (CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cs))
                        {
                            // A wrong key or damaged data usually fails here with a
                            // CryptographicException on the padding.
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 1. Firstly 16 random bytes are created using RandomNumberGenerator.GetBytes() and used as the salt
        /// 2. Then we create the Rfc2898DeriveBytes(... , salt, .. 10000 , ... SHA256) which derives the AES key from the encryptionKey
        /// 3. 10,000 is number of iterations the Rfc2898DeriveBytes function runs internally with SHA256
        /// 4. This helps preventing dictionary attacks and brute-force attacks
        /// 5. The derived 32 bytes are used as the Aes Key, the Aes IV is the random one created by Aes itself
        /// 6. The password is encrypted with the default PADDING OPTION
        /// 7. The salt bytes are placed in front of the encrypted bytes in finalOutput
        /// 8. Returns a tuple: Item1 = Base64 of finalOutput and Item2 = Base64 of the Aes IV
        /// </summary>
        /// <param name="password"></param>
        /// <param name="encryptionKey"></param>
        /// <returns></returns>
        public static Tuple<string, string> EncryptEx(string password, string encryptionKey = null)
        {
            byte[] iv = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // These random bytes serve as the PBKDF2 salt, not as the AES IV.
                rng.GetBytes(iv);
            }

            // SHA-256 algorithm
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(encryptionKey ?? EncryptionHelper.key, iv, 10000, HashAlgorithmName.SHA256))
            {
                byte[] key = pbkdf2.GetBytes(32); // 256 bits for AES-256
                string outputAesIV = string.Empty;

                // Above all creates the aes key
                // Now encrypting the password with the KEY generated by the Rfc2898DeriveBytes

                // Encrypting the passwor present in the parameter
                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = key;

                    // saving IV in the base64 finally
                    outputAesIV = Convert.ToBase64String(aesAlg.IV);

                    // Default PADDING => OPTION
                    ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                    // Encrypting the password using the stream
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] encryptedMemory;
                        using (CryptoStream cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            using (StreamWriter sw = new StreamWriter(cryptoStream))
                            {
                                sw.Write(password);
                            }

                            // Disposing sw also disposes cryptoStream, which writes the final
                            // padded block before ToArray.
                            encryptedMemory = ms.ToArray();
                        }

                        // Prepending iv to the encryptedMemory
                        byte[] finalOutput = new byte[iv.Length + encryptedMemory.Length];
                        Buffer.BlockCopy(iv, 0, finalOutput, 0, iv.Length);
                        Buffer.BlockCopy(encryptedMemory, 0, finalOutput, iv.Length, encryptedMemory.Length);

                        // For "secret": 16 salt bytes plus 16 ciphertext bytes make 44 Base64
                        // characters. The 16-byte IV in Item2 becomes 24 characters.
                        return Tuple.Create(Convert.ToBase64String(finalOutput), outputAesIV);
                    }
                }
            }
        }

        /// <summary>
        /// This method takes encryptedPassword(which is salt bytes + encryptedMemory stuffed together.. so we need the salt to derive the key
        /// then we use the vectorBase64 present in the argument as the Aes IV
        /// </summary>
        /// <param name="encryptedPassword"></param>
        /// <param name="vectorBase64"></param>
        /// <param name="encryptionKey"></param>
        /// <returns></returns>
        public static string DecryptEx(string encryptedPassword, string vectorBase64, string encryptionKey = null)
        {
            byte[] encryptedWithIV = Convert.FromBase64String(encryptedPassword);

            byte[] iv = new byte[16];
            // Input under 16 bytes gives a negative length here, and the array creation throws
            // OverflowException.
            byte[] encryptedMemory = new byte[encryptedWithIV.Length - iv.Length];
            Buffer.BlockCopy(encryptedWithIV, 0, iv, 0, iv.Length);

            Buffer.BlockCopy(encryptedWithIV, iv.Length, encryptedMemory, 0, encryptedMemory.Length);

            // SHA-256 algorithm
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(encryptionKey ?? EncryptionHelper.key, iv, 10000, HashAlgorithmName.SHA256))
            {
                byte[] key = pbkdf2.GetBytes(32); // 256 bits for AES-256

                using (Aes aesAlg = Aes.Create())
                {
                    aesAlg.Key = key;
                    // vectorBase64 is Item2 from EncryptEx, and it must decode to 16 bytes.
                    aesAlg.IV = Convert.FromBase64String(vectorBase64);

                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    using (MemoryStream ms = new MemoryStream(encryptedMemory))
                    {
                        using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader sr = new StreamReader(cs))
                            {
                                return sr.ReadToEnd();
                            }
                        }
                    }
                }
            }
        }

    }
}
