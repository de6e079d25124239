/*
 * Keeps a static object pool: a name-keyed dictionary of GameObject lists shared by every static
 * method, taken from the front and added to at the end. Loaders reuse the first pooled object
 * under a key or create one from Resources or a template, strip "(Clone)" from the name, then
 * reparent it and reset its transform. DestroyAddPool files objects back under their name up to a
 * capacity given on each call, and destroys any beyond it. A lazily created persistent PoolManager
 * instance parks pooled objects, runs the delayed-return and Lua timer coroutines, and polls scene
 * loading in Update.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using MeltaRa.Effects.Trails;
using UnityEngine.SceneManagement;
[XLua.LuaCallCSharp]
public class PoolManager : MonoBehaviour
{
	private const string TAG = "PoolManager ";

    [XLua.CSharpCallLua]
    public delegate void OnDelegate(GameObject obj,System.Object param);

    private static PoolManager instance = null;
    /// <summary>
    /// Keyed by object name. Resource loaders look up the last path segment, so returned objects
    /// are found again only when the object's name equals that segment.
    /// </summary>
    private static Dictionary<string, List<GameObject>> poolPrefabs = new Dictionary<string, List<GameObject>>();
    private static Dictionary<string, string> prefabPoolsInLoading = new Dictionary<string, string>();

    /// <summary>
    /// Created on first use, with DontDestroyOnLoad, so pooled children and running coroutines
    /// survive scene changes.
    /// </summary>
    public static PoolManager Instance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("PoolManager");
            obj.transform.position = new Vector3(0, 100, 0);
            DontDestroyOnLoad(obj);
            instance = obj.AddComponent<PoolManager>();
        }

        return instance;
    }

    /// <summary>
    /// Reuses an object pooled under the template's name, or clones the template. Either way the
    /// result is activated and placed under parent at the given local position, with identity
    /// rotation and unit scale.
    /// </summary>
    public static GameObject Instantiate(GameObject clone, Transform parent, Vector3 position)
    {
        GameObject go = null;
        string tempName = clone.name.Replace("(Clone)", string.Empty);

        if (poolPrefabs.ContainsKey(tempName))
        {
            List<GameObject> prefabPools = poolPrefabs[tempName];
            if (prefabPools.Count > 0)
            {
                go = prefabPools[0];
                prefabPools.RemoveAt(0);
                poolPrefabs[tempName] = prefabPools;     
            }
        }

        if (go == null)
        {
            go = GameObject.Instantiate(clone);
            go.name = go.name.Replace("(Clone)", string.Empty);            
        }

        go.SetActive(true);
        go.transform.parent = parent;

        go.transform.localPosition = position;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;        

        return go;
    }
    /// <summary>
    /// Adds the object unconditionally, keyed by its name as-is; unlike DestroyAddPool it has no
    /// capacity check and does not reparent or deactivate the object.
    /// </summary>
    public static void CacheGameOject(GameObject poolObj)
    {
        if (poolObj == null)
        {
            return;
        }

        if (poolPrefabs.ContainsKey(poolObj.name))
        {
            List<GameObject> prefabPools = poolPrefabs[poolObj.name];
            prefabPools.Add(poolObj);
        }
        else
        {
            List<GameObject> prefabPools = new List<GameObject>();
            prefabPools.Add(poolObj);
            poolPrefabs.Add(poolObj.name, prefabPools);
        }
    }
    public static GameObject PlayEffectObject(string resource, Transform parent, Vector3 position)
    {
        GameObject go = PoolManager.loadGameOject(resource, parent, position);
        if (go != null)
        {
            resetObjectEffect(go);
        }
        return go;
    }
    /// <summary>
    /// Restarts the effect and schedules its return to the pool after time seconds, with capacity
    /// prefabCount. isActive is also passed as hideObj, so an effect activated here is deactivated
    /// again when it is pooled.
    /// </summary>
    public static GameObject PlayEffectCoroutine(string resource, Transform parent, Vector3 position, int prefabCount, float time,bool isActive)
    {
        GameObject go = PoolManager.loadGameOject(resource, parent, position);
        if (go != null)
        {
            if (isActive)
            {
                
                go.SetActive(true);
            }
            resetObjectEffect(go);
            
            Instance().StartCoroutine(Instance().DestroyAddPoolEnumerator(go, prefabCount, time, null, null, isActive, false));
        }
        return go;
    }
    /// <summary>
    /// Same as PlayEffectCoroutine, but onDelegate(go, param) runs once the delay has passed, just
    /// before the object is pooled.
    /// </summary>
    public static GameObject PlayEffectCorDelegate(string resource, Transform parent, Vector3 position, int prefabCount, float time, OnDelegate onDelegate, System.Object param,bool isActive)
    {
        GameObject go = PoolManager.loadGameOject(resource, parent, position);
        if (go != null)
        {
            if (isActive)
            {
                go.SetActive(true);
            }
            resetObjectEffect(go);
            
            Instance().StartCoroutine(Instance().DestroyAddPoolEnumerator(go, prefabCount, time, onDelegate, param, isActive, false));
        }
        return go;
    }
    /// <summary>
    /// Restarts trails and particle systems from time zero, so a reused effect does not continue
    /// from where it stopped.
    /// </summary>
    public static void resetObjectEffect(GameObject obj)
    {
        TrailRenderer_Base[] trs = obj.GetComponentsInChildren<TrailRenderer_Base>();
        for (int i = 0; i < trs.Length; i++)
        {
            trs[i].ResetBegin();
        }
        ParticleSystem[] pars = obj.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < pars.Length; i++)
        {
            pars[i].time = 0;
            pars[i].Play();
        }
    }
    /// <summary>
    /// Loads with no parent and assigns the texture at texPath to the first Renderer found among
    /// the object's children.
    /// </summary>
    public static GameObject loadItemOject(string resource, string texPath, Vector3 position)
    {
        GameObject go = PoolManager.loadGameOject(resource, null, position);
        if (go != null)
        {
            Renderer ren = go.GetComponentInChildren<Renderer>();
            Texture2D tex = Resources.Load<Texture2D>(texPath);
            ren.material.mainTexture = tex;
        }
        return go;
    }
    public static GameObject loadEffectOject(string resource, Transform parent, Vector3 position)
    {
        GameObject go = PoolManager.loadGameOject(resource, parent, position);
        if (go != null)
        {
            if (parent != null)
            {
                GameTools.SetObjectParticleEuler(go, parent, Vector3.zero);
            }
            resetObjectEffect(go);
        }
        return go;
    }
    public static GameObject loadGameOject(string resource, Transform parent, Vector3 position)
    {
        return loadGameOject(resource, parent, position, false);
    }
    /// <summary>
    /// Keeps neither the stored rotation nor the stored scale.
    /// </summary>
    public static GameObject loadGameOject(string resource, Transform parent, Vector3 position, bool isCaches)
    {
        return loadGameOject(resource, parent, position, false, false, isCaches);
    }
    /// <summary>
    /// Core loader. In isCaches mode it keeps one shared instance per key: a pooled hit is returned
    /// without being removed or repositioned. A miss creates an instance, replaces the key's list
    /// with one holding only that instance, and parents it under PoolManager.
    /// </summary>
    public static GameObject loadGameOject(string resource, Transform parent, Vector3 position,
        bool isSaveRotation,bool isSaveScale,bool isCaches)
    {
        GameObject go = null;
        Quaternion qua = Quaternion.identity;
        Vector3 scale = Vector3.one;
        string tempName = resource;        
        // "Effect/Hit" becomes key "Hit". A slash at index 0 is not stripped, because the check is
        // > 0.
        int lastSlashIndex = resource.LastIndexOf("/");
        if (lastSlashIndex > 0)
        {
            tempName = resource.Substring(lastSlashIndex + 1, resource.Length - lastSlashIndex - 1);
        }
        
        if (poolPrefabs.ContainsKey(tempName))
        {
            List<GameObject> prefabPools = poolPrefabs[tempName];
            if (prefabPools.Count > 0)
            {
                if (isCaches)
                {
                    return prefabPools[0];
                }
                go = prefabPools[0];
                prefabPools.RemoveAt(0);
                
                // A destroyed pooled entry compares equal to null, so it is dropped and a fresh
                // instance is loaded instead.
                if (go != null)
                {
                    poolPrefabs[tempName] = prefabPools;
                    // A pooled object keeps its own rotation and scale as the values
                    // isSaveRotation and isSaveScale restore; on a miss, the prefab's values are
                    // used.
                    qua = go.transform.localRotation;
                    scale = go.transform.localScale;
                }
            }
        }

        if (go == null)
        {
            GameObject prefab = Resources.Load(resource) as GameObject;
            if (prefab == null)
            {
                Debug.LogError(TAG + "克隆模型失败，路径=" + resource);
                return null;
            }
            qua = prefab.transform.localRotation;
            scale = prefab.transform.localScale;
            go = GameObject.Instantiate(prefab);
            go.name = go.name.Replace("(Clone)", string.Empty);
            
            if(isCaches)
            {
                List<GameObject> prefabPools = new List<GameObject>();
                prefabPools.Add(go);
                poolPrefabs[tempName] = prefabPools;
            }
        }
        if (isCaches)
        {
            go.transform.parent = Instance().transform;
        }
        else
        {
            go.transform.parent = parent;
        }
        if (isSaveRotation)
        {
            go.transform.localRotation = qua;
        }
        else
        {
            go.transform.localRotation = Quaternion.identity;
        }
        if (isSaveScale)
        {
            go.transform.localScale = scale;
        }
        else
        {
            go.transform.localScale = Vector3.one;
        }
        // Set after reparenting, so the position is local to whichever parent was chosen.
        go.transform.localPosition = position;
        
        return go;
    }
    /// <summary>
    /// Returns a pooled GameObject if one exists, whatever objType is. Otherwise it returns the
    /// loaded asset itself, not a clone of it.
    /// </summary>
    public static UnityEngine.Object loadOject(string resource, Type objType)
    {
        string tempName = resource;
        int lastSlashIndex = resource.LastIndexOf("/");
        if (lastSlashIndex > 0)
        {
            tempName = resource.Substring(lastSlashIndex + 1, resource.Length - lastSlashIndex - 1);
        }

        UnityEngine.Object objClass = null;
        if (poolPrefabs.ContainsKey(tempName))
        {
            List<GameObject> prefabPools = poolPrefabs[tempName];
            if (prefabPools.Count > 0)
            {
                objClass = prefabPools[0];
                prefabPools.RemoveAt(0);
                poolPrefabs[tempName] = prefabPools;
            }
        }

        if (objClass == null)
        {
            objClass = Resources.Load(resource, objType);
            if (objClass == null)
            {
                Debug.LogError(TAG + "资源中没有此模型，路径=" + resource);
                return null;
            }
        }
        return objClass;
    }
    /// <summary>
    /// Looks up obj.name exactly. A pooled object is returned with its transform and active state
    /// untouched, while a fresh copy becomes a sibling of obj at local zero.
    /// </summary>
    public static GameObject loadGameOject(GameObject obj)
    {
        GameObject go = null;

        if (obj != null && poolPrefabs.ContainsKey(obj.name))
        {
            List<GameObject> prefabPools = poolPrefabs[obj.name];
            if (prefabPools.Count > 0)
            {
                go = prefabPools[0];
                prefabPools.RemoveAt(0);
                poolPrefabs[obj.name] = prefabPools;
            }
        }

        if (go == null)
        {
            go = GameObject.Instantiate(obj);
            
            go.name = obj.name.Replace("(Clone)", string.Empty);
            go.transform.parent = obj.transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
        
        return go;
    }
    /// <summary>
    /// Removes and returns the first pooled object, or returns null; it never creates one.
    /// </summary>
    public static GameObject GetPrefab(string resourceName)
    {
        if (poolPrefabs.ContainsKey(resourceName))
        {
            List<GameObject> prefabPools = poolPrefabs[resourceName];
            if (prefabPools.Count > 0)
            {
                GameObject go = prefabPools[0];
                prefabPools.RemoveAt(0);
                poolPrefabs[resourceName] = prefabPools;
                return go;
            }
        }
        return null;
    }
    
	public static Shader loadShader(string path)
	{
		return Resources.Load<Shader>(path);
	}	
    /// <summary>
    /// Reuses a pooled object by name or creates an empty one, and adds a UIPanel when it has none.
    /// Only rotation and scale are reset, not position.
    /// </summary>
    public static UIPanel loadUIPanel(string name, Transform parent)
    {
        GameObject go = null;
        UIPanel panel=null;
        if (poolPrefabs.ContainsKey(name))
        {
            List<GameObject> prefabPools = poolPrefabs[name];
            if (prefabPools.Count > 0)
            {
                go = prefabPools[0];
                prefabPools.RemoveAt(0);
                poolPrefabs[name] = prefabPools;
                panel = go.GetComponent<UIPanel>();
            }
        }

        if (go == null)
        {
            go = new GameObject(name);
        }
        go.layer = 5;
        go.transform.parent = parent;
        go.transform.localRotation= Quaternion.identity;
        go.transform.localScale = Vector3.one;
        if (panel == null)
        {
            panel = go.AddComponent<UIPanel>();
        }
        return panel;
    }
    /// <summary>
    /// Takes hideObj before isUI; the enumerator passes them back to DestroyAddPool in that
    /// method's own order, isUI then isHide.
    /// </summary>
    public static void DestroyAddPoolCoroutine(GameObject obj, int prefabCount,float delayTime,bool hideObj,bool isUI)
    {
        Instance().StartCoroutine(Instance().DestroyAddPoolEnumerator(obj, prefabCount, delayTime,null,null, hideObj,isUI));
    }
    IEnumerator DestroyAddPoolEnumerator(GameObject obj, int prefabCount, float delayTime,OnDelegate onDelegate, System.Object param,bool hideObj,bool isUI)
    {
        // If the object was destroyed during the wait, DestroyAddPool just returns on null.
        yield return new WaitForSeconds(delayTime);
        if (onDelegate != null)
        {
            onDelegate(obj, param);
        }
        PoolManager.DestroyAddPool(obj, prefabCount, isUI, hideObj);
    }
    public static void DestroyAddPool(GameObject obj, int prefabCount)
    {
        DestroyAddPool(obj, prefabCount, false,false);
    }
    /// <summary>
    /// prefabCount is the capacity: with 3 already pooled under the name and prefabCount 3, the
    /// object is destroyed; with 2, it becomes the third. A new name with prefabCount &lt;= 0 is
    /// destroyed too. Non-UI objects are parked under PoolManager at local zero, while UI objects
    /// stay where they are.
    /// </summary>
    public static void DestroyAddPool(GameObject obj, int prefabCount,bool isUI,bool isHide)
    {
        if(obj==null)
        {
            return;
        }
        if(isHide)
        {
            obj.SetActive(false);
        }
        List<GameObject> prefabPools = null;
        string tempName = obj.name.Replace("(Clone)", string.Empty);
        if (poolPrefabs.ContainsKey(tempName))
        {
            prefabPools = poolPrefabs[tempName];
            if (prefabPools.Count >= prefabCount)
            {
                Destroy(obj);                
                return;
            }
        }
        else if (prefabCount <= 0)
        {
            Destroy(obj);
            return;
        }
        else
        {
            prefabPools = new List<GameObject>();
            poolPrefabs.Add(tempName, prefabPools);
        }

        if (isUI == false)
        {
            obj.transform.parent = Instance().transform;
            obj.transform.localPosition = Vector3.zero;
        }
        prefabPools.Add(obj);
    }

    [XLua.CSharpCallLua]
    public delegate void DelegateLuaMethod(System.Object self, System.Object parame);
    /// <summary>
    /// Runs luaMethod(self, parame) after time seconds on the shared instance. The returned
    /// Coroutine identifies that run.
    /// </summary>
    public static Coroutine StartCoroutineLua(DelegateLuaMethod luaMethod, System.Object self, System.Object parame, float time)
    {
        return Instance().StartCoroutine(Instance().CoroutineLuaMethod(luaMethod, self, parame, time));
    }
    public IEnumerator CoroutineLuaMethod(DelegateLuaMethod luaMethod, System.Object self, System.Object parame, float time)
    {
        yield return new WaitForSeconds(time);
        if (luaMethod != null)
        {
            luaMethod(self, parame);
        }
    }
    /// <summary>
    /// Stops every coroutine on the shared instance, including pending effect returns to the pool
    /// and Lua timers.
    /// </summary>
    public static void StopAllCoroutineLua()
    {
        Instance().StopAllCoroutines();
    }

    /// <summary>
    /// Set by the scene-load enumerators and checked by Update each frame.
    /// </summary>
    public AsyncOperation aop = null;
    /// <summary>
    /// Clears any pending Lua callback, so Update only resets aop. These enumerators do nothing
    /// unless started as coroutines.
    /// </summary>
    public System.Collections.IEnumerator LoadGameSence(string sceneName)
    {
        loadSceneLuaMethod = null;
        aop = SceneManager.LoadSceneAsync(sceneName);
        yield return aop;
    }
    private DelegateLuaMethod loadSceneLuaMethod = null;

    public System.Collections.IEnumerator LoadGameSenceLua(string sceneName, DelegateLuaMethod luaMethod)
    {
        loadSceneLuaMethod = luaMethod;
        aop = SceneManager.LoadSceneAsync(sceneName);
        yield return aop;
    }
    /// <summary>
    /// Runs the callback once, then clears both fields so it does not fire again on later frames.
    /// </summary>
    void Update()
    {
        //不为空并且进度大于90%，进入游戏场景
        if (aop != null && (aop.progress >= 0.9f))
        {
            if (loadSceneLuaMethod != null)
            {
                loadSceneLuaMethod(null, null);
            }
            aop = null;
            loadSceneLuaMethod = null;
        }
    }
    /// <summary>
    /// Destroys every object pooled under the given object's name (with "(Clone)" removed) and
    /// drops the key; null entries are skipped.
    /// </summary>
    public static void RemovePool(GameObject obj)
    {
        string tempName = obj.name.Replace("(Clone)", string.Empty);
        if (poolPrefabs.ContainsKey(tempName))
        {
            List<GameObject> prefabPools = poolPrefabs[tempName];
            for (int i = 0; i < prefabPools.Count;i++)
            {
                if (prefabPools[i] != null)
                {
                    Destroy(prefabPools[i]);
                }                
            }
            prefabPools.Clear();
            poolPrefabs.Remove(tempName);
        }
    }
    /// <summary>
    /// Only the lists are emptied inside the loop; the dictionary itself is cleared afterwards, so
    /// it is not changed while its keys are being enumerated.
    /// </summary>
    public static void ClearPool()
    {
        foreach (string key in poolPrefabs.Keys)
        {
            List<GameObject> prefabPools =poolPrefabs[key];
            for (int i = 0; i < prefabPools.Count; i++)
            {
                Destroy(prefabPools[i]);
            }
            prefabPools.Clear();
        }
        poolPrefabs.Clear();
    }
}
