using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 时间管理者
/// </summary>
public class MyTimeManager : MonoBehaviour
{
    private const string TAG = "MyTimeManager ";

    /// <summary>
    /// Timer kinds: a one-shot timer, a one-shot timer with a sub-timer, the next half hour, and
    /// the next hour.
    /// </summary>
    public static int Type_Common = 1;
    public static int Type_HaveSonTime = 2;
    public static int Type_HalfHour = 3;//半小时
    public static int Type_AnHour = 4;//一小时

    /// <summary>
    /// Set in Awake but never read.
    /// </summary>
    private static MyTimeManager self;//本实例
    private static GameObject go_MyTimeManager;//该类的实例化对象
    private static List<MyTime> list_MyTimes;

    /// <summary>
    /// 自定义计时器类
    /// </summary>
    public class MyTime
    {
        /// <summary>
        /// 时间类型
        /// </summary>
        public int type_MyTime;

        /// <summary>
        /// 经历多少时间，则回调
        /// </summary>
        public float interval;//毫秒   变量单位务必为毫秒
        /// <summary>
        /// Passed back unchanged to onTimerCallback.
        /// </summary>
        public object objEx;//放任意类型
        private DateTime dt_End;//event end time

        //回调接口
        public Callback2_Obj onTimerCallback;
        private bool isTimeOut;
        private bool isDelete;//is this myTime is deleted
        /// <summary>
        /// Remaining time as of the last UpdateTime call; it is zero until the first update.
        /// </summary>
        private TimeSpan ts;//计时器

        //子计时器——从第二个计数器赋值才有用
        private DateTime sonDt_End;
        private float son_interval;
        private bool isLoop_SonTime;


        public MyTime()
        {
        }

