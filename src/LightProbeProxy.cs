/*
 * Holds a serialized array of object references, with three empty slots by default.
 */
using UnityEngine;

public class LightProbeProxy : MonoBehaviour
{
	public GameObject[] _Objects=new GameObject[3];
}
