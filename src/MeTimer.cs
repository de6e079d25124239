/// <summary>
/// Holds one timer's settings and progress, which LuaMeTimer reads and advances; each new instance
/// takes the next id from a shared static counter.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class MeTimer
{
    public bool enabled = true;

    public int id;

    public Callback<MeTimer> onTimer;

    public Callback<MeTimer> onCompleted;

    public float interval;

    public float deltaTime;

    public int delay;

    public int loop;

    public int count;

    public bool close;

    private static int gid = 0;

    public MeTimer()
    {
        this.id = gid = gid + 1;
    }
}
