using System.Threading;
using UnityEngine;
using Xunit;

// J21: timers run by the frame loop.
public class TimerTests
{
	[Fact]
	public void MyTimeManagerFiresOnceAfterItsInterval()
	{
		EngineLoop.Reset();
		int fired = 0;
		object got = null;
		MyTimeManager.AddTime1(50, (myTime, objEx) => { fired++; got = objEx; }, "param");
		EngineLoop.RunFrame(0.02f);
		Assert.Equal(0, fired);
		Thread.Sleep(80);
		EngineLoop.RunFrame(0.02f);
		EngineLoop.RunFrame(0.02f);
		Assert.Equal(1, fired);
		Assert.Equal("param", got);
	}

	[Fact]
	public void RemovedTimerNeverFires()
	{
		EngineLoop.Reset();
		bool fired = false;
		MyTimeManager.MyTime myTime = MyTimeManager.AddTime1(10, (t, o) => fired = true, null);
		MyTimeManager.RemoveTime(myTime);
		EngineLoop.RunFrame(0.02f);
		Thread.Sleep(30);
		EngineLoop.RunFrame(0.02f);
		Assert.False(fired);
	}

	[Fact]
	public void MeTimerFiresItsLoopsThenCompletes()
	{
		EngineLoop.Reset();
		LuaMeTimer.TimerList.Clear();
		new GameObject("timer").AddComponent<LuaMeTimer>();
		int fired = 0;
		bool completed = false;
		MeTimer timer = new MeTimer();
		timer.interval = 100;
		timer.loop = 2;
		timer.onTimer = t => fired++;
		timer.onCompleted = t => completed = true;
		LuaMeTimer.TimerList.Add(timer);

		EngineLoop.RunFrame(0.05f);
		Assert.Equal(0, fired);
		for (int i = 0; i < 20; i++) EngineLoop.RunFrame(0.05f);
		Assert.Equal(3, fired);
		Assert.True(completed);
		Assert.Empty(LuaMeTimer.TimerList);
	}
}
