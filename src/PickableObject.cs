/*
 * Builds clickable proxies from a Pickables text asset and drives how the scene objects they point
 * to look. LoadPickableObject turns each line into a collider-bearing proxy under a new Pickables
 * root and places it. It links the proxy to the named scene child and makes sure that child has a
 * PickableObject holding the shader bundle. In Awake, each PickableObject records its mesh
 * renderers' original shader names and colours. Setting state swaps shaders: the originals for
 * normal, flat textured shaders and stopped animation for disabled, and a green rim shader whose
 * rim power pulses in Update for selected.
 */
using System.Collections.Generic;
using UnityEngine;

[XLua.LuaCallCSharp]
public class PickableObject : MonoBehaviour
{
        private const string TAG = "PickableObject ";

        //和场景脚本双向通讯
        [HideInInspector]
        public System.Object target;

        private PickableState _State = PickableState.kPSNormal;
        private Color _Color = Color.white;
        /// <summary>
        /// Seconds spent in the selected state; SetState resets it and Update advances it.
        /// </summary>
        private float _time;

        /// <summary>
        /// Bundle passed to CTools.FindShader. LoadPickableObject sets it; on this path it is null
        /// when LoadInEditor is used.
        /// </summary>
        private AssetBundle ab_Shaders;
        private void EnableAnimation(bool bEnable)
        {
                // GetComponentsInChildren without includeInactive skips inactive children, so
                // their animations keep their current enabled flag.
                Animation[] anims = GetComponentsInChildren<Animation>();
                foreach (Animation anim in anims)
                {
                        anim.enabled = bEnable;
                }

                Animator[] animators = GetComponentsInChildren<Animator>();
                foreach (Animator animator in animators)
                {
                        animator.enabled = bEnable;
                }
        }

