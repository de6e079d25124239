/*
 * Fades out the renderers that block the line between each target and this object, and restores
 * them once clear. Each frame a ray runs from every non-null target to this transform. Renderers
 * of hit colliders drop to alpha 0.15 and are remembered in a per-target list inside a Hashtable
 * keyed by the target GameObject. Renderers no longer hit, or all of them when nothing is hit, go
 * back to alpha 1 and leave the list. Start must run before Update, since the table is created
 * there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[XLua.LuaCallCSharp(XLua.GenFlag.No)]

public class Obstacle2transparente : MonoBehaviour {

    public List<GameObject> _targets = new List<GameObject>(1);      //目标的transform集合

    private Hashtable _ObstacleColliderTable;                       //使用Hashtable存储 障碍物
    private Renderer _tempRenderer;

    void Start () {
        // Update uses this table on every frame.
        _ObstacleColliderTable = new Hashtable();
    }

    void Update () {

        for (int i = 0; _targets != null && i < _targets.Count; i++)
        {
            GameObject go = _targets[i];

            if (go == null)
                continue;

            List<Renderer> _ObstacleList = null;

            // The first time a target is seen, it gets an empty list of faded renderers.
            if (!_ObstacleColliderTable.ContainsKey(go))
            {
                _ObstacleList = new List<Renderer>();
                _ObstacleColliderTable.Add(go, _ObstacleList);
            }

            _ObstacleList = (List<Renderer>)_ObstacleColliderTable[go];

            // The ray length equals the distance between the two points, so only colliders lying
            // between the target and this object count.
            RaycastHit[] hit = Physics.RaycastAll(go.transform.position, transform.position - go.transform.position, Vector3.Distance(go.transform.position, transform.position));

            if (hit.Length > 0)
            {
                for (int j = 0; j < hit.Length; j++)
                {
                    _tempRenderer = hit[j].collider.gameObject.GetComponent<Renderer>();
                    // The Contains check keeps a renderer already faded from being faded again
                    // each frame.
                    if (_tempRenderer != null && !_ObstacleList.Contains(_tempRenderer))
                    {
                        _ObstacleList.Add(_tempRenderer);
                        SetMaterialsAlpha(_tempRenderer, 0.15f);
                    }
                }

                // A faded renderer no longer hit gets its alpha back while others are still hit.
                for (int m = _ObstacleList.Count - 1; m >= 0; m--)
                {
                    // Going backwards keeps the indices valid after RemoveAt. A renderer stays
                    // faded if any hit collider's Renderer equals it.
                    if (Array.FindIndex(hit, h => h.collider.gameObject.GetComponent<Renderer>() == _ObstacleList[m]) < 0)
                    {
                        SetMaterialsAlpha(_ObstacleList[m], 1);
                        _ObstacleList.RemoveAt(m);
                    }
                }
            }
            else
            {

                //复原所有材质的透明度
                for (int m = 0; m < _ObstacleList.Count; m++)
                {
                    _tempRenderer = _ObstacleList[m];
                    SetMaterialsAlpha(_tempRenderer, 1);
                }

                // With nothing blocking, the list is emptied so later hits fade their renderers
                // afresh.
                _ObstacleList.Clear();
            }
        }
    }

    /// <summary>
    /// For each material, sets the alpha of _Color, or of _TintColor when only that exists.
    /// Materials with neither property keep their colour.
    /// </summary>
    private void SetMaterialsAlpha(Renderer _renderer, float transpa)
    {
        // A faded obstacle destroyed since has nothing left to restore.
        if (_renderer == null)
            return;
        int len = _renderer.materials.Length;
        for (int j = 0; j < len; j++)
        {
            // 设置主材质的透明度
            if (_renderer.materials[j].HasProperty("_Color"))
            {
                Color tempColor = _renderer.materials[j].GetColor("_Color");
                tempColor.a = transpa;
                _renderer.materials[j].SetColor("_Color", tempColor);
            }

            // 设置云材质的透明度
            else if (_renderer.materials[j].HasProperty("_TintColor"))
            {
                Color tempColor = _renderer.materials[j].GetColor("_TintColor");
                tempColor.a = transpa;
                _renderer.materials[j].SetColor("_TintColor", tempColor);
            }
        }
    }
}
