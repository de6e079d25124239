/*
 * Applies baked lighting to a map loaded from an AssetBundle or from Resources, driven by two text
 * files. setLightmap parses the lightmap text, applying ambient and fog to RenderSettings and
 * returning lightmap texture names. The private LoadLightmaps turns those names into
 * LightmapSettings.lightmaps, instantiates the map prefab, and then calls setLightmapUV.
 * setLightmapUV pushes per-renderer lightmap index and scale/offset onto nodes matched by name.
 * saveCurrLightmap and loadSavedLightmap share two static fields, so a save must come before the
 * load it is meant to restore.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class LMTools
{
	/// <summary>
	/// One parsed "uv" line: the renderer is found by node name, and its lightmap index and
	/// scale/offset vector are set from the entry.
	/// </summary>
	class UVInfo
	{
		public string nodeName;
		public int lightmapIndex;
		public Vector4 info;
	}
	/// <summary>
	/// Snapshot of the fog settings, filled only while fog is on.
	/// </summary>
	class FogData
	{
		public Color fogColor;
		public FogMode fogMode;
		public float fogDensity;
		public float fogStartDistance;
		public float fogEndDistance;
	}

	static Color _bgColorDefault = CTools.ParseColor("526f74");

	/// <summary>
	/// Holds the array reference taken by saveCurrLightmap; loadSavedLightmap hands it back and
	/// then clears it.
	/// </summary>
	static LightmapData[] savedLightmapData;
	static FogData savedFogData;
	
	/// <summary>
	/// Gives the distance at which fog leaves 3/1000 of the surface colour. For exponential fog,
	/// exp(-d·density) = 0.003 when d = ln(1000/3)/density, so density 0.01 gives about 581. The
	/// squared mode takes the square root, which gives about 241. Linear fog returns its end
	/// distance.
	/// </summary>
	static float CalculateFarPlaneByFog ()
	{
		if(RenderSettings.fogMode == FogMode.Exponential){
			return Mathf.Log(1000.0f/3)/RenderSettings.fogDensity;
		}else if(RenderSettings.fogMode == FogMode.ExponentialSquared){
			return Mathf.Sqrt(Mathf.Log(1000.0f/3))/RenderSettings.fogDensity;
		}
		return RenderSettings.fogEndDistance;
	}
	
	#region Pub Func
	
	/// <summary>
	/// Loads the named prefab and both text files from the bundle. The null folder makes the shared
	/// overload read textures from the same bundle.
	/// </summary>
	public static GameObject LoadLightmaps(AssetBundle ab, string mapName)
	{
		GameObject mapPfb = ab.LoadAsset(mapName) as GameObject;
		TextAsset lightmapTxt = ab.LoadAsset("lightmap.txt") as TextAsset;
		TextAsset uvTxt = ab.LoadAsset("uv.txt") as TextAsset;
		return LoadLightmaps(ab, mapPfb, lightmapTxt, uvTxt, null);
	} 
	
	public static GameObject LoadLightmaps(string mapPath)
	{
		// Folder keeps the trailing slash, so "Maps/Town/town" gives "Maps/Town/". With no '/',
		// the index is -1 and the folder is empty, so the files load from the Resources root.
		int index = mapPath.LastIndexOf("/");
		string folder = mapPath.Substring(0, index+1);
		TextAsset lightmapTxt = Resources.Load(folder+"lightmap") as TextAsset; 
		TextAsset uvTxt = Resources.Load(folder+"uv") as TextAsset;	
		GameObject mapPfb = Resources.Load(mapPath) as GameObject; 
		return LoadLightmaps(null, mapPfb, lightmapTxt, uvTxt , folder);
	}
	
	static GameObject LoadLightmaps(AssetBundle ab, GameObject mapPfb, TextAsset lightmapTxt ,TextAsset uvTxt , string folder)
	{
		// Clears the lightmaps first, so a text with no lightmap lines leaves the scene without
		// any lightmaps rather than with the previous map's.
		LightmapSettings.lightmaps = null;
		List<string> listLMName = setLightmap(lightmapTxt);
		if(listLMName != null)
		{
			LightmapData[] data = new LightmapData[listLMName.Count];
			for(int i=0; i<listLMName.Count; i++)
			{
				LightmapData temp = new LightmapData();
				string curLMName = listLMName[i];
				// A bundle wins over a folder. If both are null, each LightmapData is left without
				// a texture.
				if(ab != null)
				{
					temp.lightmapLight = ab.LoadAsset(curLMName) as Texture2D;
					temp.lightmapDir = null;
					if(temp.lightmapLight == null)
					{
						Debug.LogError("从Bundle:" + curLMName + "载入光图失败");
					}
					else
					{
						Debug.Log("从Bundle:" + curLMName + "载入光图成功");
					}
				}
				else if(folder != null)
				{
					temp.lightmapLight = Resources.Load(folder + curLMName) as Texture2D;
					temp.lightmapDir = null;
					if(temp.lightmapLight == null)
					{
						Debug.LogError("从Resources:" + folder + curLMName + "载入光图失败");
					}
					else
					{
						Debug.Log("从Resources:" + folder + curLMName + "载入光图成功");
					}
				}
				data[i] = temp;
			}
			LightmapSettings.lightmaps = data;
		}
		// Set on every call, even when no lightmaps were listed.
		LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
		
		if(mapPfb != null)
		{
			GameObject map = UnityEngine.Object.Instantiate(mapPfb);
			// Removes the clone suffix so the instance's own name reads like the prefab's, since
			// setLightmapIndex compares names as they are.
			map.name = map.name.Replace("(Clone)", string.Empty);			
			if(map.GetComponent<ShaderFix>() ==null)
			{
				map.AddComponent<ShaderFix>();
			}
			if(uvTxt != null){
				setLightmapUV(map,uvTxt);
			}
			// Looked up by name through reflection. If the type cannot be resolved, the step is
			// skipped.
			Type type = Type.GetType("T4MObjSC");
			if(type != null)
			{
				Component[] components = map.GetComponentsInChildren(type, true);
				if (components != null)
				{
					for (int i = 0; i < components.Length; i++)
					{
						GameObject.Destroy(components[i]);
					}
				}
			}
			// The true argument includes inactive children, so shadow casting is turned off for
			// them too.
			Renderer[] renderers = map.GetComponentsInChildren<Renderer>(true);
			if (renderers != null)
			{
				for (int i = 0; i < renderers.Length; i++)
				{
					renderers[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				}
			}

			return map;
		}
		return null;
	}
	
	/// <summary>
	/// Each line is "key=value[,value...]". Lines beginning with '/' are skipped, keys are
	/// case-insensitive, and a missing value index throws. Returns null when the text is null or
	/// empty, without touching RenderSettings. It also returns null when no lightmap lines exist,
	/// but by then ambient and fog have already been applied.
	/// </summary>
	public static List<string> setLightmap(TextAsset lightmapTxt)
	{
		if(lightmapTxt == null)
		{
			return null;
		}
		string[] vs = lightmapTxt.text.Split(new char[]{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
		if(vs.Length <= 0)
		{
			return null;
		}
		List<string> listLightmapName = new List<string>();
		Color newAmbient = Color.white;
		Color newBgColor = _bgColorDefault;
		// Fog is switched off before parsing, so it stays on only if a "fog" line appears. Ambient
		// likewise falls back to white.
		RenderSettings.fog = false;
		foreach(string v in vs)
		{
			if(v[0]== '/')
			{
				continue;
			}
			// Both '=' and ',' split, so "fog=color,mode,density,start,end" yields indices 1 to 5.
			string[] temp = v.Split(new char[]{'=',','}, StringSplitOptions.RemoveEmptyEntries);
			string key = temp[0].ToLower();
			if("ambient"==key)
			{
				newAmbient = CTools.ParseColor(temp[1]);
			}
			else if("lightmap"==key)
			{
				listLightmapName.Add(temp[1]);
			}
			else if("bgcolor"==key)
			{
				newBgColor = CTools.ParseColor(temp[1]);
			}
			else if("fog"==key)
			{
				RenderSettings.fog = true;
				RenderSettings.fogColor = CTools.ParseColor(temp [1]);
				string modeStr = temp[2];
				FogMode mode = FogMode.Linear;
				// Mode names are case-sensitive, and anything unrecognised stays Linear.
				if(modeStr == "Linear")
				{
					mode = FogMode.Linear;
				}
				else if(modeStr == "Exponential")
				{
					mode = FogMode.Exponential;
				}
				else if(modeStr == "ExponentialSquared")
				{
					mode = FogMode.ExponentialSquared;
				}
				RenderSettings.fogMode = mode;
				// The file writes decimal points whatever the device's locale.
				RenderSettings.fogDensity = float.Parse(temp[3], System.Globalization.CultureInfo.InvariantCulture);
				RenderSettings.fogStartDistance = float.Parse(temp[4], System.Globalization.CultureInfo.InvariantCulture);
				RenderSettings.fogEndDistance = float.Parse(temp[5], System.Globalization.CultureInfo.InvariantCulture);
				newBgColor = RenderSettings.fogColor;
			}
		}

		RenderSettings.ambientLight = newAmbient;
		if(listLightmapName.Count>0)
		{
			return listLightmapName;
		}
		return null;
	}
	
	/// <summary>
	/// Lines look like "uv=node,index,x,y,z,w", and entries with a negative index are dropped.
	/// Returns false only for a null or empty text. It returns true even when no node matches.
	/// </summary>
	public static bool setLightmapUV(GameObject map,TextAsset uvTxt)
	{
		if(uvTxt == null){
			return false;
		}
		string[] vs = uvTxt.text.Split(new char[]{'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
		if(vs.Length <= 0)
		{
			return false;
		}
		List<UVInfo> curInfos = new List<UVInfo>();
		foreach(string v in vs)
		{
			if(v[0]== '/')
			{
				continue;
			}
			string[] temp = v.Split (new char[]{'=',','}, StringSplitOptions.RemoveEmptyEntries);
			string key = temp[0].ToLower();
			if(key.Equals("uv"))
			{
				UVInfo info = new UVInfo();
				int lightmapIndex = CTools.str2int(temp[2]);
				if(lightmapIndex>=0)
				{
					info.nodeName = temp[1];
					info.lightmapIndex = CTools.str2int(temp[2]);
					Vector4 vec = new Vector4(
					CTools.str2float(temp[3]),
					CTools.str2float(temp[4]),
					CTools.str2float(temp[5]),
					CTools.str2float(temp[6])
						);
					info.info = vec;
					curInfos.Add(info);
				}
				
			}
		}
		GameObject[] nodes = CTools.getAllNode(map);
		foreach(GameObject node in nodes)
		{
			setLightmapIndex(curInfos,node);
		}	
		return true;
	}
	
	/// <summary>
	/// Scans the whole list for each node. If several entries share a name, each is applied in turn
	/// and the last one wins. Nodes without a Renderer are ignored.
	/// </summary>
	static void setLightmapIndex(List<UVInfo> list,GameObject node)
	{
		foreach(UVInfo info in list)
		{
			if(info.nodeName.Equals(node.name))
			{
				Renderer r = node.GetComponent<Renderer>();
				if(r!=null)
				{
					// The node is marked static along with the index and scale/offset.
					node.isStatic = true;
					r.lightmapIndex = info.lightmapIndex;
					r.lightmapScaleOffset = info.info;
				}
			}
		}
	}
	#endregion
	
	#region For Editor Preview 

	/// <summary>
	/// Returns false for an empty path or a missing lightmap text. Returns true when no lightmap
	/// names are listed, though ambient and fog are still applied.
	/// </summary>
	public static bool LoadLightmapInEditor(string pathScene, GameObject go)
	{
		LightmapSettings.lightmaps = null;
		
		if(pathScene.Length<=0)
		{
			return false;
		}

		string folder = String.Empty;
		int index = pathScene.LastIndexOf('/');
		if(index>=0)
		{
			folder = pathScene.Substring(0, index + 1);
		}

		TextAsset lightmap = null;


		lightmap = Resources.Load(folder+"lightmap") as TextAsset; 
		if(!lightmap)
		{
			return false;
		}
		
		
		LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
		
		LightmapSettings.lightmaps = null;
		
		List<string> listLMName = setLightmap(lightmap);
		if(listLMName == null || listLMName.Count <= 0)
		{
			return true;
		}	
		
		LightmapData[] data = new LightmapData[listLMName.Count];
		for(int i=0; i<listLMName.Count; i++)
		{
			LightmapData temp = new LightmapData();
			string curLMName = listLMName[i];
			// A name without '/' is taken relative to the scene's folder; one containing '/' is
			// used as a full Resources path.
			if(curLMName.IndexOf('/')<0)
			{
				curLMName = folder + listLMName[i];
			}

			temp.lightmapLight = Resources.Load(curLMName) as Texture2D;
			temp.lightmapDir = null;
			data[i] = temp;
		}
		LightmapSettings.lightmaps = data;

		TextAsset uvTxt = Resources.Load(folder+"uv") as TextAsset;
		// By this point the lightmaps are already assigned, so a false return here does not undo
		// them.
		if(!uvTxt){
			Debug.LogWarning("没有找到uv.txt文件在路径"+folder + "uv.txt");
			return false;
		}
		setLightmapUV(go,uvTxt);
		return true;
	}

	/// <summary>
	/// Stores the array reference rather than a copy. Ambient light is not saved.
	/// </summary>
	public static void saveCurrLightmap ()
	{
		savedLightmapData = LightmapSettings.lightmaps;
		if(RenderSettings.fog)
		{
			savedFogData = new FogData();
			savedFogData.fogColor = RenderSettings.fogColor;
			savedFogData.fogMode = RenderSettings.fogMode;
			savedFogData.fogDensity = RenderSettings.fogDensity;
			savedFogData.fogStartDistance = RenderSettings.fogStartDistance;
			savedFogData.fogEndDistance = RenderSettings.fogEndDistance;
		}else{
			savedFogData = null;
		}
	}
	
	/// <summary>
	/// Both saved fields are cleared afterwards, so calling this twice leaves the scene with null
	/// lightmaps and fog off.
	/// </summary>
	public static void loadSavedLightmap () {
		LightmapSettings.lightmaps = savedLightmapData;
		if(savedFogData != null)
		{
			RenderSettings.fog = true;
			RenderSettings.fogColor = savedFogData.fogColor;
			RenderSettings.fogMode = savedFogData.fogMode;
			RenderSettings.fogDensity = savedFogData.fogDensity;
			RenderSettings.fogStartDistance = savedFogData.fogStartDistance;
			RenderSettings.fogEndDistance = savedFogData.fogEndDistance;
		}else{
			RenderSettings.fog = false;
		}
		savedLightmapData = null;
		savedFogData = null;
	}
	#endregion
}
