/*
 * Sends one request to a URL without waiting, and reports whether the most recent request has
 * finished.
 */
using UnityEngine;
using XLua;

/// <summary> 记录服务器消息日志
/// </summary>
[CSharpCallLua]
public class CGameRecord : MonoBehaviour
{

	private const string TAG = "CGameRecord ";

	private static WWW www;

	public static bool CheckIsHaveSend()
	{
		if (null != www && !www.isDone)
		{
			return false;
		}
		return true;
	}

	public static void SendData(string szUrl)
	{
		www = new WWW(szUrl);
	}

}