        /// <summary>
        /// Both maps are keyed by renderer and filled once in Awake. They hold the state that
        /// normal mode restores.
        /// </summary>
        private Dictionary<MeshRenderer, string> _Renderers = new Dictionary<MeshRenderer, string>();
        private Dictionary<MeshRenderer, Color> _Colors = new Dictionary<MeshRenderer, Color>();
        private void Awake()
        {
                MeshRenderer[] mrs = GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer mr in mrs)
                {
                        // Reading .material gives each renderer its own material instance, so
                        // later shader swaps affect only this object.
                        _Renderers[mr] = mr.material.shader.name;
                        // Materials without a _Color property store white instead.
                        _Colors[mr] = mr.material.HasProperty("_Color") ? mr.material.color : _Color;
                }
        }

        private void Update()
        {
                if (_State == PickableState.kPSSelected)
                {
                        //发光效果
                        _time += Time.deltaTime;
                        // Phase runs at 360 degrees per second, so the sine makes one cycle per
                        // second. It is mapped to 0..1 and then to 0.75..1.2: at 0.25 s fGlow is
                        // 1.2, and at 0.75 s it is 0.75.
                        float fGlow = (Mathf.Sin(_time * Mathf.Deg2Rad * 360f) + 1f) * 0.5f;
                        fGlow = Mathf.Lerp(0.75f, 1.2f, fGlow);

                        foreach (MeshRenderer mr in _Renderers.Keys)
                        {
                                mr.material.SetFloat("_RimPower", fGlow);
                        }
                }
        }

        public PickableState state
        {
                get
                {
                        return _State;
                }
                set
                {
                        // Assigning the current state does nothing, so shaders are not reloaded
                        // and the glow timer is not reset.
                        if (_State != value)
                        {
                                SetState(value);
                        }
                }
        }

        private void SetState(PickableState setState)
        {
                PickableState lastState = _State;
                _State = setState;
                if (_State == PickableState.kPSSelected)
                {
                        _time = 0f;
                }

                Shader shader;
                string shaderName = string.Empty;
                if (_State == PickableState.kPSNormal)
                {
                        foreach (KeyValuePair<MeshRenderer, string> pair in _Renderers)
                        {
                                shaderName = pair.Value;
                                shader = CTools.FindShader(shaderName, ab_Shaders);
                                pair.Key.material.shader = shader;
                                // The captured colour undoes the green tint that the selected
                                // state sets.
                                pair.Key.material.color = _Colors[pair.Key];
                        }
                }
                else if (_State == PickableState.kPSDisabled)
                {
                        foreach (KeyValuePair<MeshRenderer, string> pair in _Renderers)
                        {
                                string org = pair.Value;
                                // The flat variant follows the original shader name. A name such
                                // as "MyCutoff2Side" gives FixedShader/Tex/TexCutoff2Side, and a
                                // name with neither marker gives TexOnly.
                                bool cutoff = org.IndexOf("cutoff", System.StringComparison.OrdinalIgnoreCase) >= 0;
                                bool twoSide = org.IndexOf("2side", System.StringComparison.OrdinalIgnoreCase) >= 0;

                                shaderName = "FixedShader/Tex/";
                                if (cutoff)
                                {
                                        shaderName += twoSide ? "TexCutoff2Side" : "TexCutoff";
                                }
                                else
                                {
                                        shaderName += twoSide ? "TexOnly2Side" : "TexOnly";
                                }

                                shader = CTools.FindShader(shaderName, ab_Shaders);
                                pair.Key.material.shader = shader;
                                pair.Key.material.color = _Colors[pair.Key];
                        }
                        // Animations are stopped only when the disabled state is entered.
                        EnableAnimation(false);
                }
                else if (_State == PickableState.kPSSelected)
                {
                        foreach (KeyValuePair<MeshRenderer, string> pair in _Renderers)
                        {
                                shaderName = "FragShader/Rim";
                                shader = CTools.FindShader(shaderName, ab_Shaders);
                                pair.Key.material.shader = shader;
                                // Every renderer gets the same fixed green while selected; its own
                                // colour comes back from _Colors on leaving this state.
                                pair.Key.material.color = new Color(0.2f, 1.0f, 0.0f, 1.0f);
                        }
                }

                // Leaving the disabled state re-enables animations, whichever state comes next.
                if (lastState == PickableState.kPSDisabled)
                {
                        EnableAnimation(true);
                }
        }

        //加载可选择物体(一栏欠替)
        public static GameObject LoadInRun(GameObject objScene, AssetBundle ab, AssetBundle ab_Shaders)
        {
                TextAsset ta = ab.LoadAsset("Pickables.txt") as TextAsset;
                return LoadPickableObject(objScene, ta, ab_Shaders);
        }
        //加载可选择物体
        public static GameObject LoadInRun_Res(GameObject objScene, string mapPath, AssetBundle ab_Shaders)
        {
                // Keeps everything up to and including the last slash, so "Maps/Town/scene" loads
                // "Maps/Town/Pickables" from Resources. A path with no slash gives an empty base.
                int idxLS = mapPath.LastIndexOf("/");
                string pathBase = mapPath.Substring(0, idxLS + 1);
                TextAsset ta = Resources.Load(pathBase + "Pickables") as TextAsset;
                return LoadPickableObject(objScene, ta, ab_Shaders);
        }
        public enum PickableState
        {
                kPSNormal, kPSDisabled, kPSSelected
        }

        //加载可选择物体
        public static GameObject LoadInEditor(GameObject objScene, string pathScene)
        {
                Debug.LogWarning("PickableObject LoadInEditor() pathScene=" + pathScene);
                if (pathScene.Length <= 0)
                {
                        return null;
                }

                string basePath = string.Empty;
                int ls = pathScene.LastIndexOf('/');
                if (ls >= 0)
                {
                        basePath = pathScene.Substring(0, (ls + 1));
                }

                Debug.LogWarning("PickableObject LoadInEditor() basePath=" + basePath);
                TextAsset ta = null;

                return LoadPickableObject(objScene, ta, null);
        }

        private static GameObject LoadPickableObject(GameObject objScene, TextAsset ta, AssetBundle ab_Shaders)
        {
                // A missing asset returns null before any root object is created.
                if (!ta)
                {
                        return null;
                }

                // Splitting on both CR and LF with empty entries removed handles either line
                // ending.
                string[] objs = ta.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (objs.Length <= 0)
                {
                        return null;
                }

                GameObject objs_Result = new GameObject("Pickables");
                // The root becomes a sibling of objScene, not its child, so the later layer change
                // does not reach the scene meshes.
                objs_Result.transform.parent = objScene.transform.parent;

                List<string> list = new List<string>();
                for (int i = 0; i < objs.Length; i++)
                {
                        string pro = objs[i];
                        if (pro.Length <= 0)
                        {
                                continue;
                        }
                        // Lines starting with '/' are treated as comments.
                        if (pro[0] == '/')
                        {
                                continue;
                        }

                        //Type, Pos{ 3 }, Rot{ 3 }, Scale{ 3 }, Mesh_Path
                        if (CTools.split_string(pro, list, ',') <= 0) {
                                continue;
                        }

                        GameObject pickable = new GameObject("Pickable" + i);
                        // The first field picks the collider shape among Sphere, Box and Capsule.
                        if ("Sphere" == list[0])
                        {
                                pickable.AddComponent<SphereCollider>();
                        }
                        else if ("Box" == list[0])
                        {
                                pickable.AddComponent<BoxCollider>();
                        }
                        else if ("Capsule" == list[0])
                        {
                                pickable.AddComponent<CapsuleCollider>();
                        }
                        PickableProxy proxy = pickable.AddComponent<PickableProxy>();

                        pickable.transform.parent = objs_Result.transform;
                        // Fields 1 to 9 go through float.Parse. A malformed number throws, which
                        // stops the lines that follow.
                        pickable.transform.localPosition = new Vector3(float.Parse(list[1]), float.Parse(list[2]), float.Parse(list[3]));
                        pickable.transform.localRotation = Quaternion.Euler(float.Parse(list[4]), float.Parse(list[5]), float.Parse(list[6]));
                        pickable.transform.localScale = new Vector3(float.Parse(list[7]), float.Parse(list[8]), float.Parse(list[9]));

                        // The mesh path is the last field without its first character, so
                        // "/Room/Table" becomes "Room/Table", which is looked up relative to
                        // objScene.
                        string meshPath = list[list.Count - 1].Substring(1);
                        Transform find = objScene.transform.FindChild(meshPath);
                        if (null != find)
                        {
                                proxy._Pickable = find.gameObject;
                                PickableObject obj = find.GetComponent<PickableObject>();
                                if (null == obj)
                                {
                                        obj = find.gameObject.AddComponent<PickableObject>();
                                }
                                // The bundle is stored on the scene object so that later state
                                // changes can find shaders.
                                obj.ab_Shaders = ab_Shaders;
                        }
                        else
                        {
                                Debug.LogError(TAG + "未找到可选物体,objPath=" + meshPath);
                        }
                }

                // Only the Pickables root and its proxies move to layer 1, TransparentFX.
                CTools.setLayerRecursively(objs_Result, Layers.Layer_TransparentFX_i);

                return objs_Result;
        }
}

[UnityEngine.RequireComponent(typeof(Collider))]
public class PickableProxy : MonoBehaviour
{
        /// <summary>
        /// Scene object this proxy stands for. LoadPickableObject sets it, and it stays null when
        /// the mesh path was not found.
        /// </summary>
        public GameObject _Pickable;
}
