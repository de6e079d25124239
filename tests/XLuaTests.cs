/*
 * Runs Lua snippets through TestHost.Lua against C# types reached under CS, then checks the
 * returned values, the static fields written back, error reporting, event handlers and the
 * LuaBehaviour lifecycle. The constructor resets the host and the Lua environment before each
 * test. Lua integers come back as long and fractional numbers as double.
 */
using System.IO;
using UnityEngine;
using XLua;
using Xunit;

// Lua scripts calling C# through the xLua stand-in: wrappers, reflection, delegates, LuaBehaviour.
public class XLuaTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one.
	/// </summary>
	public XLuaTests()
	{
		TestHost.Reset();
		API.CleanLuaEnv();
	}

	[Fact]
	public void LuaCallsCSharpThroughWrappers()
	{
		// Saved so the test can put the static back after Lua flips it.
		bool https = CTools.isUseHttps;
		// The C# string holds \r\n, which Lua reads as a CRLF line break between the two pairs.
		object[] r = TestHost.Lua("local v = CS.CTools.isUseHttps CS.CTools.isUseHttps = not v " +
			"return CS.CTools.getStrProperty('a=1\\r\\nb=two', 'b'), CS.CTools.MillionSecondsOneDay, v");
		Assert.Equal("two", r[0]);
		Assert.Equal(86400000L, r[1]);
		Assert.Equal(https, r[2]);
		Assert.Equal(!https, CTools.isUseHttps);
		CTools.isUseHttps = https;
	}

	[Fact]
	public void LuaCallsCSharpByReflection()
	{
		// TryParse's out value comes back as an extra Lua result: ok, then 42.
		object[] r = TestHost.Lua("local go = CS.UnityEngine.GameObject('x') local slot = go:AddComponent(typeof(CS.Slot_Main)) " +
			"local ok, n = CS.System.Int32.TryParse('42') return go, slot, ok, n, slot.gameObject == go");
		GameObject go = Assert.IsType<GameObject>(r[0]);
		Assert.Equal("x", go.name);
		Assert.Same(go.GetComponent<Slot_Main>(), r[1]);
		Assert.Equal(new object[] { true, 42L, true }, r[2..]);
	}

	[Fact]
	public void WrongArgumentsComeBackAsLuaErrorAndLuaGoesOn()
	{
		// pcall turns the bad call into false plus a message, and the script carries on to the
		// next call.
		object[] r = TestHost.Lua("local slot = CS.UnityEngine.GameObject('s'):AddComponent(typeof(CS.Slot_Main)) " +
			"local ok, err = pcall(slot.InitSlotInfo, slot, 'bad') return ok, err, CS.CTools.getStrProperty('k=v', 'k')");
		Assert.False((bool)r[0]);
		Assert.Contains("invalid arguments to Slot_Main.InitSlotInfo!", (string)r[1]);
		Assert.Equal("v", r[2]);
		// Outside pcall, the same error surfaces in C# as a LuaException.
		var e = Assert.Throws<LuaException>(() => TestHost.Lua("CS.UnityEngine.GameObject('t'):AddComponent(typeof(CS.Slot_Main)):InitSlotInfo(1)"));
		Assert.Contains("invalid arguments to Slot_Main.InitSlotInfo!", e.Message);
	}

	// An IntObject stays itself in Lua and reaches C# as its Int32 where an object is wanted.
	[Fact]
	public void IntObjectReachesCSharpAsInt32()
	{
		// Presets the answer for the Android call; GetVer_Code returning 5 shows the IntObject was
		// unwrapped.
		Assert.Equal(new object[] { "userdata", 5L }, TestHost.Lua("local o = CS.IntObject(5) " +
			"CS.UnityEngine.AndroidJavaObject.Answers:Add('com.base.AndroidApi.getVerCode', o) return type(o), CS.PlatformAPI.GetVer_Code()"));
	}

	// A C# event from Lua: obj:Event('+', f) adds the handler, obj:Event('-', f) removes it.
	[Fact]
	public void LuaFunctionsAddAndRemoveEventHandlers()
	{
		// One count only: after removal the second OnParticleFinish calls nothing.
		Assert.Equal(1L, TestHost.Lua("local d = CS.UnityEngine.GameObject('fx'):AddComponent(typeof(CS.PokerUtil.ParticleDirector)) local n = 0 " +
			"local f = function(sender) n = n + 1 end d:ParticleFinish('+', f) d:OnParticleFinish() d:ParticleFinish('-', f) d:OnParticleFinish() return n")[0]);
	}

	// Lua listeners on the event bus, through the Messenger wrapper and LuaBehaviour.
	[Fact]
	public void EventBusCallsLuaListeners()
	{
		// Ping counts 1 and pong adds 10; the ping after removal adds nothing, for 11.
		TestHost.Lua("n = 0 local function onPing() n = n + 1 end " +
			"CS.Messenger.AddListener('ping', onPing) CS.Messenger.Broadcast('ping') " +
			"lb = CS.UnityEngine.GameObject('bus'):AddComponent(typeof(CS.LuaBehaviour)) " +
			"lb:AddListener('pong', function() n = n + 10 end) lb:Broadcast('pong') " +
			"CS.Messenger.RemoveListener('ping', onPing) CS.Messenger.Broadcast('ping')");
		Assert.Equal(11L, TestHost.Lua("return n")[0]);
		// Clears the bus so these listeners don't reach other tests.
		Messenger.Cleanup();
	}

	// A Lua table bound to a GameObject gets Start, Update, LuaInvoke and OnDestroy through the frame loop; a cancelled RunCoroutine never calls.
	[Fact]
	public void LuaBehaviourDrivesLuaTable()
	{
		// The module file goes under the SD-card resource path, where createLuaObject loads it.
		Directory.CreateDirectory(API.FullPath_SDCardRes + "XLuaTests");
		File.WriteAllText(API.FullPath_SDCardRes + "XLuaTests/Mod.lua",
			"M = {starts = 0, updates = 0, later = 0, destroyed = 0}\n" +
			"function M.Start(self) self.starts = self.starts + 1 self.this.usingUpdate = true self.this:LuaInvoke(0.2, 'Later')\n" +
			"  local w = CS.UnityEngine.WaitForSeconds(0.1) self.this:RunCoroutine(w, function() M.later = M.later + 100 end) self.this:CancelCoroutine(w, nil) end\n" +
			"function M.Update(self) self.updates = self.updates + 1 end\n" +
			"function M.Later() M.later = M.later + 1 end\n" +
			"function M.OnDestroy(self) self.destroyed = self.destroyed + 1 end\n" +
			"return M");
		object[] r = TestHost.Lua("go = CS.LuaManager.createLuaObject('XLuaTests/Mod.lua') " +
			"linked = {Start = function(self) self.name = self.gameObject.name end} " +
			"CS.UnityGameObjectLinkLua.CreateLinkByLuaTable(CS.UnityEngine.GameObject('linked'), linked) " +
			"return go, M.gameObject == go, linked.name");
		Assert.IsType<GameObject>(r[0]);
		Assert.Equal(new object[] { true, "linked" }, r[1..]);
		// Start has run once, and neither the 0.2 s invoke nor the cancelled coroutine has added
		// anything yet.
		TestHost.Frames(3);
		Assert.Equal(new object[] { 1L, 0L }, TestHost.Lua("return M.starts, M.later"));
		TestHost.Frames(3);
		TestHost.Lua("CS.UnityEngine.Object.Destroy(go)");
		TestHost.Frames(1);
		// Update ran in each of the 7 frames, including the one with the destroy; later is 1
		// because the cancelled coroutine's 100 never arrives.
		Assert.Equal(new object[] { 1L, 7L, 1L, 1L }, TestHost.Lua("return M.starts, M.updates, M.later, M.destroyed"));
	}

	// Number reels driven from Lua through Slot_MainWrap.
	[Fact]
	public void SlotReelsRunFromLua()
	{
		// One wheel under the slot, then a spin with prize 7.
		TestHost.Lua("over = false local go = CS.UnityEngine.GameObject('slot') " +
			"local wheel = CS.UnityEngine.GameObject('num0') wheel:AddComponent(typeof(CS.UnityEngine.MeshRenderer)).material = CS.UnityEngine.Material(CS.UnityEngine.Shader.Find('Unlit/Texture')) wheel.transform.parent = go.transform " +
			"slot = go:AddComponent(typeof(CS.Slot_Main)) " +
			"slot:InitSlotInfo(function() over = true end, 'num', 1, 1, {true}, 1, 0, {0}, 1, {0}, {0}, {1}, {1}) " +
			"slot:SlotStart(7)");
		// After two frames the slot is running and hasn't finished.
		TestHost.Frames(2);
		Assert.Equal(new object[] { true, false }, TestHost.Lua("return slot.slotStatus == CS.Slot_Main.Slot_MainStatus.Running, over"));
		// 120 frames let it finish, go back to Idle and report prize 7.
		TestHost.Frames(120);
		Assert.Equal(new object[] { true, true, 7L }, TestHost.Lua("return over, slot.slotStatus == CS.Slot_Main.Slot_MainStatus.Idle, slot:GetPrize()"));
	}

	// NGUITweenToolsWrap hands Lua's delay (argument 4) and duration (argument 5) to DOLocalMove in that order.
	[Fact]
	public void DOLocalMoveTakesDelayThenDuration()
	{
		// 0.5 is passed as the delay and 2 as the duration, and the tween reports them back.
		object[] r = TestHost.Lua("done = nil local go = CS.UnityEngine.GameObject('tw') " +
			"local tw = CS.NGUITweenTools.DOLocalMove(go, CS.UnityEngine.Vector3(0, 0, 0), CS.UnityEngine.Vector3(1, 0, 0), 0.5, 2, function(g, p) done = p end, 'end') " +
			"return tw.delay, tw.duration");
		Assert.Equal(0.5, (double)r[0], 3);
		Assert.Equal(2.0, (double)r[1], 3);
	}
}
