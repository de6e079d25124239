/*
 * Runs the lobby's picking and the map lightmap loading through Lua, with bundles written by
 * TestBundles. Picking reads Pickables.txt rows into proxy colliders, casts a ray from the camera
 * through Input.mousePosition, and swaps shaders and colours as a PickableObject changes state.
 * The lightmap tests read lightmap.txt and uv.txt from a bundle or from a Resources folder and
 * write LightmapSettings and RenderSettings. These are global, so each load replaces what the
 * previous one set. Art and Fill build the children and serialized fields a real prefab would
 * carry.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Lobby scenes: picking buildings, and lightmaps and fog for a map prefab.
public class LobbyTests
{
	// Lua loads the pickables of a lobby scene, clicks the building under the pointer and switches its states.
	[Fact]
	public void PickingInTheLobbyFromLua()
	{
		TestHost.Reset();
		// The row is type, position 0,0,10, rotation 0,0,0, scale 2,2,2 and mesh /house, as the
		// header line names them. The camera sits at the origin looking along +z, so its ray meets
		// the box's front face at z = 10 - 2/2 = 9, the hit point checked below.
		TestBundles.Write("lobby_map", "Pickables.txt", "//Type, Pos, Rot, Scale, Mesh\r\nBox,0,0,10,0,0,0,2,2,2,/house\r\n");
		TestBundles.Write("lobby_shaders", "Diffuse.shader", "Shader \"Mobile/Diffuse\" {}", "Rim.shader", "Shader \"FragShader/Rim\" {}",
			"TexOnly.shader", "Shader \"FixedShader/Tex/TexOnly\" {}");
		// Screen centre puts the ray on the camera's forward axis, straight at the box.
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		object[] r = TestHost.Lua(@"
			local scene, house = CS.UnityEngine.GameObject('lobby'), CS.UnityEngine.GameObject('house')
			house.transform.parent = scene.transform
			house:AddComponent(typeof(CS.UnityEngine.MeshRenderer)).material = CS.UnityEngine.Material(CS.UnityEngine.Shader.Find('Mobile/Diffuse'))
			house:GetComponent(typeof(CS.UnityEngine.MeshRenderer)).material.color = CS.UnityEngine.Color(1, 0.5, 0.5, 1)
			anim = house:AddComponent(typeof(CS.UnityEngine.Animation))
			cam = CS.UnityEngine.GameObject('cam'):AddComponent(typeof(CS.UnityEngine.Camera))
			local pickables = CS.PickableObject.LoadInRun(scene, CS.CTools.LoadBundleSync('lobby_map'), CS.CTools.LoadBundleSync('lobby_shaders'))
			local lobby = CS.CLobby()
			lobby.camera_LobbyMap = cam
			picked = lobby:ClickBuilding()
			picked.state = CS.PickableObject.PickableState.kPSSelected
			local hit = CS.CLobby3D.ClickGameObject(cam)
			return picked, house, hit[0], hit[1], pickables");
		MeshRenderer house = ((GameObject)r[1]).GetComponent<MeshRenderer>();
		Assert.Same(((GameObject)r[1]).GetComponent<PickableObject>(), r[0]);
		// The raycast reports an object named Pickable1 rather than the house, and the proxy under
		// the root that LoadInRun returned sits on layer 1.
		Assert.Equal((new Vector3(0, 0, 9), "Pickable1", 1), ((Vector3)r[2], ((GameObject)r[3]).name, ((GameObject)r[4]).GetComponentInChildren<PickableProxy>().gameObject.layer));
		Assert.Equal(("FragShader/Rim", new Color(0.2f, 1, 0, 1)), (house.sharedMaterial.shader.name, house.sharedMaterial.color));
		TestHost.Frames(2, 0.125f);
		Assert.True(house.sharedMaterial.HasProperty("_RimPower"));

		// Leaving the selection, to disabled or to normal, gives the material its own colour back.
		r = TestHost.Lua("local S = CS.PickableObject.PickableState picked.state = S.kPSDisabled local m = picked.gameObject:GetComponent(typeof(CS.UnityEngine.MeshRenderer)).material " +
			"local s, a, c = m.shader.name, anim.enabled, m.color picked.state = S.kPSNormal local a2 = anim.enabled picked.state = S.kPSSelected picked.state = S.kPSNormal return s, a, a2, c");
		Assert.Equal(new object[] { "FixedShader/Tex/TexOnly", false, true, new Color(1, 0.5f, 0.5f, 1) }, r);
		Assert.Equal(("Mobile/Diffuse", new Color(1, 0.5f, 0.5f, 1)), (house.sharedMaterial.shader.name, house.sharedMaterial.color));
		// From the bottom-left corner the ray passes beside the 2-unit box, so both lookups give
		// nil.
		Input.mousePosition = Vector3.zero;
		Assert.Equal(new object[] { null, null }, TestHost.Lua("local lobby = CS.CLobby() lobby.camera_LobbyMap = cam return lobby:ClickBuilding(), CS.CLobby3D.ClickGameObject(cam)"));
	}

	// Lua loads a map with its lightmaps, fog and lightmap UVs from a bundle; a prefab's own lightmap data is shown again.
	[Fact]
	public void LightmapsAndFogForMapPrefabs()
	{
		TestHost.Reset();
		// lightmap.txt gives the ambient and fog colours as hex RGB: 80 hex is 128, and 128/255 =
		// 0.502; 33, 66 and 99 hex are 51, 102 and 153, that is 0.2, 0.4 and 0.6. Each uv row is
		// renderer name, lightmap index, then four scale-offset values; index -1 leaves sky
		// without a lightmap.
		TestBundles.Write("map_lake", "lake.prefab", "", "baked.prefab", "", "LightmapFar-0.png", new Texture2D(2, 2).EncodeToPNG(),
			"lightmap.txt", "//lake\r\nambient=808080\r\nlightmap=LightmapFar-0\r\nfog=336699,Exponential,0.02,0,300\r\n",
			"uv.txt", "uv=ground,0,0.5,0.5,0.25,0.25\r\nuv=sky,-1,1,1,0,0\r\n");
		AssetBundle ab = CTools.LoadBundleSync("map_lake");
		// The bundled prefabs are empty, so Art gives lake its ground and sky children; both loads
		// must yield the same prefab for the finds on the loaded map to succeed.
		Art((GameObject)ab.LoadAsset("lake"), "ground");
		Art((GameObject)ab.LoadAsset("lake"), "sky");
		// The instance keeps the prefab's name with no (Clone) suffix and receives exactly one
		// ShaderFix.
		GameObject map = (GameObject)TestHost.Lua("return CS.LMTools.LoadLightmaps(CS.CTools.LoadBundleSync('map_lake'), 'lake')")[0];
		Renderer placed = map.transform.FindChild("ground").GetComponent<Renderer>();
		Assert.Equal(("lake", 1, "LightmapFar-0"), (map.name, map.GetComponents<ShaderFix>().Length, LightmapSettings.lightmaps[0].lightmapLight.name));
		Assert.Equal((true, FogMode.Exponential, 0.02f, "RGBA(0.200, 0.400, 0.600, 1.000)", "RGBA(0.502, 0.502, 0.502, 1.000)"),
			(RenderSettings.fog, RenderSettings.fogMode, RenderSettings.fogDensity, RenderSettings.fogColor.ToString(), RenderSettings.ambientLight.ToString()));
		// A renderer named in uv.txt, like ground, also becomes static with shadow casting off.
		Assert.Equal((0, new Vector4(0.5f, 0.5f, 0.25f, 0.25f), true, UnityEngine.Rendering.ShadowCastingMode.Off),
			(placed.lightmapIndex, placed.lightmapScaleOffset, placed.gameObject.isStatic, placed.shadowCastingMode));
		Assert.Equal(-1, map.transform.FindChild("sky").GetComponent<Renderer>().lightmapIndex);

		// Lightmap data serialized on a prefab: its renderer takes slot 1 of two lightmaps, with exponential-squared fog.
		GameObject baked = (GameObject)ab.LoadAsset("baked");
		var data = baked.AddComponent<PrefabLightmapData>();
		Type t = typeof(PrefabLightmapData);
		// RendererInfo and FogData are non-public nested types, reachable here only through
		// reflection.
		object info = Fill(Activator.CreateInstance(t.GetNestedType("RendererInfo", BindingFlags.NonPublic)),
			"renderer", Art(baked, "tower"), "lightmapIndex", 1, "lightmapOffsetScale", new Vector4(2, 2, 0, 0));
		Array infos = Array.CreateInstance(info.GetType(), 1);
		infos.SetValue(info, 0);
		Fill(data, "m_RendererInfo", infos, "m_Lightmaps", new[] { new Texture2D(1, 1), new Texture2D(1, 1) },
			"fogData", Fill(Activator.CreateInstance(t.GetNestedType("FogData", BindingFlags.NonPublic)), "useFog", true, "fogMode", FogMode.ExponentialSquared, "fogDensity", 0.05f));
		// Instantiating through CTools already applies the prefab's two lightmaps and its fog, as
		// the next assert shows.
		GameObject tower = CTools.Instantiate(baked, null, Vector3.zero, Vector3.one);
		Assert.Equal((2, FogMode.ExponentialSquared), (LightmapSettings.lightmaps.Length, RenderSettings.fogMode));
		// Reloading the lake map replaces the global settings with its single lightmap and
		// exponential fog, which leaves the tower's slot 1 out of range.
		TestHost.Lua("CS.LMTools.LoadLightmaps(CS.CTools.LoadBundleSync('map_lake'), 'lake')");
		Assert.Equal((1, FogMode.Exponential), (LightmapSettings.lightmaps.Length, RenderSettings.fogMode));
		// ResetShow restores the prefab's two lightmaps, fog mode and density, and reassigns its
		// renderer to slot 1 with scale-offset 2, 2, 0, 0.
		TestHost.Lua("CS.UnityEngine.GameObject.Find('baked(Clone)'):GetComponent(typeof(CS.PrefabLightmapData)):ResetShow()");
		Renderer towerRenderer = tower.transform.FindChild("tower").GetComponent<Renderer>();
		Assert.Equal((2, FogMode.ExponentialSquared, 0.05f, 1, new Vector4(2, 2, 0, 0)),
			(LightmapSettings.lightmaps.Length, RenderSettings.fogMode, RenderSettings.fogDensity, towerRenderer.lightmapIndex, towerRenderer.lightmapScaleOffset));
	}

	// Lightmaps in the editor preview: lightmap.txt, its lightmaps and uv.txt beside a scene under Resources/; the fog numbers keep
	// their decimal points under a comma locale.
	[Fact]
	public void LightmapsForTheEditorPreviewUnderACommaLocale()
	{
		TestHost.Reset();
		// LoadLightmapInEditor is given 'PreviewLake/lake' and reads its files from the
		// PreviewLake folder under Resources in the test's base directory.
		string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "PreviewLake") + "/";
		Directory.CreateDirectory(dir);
		// The fog row is colour, mode, density 0.5, start 2.5 and end 300; the asserts read back
		// the density and the start.
		File.WriteAllText(dir + "lightmap.txt", "lightmap=LightmapFar-0\r\nfog=336699,Linear,0.5,2.5,300\r\n");
		File.WriteAllText(dir + "uv.txt", "uv=ground,0,2,2,1,1\r\n");
		File.WriteAllBytes(dir + "LightmapFar-0.png", new Texture2D(2, 2).EncodeToPNG());
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			var map = new GameObject("lake");
			Renderer ground = Art(map, "ground");
			Assert.True(LMTools.LoadLightmapInEditor("PreviewLake/lake", map));
			Assert.Equal(("LightmapFar-0", 0.5f, 2.5f), (LightmapSettings.lightmaps[0].lightmapLight.name, RenderSettings.fogDensity, RenderSettings.fogStartDistance));
			Assert.Equal((0, new Vector4(2, 2, 1, 1)), (ground.lightmapIndex, ground.lightmapScaleOffset));
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			// The folder is removed even on failure, so no stale lightmap files feed a later run.
			Directory.Delete(dir, true);
		}
	}

	// The art a placeholder prefab stands for: a child with a renderer.
	static Renderer Art(GameObject prefab, string child)
	{
		// The child is created in the scene and then parented. Its renderer is returned so that
		// callers can read the lightmap index and scale-offset assigned to it later.
		var go = new GameObject(child);
		var r = go.AddComponent<MeshRenderer>();
		go.transform.parent = prefab.transform;
		return r;
	}

	// Serialized fields, as the engine fills them when it loads a prefab.
	static object Fill(object o, params object[] fieldThenValue)
	{
		// Arguments come in name, value pairs. A name that matches no instance field makes
		// GetField return null and SetValue throw, and an odd count reads past the end. o is
		// returned so calls can nest, as with FogData above.
		for (int i = 0; i < fieldThenValue.Length; i += 2)
			o.GetType().GetField((string)fieldThenValue[i], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, fieldThenValue[i + 1]);
		return o;
	}
}
