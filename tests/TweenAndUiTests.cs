/*
 * Drives tween, reel, widget, pool, movement, timer and scene components through the shared frame
 * loop, using EngineLoop.RunFrame or TestHost.Frames with fixed steps. After the frames it checks
 * transforms, UV rects, mesh geometry and Lua globals. Every test first resets the loop or the
 * whole host, so components from earlier tests don't tick during its frames. Many tests set things
 * up from Lua and read the results back as Lua globals, which Num converts to float. Tests that
 * change static state, such as culture, box size or callbacks, restore it in finally blocks.
 */
using System;
using MeltaRa.Effects.Trails;
using UnityEngine;
using Xunit;

// Tweens, number reels, NGUI widgets, the pool, delayed Lua calls and scene loads, the time listener and net-wait call, movement: all run by the frame loop.
public class TweenAndUiTests
{
	/// <summary>
	/// Exposes the size of the base trail's points collection, so a test can see points being
	/// recorded and later cleared.
	/// </summary>
	class RecordingTrail : TrailRenderer_Base
	{
		public int Count => points.Count;
	}

	/// <summary>
	/// Compares by distance with a 0.001 tolerance and puts both vectors in the failure message.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 1e-3f, "want " + want + ", got " + got); }

	[Fact]
	public void DoToolsSequenceMovesThenScales()
	{
		EngineLoop.Reset();
		GameObject go = new GameObject("tw");
		DG.Tweening.Sequence seq = DoTweenTools.CreateSequence(null, null, go);
		// A linear move to x 4 over 1 s, so after one 0.5 s frame it sits at x 2.
		DoTweenTools.SeAppendTw(seq, DoTweenTools.DOLocalMove(go, new Vector3(4, 0, 0), 1, null, null, (int)DG.Tweening.Ease.Linear, 1, 0, true, 0));
		// Appended, so the scale starts only when the move ends; with InQuad, half its second
		// gives 1 + (3 - 1) * 0.25 = 1.5.
		DoTweenTools.SeAppendTw(seq, DoTweenTools.DOScale(go, new Vector3(3, 3, 3), 1, null, null, (int)DG.Tweening.Ease.InQuad, 1, 0, true, 0));
		TestHost.Frames(1, 0.5f);
		Near(new Vector3(2, 0, 0), go.transform.localPosition);
		Near(Vector3.one, go.transform.localScale);
		// After 1.5 s in all, the move is done and the scale is 0.5 s into its second.
		TestHost.Frames(2, 0.5f);
		Near(new Vector3(4, 0, 0), go.transform.localPosition);
		Near(new Vector3(1.5f, 1.5f, 1.5f), go.transform.localScale);
		// At 2.5 s both tweens are past their ends, so the scale rests at its target.
		TestHost.Frames(2, 0.5f);
		Near(new Vector3(3, 3, 3), go.transform.localScale);
	}

