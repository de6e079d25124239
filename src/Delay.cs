/*
 * Hides its GameObject at start and shows it after delayTime seconds. If the object is enabled
 * again after it has been shown, it is hidden and the same delay runs once more.
 */
using UnityEngine;
using System.Collections;

public class Delay : MonoBehaviour
{
    bool m_bShown = false;
    public float delayTime = 1.0f;
    void Start()
    {
        gameObject.SetActive(false);
        Invoke("DelayFunc", delayTime);
    }
    void OnEnable()
    {
        if (m_bShown)
        {
            Invoke("InvokeDelayFunc1", 0);
            m_bShown = false;
        }
    }
    void InvokeDelayFunc1()
    {
        Invoke("DelayFunc", delayTime);
        gameObject.SetActive(false);
    }
    IEnumerator InvokeDelayFunc()
    {
        yield return new WaitForEndOfFrame();
        Invoke("DelayFunc", delayTime);
        gameObject.SetActive(false);
    }
    void DelayFunc()
    {
        gameObject.SetActive(true);
        m_bShown = true;
    }
}
