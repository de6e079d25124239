/*
 * Builds GameObjects with effect components and pumps fixed-length frames to see what each does
 * over time. Cases cover timed destroy, hide and reactivation, and a particle director that starts
 * and stops emitters in stages. Others cover scaling a particle tree, render-queue changes and
 * fading renderers between a viewer and its targets. The rest cover a post effect's material and
 * objects that turn to the camera or move off screen. Times below add up the 0.1 s frames passed
 * to TestHost.Frames.
 */
using PokerUtil;
using UnityEngine;
using Utilities;
using Xunit;

// Particle, lifetime and rendering components at work over the frame loop.
public class EffectTests
{
	/// <summary>
	/// Makes a named object, under parent when one is given, and adds T to it.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	// Timed life: destroy, disappear, hide, notify-then-destroy, hide-then-show.
	[Fact]
	public void TimedLifeComponents()
	{
		TestHost.Reset();
		Add<AutoDestroy>("destroy").fLife = 0.5f;
		var disappear = Add<AutoDisappear>("disappear");
		disappear.fLife = 0.5f;
		var hide = Add<AutoHide>("hide");
		hide.fLife = 0.5f;
		var destroyer = Add<ParticleDestroyer>("destroyer");
		destroyer.delayTime = 0.9f;
		destroyer.notifyTime = 0.5f;
		int notified = 0;
		destroyer.registEvent(() => notified++);
		var delay = Add<Delay>("delay");
		delay.delayTime = 0.5f;

		// At 0.3 s Delay has already hidden its object, and no 0.5 s timer has fired yet.
		TestHost.Frames(3, 0.1f);
		Assert.False(delay.gameObject.activeSelf);
		Assert.True(hide.gameObject.activeSelf && disappear.gameObject.activeSelf && GameObject.Find("destroy") != null);
		// At 0.7 s the 0.5 s timers have fired. destroy is gone, disappear is both hidden and
		// disabled, hide is hidden, and Delay shows its object again. The destroyer notified once
		// at 0.5 s but lives until 0.9 s.
		TestHost.Frames(4, 0.1f);
		Assert.Null(GameObject.Find("destroy"));
		Assert.False(disappear.gameObject.activeSelf || disappear.enabled || hide.gameObject.activeSelf);
		Assert.True(delay.gameObject.activeSelf);
		Assert.Equal(1, notified);
		Assert.NotNull(GameObject.Find("destroyer"));

		// Showing hide again and toggling delay off and on restart their timers.
		hide.gameObject.SetActive(true);
		delay.gameObject.SetActive(false);
		delay.gameObject.SetActive(true);
		// At 1.1 s, 0.4 s after the restart, hide is still shown and delay still hidden. The
		// destroyer's 0.9 s has passed.
		TestHost.Frames(4, 0.1f);
		Assert.True(hide.gameObject.activeSelf);
		Assert.False(delay.gameObject.activeSelf);
		Assert.Null(GameObject.Find("destroyer"));
		// At 1.4 s both restarted timers, begun 0.7 s ago, have passed 0.5 s.
		TestHost.Frames(3, 0.1f);
		Assert.False(hide.gameObject.activeSelf);
		Assert.True(delay.gameObject.activeSelf);
	}

	// Particles: staged emitters with a finish event; scaling a whole effect.
	[Fact]
	public void ParticleDirectorAndPlayer()
	{
		TestHost.Reset();
		var director = new GameObject("fx").AddComponent<ParticleDirector>();
		var parts = new[] { Add<ParticleEmitter>("a", director.transform), Add<ParticleEmitter>("b", director.transform) };
		// An unset part in between is passed over.
		director.parts = new[] { parts[0].gameObject, null, parts[1].gameObject };
		// Begin times are indexed like parts, so the null entry's 0.1 is never used. a runs from
		// 0.05 to 0.35 s and b from 0.5 to 0.8 s.
		director.beginTimes = new[] { 0.05f, 0.1f, 0.5f };
		director.lifeTimes = new[] { 0.3f, 0.3f, 0.3f };
		director.destroyTime = 1.2f;
		GameObject finished = null;
		director.ParticleFinish += sender => finished = sender;

		// At 0.2 s a is emitting and b is not yet active.
		TestHost.Frames(2, 0.1f);
		Assert.Equal((true, true, false, false), (parts[0].gameObject.activeSelf, parts[0].emit, parts[1].gameObject.activeSelf, parts[1].emit));
		// At 0.5 s a has stopped, and b is still inactive at its exact begin time.
		TestHost.Frames(3, 0.1f);
		Assert.Equal((false, false), (parts[0].emit, parts[1].gameObject.activeSelf));
		TestHost.Frames(2, 0.1f);
		Assert.True(parts[1].gameObject.activeSelf && parts[1].emit);
		Assert.Null(finished);
		// At 1.4 s b has stopped and destroyTime 1.2 has passed. The event received the director's
		// object, and the director is destroyed.
		TestHost.Frames(7, 0.1f);
		Assert.False(parts[1].emit);
		Assert.Same(director.gameObject, finished);
		Assert.True(director == null);

		var root = new GameObject("effect");
		var ps = Add<ParticleSystem>("spark", root.transform);
		var emitter = ps.gameObject.AddComponent<ParticleEmitter>();
		// spark is inactive yet is still scaled below.
		ps.gameObject.SetActive(false);
		// A particle system without a legacy emitter is scaled too.
		var modern = Add<ParticleSystem>("modern", root.transform);
		var player = root.AddComponent<ParticlePlayer>();
		player.setScale(2);
		player.reset();
		player.play();
		// Each expected value follows from scale 2 and covers the inactive spark, its legacy
		// emitter and the emitter-less modern system.
		Assert.Equal((2f, 10f, 0.2f, 6f, 2f), (ps.startSize, ps.startSpeed, emitter.maxSize, emitter.maxEnergy, modern.startSize));
	}

