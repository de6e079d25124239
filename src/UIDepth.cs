/*
 * Holds an ordering value and a UI flag for other code to read.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour {

    public int order = 0;
    public bool isUI = true;
}
