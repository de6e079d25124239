/*
 * Holds fixed byte lengths for the fields of a request packet's content. For example, the user
 * token takes 16 bytes, the unique request code 20, the open key 200 and the phone info 160. They
 * are compile-time constants, so code that uses them gets the literal values.
 */
using UnityEngine;

//每个请求包的内容字节数据长度
public class MsgLen
{
    private const string TAG = "MsgLen ";

    /**
     * userToken
     */
    public const int szUserToken = 16;

    /**
     * 唯一请求码
     */
    public const int szMac = 20;
    /**
     * version
     */
    public const int szVersion = 16;
    /**
     * openId
     */
    public const int openId = 52;
    /**
     * openKey
     */
    public const int openKey = 200;
    /**
     * payToken
     */
    public const int payToken = 52;
    /**
     * pf
     */
    public const int pf = 100;
    /**
     * pfKey
     */
    public const int pfKey = 52;
    /**
     * ozoneSessionId
     */
    public const int sessionId = 16;

    /**
     * ozoneSessionType
     */
    public const int sessionType = 16;
    /**
     * 手机机型信息，保留（不做新人机器检测）
     */
    public const int phoneInfo = 160;
    /**
     * domain
     */
    public const int domain = 52;
}
