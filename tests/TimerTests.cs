/*
 * Checks timers driven by EngineLoop frames. MyTimeManager's timers go by the wall clock, so the
 * tests sleep between frames. MeTimer under LuaMeTimer fires from frame time, with its interval in
 * milliseconds.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// Timers run by the frame loop.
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
		// The 0.02 s frame left the 50 ms interval unmet; an 80 ms sleep passes it, and the second
		// frame after it shows the timer fires only once.
		Thread.Sleep(80);
		EngineLoop.RunFrame(0.02f);
		EngineLoop.RunFrame(0.02f);
		Assert.Equal(1, fired);
		Assert.Equal("param", got);
	}

	[Fact]
	public void HalfHourTimerAtMinuteThirtyWaitsForTheHour()
	{
		// The "server time" is the local clock; a zone file (TZif, one local time type) shifts it to minute 30.
		byte[] zone = new byte[54];
		"TZif"u8.CopyTo(zone);
		zone[39] = 1;
		zone[43] = 4;
		// The offset in seconds moves local time to minute 30: at UTC minute 10, (90 - 10) % 60 =
		// 20 minutes, 1200 s; at minute 45 it is 45 minutes, and 45 + 45 wraps to 30.
		BinaryPrimitives.WriteInt32BigEndian(zone.AsSpan(44), (90 - DateTime.UtcNow.Minute) % 60 * 60);
		string path = Path.GetTempFileName(), tz = Environment.GetEnvironmentVariable("TZ");
		File.WriteAllBytes(path, zone);
		Environment.SetEnvironmentVariable("TZ", path);
		// TimeZoneInfo caches the local zone, so the cache is cleared after TZ changes, here and
		// in the finally block.
		TimeZoneInfo.ClearCachedData();
		try
		{
			EngineLoop.Reset();
			bool fired = false;
			MyTimeManager.MyTime myTime = MyTimeManager.AddTime3((t, o) => fired = true, null);
			EngineLoop.RunFrame(0.02f);
			Assert.False(fired);
			// At minute 30 the half-hour timer does not fire at once but ends at minute 0 of the
			// next hour.
			Assert.Equal(0, myTime.Dt_End.Minute);
			MyTimeManager.RemoveTime(myTime);
		}
		finally
		{
			Environment.SetEnvironmentVariable("TZ", tz);
			TimeZoneInfo.ClearCachedData();
			File.Delete(path);
		}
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
		// One interval apart: at 0.1 s and 0.2 s.
		TestHost.Frames(3, 0.05f);
		Assert.Equal(2, fired);
		// After its two loops the test expects one more firing, then onCompleted and removal from
		// TimerList.
		for (int i = 0; i < 20; i++) EngineLoop.RunFrame(0.05f);
		Assert.Equal(3, fired);
		Assert.True(completed);
		Assert.Empty(LuaMeTimer.TimerList);
	}
}
