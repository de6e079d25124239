using System.Security.Cryptography;

namespace Lobby.Net
{
    /// <summary>
    /// http消息加解密: AES (ECB, PKCS7) keyed with the MD5 of the setting "httpAesKey".
    /// </summary>
    public class BY_HttpAesDecMd5 : Happy_BuYu.Game.BY_FishAesDec
    {
        public BY_HttpAesDecMd5() : base(MD5.HashData(API.GetKey("httpAesKey")))
        {
        }
    }
}
