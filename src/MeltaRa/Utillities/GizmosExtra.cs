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
            // Start point is the up vector scaled to the radius and turned 90 degrees about world
            // X; it is then stepped around the up axis.
            var pA = Quaternion.Euler(90, 0, 0) * (up * size);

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
            // world Z and pulled back from the tip.
            Gizmos.DrawLine(to, to - Quaternion.Euler(0, 0, 45) * delta);
            Gizmos.DrawLine(to, to - Quaternion.Euler(0, 0, -45) * delta);
        }
    }
}