        /// <summary>
        /// Gets the dt End.
        /// </summary>
        public DateTime Dt_End
        {
            get { return dt_End; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the is time out.
        /// </summary>
        public bool IsTimeOut
        {
            get { return isTimeOut; }
            set { isTimeOut = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the is delete.
        /// </summary>
        public bool IsDelete
        {
            get { return isDelete; }
            set { isDelete = value; }
        }

        /// <summary>
        /// Gets the surplus time.
        /// </summary>
        public TimeSpan SurplusTime
        {
            get { return ts; }//时间跨度
        }

        /// <summary>
        /// Gets the son timer's end time.
        /// </summary>
        public DateTime SonDt_End
        {
            get { return sonDt_End; }
        }

        /// <summary>
        /// 计算还剩多少时间完成，并设置绑定时间。
        /// </summary>
        public void SetMyTime1(float interval)
        {
            this.type_MyTime = Type_Common;

            this.interval = interval;

            //记录下当前时间
            DateTime dt_Start;
            dt_Start = DateTime.Now;
            // The DateTime.Now value is overwritten at once; every timer works from the local
            // millisecond clock.
            dt_Start = MyTimeManager.GetServerDateTime();//获取服务器时间

            //单位是毫秒 将当前时间加上时间间隔，获得一个结束时间
            this.dt_End = dt_Start.AddMilliseconds(interval);
            isTimeOut = false;
            isDelete = false;
        }
        /// <summary>
        /// 计算还剩多少时间完成，并设置绑定时间
        /// </summary>
        public void SetMyTime2(float interval, float son_interval, bool sonTimeIsLoop = true)
        {
            this.type_MyTime = Type_HaveSonTime;

            //设置时间间隔
            this.interval = interval;//毫秒为单位

            //记录下当前时间
            DateTime dt_Start;
            dt_Start = DateTime.Now;
            dt_Start = MyTimeManager.GetServerDateTime();//获取服务器时间
            this.dt_End = dt_Start.AddMilliseconds(interval);

            if (son_interval > 0)
            {
                this.son_interval = son_interval;

                // The sub-timer counts from the same start point as the main timer.
                this.sonDt_End = dt_Start.AddMilliseconds(son_interval);
                this.isLoop_SonTime = sonTimeIsLoop;
            }
            isTimeOut = false;
            isDelete = false;
        }
        /// <summary>
        /// 计算离下一次半小时的时间
        /// </summary>
        public void SetMyTime3()
        {
            type_MyTime = Type_HalfHour;

            //记录下当前时间
            DateTime dt_Start;
            dt_Start = DateTime.Now;
            dt_Start = MyTimeManager.GetServerDateTime();//获取服务器时间

            //小于半小时的话
            if (dt_Start.Minute >= 0 && dt_Start.Minute < 30)
            {
                this.dt_End = new DateTime(dt_Start.Year, dt_Start.Month, dt_Start.Day, dt_Start.Hour, 30, 0);
            }
            //大于半小时
            else if (dt_Start.Minute >= 30 && dt_Start.Minute <= 60)
            {
                // Minute is never 60, so this branch covers minutes 30 to 59; for example 12:45
                // gives 13:00.
                this.dt_End = new DateTime(dt_Start.Year, dt_Start.Month, dt_Start.Day, dt_Start.Hour, 0, 0).AddHours(1);
            }
            TimeSpan ts = CTools.GetTimeSpan(dt_Start, dt_End);

            // One tick is 100 ns, so ticks / 10000 gives milliseconds; for example a 15-minute
            // span gives 900000.
            this.interval = ts.Ticks / 10000;
            isTimeOut = false;
            isDelete = false;
        }
        /// <summary>
        /// 计算离下一次一小时的时间
        /// </summary>
        public void SetMyTime4()
        {
            type_MyTime = Type_AnHour;

            //记录下当前时间
            DateTime dt_Start;
            dt_Start = DateTime.Now;
            dt_Start = MyTimeManager.GetServerDateTime();//获取服务器时间

            // One second after the next full hour; for example 12:20 gives 13:00:01.
            this.dt_End = new DateTime(dt_Start.Year, dt_Start.Month, dt_Start.Day, dt_Start.Hour, 0, 1).AddHours(1);

           

            TimeSpan ts = CTools.GetTimeSpan(dt_Start, dt_End);

            //单位:毫秒
            this.interval = ts.Ticks / 10000;
            isTimeOut = false;
            isDelete = false;
        }
        /// <summary>
        /// 计时器在删除之前，每帧自动调用的驱动方法
        /// </summary>
        public void UpdateTime()
        {
            try
            {
                //如果超时了，获取未有手动删除这个计数器
                if (IsTimeOut || IsDelete)
                {
                    // A timed-out timer stays in the list and does nothing until RemoveTime marks
                    // it for removal; a removed one no longer fires.
                    return;
                }

                //记录下当前时间
                //随着UNITY的驱动，不停调用UpdateTime（）方法，让时间获得前进
                if (this.type_MyTime == Type_Common ||
                    this.type_MyTime == Type_HaveSonTime ||
                    this.type_MyTime == Type_HalfHour ||
                    this.type_MyTime == Type_AnHour
                    )
                {
                    DateTime dt_Start = DateTime.Now;
                    dt_Start = MyTimeManager.GetServerDateTime();//获取服务器时间

                    //获得距离结束时间的剩余时间
                    ts = CTools.GetTimeSpan(dt_Start, dt_End);
                    if (ts.Ticks <= 0)
                    {
                        // Set before the callback so that one firing always happens, even if the
                        // callback throws.
                        this.isTimeOut = true;
                        if (this.onTimerCallback != null)
                        {
                            this.onTimerCallback(this, this.objEx);
                        }
                    }
                }

                if (this.type_MyTime == Type_Common)
                {
                }
                else if (this.type_MyTime == Type_HaveSonTime && this.son_interval > 0)
                {
                    DateTime dt_ST3 = DateTime.Now;
                    dt_ST3 = MyTimeManager.GetServerDateTime();//获取服务器时间

                    TimeSpan ts_sonTime = CTools.GetTimeSpan(dt_ST3, this.sonDt_End);
                    if (ts_sonTime.Ticks <= 0)
                    {
                        if (this.onTimerCallback != null)
                        {
                            this.onTimerCallback(this, this.objEx);
                        }
                        if (this.isLoop_SonTime)
                        {
                            // Rescheduled from now rather than from the old end time, so any
                            // lateness of a frame builds up over repeats.
                            this.sonDt_End = dt_ST3.AddMilliseconds(this.son_interval);
                        }
                        else
                        {
                            // A zero son_interval turns off this branch, making a one-shot
                            // sub-timer fire only once.
                            this.son_interval = 0;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CPrint.printException(e);
            }
        }

        /// <summary>
        ///  获取时间
        /// </summary>
        /// <returns></returns>
        public float GetTime()
        {
            if (ts.Ticks > 0)
            {
                // Remaining milliseconds as of the last update, not recalculated here.
                return ts.Ticks / 10000;
            }
            else
            {
                if (!IsTimeOut)
                {
                    // Before the first update ts is zero, so the full interval is returned.
                    return interval;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 获取时间格式化的字符串
        /// </summary>
        /// <returns></returns>
        public string GetTimeStr(int showType)
        {
            if (isTimeOut)
            {
                return string.Empty;
            }
            string timeStr = string.Empty;

            if (ts.Ticks > 0)
            {
                timeStr = CTools.GetTimeSpanStr(ts, showType);
            }
            return timeStr;
        }
    }

    /// <summary>
    /// 创建go挂载物体
    /// </summary>
    private static void CreateMyTimeManagerGo()
    {
        if (null == go_MyTimeManager)
        {
            go_MyTimeManager = new GameObject("GO_MyTimeManager");
            // Survives scene loads, so timers keep running across scenes.
            DontDestroyOnLoad(go_MyTimeManager);
            go_MyTimeManager.AddComponent<MyTimeManager>();
        }
    }

    void Awake()
    {
        self = this;
    }
    /// <summary>
    /// 添加计时器_type1
    /// </summary>
    /// <param name="interval">时间间隔，毫秒为单位</param>
    /// <param name="onTimerCallback">回调方法</param>
    /// <param name="objEx">物体，额外扩展参数</param>
    public static MyTime AddTime1(float interval, Callback2_Obj onTimerCallback, object objEx)
    {
        //如果未有被挂载的物体，则创建挂载物体
        CreateMyTimeManagerGo();

        MyTime myTime = new MyTime();
        //在有绑定条件的定时器里边，设置定时器的mytime时间
        myTime.SetMyTime1(interval);
        myTime.onTimerCallback = onTimerCallback;//委托
        myTime.objEx = objEx;


        //额外的扩展参数	
        AddTime(myTime);
        return myTime;
    }
    /// <summary>
    /// 添加计时器_type2,带子计时器
    /// </summary>
    /// <param name="interval"></param>
    /// <param name="son_interval"></param>
    /// <param name="sonTimeIsLoop"></param>
    /// <param name="onTimerCallback"></param>
    /// <param name="objEx"></param>
    /// <returns></returns>
    public static MyTime AddTime2(float interval, float son_interval, bool sonTimeIsLoop, Callback2_Obj onTimerCallback, object objEx)
    {
        //如果未有被挂载的物体，则创建挂载物体
        CreateMyTimeManagerGo();

        MyTime myTime = new MyTime();
        //在有绑定条件的定时器里边，设置定时器的mytime时间
        myTime.SetMyTime2(interval, son_interval, sonTimeIsLoop);
        myTime.onTimerCallback = onTimerCallback;
        myTime.objEx = objEx;
        AddTime(myTime);
        return myTime;
    }
    /// <summary>
    /// 添加半小时的计时器_type3
    /// </summary>
    /// <param name="onTimerCallback">回调方法</param>
    /// <param name="objEx">物体，额外扩展参数</param>
    /// <returns></returns>
    public static MyTime AddTime3(Callback2_Obj onTimerCallback, object objEx)
    {

        //如果未有被挂载的物体，则创建挂载物体
        CreateMyTimeManagerGo();

        MyTime myTime = new MyTime();
        //在有绑定条件的定时器里边，设置定时器的mytime时间
        myTime.SetMyTime3();
        myTime.onTimerCallback = onTimerCallback;
        myTime.objEx = objEx;
        AddTime(myTime);
        return myTime;

    }

    /// <summary>
    /// 添加一个小时的计时器_type4
    /// </summary>
    /// <param name="onTimerCallback">回调方法</param>
    /// <param name="objEx">物体，额外扩展参数</param>
    /// <returns></returns>
    public static MyTime AddTime4(Callback2_Obj onTimerCallback, object objEx)
    {
        //如果未有被挂载的物体，则创建挂载物体
        CreateMyTimeManagerGo();

        MyTime myTime = new MyTime();
        //在有绑定条件的定时器里边，设置定时器的mytime时间
        myTime.SetMyTime4();
        myTime.onTimerCallback = onTimerCallback;
        myTime.objEx = objEx;
        AddTime(myTime);
        return myTime;

    }


    //将计数器(参数)给实例后，用list容器绑定，做下一步操作
    private static void AddTime(MyTime myTime)
    {
        if (null == list_MyTimes)
        {
            list_MyTimes = new List<MyTime>();
        }
        if (null != myTime)
        {
            // The same instance is never listed twice.
            if (!list_MyTimes.Contains(myTime))
            {
                list_MyTimes.Add(myTime);
            }
        }
    }

    /// <summary>
    /// 移除计时器
    /// </summary>
    /// <param name="myTime"> 一个时间计数总结果</param>
    public static void RemoveTime(MyTime myTime)
    {
        if (null != myTime)
        {
            // Only marked here; Update removes it on the next frame without firing it.
            myTime.IsDelete = true;
        }
    }

    /// <summary>
    /// 清空所有计时器
    /// </summary>
    public static void RemoveAllTimes()
    {
        // Drops the whole list at once; timers held elsewhere stop updating, and the next Add
        // creates a new list.
        MyTimeManager.list_MyTimes = null;
    }

    /// <summary>
    /// 是否两个计时器是一个实例
    /// </summary>
    /// <param name="myTime1"> the my time 1</param>
    /// <param name="myTime2"> the my time 2</param>
    /// <returns>是否相等</returns>
    public static bool IsEqual(MyTime myTime1, MyTime myTime2)
    {
        // Reference equality only; MyTime does not override equality.
        if (myTime1 == myTime2)
        {
            return true;
        }
        return false;
    }

    void Update()
    {
        //有全局挂载实体（静态），执行的时候，不断Update
        //把实体分发给MyTimer计数器去执行存在的事件和计算时间
        try
        {

            if (null != list_MyTimes && list_MyTimes.Count > 0)
            {
                int len = list_MyTimes.Count;
                // Walks backwards so that RemoveAt does not skip the next element.
                for (int i = len - 1; i >= 0; i--)
                {
                    MyTime myTime = list_MyTimes[i];
                    if (myTime != null)
                    {
                        myTime.UpdateTime();
                        if (myTime.IsDelete)
                        {
                            list_MyTimes.RemoveAt(i);
                        }
                    }
                    else
                    {
                        list_MyTimes.RemoveAt(i);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// 获取服务器的时间
    /// </summary>
    private static long GetServerTime()
    {
        return CTools.GetTime_Local();
    }
    /// <summary>
    /// 获取服务器的时间
    /// </summary>
    /// <returns> 服务器时间 </returns>
    private static DateTime GetServerDateTime()
    {
        // Assumes GetTime_Local returns milliseconds on the DateTime tick scale counted from year
        // 1.
        return new DateTime(GetServerTime() * 10000);//毫秒乘10000得到Ticks
    }
}
