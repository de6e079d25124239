/*
 * Implements IAesDec with AES in ECB mode and PKCS7 padding. It creates a fresh Aes object for
 * every call and uses a key set once at construction.
 */
using System.Security.Cryptography;
using PokerCommon.Net.Interface;

namespace Happy_BuYu.Game
{
    /// <summary>
    /// 子端口消息加解密: AES (ECB, PKCS7) with the 16, 24 or 32 byte setting "fishAesKey".
    /// </summary>
    public class BY_FishAesDec : IAesDec
    {
        private byte[] key;

        /// <summary>
        /// The setting is read when the object is built, and GetKey throws if it is absent.
        /// </summary>
        public BY_FishAesDec() : this(API.GetKey("fishAesKey"))
        {
        }

        protected BY_FishAesDec(byte[] key)
        {
            this.key = key;
        }

        public byte[] Encrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                // The Aes key setter throws for any length other than 16, 24 or 32 bytes.
                aes.Key = key;
                return aes.EncryptEcb(data, PaddingMode.PKCS7);
            }
        }

        public byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                // Data that is not a whole number of blocks, or that has bad padding, makes this
                // throw.
                return aes.DecryptEcb(data, PaddingMode.PKCS7);
            }
        }

        public bool IsEnc()
        {
            return true;
        }
    }
}
