/*
 * Restores lightmaps, per-renderer lightmap indices, and fog from serialized fields whenever the
 * component wakes. Because it also executes in edit mode, this happens in the editor too.
 * ResetShow repeats the same step on demand.
 */
using UnityEngine;
using XLua;

[ExecuteInEditMode]
[DisallowMultipleComponent]
[LuaCallCSharp(XLua.GenFlag.No)]
public class PrefabLightmapData : MonoBehaviour
{
	[SerializeField] private RendererInfo[] m_RendererInfo;

	[SerializeField] private Texture2D[] m_Lightmaps;
	
	[SerializeField] private FogData fogData;
	
	private const string LIGHTMAP_RESOURCE_PATH = "Assets/Resources/Lightmaps/";


	#region Main
	private void Awake()
	{
		ApplyLightmaps(m_RendererInfo, m_Lightmaps, fogData);
	}

	public void ResetShow()
	{
		ApplyLightmaps(m_RendererInfo, m_Lightmaps, fogData);
	}
	#endregion
	
	[System.Serializable]
	private struct Texture2D_Remap
	{
		public int originalLightmapIndex;
		public Texture2D originalLightmap;
		public Texture2D lightmap0;
		public Texture2D lightmap1;
	}
	
	[System.Serializable]
	private struct FogData
	{
		public bool useFog;
		public Color fogColor;
		public FogMode fogMode;
		public float fogDensity;
		public float fogStartDistance;
		public float fogEndDistance;
	}
	
	[System.Serializable]
	private struct RendererInfo
	{
		public Renderer renderer;
		public int lightmapIndex;
		public Vector4 lightmapOffsetScale;
	}

	/// <summary>
	/// Returns early when there is no renderer info, leaving the lightmaps and fog untouched.
	/// Otherwise it rebuilds LightmapSettings.lightmaps from the stored textures in order.
	/// </summary>
	private static void ApplyLightmaps(RendererInfo[] rendererInfo, Texture2D[] lightmaps, FogData fogData)
	{
		int lightmapOffsetIndex = 0;
		if (rendererInfo == null || rendererInfo.Length == 0)
		{
			return;
		}
		
		LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
		LightmapSettings.lightmaps = null;
		
		int[] arrayOffsetIndex;

        	System.Collections.Generic.List<LightmapData> data =
            	new System.Collections.Generic.List<LightmapData>();
        	arrayOffsetIndex = new int[lightmaps.Length];
        	for (int i = 0; i < lightmaps.Length; i++)
        	{
            		// This offset equals i, so the map is the identity: a stored index of 2
            		// selects lightmaps[2].
            		arrayOffsetIndex[i] = lightmapOffsetIndex;
            		LightmapData temp = new LightmapData();
            		temp.lightmapLight = lightmaps[i];
            		data.Add(temp);
            		++lightmapOffsetIndex;
        	}
   		LightmapData[] lightmapArray = new LightmapData[lightmapOffsetIndex];
  		data.CopyTo(lightmapArray, 0);
        	ApplyRendererInfo(rendererInfo, arrayOffsetIndex);

		// The scene lightmaps are replaced completely by this prefab's textures.
		LightmapSettings.lightmaps = lightmapArray;
		
		// RenderSettings
		RenderSettings.fog = fogData.useFog;
		RenderSettings.fogColor = fogData.fogColor;
		RenderSettings.fogMode = fogData.fogMode;
		RenderSettings.fogDensity = fogData.fogDensity;
		RenderSettings.fogStartDistance = fogData.fogStartDistance;
		RenderSettings.fogEndDistance = fogData.fogEndDistance;
	}

	private static void ApplyRendererInfo(RendererInfo[] infos, int[] arrayOffsetIndex)
	{
		for (int i = 0; i < infos.Length; i++)
		{
			RendererInfo info = infos[i];
			// The stored index must be within the lightmap array, because it is used directly as
			// an array index.
			info.renderer.lightmapIndex = arrayOffsetIndex[info.lightmapIndex];
			info.renderer.lightmapScaleOffset = info.lightmapOffsetScale;
		}
	}
}
