/*
 * Component holding a target GameObject and a last-distance value that starts at 0.
 */
using UnityEngine;

public class DistanceMeasure : MonoBehaviour
{
    public GameObject target;
    float lastDis = 0;

    void Start()
    {

    }

    void Update()
    {

    }
}
