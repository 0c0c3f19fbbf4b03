using System;
using System.Security;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Platform.Core.Security
{
    /// <summary>
    /// Contains static method to encrypt a string and to decrypt
    /// </summary>
    public static class Encryption
    {
        /// <summary>
        /// This method allows us to encrypt a string
        /// </summary>
        /// <param name="TextToEncrypt">Text to encrypt</param>
        /// <param name="EncryptionKey">
        /// Key to use for the encyption.  When decrypting you will need this
        /// same key
        /// </param>
        /// <returns>The encrypted text, or an empty string where the text cannot be encrypted</returns>
        public static string Encrypt(string TextToEncrypt, string EncryptionKey)
        {
            byte[] bKey;
            byte[] bIV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };
            byte[] bRet;

            try
            {
                bKey = System.Text.Encoding.UTF8.GetBytes(EncryptionKey.PadRight(8).Substring(0, 8));
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                byte[] InputData = System.Text.Encoding.UTF8.GetBytes(TextToEncrypt);
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DES.CreateEncryptor(bKey, bIV), CryptoStreamMode.Write);
                cStream.Write(InputData, 0, InputData.Length);
                cStream.FlushFinalBlock();
                bRet = mStream.ToArray();
                return Convert.ToBase64String(bRet);
            }
            catch (Exception)
            {
                return string.Empty;

            }
        }

        /// <summary>
        /// This method allows us to decrypt a string
        /// </summary>
        /// <param name="TextToDecrypt">Text to decrypt</param>
        /// <param name="DecryptionKey">
        /// Key that was originally used to encrypt the data
        /// </param>
        /// <returns>The decrypted text, or an empty string where the text cannot be decrypted with the key</returns>
        public static string Decrypt(string TextToDecrypt, string DecryptionKey)
        {
            byte[] bKey;
            byte[] bIV = new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef };

            try
            {
                bKey = System.Text.Encoding.UTF8.GetBytes(DecryptionKey.PadRight(8).Substring(0, 8));
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                byte[] bRet = Convert.FromBase64String(TextToDecrypt);
                MemoryStream MStream = new MemoryStream();
                CryptoStream CStream = new CryptoStream(MStream, DES.CreateDecryptor(bKey, bIV), CryptoStreamMode.Write);
                CStream.Write(bRet, 0, bRet.Length);
                CStream.FlushFinalBlock();
                Encoding enc = System.Text.Encoding.UTF8;
                return enc.GetString(MStream.ToArray());
            }
            catch (Exception)
            {
                return string.Empty;

            }

        }


    }
}
