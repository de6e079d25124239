using System;
using UnityEngine;

namespace XLua
{
    // The translator's typed push helpers the wrappers and DelegateBridge call; values go to Lua boxed.
    public partial class ObjectTranslator
    {
        public void PushUnityEngineVector2(IntPtr L, Vector2 val) { Push(L, val); }
        public void PushUnityEngineVector3(IntPtr L, Vector3 val) { Push(L, val); }
        public void PushUnityEngineVector4(IntPtr L, Vector4 val) { Push(L, val); }
        public void PushUnityEngineKeyCode(IntPtr L, KeyCode val) { Push(L, val); }
        public void PushUnityEngineLogType(IntPtr L, LogType val) { Push(L, val); }
        public void PushUnityEngineSceneManagementLoadSceneMode(IntPtr L, UnityEngine.SceneManagement.LoadSceneMode val) { Push(L, val); }
    }
}
