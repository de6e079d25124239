using UnityEngine;

/// <summary>
/// Marker component; LoadLightmaps adds it once to each map root.
/// </summary>
public class ShaderFix : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
}
