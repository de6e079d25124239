/// <summary>
/// Notification and badge calls with empty bodies: pushing, cancelling, setting the badge and
/// asking for permission do nothing, and getBadgeNumber returns 0.
/// </summary>
public class LocalNotification
{
    //supported on ios only
    public static void pushLocalNotification(string key, string notifyTitle, string notifyBody, string notifyAction, uint secondsSingle1970)
    {

    }

    //supported on ios only
    public static void cancelLocalNotification(string key)
    {

    }

    public static void setBadgeNumber(int iNum, bool bAdd)
    {

    }

    public static int getBadgeNumber()
    {

        return 0;

    }
    public static void requirePushPermission()
    {

    }
}
