/*
 * Keeps the assigned material's render queue in step with a serialized value, applying it at Awake
 * and whenever the value changes.
 */
using UnityEngine;

public class RenderQueueChange : MonoBehaviour {
	public Material material;
	
	[SerializeField]
	protected int m_iQueueValue = 3000;
	public int queueValue {
		get { return m_iQueueValue; }
		set {
			if(m_iQueueValue != value && material != null) {
				material.renderQueue = value;
			}
			m_iQueueValue = value;
		}
	}

	void Awake () {
		if(material != null) {
			material.renderQueue = queueValue;
		}
	}
}
