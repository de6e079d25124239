// Stand-in for the Unity engine: Ray (the direction is kept normalized, as in Unity).
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_origin, m_direction;

		public Vector3 origin { get => m_origin; set => m_origin = value; }
		public Vector3 direction { get => m_direction; set => m_direction = value.normalized; }

		public override string ToString() => "Origin: " + m_origin + ", Dir: " + m_direction;
	}
}
