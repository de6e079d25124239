using System;
using MeltaRa.Effects.Trails;
using UnityEngine;
using Xunit;

// J33 tweens, J34 number reels, J35 NGUI widgets, J18 pooled effects, J36 movement: all run by the frame loop.
public class TweenAndUiTests
{
	class RecordingTrail : TrailRenderer_Base
	{
		public int Count => points.Count;
	}

	static void Frames(int n, float dt) { for (int i = 0; i < n; i++) EngineLoop.RunFrame(dt); }

	static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 1e-3f, "want " + want + ", got " + got); }

	[Fact]
	public void DoToolsSequenceMovesThenScales()
	{
		EngineLoop.Reset();
		GameObject go = new GameObject("tw");
		DG.Tweening.Sequence seq = DoTweenTools.CreateSequence(null, null, go);
		DoTweenTools.SeAppendTw(seq, DoTweenTools.DOLocalMove(go, new Vector3(4, 0, 0), 1, null, null, (int)DG.Tweening.Ease.Linear, 1, 0, true, 0));
		DoTweenTools.SeAppendTw(seq, DoTweenTools.DOScale(go, new Vector3(3, 3, 3), 1, null, null, (int)DG.Tweening.Ease.InQuad, 1, 0, true, 0));
		Frames(1, 0.5f);
		Near(new Vector3(2, 0, 0), go.transform.localPosition);
		Near(Vector3.one, go.transform.localScale);
		Frames(2, 0.5f);
		Near(new Vector3(4, 0, 0), go.transform.localPosition);
		Near(new Vector3(1.5f, 1.5f, 1.5f), go.transform.localScale);
		Frames(2, 0.5f);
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
		int over = 0;
		main.InitSlotInfo(() => over++, slotMatType: 2);
		main.SlotStart(4726);
		for (int i = 0; i < 1500 && over == 0; i++) EngineLoop.RunFrame(0.02f);
		Assert.Equal(1, over);
		Frames(150, 0.02f);
		// The UITexture strip runs in reverse: digit d shows at offset 0.(9 - d), reel i showing decimal digit i.
		int[] digits = { 6, 2, 7, 4 };
		for (int i = 0; i < 4; i++)
			Assert.Equal(9 - digits[i], (int)Math.Round(reels[i].uvRect.y * 10) % 10);
	}

	[Fact]
	public void PentagonWidgetFillsItsShapeInGray()
	{
		EngineLoop.Reset();
		GameObject root = new GameObject("ui");
		GameObject go = new GameObject("shape");
		go.transform.parent = root.transform;
		USShape5 shape = go.AddComponent<USShape5>();
		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = new Texture2D(200, 200);
		UIAtlas atlas = new UIAtlas { spriteMaterial = mat };
		atlas.spriteList.Add(new UISpriteData { name = "dot", x = 40, y = 60, width = 20, height = 20 });
		shape.atlas = atlas;
		shape.BuildShape(new float[] { 1, 0.5f, 1, 0.5f, 1 });
		UITools.SetUIGray(root.transform);
		EngineLoop.RunFrame(0.02f);

		UIGeometry g = shape.geometry;
		Assert.Equal(12, g.verts.Count);
		Near(Vector3.zero, g.verts[0]);
		Near(new Vector3(0, 50, 0), g.verts[1]);
		float a = 2 * Mathf.PI / 5;
		Near(new Vector3(Mathf.Sin(a) * 25, Mathf.Cos(a) * 25, 0), g.verts[2]);
		Assert.Equal(0.25f, g.uvs[0].x, 4);
		Assert.Equal(0.65f, g.uvs[0].y, 4);
		Assert.Equal(0.5f, g.cols[1].r, 4);
	}

	[Fact]
	public void PooledEffectRestartsItsTrail()
	{
		EngineLoop.Reset();
		GameObject fx = new GameObject("fxTrail");
		RecordingTrail trail = new GameObject("trail").AddComponent<RecordingTrail>();
		trail.transform.parent = fx.transform;
		fx.transform.position = new Vector3(1, 0, 0);
		EngineLoop.RunFrame(0.1f);
		fx.transform.position = new Vector3(2, 0, 0);
		EngineLoop.RunFrame(0.1f);
		Assert.Equal(2, trail.Count);

		PoolManager.DestroyAddPool(fx, 5);
		GameObject again = PoolManager.PlayEffectObject("Effects/fxTrail", null, new Vector3(3, 0, 0));
		Assert.Same(fx, again);
		Near(new Vector3(3, 0, 0), again.transform.position);
		Assert.Equal(0, trail.Count);
	}

	[Fact]
	public void FollowAndBirdReachTheirEnds()
	{
		EngineLoop.Reset();
		Follow follow = new GameObject("follow").AddComponent<Follow>();
		follow.SetPosTarget(new Vector3(8, 0, 0));
		Frames(4, 0.02f);
		Near(new Vector3(8, 0, 0), follow.transform.localPosition);

		CurveMoveBird bird = new GameObject("bird").AddComponent<CurveMoveBird>();
		foreach (Vector3 p in new[] { Vector3.zero, new Vector3(1, 2, 0), new Vector3(3, 2, 0), new Vector3(4, 0, 0) })
			bird.AddPointToPointList(p);
		bird.SetMoveTotalTime(1);
		int finished = 0;
		bird.SetFinishCallBack(() => finished++);
		Frames(60, 0.02f);
		Assert.Equal(1, finished);
		Assert.True(bird.GetIsFinish());
		Assert.True(Vector3.Distance(new Vector3(4, 0, 0), bird.transform.position) < 0.2f);
	}
}
