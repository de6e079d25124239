/*
 * Creates a single InvokeHelper on a new GameObject that survives scene loads, then returns that
 * same instance on every later call.
 */
using UnityEngine;

public class InvokeHelper : MonoBehaviour
{
    protected static InvokeHelper g_pSelf = null;

    public static InvokeHelper inst()
    {
        if (g_pSelf == null)
        {
            GameObject pGameObj = new GameObject("InvokeHelper");
            g_pSelf = pGameObj.AddComponent<InvokeHelper>();
            DontDestroyOnLoad(pGameObj);
        }
        return g_pSelf;
    }
}
