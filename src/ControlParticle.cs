/*
 * Sets the renderer's shared material to renderQueue every frame, or only once while playing when
 * runOnlyOnce is set.
 */
using UnityEngine;

public class ControlParticle : MonoBehaviour {
    public bool runOnlyOnce = false;
    Renderer rd = null;
    public int renderQueue = 30000;

	void Start () {
        rd = GetComponent<Renderer>();
        // Applies the queue at once rather than waiting for the first frame update.
        Update();
	}
	
	// Update is called once per frame
	void Update () {
	    if(rd != null && rd.sharedMaterial != null)
        {
            rd.sharedMaterial.renderQueue = renderQueue;
        }
        if (runOnlyOnce && Application.isPlaying)
        {
            enabled = false;
        }
	}
}
