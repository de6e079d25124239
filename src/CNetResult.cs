/// <summary>
/// 网络请求结果
/// </summary>
public class CNetResult
{
	/// <summary>
	/// Result codes are distinct byte values from 0 to 3.
	/// </summary>
	public static byte FAIL = 0;
	public static byte SUCCESS = 1;
	public static byte NET_FAIL = 2;
	public static byte BASE_ERROR_INFO = 3;
}
