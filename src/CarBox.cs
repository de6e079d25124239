/*
 * Adds only empty Start and Update hooks to LuaBehaviour.
 */
using UnityEngine;

public class CarBox : LuaBehaviour
{
    void Start () {

    }

    void Update () {
	
	}
}
