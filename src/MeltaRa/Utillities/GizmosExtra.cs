using UnityEngine;

namespace MeltaRa.Utillities
{
	/// <summary>
	/// Draws additional shapes in the editor via Gizmos
	/// </summary>
	public static class GizmosExtra
    {
        /// <summary>
        /// Gizmoses the draw circle.
        /// </summary>
        /// <param name="position">Where the circle should be drawn</param>
        /// <param name="up">The up direction of the circle</param>
        /// <param name="size">Radius of the circle</param>
        /// <param name="divisions">How smooth does the circle need to be</param>
        public static void GizmosDrawCircle(Vector3 position, Vector3 up, float size, int divisions)
        {
            // Start point is a radius at right angles to up, as long as up scaled by size (for an up
            // in the YZ plane, up turned 90 degrees about world X); it is then stepped around the up
            // axis.
            var pA = Vector3.Cross(Mathf.Abs(up.normalized.x) < 0.9f ? Vector3.right : Vector3.up, up).normalized * (up.magnitude * size);

            for (var i = 0; i < divisions; i++)
            {
                // Each step turns the previous point by 360/divisions degrees; 4 divisions draws a
                // square, and zero or fewer draws nothing.
                var pB = Quaternion.AngleAxis((360.0f / divisions), up) * pA;
                Gizmos.DrawLine(position + pA, position + pB);
                pA = pB;
            }
        }

        /// <summary>
        /// Gizmoses the draw arrow.
        /// </summary>
        /// <param name="from">Where the line strarts</param>
        /// <param name="to">Where the arrow is</param>
        /// <param name="arrowSize">Size of the arrow (the arrow wings only)</param>
        public static void GizmosDrawArrow(Vector3 from, Vector3 to, float arrowSize)
        {
            Gizmos.DrawLine(@from, to);
            var delta = to - @from;
            delta = delta.normalized * arrowSize;
            // Each wing is the shaft direction, arrowSize long, turned 45 degrees either way about
            // world Z (about world Y for a shaft along Z) and pulled back from the tip.
            var axis = Mathf.Abs(delta.normalized.z) < 0.9f ? Vector3.forward : Vector3.up;
            Gizmos.DrawLine(to, to - Quaternion.AngleAxis(45, axis) * delta);
            Gizmos.DrawLine(to, to - Quaternion.AngleAxis(-45, axis) * delta);
        }
    }
}
