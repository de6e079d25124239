/*
 * Maps each wrapped type to its register method and gives the whole map to ObjectTranslator
 * through the partial method AddGenWraps. A type missing from Wraps gets no generated wrapper from
 * here.
 */
using System;
using System.Collections.Generic;

namespace XLua.CSObjectWrap
{
    // The types with a generated wrapper; each registers through its __Register on first use from Lua.
    public static class XLuaGenAutoRegister
    {
        /// <summary>
        /// The dictionary is set once when the class initializes, and each key may appear only
        /// once. A duplicate key would throw during that initialization.
        /// </summary>
        public static readonly Dictionary<Type, Action<IntPtr>> Wraps = new Dictionary<Type, Action<IntPtr>>
        {
            { typeof(CTools), CToolsWrap.__Register },
            { typeof(LuaManager), LuaManagerWrap.__Register },
            { typeof(LuaMeTimer), LuaMeTimerWrap.__Register },
            { typeof(MeLoadBundle), MeLoadBundleWrap.__Register },
            { typeof(MessageCenterManager), MessageCenterManagerWrap.__Register },
            { typeof(MessengerHelper), MessengerHelperWrap.__Register },
            { typeof(Messenger), MessengerWrap.__Register },
            { typeof(NGUITweenTools), NGUITweenToolsWrap.__Register },
            { typeof(NcCurveAnimation), NcCurveAnimationWrap.__Register },
            { typeof(Slot_Main), Slot_MainWrap.__Register },
            { typeof(TweenBezierCurve), TweenBezierCurveWrap.__Register },
            { typeof(USShape5), USShape5Wrap.__Register },
            { typeof(UnityEngine.AccelerationEvent), UnityEngineAccelerationEventWrap.__Register },
            { typeof(UnityEngine.AnimationClipPair), UnityEngineAnimationClipPairWrap.__Register },
            { typeof(WebClientEx), WebClientExWrap.__Register },
        };
    }
}

namespace XLua
{
    public partial class ObjectTranslator
    {
        partial void AddGenWraps()
        {
            // Each pair goes straight to DelayWrapLoader, in the dictionary's enumeration order.
            foreach (var kv in XLua.CSObjectWrap.XLuaGenAutoRegister.Wraps) DelayWrapLoader(kv.Key, kv.Value);
        }
    }
}
