/*
 * Holds static box dimensions and grid spacing; CurveMove reads the box sizes for random track
 * ends. Start steps x, y and z through the box at intervals of space, from each lower face up to,
 * but not including, the upper face.
 */
using System.Collections.Generic;
using UnityEngine;
public class TargetMatrix : MonoBehaviour
{
    public static float space = 1;
    public static float centerX = 0;
    public static float centerY = 0;
    public static float centerZ = 0;
    /// <summary>
    /// These are full extents, and users take half of each on either side of the centre.
    /// </summary>
    public static float boxWidth = 21;
    public static float boxHeight = 12;
    public static float boxDepth = 15;
    public static List<Vector3> matrix;

    void Start()
    {
        for (float x = centerX - boxWidth / 2; x < centerX + boxWidth / 2; x += space)
        {
            for (float y = centerY - boxHeight / 2; y < centerY + boxHeight / 2; y += space)
            {
                for (float z = centerZ - boxDepth / 2; z < centerZ + boxDepth / 2; z += space)
                {
                }
            }
        }
    }
    
    void Update()
    {
        
    }
}
