using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 主线程调用器
/// 作用：通过定时轮询回调方式，实现主线程调用异步任务
/// </summary>
public class MyTaskRunner : MonoBehaviour
{
    /// <summary>
    /// Results from worker threads are queued here and handed to their callbacks on the Unity main
    /// thread.
    /// </summary>
    private const string TAG = "MyTaskRunner ";

    private List<MyTask> tasks;
    //创建唯一实例
    public static MyTaskRunner instance;
    //所挂载的游戏对象
    public static GameObject runGO;

    /// <summary>
    /// 检查并初始化
    /// </summary>
    public static void checkAndInit()
    {
        if (instance == null)
        {
            // An existing object named "TaskRunner" is reused, so a second runner object is not
            // created.
            runGO = GameObject.Find("TaskRunner");
            if (runGO == null)
            {
                runGO = new GameObject("TaskRunner");//这种方式添加到最后一位
            }
            instance = runGO.GetComponent<MyTaskRunner>();
            if (instance == null)
            {
                instance = runGO.AddComponent<MyTaskRunner>();
                // Only the component is passed, but Unity keeps its whole GameObject when a new
                // scene loads.
                DontDestroyOnLoad(instance);//加载新场景时，不删除实例
                if (!instance.IsInvoking("UpdateFiftyMS"))
                {
                    // Polls every 50 ms from the start; the IsInvoking check stops a second
                    // schedule on the same instance.
                    instance.InvokeRepeating("UpdateFiftyMS", 0f, 0.05f);
                }
            }
        }
    }

    public static MyTaskRunner getInstance()
    {
        checkAndInit();//检查有没实例

        return instance;
    }

    public void AddTask(MyTask t)
    {
        // Called from network threads, so the list is guarded by a lock on the runner itself.
        lock (this)
        {
            if (tasks == null)
            {
                tasks = new List<MyTask>();
            }
            tasks.Add(t);
        }
    }

    /// <summary>
    /// 每隔50毫秒
    /// </summary>
    private void UpdateFiftyMS()
    {
        RefreshNetMsg();
    }


    /// <summary>
    /// 刷新网络消息
    /// </summary>
    private void RefreshNetMsg()
    {
        // Read outside the lock; a task added while the list is still null is picked up on the
        // next tick.
        if (tasks == null)
        {
            return;
        }
        lock (this)
        {
            while (tasks.Count > 0)
            {
                MyTask task = tasks[0];
                // Callbacks run while the lock is held, so a callback that queues a new task on
                // this thread re-enters the lock and that task is also drained in this pass. The
                // task is removed first, so a callback that throws is not called again.
                tasks.RemoveAt(0);
                task.callback(task.act, task.result, task.dataStr, task.dataBytes, task.objEx_Debug);
            }
        }
    }

}
