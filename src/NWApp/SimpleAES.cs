using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NWApp
{
    /// <summary>
    /// AES with a key and vector fixed in the program, so what one run encrypts the next run can
    /// decrypt. It protects the stored PIN and the document files.
    /// </summary>
    public class SimpleAES
    {
        private static readonly byte[] Key = { 0x6F, 0x4F, 0x15, 0xE9, 0x4A, 0x6D, 0x9A, 0x03, 0x5A, 0x07, 0x20, 0x7A, 0x06, 0x4D, 0x4F, 0x83,
                                               0x8A, 0x31, 0xE3, 0xE0, 0xEC, 0x77, 0x49, 0x89, 0x16, 0x8F, 0xC0, 0x18, 0xF1, 0x21, 0x73, 0xDD };
        private static readonly byte[] Vector = { 0xBF, 0xF1, 0xA3, 0x74, 0x55, 0x93, 0xB2, 0xCA, 0x9F, 0xDE, 0x10, 0x5A, 0xBA, 0x73, 0x86, 0x13 };

        private ICryptoTransform encryptorTransform;
        private ICryptoTransform decryptorTransform;
        private UTF8Encoding utfEncoder;

        public SimpleAES()
        {
            Aes aes = Aes.Create();
            encryptorTransform = aes.CreateEncryptor(Key, Vector);
            decryptorTransform = aes.CreateDecryptor(Key, Vector);
            utfEncoder = new UTF8Encoding();
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes of the text.
        /// </summary>
        public byte[] Encrypt(string textValue)
        {
            byte[] bytes = utfEncoder.GetBytes(textValue);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(memoryStream, encryptorTransform, CryptoStreamMode.Write))
                {
                    cs.Write(bytes, 0, bytes.Length);
                    cs.FlushFinalBlock();
                }
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Decrypts what Encrypt produced. Anything else throws a CryptographicException.
        /// </summary>
        public string Decrypt(byte[] encryptedValue)
        {
            using (MemoryStream encryptedStream = new MemoryStream(encryptedValue))
            using (CryptoStream cs = new CryptoStream(encryptedStream, decryptorTransform, CryptoStreamMode.Read))
            using (MemoryStream decryptedStream = new MemoryStream())
            {
                byte[] buffer = new byte[4096];
                int read;
                while ((read = cs.Read(buffer, 0, buffer.Length)) > 0)
                    decryptedStream.Write(buffer, 0, read);
                return utfEncoder.GetString(decryptedStream.ToArray());
            }
        }
    }
}