	[Fact]
	public void SlotReelsStopOnThePrizeDigits()
	{
		EngineLoop.Reset();
		GameObject slot = new GameObject("slot");
		UITexture[] reels = new UITexture[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject reel = new GameObject("eff_baoxiang_num" + i);
			reel.transform.parent = slot.transform;
			reels[i] = reel.AddComponent<UITexture>();
		}
		Slot_Main main = slot.AddComponent<Slot_Main>();
		// Counts completion callbacks, one per finished spin.
		int over = 0;
		// On a device whose culture writes a decimal comma, digit 0 still starts at offset 0.9.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// Switched for InitSlotInfo only and put back in finally, so the rest of the test and
		// other tests keep the original culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { main.InitSlotInfo(() => over++, slotMatType: 2); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		// Offset 0.9 is digit 0 on the reversed strip.
		Assert.All(reels, r => Assert.Equal(0.9f, r.uvRect.y, 4));
		// 4726 gives units 6, tens 2, hundreds 7 and thousands 4, the order of the digits array
		// below.
		main.SlotStart(4726);
		// Waits at most 1500 frames of 0.02 s (30 s) and stops on the first callback, so a stuck
		// reel fails the assertion rather than hanging.
		for (int i = 0; i < 1500 && over == 0; i++) EngineLoop.RunFrame(0.02f);
		Assert.Equal(1, over);
		// Three more seconds let the reels settle after the callback.
		TestHost.Frames(150, 0.02f);
		// The UITexture strip runs in reverse: digit d shows at offset 0.(9 - d), reel i showing decimal digit i.
		int[] digits = { 6, 2, 7, 4 };
		// Rounds the offset to tenths; for digit 6, 0.3 gives 3 = 9 - 6, and % 10 turns an offset
		// of 1.0 into 0.
		for (int i = 0; i < 4; i++)
			Assert.Equal(9 - digits[i], (int)Math.Round(reels[i].uvRect.y * 10) % 10);

		// A second spin overshoots its digit by half a digit again, so each reel bounces back about that far
		// (less the bounce's first step, taken in the frame the overshoot ends).
		float[] peak = new float[4];
		// Runs one frame, then keeps the highest offset seen per reel, catching the overshoot
		// before the bounce.
		void Frame()
		{
			EngineLoop.RunFrame(0.02f);
			for (int i = 0; i < 4; i++) peak[i] = Math.Max(peak[i], reels[i].uvRect.y);
		}
		// 1358 gives digits 8, 5, 3 and 1 for reels 0 to 3.
		main.SlotStart(1358);
		for (int f = 0; f < 1500 && over == 1; f++) Frame();
		for (int f = 0; f < 150; f++) Frame();
		Assert.Equal(2, over);
		int[] second = { 8, 5, 3, 1 };
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(9 - second[i], (int)Math.Round(reels[i].uvRect.y * 10) % 10);
			// Half a digit is 0.05 of offset, and the bounce's first step takes a little off that,
			// hence the 0.04 floor.
			Assert.True(peak[i] - reels[i].uvRect.y > 0.04f, "bounce " + (peak[i] - reels[i].uvRect.y));
		}
	}

	[Fact]
	public void PentagonWidgetFillsItsShapeInGray()
	{
		EngineLoop.Reset();
		GameObject root = new GameObject("ui");
		GameObject go = new GameObject("shape");
		go.transform.parent = root.transform;
		// Parented under root, so SetUIGray on root reaches the shape.
		USShape5 shape = go.AddComponent<USShape5>();
		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = new Texture2D(200, 200);
		UIAtlas atlas = new UIAtlas { spriteMaterial = mat };
		// The sprite's centre in the 200 px texture is (40 + 10) / 200 = 0.25 across and 1 - (60 +
		// 10) / 200 = 0.65 up, the UV the centre vertex gets.
		atlas.spriteList.Add(new UISpriteData { name = "dot", x = 40, y = 60, width = 20, height = 20 });
		shape.atlas = atlas;
		// Six colours for the five values; the asserts tie the sixth, blue, to the last outer
		// point.
		shape.SetColors(new[] { "FF0000", "FF0000", "FF0000", "FF0000", "FF0000", "0000FF" });
		// The values scale the outer radius: vertex 1 at 1 lies 50 straight up, and vertex 2 at
		// 0.5 lies 25 out.
		shape.BuildShape(new float[] { 1, 0.5f, 1, 0.5f, 1 });
		// Graying halves the colour channels, so red 1 becomes r 0.5, blue becomes b 0.5, and
		// green stays 0.
		UITools.SetUIGray(root.transform);
		EngineLoop.RunFrame(0.02f);

		UIGeometry g = shape.geometry;
		Assert.Equal(12, g.verts.Count);
		Near(Vector3.zero, g.verts[0]);
		Near(new Vector3(0, 50, 0), g.verts[1]);
		// 72 degrees between neighbouring outer points; sin for x and cos for y measure the angle
		// from straight up, clockwise.
		float a = 2 * Mathf.PI / 5;
		Near(new Vector3(Mathf.Sin(a) * 25, Mathf.Cos(a) * 25, 0), g.verts[2]);
		Assert.Equal(0.25f, g.uvs[0].x, 4);
		Assert.Equal(0.65f, g.uvs[0].y, 4);
		Assert.Equal(0.5f, g.cols[1].r, 4);
		// The last outer point takes its own colour.
		Assert.Equal((0f, 0.5f), (g.cols[7].r, g.cols[7].b));
		Assert.All(g.cols, c => Assert.Equal(0f, c.g));
	}

	[Fact]
	public void PooledEffectRestartsItsTrail()
	{
		EngineLoop.Reset();
		GameObject fx = new GameObject("fxTrail");
		// A child of fx, so pooling and replaying fx carries the trail with it.
		RecordingTrail trail = new GameObject("trail").AddComponent<RecordingTrail>();
		trail.transform.parent = fx.transform;
		fx.transform.position = new Vector3(1, 0, 0);
		// One frame at each of two positions records two points.
		EngineLoop.RunFrame(0.1f);
		fx.transform.position = new Vector3(2, 0, 0);
		EngineLoop.RunFrame(0.1f);
		Assert.Equal(2, trail.Count);

		// Returns fx to the pool; the next play of "Effects/fxTrail" must hand back this same
		// object.
		PoolManager.DestroyAddPool(fx, 5);
		GameObject again = PoolManager.PlayEffectObject("Effects/fxTrail", null, new Vector3(3, 0, 0));
		Assert.Same(fx, again);
		Near(new Vector3(3, 0, 0), again.transform.position);
		// Reuse clears the old points, so the trail doesn't streak from x 2 to x 3.
		Assert.Equal(0, trail.Count);
	}

	[Fact]
	public void FollowAndBirdReachTheirEnds()
	{
		EngineLoop.Reset();
		Follow follow = new GameObject("follow").AddComponent<Follow>();
		// Four frames of 0.02 s are enough to land exactly on the target.
		follow.SetPosTarget(new Vector3(8, 0, 0));
		TestHost.Frames(4, 0.02f);
		Near(new Vector3(8, 0, 0), follow.transform.localPosition);

		CurveMoveBird bird = new GameObject("bird").AddComponent<CurveMoveBird>();
		foreach (Vector3 p in new[] { Vector3.zero, new Vector3(1, 2, 0), new Vector3(3, 2, 0), new Vector3(4, 0, 0) })
			bird.AddPointToPointList(p);
		// 60 frames of 0.02 s make 1.2 s, past the 1 s total, so the callback fires once and
		// doesn't repeat.
		bird.SetMoveTotalTime(1);
		int finished = 0;
		bird.SetFinishCallBack(() => finished++);
		TestHost.Frames(60, 0.02f);
		Assert.Equal(1, finished);
		Assert.True(bird.GetIsFinish());
		Assert.True(Vector3.Distance(new Vector3(4, 0, 0), bird.transform.position) < 0.2f);
	}

	/// <summary>
	/// Evaluates a Lua expression and converts its first result to float.
	/// </summary>
	static float Num(string expr) { return Convert.ToSingle(TestHost.Lua("return " + expr)[0]); }

	[Fact]
	public void TweenEffectLoopsRunAsLuaSetsThem()
	{
		TestHost.Reset();
		// A move elsewhere, also starting DOTween's driver, must run on to its Lua completion.
		TestHost.Lua("fx = CS.UnityEngine.GameObject('fx'):AddComponent(typeof(CS.TweenEffect)) " +
			"CS.DoTweenTools.DOLocalMove(CS.UnityEngine.GameObject('mover'), CS.UnityEngine.Vector3(4, 0, 0), 1, function(go, p) moved = p end, 'done', 1, 1, 0, false, 0)");
		TweenEffect fx = (TweenEffect)TestHost.Lua("return fx")[0];
		Transform t = fx.transform;
		// Each type is set as Lua sets it; the tween is built on the next Update and steps in that frame.
		void Run(string type, float seconds) { TestHost.Lua("fx.type_TweenEff = CS.TweenEffect.Type_TweenEffect." + type); TestHost.Frames((int)Math.Round(seconds / 0.05f), 0.05f); }
		Run("T_Rotate_LeftRight", 1);
		// 30 degrees after 1 s; after another second it reads 330, that is -30, so it swings both
		// ways.
		Assert.Equal(30, t.localRotation.eulerAngles.z, 2);
		TestHost.Frames(20, 0.05f);
		Assert.Equal(330, t.localRotation.eulerAngles.z, 2);
		Run("T_Jelly", 0.5f);
		Near(new Vector3(0.9f, 1.1f, 1), t.localScale);
		// Shakes and punches swing x and y opposite ways around the start scale.
		Run("T_Shake", 0.5f);
		// x + y staying 2 means x and y move by the same amount in opposite directions.
		Assert.True(Math.Abs(t.localScale.x - 1) > 0.1f && Math.Abs(t.localScale.x + t.localScale.y - 2) < 1e-4f, "shake " + t.localScale.x);
		Run("T_Punch", 0.15f);
		Assert.True(t.localScale.x > 1.1f && Math.Abs(t.localScale.x + t.localScale.y - 2) < 1e-4f, "punch " + t.localScale.x);
		Run("T_Move_LeftRight", 2.5f);
		Near(new Vector3(2.5f, 0, 0), t.localPosition);
		Run("T_Twinkle", 0.5f);
		Near(new Vector3(1.06f, 1.06f, 1.06f), t.localScale);
		// Killing stops the effect and removes the component, so the scale then holds for 24
		// frames; the box shake reports its object's name.
		TestHost.Lua("fx:KillTweenEff() CS.TweenEffect.DOShakeScale(CS.UnityEngine.GameObject('box'), 0.5, 2, function(go) boxShook = go.name end, false, 0.1)");
		Vector3 held = t.localScale;
		TestHost.Frames(24, 0.05f);
		Assert.Equal(held, t.localScale);
		Assert.Null(t.GetComponent<TweenEffect>());
		Assert.Equal("box", TestHost.Lua("return boxShook")[0]);
		// The move started at the beginning still finished and passed its 'done' argument.
		Assert.Equal("done", TestHost.Lua("return moved")[0]);
	}

	[Fact]
	public void BezierCurveAndTofCallTheirLuaTables()
	{
		TestHost.Reset();
		// A cubic curve from (0,0,0) to (4,0,0) over 1 s, plus a Tof from 2 to 4 over 1 s that
		// calls Flyer.Count.
		TestHost.Lua(@"
			local V = CS.UnityEngine.Vector3
			Flyer = {}
			local go = CS.UnityEngine.GameObject('flyer')
			local lb = go:AddComponent(typeof(CS.LuaBehaviour))
			lb:setBehaviour(Flyer)
			local bz = go:AddComponent(typeof(CS.TweenBezierCurve))
			bz.iType = 3
			bz.pBegin, bz.pC1, bz.pC2, bz.pEnd = V(0, 0, 0), V(0, 4, 0), V(4, 4, 0), V(4, 0, 0)
			bz.fDuration = 1
			bz:SetUpdateCallback(function(self, t) self.t = t end)
			bz:SetComplateCallBack(function(self) self.done = (self.done or 0) + 1 end)
			bz:play()
			function Flyer.Count(v, done) Flyer.v, Flyer.final = v, done end
			lb:Tof(2, 4, 1, 'Count', 1)");
		Transform flyer = GameObject.Find("flyer").transform;
		// Ten frames of 0.05 s reach the halfway point of both.
		TestHost.Frames(10, 0.05f);
		// Cubic Bezier at t 0.5: weights 1/8, 3/8, 3/8, 1/8. Tof runs from 2 to 4: 3 halfway.
		Near(new Vector3(2, 3, 0), flyer.position);
		Assert.Equal(0.5f, Num("Flyer.t"), 4);
		Assert.Equal(3f, Num("Flyer.v"), 4);
		// The done argument stays 0 until Tof finishes.
		Assert.Equal(0f, Num("Flyer.final"));
		// 12 more frames reach 1.1 s, past both ends; completion fires once and Count gets done =
		// 1.
		TestHost.Frames(12, 0.05f);
		Near(new Vector3(4, 0, 0), flyer.position);
		Assert.Equal(1f, Num("Flyer.done"));
		Assert.Equal(1f, Num("Flyer.final"));
	}

	[Fact]
	public void TweenToTargetReachesPointThenMovingTarget()
	{
		TestHost.Reset();
		// A 0.5 s delay, then a 2 s flight to x 4; at 1.5 s the coin is 1 s into the flight,
		// halfway at x 2.
		TestHost.Lua(@"
			local V = CS.UnityEngine.Vector3
			coin = CS.UnityEngine.GameObject('coin')
			CS.TweenToTargetEffect.SetOnTweenPosFinish(coin, V(4, 0, 0), function(obj, param) coinArrived = param end, 'p1', 0.5, 2)");
		Transform coin = GameObject.Find("coin").transform;
		TestHost.Frames(30, 0.05f);
		Near(new Vector3(2, 0, 0), coin.position);
		Assert.Null(TestHost.Lua("return coinArrived")[0]);
		// At 2.6 s in all, the flight that ends at 2.5 s is over.
		TestHost.Frames(22, 0.05f);
		Near(new Vector3(4, 0, 0), coin.position);
		Assert.Equal("p1", TestHost.Lua("return coinArrived")[0]);

		// The same component again, now following a transform that moves during the flight.
		Transform bag = new GameObject("bag").transform;
		bag.position = new Vector3(4, 10, 0);
		// A 0.25 s delay and a 1 s flight to the bag's position plus (0, 1, 0); triggerDis 2 fires
		// onTweenTrigger when the coin comes within 2.
		TestHost.Lua(@"
			local eff = CS.TweenToTargetEffect.SetOnTweenTargetFinish(coin, CS.UnityEngine.GameObject.Find('bag').transform, CS.UnityEngine.Vector3(0, 1, 0),
				function(obj, param) coinReached = obj.name .. param end, '!', 0.25, 1)
			eff.triggerDis = 2
			eff.onTweenTrigger = function(obj, param) coinNear = (coinNear or 0) + 1 end");
		// Its delay holds it where the last flight ended; then it flies a second.
		TestHost.Frames(5, 0.05f);
		// At 0.25 s the delay has just run out, so the coin hasn't moved.
		Near(new Vector3(4, 0, 0), coin.position);
		TestHost.Frames(10, 0.05f);
		// The bag moves halfway through the flight, and the coin still ends at its new position
		// plus the offset, (-4, 11, 0).
		bag.position = new Vector3(-4, 10, 0);
		// At 1.45 s in all, the flight ending at 1.25 s is over.
		TestHost.Frames(14, 0.05f);
		Near(new Vector3(-4, 11, 0), coin.position);
		Assert.Equal("coin!", TestHost.Lua("return coinReached")[0]);
		// The trigger counts once, although the coin stays near after reaching the bag.
		Assert.Equal(1f, Num("coinNear"));
	}

	[Fact]
	public void SpriteSheetStepsItsUITextureThenStops()
	{
		TestHost.Reset();
		GameObject go = new GameObject("sheet");
		UITexture tex = go.AddComponent<UITexture>();
		SpriteAnim3 anim = go.AddComponent<SpriteAnim3>();
		// These values give cells 0.25 wide and 0.5 high, eight frames in all.
		anim.lie = 4;
		anim.han = 2;
		anim.interval = 0.05f;
		anim.iLoopTimes = 1;
		// A reversed 2x1 sheet counts up from frame 0.
		GameObject rev = new GameObject("reversed");
		UITexture revTex = rev.AddComponent<UITexture>();
		SpriteAnim3 revAnim = rev.AddComponent<SpriteAnim3>();
		revAnim.lie = 2;
		revAnim.han = 1;
		revAnim.interval = 0.05f;
		revAnim.isReverse = true;
		// Started in the first frame; from the next one a frame each 0.1 s, from the last (7: bottom right) down.
		TestHost.Frames(2, 0.1f);
		// Frame 7 is x 0.75 at the bottom (y 0) of the UV rect.
		Assert.Equal(new Rect(0.75f, 0, 0.25f, 0.5f), tex.uvRect);
		Assert.Equal(new Rect(0, 0, 0.5f, 1), revTex.uvRect);
		// Four steps on, at frame 3, the top right cell, so the count runs down through the bottom
		// row first.
		TestHost.Frames(4, 0.1f);
		Assert.Equal(new Rect(0.75f, 0.5f, 0.25f, 0.5f), tex.uvRect);
		TestHost.Frames(2, 0.1f);
		Assert.Equal(new Rect(0.25f, 0.5f, 0.25f, 0.5f), tex.uvRect);
		// Frame 0, the last of the single loop; play status still reads false here.
		TestHost.Frames(1, 0.1f);
		Assert.Equal(new Rect(0, 0.5f, 0.25f, 0.5f), tex.uvRect);
		Assert.False(anim.GetPlayeStatus());
		// Once the loop is over, the status turns true and the texture stays on frame 0.
		TestHost.Frames(2, 0.1f);
		Assert.True(anim.GetPlayeStatus());
		Assert.Equal(new Rect(0, 0.5f, 0.25f, 0.5f), tex.uvRect);
	}

	[Fact]
	public void ScrollViewEntriesEnterOneAfterAnother()
	{
		TestHost.Reset();
		// Items 0 to 2 get indexes 0 to 2; item 3 is called with (5, 3), which the asserts show
		// attaches no component and never hides it.
		TestHost.Lua(@"items = {}
			for i = 0, 3 do items[i] = CS.UnityEngine.GameObject('item' .. i) end
			for i = 0, 2 do CS.ScrollViewAnim.AddScrollViewAnim(items[i], i) end
			CS.ScrollViewAnim.AddScrollViewAnim(items[3], 5, 3)");
		GameObject[] items = new GameObject[4];
		for (int i = 0; i < 4; i++) items[i] = GameObject.Find("item" + i);
		Assert.Null(items[3].GetComponent<ScrollViewAnim>());
		// Each entry hides in the first frame and shows again index * 0.1 s later.
		string Shown() { return string.Concat(Array.ConvertAll(items, g => g.activeSelf ? "1" : "0")); }
		// At 0.1 s, item 0 has shown again and items 1 and 2 are still hidden.
		TestHost.Frames(2, 0.05f);
		Assert.Equal("1001", Shown());
		TestHost.Frames(2, 0.05f);
		Assert.Equal("1101", Shown());
		TestHost.Frames(2, 0.05f);
		Assert.Equal("1111", Shown());
		Animation anim = items[2].GetComponent<Animation>();
		Assert.Equal("scrollViewAnim", anim.clip.name);
		Assert.True(anim.enabled);
		// Half a second after its start the entry's animation and delay are switched off.
		TestHost.Frames(10, 0.05f);
		Assert.False(anim.enabled);
		Assert.False(items[2].GetComponent<Delay>().enabled);
	}

	[Fact]
	public void LanguagePopupSetsTheLocalizationLanguage()
	{
		TestHost.Reset();
		UIPopupList popup = new GameObject("lang").AddComponent<LanguageSelection>().GetComponent<UIPopupList>();
		// One frame lets the component fill the popup's items and select the current language.
		TestHost.Frames(1, 0.05f);
		Assert.Equal(new[] { "English", "Chinese" }, popup.items);
		Assert.Equal(Localization.language, popup.value);
		string other = popup.value == "English" ? "Chinese" : "English";
		// Setting the popup value pushes it to Localization and stores it under the "Language"
		// pref.
		popup.value = other;
		Assert.Equal(other, Localization.language);
		Assert.Equal(other, PlayerPrefs.GetString("Language", null));
	}

	[Fact]
	public void NguiHelpersFromLua()
	{
		TestHost.Reset();
		// ScrollToDistance moves the panel at once, while SetScrollViewProcess reaches 200 only
		// over the frames that follow.
		TestHost.Lua(@"
			local V = CS.UnityEngine.Vector3
			panel = CS.UnityEngine.GameObject('panel')
			view = panel:AddComponent(typeof(CS.UIScrollView))
			view.movement = CS.UIScrollView.Movement.Vertical
			CS.UITools.ScrollToDistance(view, 30)
			CS.UITools.SetScrollViewProcess(panel, V(0, 200, 0))
			lab = CS.UnityEngine.GameObject('lab'):AddComponent(typeof(CS.UILabel))
			lab.transform.localScale = V(0.5, 2, 1)
			lab.text = 'abcdefghijkl'
			local wh = CS.CTools.GetUILabelWH(lab)
			labSize = string.format('%gx%g', wh.x, wh.y)
			CS.CTools.SetLabText_LimitW(lab, 40)
			CS.CTools.SetUIWidgetPivot(lab, 0)
			input = CS.UnityEngine.GameObject('input'):AddComponent(typeof(CS.UIInput))
			CS.CTools.AddUIInputOnSubmit(input, function() inputSubmits = (inputSubmits or 0) + 1 end)
			CS.CTools.AddUIInputOnChange(input, function() inputChanged = true end)");
		Transform panel = GameObject.Find("panel").transform;
		Near(new Vector3(0, 30, 0), panel.localPosition);
		TestHost.Frames(10, 0.05f);
		Near(new Vector3(0, 200, 0), panel.localPosition);
		UILabel lab = GameObject.Find("lab").GetComponent<UILabel>();
		// 8 per ASCII letter at font size 16, times the scale; cut to fit 40 - 15 before the dots.
		Assert.Equal("48x32", TestHost.Lua("return labSize")[0]);
		// Six letters take 6 * 8 * 0.5 = 24, which fits in 25; seven would take 28.
		Assert.Equal("abcdef...", lab.text);
		// Pivot 0 maps to Left.
		Assert.Equal(UIWidget.Pivot.Left, lab.pivot);
		UIInput input = GameObject.Find("input").GetComponent<UIInput>();
		// Runs only the submit delegates, so the change handler must not have fired yet.
		EventDelegate.Execute(input.onSubmit);
		Assert.Equal(1f, Num("inputSubmits"));
		Assert.Null(TestHost.Lua("return inputChanged")[0]);
		EventDelegate.Execute(input.onChange);
		Assert.Equal(true, TestHost.Lua("return inputChanged")[0]);
	}

	[Fact]
	public void CurveMoveFliesEndlessJoinedCurvesInsideTheBox()
	{
		TestHost.Reset();
		float w = TargetMatrix.boxWidth, h = TargetMatrix.boxHeight, d = TargetMatrix.boxDepth;
		// The box is 4 by 2 by 6, so ends must lie within ±2, ±1 and ±3.
		TargetMatrix.boxWidth = 4; TargetMatrix.boxHeight = 2; TargetMatrix.boxDepth = 6;
		try
		{
			CurveMove bird = new GameObject("bird").AddComponent<CurveMove>();
			// The first frame builds the first curve.
			TestHost.Frames(1, 0.05f);
			Vector3[] last = bird.points.ToArray();
			int segments = 1;
			for (int f = 0; f < 400; f++)
			{
				TestHost.Frames(1, 0.05f);
				// A changed end point marks a new segment; otherwise the position must equal the
				// curve point before this frame's step of 0.05 / moveTotalTime.
				if (bird.points[3] != last[3])
				{
					// A new curve starts where the last ended, leaving along the same tangent, and ends inside the box.
					segments++;
					Near(last[3], bird.points[0]);
					// Matching first-leg and last-leg vectors keep the direction smooth across the
					// joint.
					Near(last[3] - last[2], bird.points[1] - bird.points[0]);
					Vector3 end = bird.points[3];
					Assert.True(Math.Abs(end.x) <= 2 && Math.Abs(end.y) <= 1 && Math.Abs(end.z) <= 3, "end " + end);
					last = bird.points.ToArray();
				}
				else
					Near(bird.GetPoint(bird.t - 0.05f / bird.moveTotalTime), bird.transform.position);
			}
			// 400 frames of 0.05 s make 20 s of flight.
			Assert.True(segments >= 5, "segments " + segments);
			Near(bird.GetDirection(bird.t), bird.transform.forward);
		}
		finally
		{
			// Restores the shared box size even when an assert fails.
			TargetMatrix.boxWidth = w; TargetMatrix.boxHeight = h; TargetMatrix.boxDepth = d;
		}
	}

	[Fact]
	public void DelayedLuaCallsFromPoolAndTimeListener()
	{
		TestHost.Reset();
		// Later is passed as self with 'half' after 0.5 s; 'a' gets a timeout handler after 0.3 s,
		// and 'b' uses the flag form, which the asserts show destroys its object.
		TestHost.Lua(@"Later = {}
			CS.PoolManager.StartCoroutineLua(function(self, p) self.got = p end, Later, 'half', 0.5)
			CS.USTimeListener.Get(CS.UnityEngine.GameObject('a'), 0.3).onTimeOut = function(l) timedOut = l.gameObject.name end
			CS.USTimeListener.Get(CS.UnityEngine.GameObject('b'), 0.3, true)");
		GameObject a = GameObject.Find("a"), b = GameObject.Find("b");
		// 0.25 s: no timeout yet.
		TestHost.Frames(5, 0.05f);
		Assert.Null(TestHost.Lua("return timedOut")[0]);
		// 0.35 s: 'a' has timed out, its listener is removed while the object stays, and 'b' is
		// gone.
		TestHost.Frames(2, 0.05f);
		Assert.Equal("a", TestHost.Lua("return timedOut")[0]);
		Assert.True(a != null && a.GetComponent<USTimeListener>() == null);
		Assert.True(b == null);
		Assert.Null(TestHost.Lua("return Later.got")[0]);
		// 0.55 s: the delayed Lua call has run once.
		TestHost.Frames(4, 0.05f);
		Assert.Equal("half", TestHost.Lua("return Later.got")[0]);
	}

	[Fact]
	public void SceneLoadCallsLuaOnceLoaded()
	{
		TestHost.Reset();
		GameObject old = new GameObject("oldScene");
		// The loading coroutine is started from Lua, so the callback can't run in the same call.
		TestHost.Lua(@"local pm = CS.PoolManager.Instance()
			pm:StartCoroutine(pm:LoadGameSenceLua('Game', function(self, p) sceneLoaded = (sceneLoaded or 0) + 1 end))");
		Assert.Null(TestHost.Lua("return sceneLoaded")[0]);
		// Three frames are enough for the load; the old scene's objects are destroyed and aop is
		// null again.
		TestHost.Frames(3, 0.05f);
		Assert.Equal(1f, Num("sceneLoaded"));
		Assert.True(old == null);
		Assert.True(PoolManager.Instance().aop == null);
	}

	[Fact]
	public void NetWaitCallReachesTheLuaCallback()
	{
		TestHost.Reset();
		// Joins all four arguments into one string, so a single compare checks each of them.
		TestHost.Lua("CS.Call_CLua.callback2_O = function(callType, objEx, err, msgType) netWait = callType .. tostring(objEx) .. tostring(err) .. msgType end");
		try
		{
			// Any other call type never reaches the callback.
			Call_CLua.CCallLua("Other", true, null, 1);
			Assert.Null(TestHost.Lua("return netWait")[0]);
			Call_CLua.CCallLua(Call_CLua.CallType_OpenCloseNetWaitUI, true, "timeout", 3);
			Assert.Equal("OpenCloseNetWaitUItruetimeout3", TestHost.Lua("return netWait")[0]);
		}
		finally { Call_CLua.callback2_O = null; }
	}
}
