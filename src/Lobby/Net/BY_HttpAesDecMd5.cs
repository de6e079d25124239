using System.Security.Cryptography;
using PokerCommon.Net.Interface;

namespace Lobby.Net
{
    /// <summary>
    /// http消息加解密: AES (ECB, PKCS7) keyed with the MD5 of the setting "httpAesKey".
    /// </summary>
    public class BY_HttpAesDecMd5 : IAesDec
    {
        private byte[] key = MD5.HashData(API.GetKey("httpAesKey"));

        public byte[] Encrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                return aes.EncryptEcb(data, PaddingMode.PKCS7);
            }
        }

        public byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                return aes.DecryptEcb(data, PaddingMode.PKCS7);
            }
        }

        public bool IsEnc()
        {
            return true;
        }
    }
}
