/// <summary>
/// 当前登录用户的信息（由 CGameSet 从 CenterServerManage 复制）
/// </summary>
public static class GlobalData
{
    public static int userId;
    public static string userToken;
}
