/*
 * Runs every MeTimer held in the static TimerList from one MonoBehaviour's Update. Each frame adds
 * the frame's seconds to each open timer and fires onTimer once the accumulated milliseconds reach
 * its interval. Timers marked close, and counted timers that have used up their repeats, are
 * collected and removed only after the loop over TimerList ends.
 */
using System.Collections.Generic;
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class LuaMeTimer : MonoBehaviour
{
    public static GameObject obj = null;

    public static List<MeTimer> TimerList = new List<MeTimer>();

    private float deltaTime;

    private float nowTime;

    public LuaMeTimer()
    {
    }

    private void Awake()
    {
        // Static handle to the GameObject hosting this component, set when it wakes.
        obj = gameObject;
    }

    private int now()
    {
        // Converts the running seconds total to whole milliseconds, e.g. 1.2345 s gives 1234.
        return (int)(nowTime * 1000);
    }

    private void Update()
    {
        deltaTime = Time.deltaTime;
        nowTime += deltaTime;

        if (TimerList.Count > 0)
        {
            List<MeTimer> list = new List<MeTimer>();
            foreach (MeTimer meTimer in TimerList)
            {
                if (meTimer.close)
                {
                    list.Add(meTimer);
                    continue;
                }
                meTimer.deltaTime += deltaTime;
                // interval is in milliseconds while deltaTime is in seconds, so an interval of 500
                // fires once 0.5 s has built up.
                if (meTimer.deltaTime * 1000 >= meTimer.interval)
                {
                    if (meTimer.onTimer != null)
                    {
                        meTimer.onTimer(meTimer);
                    }
                    if (meTimer.loop == 0)
                    {
                        // loop 0 repeats forever; resetting to zero drops any overshoot past the
                        // interval.
                        meTimer.deltaTime = 0;
                        continue;
                    }
                    // With loop 2 the timer fires at count 0 and 1, then a third time when count
                    // equals loop, which triggers onCompleted.
                    if (meTimer.count < meTimer.loop)
                    {
                        meTimer.count++;
                        meTimer.deltaTime = 0;
                        continue;
                    }
                    else
                    {
                        if (meTimer.onCompleted != null)
                        {
                            meTimer.onCompleted(meTimer);
                        }
                        list.Add(meTimer);
                    }
                }
            }
            foreach (MeTimer meTimer in list)
            {
                TimerList.Remove(meTimer);
            }
            list.Clear();
        }
    }
}