	// Rendering: render queues, fading what stands between a target and the viewer, a post effect's own material.
	[Fact]
	public void RenderQueuesTransparencyAndPostEffect()
	{
		TestHost.Reset();
		var shared = new Material(Shader.Find("Particles/Additive"));
		var control = Add<ControlParticle>("particle");
		control.gameObject.AddComponent<MeshRenderer>().sharedMaterial = shared;
		control.runOnlyOnce = true;
		control.renderQueue = 3100;
		var queue = new GameObject("queue");
		// Created inactive so the material is set before the component first runs; it then gets
		// the default queue 3000.
		queue.SetActive(false);
		var change = queue.AddComponent<RenderQueueChange>();
		change.material = new Material(shared.shader);
		queue.SetActive(true);

		var viewer = Add<Obstacle2transparente>("viewer");
		viewer.transform.position = new Vector3(0, 0, -10);
		var target = new GameObject("target");
		viewer._targets.Add(target);
		var wall = Add<BoxCollider>("wall");
		wall.transform.position = new Vector3(0, 0, -5);
		var wallMaterial = new Material(shared.shader);
		wallMaterial.color = Color.white;
		var wallRenderer = wall.gameObject.AddComponent<MeshRenderer>();
		wallRenderer.sharedMaterial = wallMaterial;
		// A second wall nearer the target, and a box beyond the viewer that is not in between.
		MeshRenderer Box(string name, float z)
		{
			var box = Add<BoxCollider>(name);
			box.transform.position = new Vector3(0, 0, z);
			var r = box.gameObject.AddComponent<MeshRenderer>();
			r.sharedMaterial = new Material(shared.shader) { color = Color.white };
			return r;
		}
		var inner = Box("inner", -3);
		var beyond = Box("beyond", -15);

		TestHost.Frames(2);
		// ControlParticle writes 3100 into the shared material and, with runOnlyOnce, disables
		// itself. A new queueValue applies at once, without a frame.
		Assert.Equal((3100, false, 3000), (shared.renderQueue, control.enabled, change.material.renderQueue));
		change.queueValue = 3200;
		Assert.Equal(3200, change.material.renderQueue);
		// The viewer is at z -10 and the target at 0. The walls at -5 and -3 lie between and fade
		// to alpha 0.15, while the box at -15 is behind the viewer and stays opaque. wallMaterial
		// keeps alpha 1, so the fade uses a material other than the one assigned.
		Assert.Equal((0.15f, 0.15f, 1f), (wallRenderer.sharedMaterial.color.a, inner.sharedMaterial.color.a, beyond.sharedMaterial.color.a));
		Assert.Equal(1f, wallMaterial.color.a);
		wall.transform.position = new Vector3(5, 0, -5);
		TestHost.Frames(1);
		// Moved to x 5, the wall is no longer in between and gets alpha 1 back after one frame.
		Assert.Equal((1f, 0.15f), (wallRenderer.sharedMaterial.color.a, inner.sharedMaterial.color.a));

		var post = new GameObject("camera").AddComponent<PostEffectBase>();
		post.shader = Shader.Find("Hidden/Blur");
		Material made = post._Material;
		// A Camera is present once the component is added. _Material is built on first read from
		// shader with DontSave and reused after that.
		Assert.NotNull(post.GetComponent<Camera>());
		Assert.Equal((post.shader, HideFlags.DontSave), (made.shader, made.hideFlags));
		Assert.Same(made, post._Material);
	}

	// Movement: a billboard turning to the camera, a bull crossing the screen and leaving.
	[Fact]
	public void BillboardAndBullFly()
	{
		TestHost.Reset();
		new GameObject("camera").AddComponent<Camera>().transform.position = new Vector3(10, 5, 0);
		var billboard = Add<LookAtCamera>("billboard");
		var flat = Add<LookAtCamera>("flat");
		flat.bClearYRotate = true;
		var bull = Add<BullFly>("bull");
		bull.transform.localPosition = new Vector3(600, 0, 0);

		TestHost.Frames(10, 0.1f);
		Vector3 f = billboard.transform.forward;
		// The camera is at (10, 5, 0) and the billboard at the origin, so its forward vector is
		// (10, 5, 0) divided by √125.
		Assert.Equal(10 / Mathf.Sqrt(125), f.x, 4);
		Assert.Equal(5 / Mathf.Sqrt(125), f.y, 4);
		// bClearYRotate holds the y rotation at 0.
		Assert.Equal(0f, flat.transform.eulerAngles.y, 3);
		// After 1 s the bull has gone from 600 to 380, which is 220 units per second. By 6 s it
		// has removed itself.
		Assert.Equal(380f, bull.transform.localPosition.x, 2);
		TestHost.Frames(50, 0.1f);
		Assert.True(bull == null);
	}
}
