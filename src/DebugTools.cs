/*
 * Draws the static log string as a screen-size label and clears it with a small "clean" button in
 * the bottom-right corner; Awake keeps this object in obj.
 */
using UnityEngine;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class DebugTools : MonoBehaviour
{
    public static GameObject obj;

    // 用于累积日志字符串
    public  static string log = string.Empty;

    void Awake()
    {
        obj = this.gameObject;
    }
    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width - 45, Screen.height - 30, 40, 24), "clean"))
        {
            log = string.Empty; // 点击按钮，清空日志内容
        }
        GUI.Label(new Rect(5, 0, Screen.width, Screen.height), log);  // 在坐标 (5，0) 的位置设置动态Label，用来显示日志内容
    }
}
