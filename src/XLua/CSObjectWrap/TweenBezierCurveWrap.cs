/*
 * Exposes the TweenBezierCurve class to Lua scripts through xLua. __Register fills the per-object
 * tables (instance methods, field getters, field setters) and a class table holding a constructor
 * and three static helpers, binding each Lua name to one of the static callbacks below. Every
 * callback follows the same path: find the ObjectTranslator for the Lua state, take the C# object
 * from stack slot 1 for instance members, convert the remaining Lua arguments, call or assign the
 * C# member, push any result and return how many values it pushed. Any C# exception is caught and
 * raised as a Lua error carrying the exception text. None of these callbacks can be reached from
 * Lua until __Register has run for that state, because it is the only place they are bound.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state; everything Lua can reach goes through the static callbacks registered in
    /// __Register.
    /// </summary>
    public class TweenBezierCurveWrap
    {
        public TweenBezierCurveWrap()
        {
        }

        /// <summary>
        /// Builds the Lua-side type for the translator tied to L. The object tables are filled
        /// between BeginObjectRegister and EndObjectRegister, and the class table between
        /// BeginClassRegister and EndClassRegister, so each RegisterFunc call has to stay inside
        /// the pair that matches its index constant.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator is looked up per Lua state, so registering on one state does not make
            // the type visible to another.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(TweenBezierCurve);
            // The counts 0, 9, 14 and 14 are the number of metamethods, methods, getters and
            // setters registered below.
            // Adding or removing a member means changing the matching count here too.
            Utils.BeginObjectRegister(type, L, translator, 0, 9, 14, 14,
-1);
            // A field must appear in both GETTER_IDX and SETTER_IDX to be both readable and
            // writable from Lua.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "getTime", _m_getTime);
            // Instance methods are called with colon syntax, as in obj:getPause(), so Lua places
            // the object in slot 1 and any arguments from slot 2 on.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "getPause", _m_getPause);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "init", _m_init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "play", _m_play);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "reset", _m_reset);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "togglePause", _m_togglePause);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "stop", _m_stop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetUpdateCallback", _m_SetUpdateCallback);
            // The Lua name is spelled exactly as the C# method, so scripts must call
            // SetComplateCallBack with this spelling.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetComplateCallBack", _m_SetComplateCallBack);
            // Each string is the key Lua code uses after the dot; the wrapper bound to it reads
            // the C# field with the same name.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TAG", _g_get_TAG);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "iType", _g_get_iType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pBegin", _g_get_pBegin);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pC1", _g_get_pC1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pC2", _g_get_pC2);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pEnd", _g_get_pEnd);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fDuration", _g_get_fDuration);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "pEase", _g_get_pEase);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fBeginScale", _g_get_fBeginScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fEndScale", _g_get_fEndScale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onUpdate", _g_get_onUpdate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onComplete", _g_get_onComplete);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bKillComplete", _g_get_bKillComplete);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "myTable", _g_get_myTable);
            // A Lua assignment such as obj.fDuration = 2 is routed to the setter registered under
            // that key, with the object in slot 1 and the new value in slot 2.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TAG", _s_set_TAG);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "iType", _s_set_iType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pBegin", _s_set_pBegin);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pC1", _s_set_pC1);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pC2", _s_set_pC2);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pEnd", _s_set_pEnd);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fDuration", _s_set_fDuration);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "pEase", _s_set_pEase);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fBeginScale", _s_set_fBeginScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fEndScale", _s_set_fEndScale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onUpdate", _s_set_onUpdate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onComplete", _s_set_onComplete);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bKillComplete", _s_set_bKillComplete);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "myTable", _s_set_myTable);
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);
            // Passing __CreateInstance here is what makes the class table callable from Lua as a
            // constructor. The first count covers the static functions registered at CLS_IDX below. The
            // static getter and setter tables receive no entries, hence 0 and 0.
            Utils.BeginClassRegister(type, L, __CreateInstance, 4, 0, 0);
            // Static helpers are called with dot syntax, as in
            // TweenBezierCurve.calcBezierPoint1(t, p0, p1), so there is no object on the stack and
            // the arguments start at slot 1.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "calcBezierPoint1", _m_calcBezierPoint1_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "calcBezierPoint2", _m_calcBezierPoint2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "calcBezierPoint3", _m_calcBezierPoint3_xlua_st_);

            // Closes the class table; the constructor and the static helpers become usable from
            // Lua only once this call completes.
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Marks the method as a callback invoked from native Lua code; ahead-of-time compiled
        /// platforms need the attribute for a static method to be handed to Lua as a function
        /// pointer.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // When Lua calls the class table, as in TweenBezierCurve(), the table itself sits
                // in slot 1, so a stack of exactly one value means no constructor arguments. A
                // call such as TweenBezierCurve(5) leaves two values, skips this branch and ends
                // in the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    TweenBezierCurve obj = new TweenBezierCurve();
                    // Push wraps the new C# object for Lua; returning 1 hands that single value
                    // back as the constructor result.
                    translator.Push(L, obj);
                    
                    return 1;
                }
                
            }
            catch(Exception e)
            {
                // luaL_error raises a Lua error and does not return normally; its result is
                // returned only to fit the lua_CSFunction signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when the argument count check fails without an exception.
            return LuaAPI.luaL_error(L, "invalid arguments to TweenBezierCurve constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getTime(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 must hold the wrapped object. If a script calls with dot syntax and
                // passes something else there, the cast throws and the catch turns it into a Lua
                // error.
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                    {
                        float result = obj.getTime(  );
                        // The float result is widened to a Lua number, which is a double, so no
                        // precision is lost on the way out.
                        LuaAPI.lua_pushnumber(L, result);
                        
                    }
                    
                    
                    // Returning 1 tells Lua that one value was pushed as the method result.
                    return 1;
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_getPause(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                    {
                        bool result = obj.getPause(  );
                        // Pushes a real Lua boolean, so Lua sees true or false rather than a
                        // number.
                        LuaAPI.lua_pushboolean(L, result);
                        
                    }
                    
                    
                    return 1;
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_init(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // Takes no arguments; any extra Lua arguments past slot 1 are never read and
                    // are simply ignored.
                    obj.init(  );
                    
                    
                    // Returning 0 means the Lua call yields no values, so local x = obj:init()
                    // leaves x as nil.
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_play(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // Like init, reads nothing beyond the object in slot 1.
                    obj.play(  );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_reset(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Uses Lua truthiness: only nil and false give false. obj:reset() leaves slot
                    // 2 empty and passes false, while obj:reset(0) passes true because 0 is truthy
                    // in Lua.
                    bool arg = LuaAPI.lua_toboolean(L, 2);
                    
                    // The flag is handed straight to the C# method; what it controls is decided
                    // there.
                    obj.reset( arg );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_togglePause(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // No arguments are read, so each call just invokes togglePause on the object
                    // once.
                    obj.togglePause(  );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_stop(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Same truthiness rule as reset: obj:stop() passes false, while obj:stop("no")
                    // passes true because any string is truthy in Lua.
                    bool arg = LuaAPI.lua_toboolean(L, 2);
                    
                    obj.stop( arg );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetUpdateCallback(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    // GetObject converts the Lua function in slot 2 into a LuaFunction reference
                    // that the C# object can hold and call later.
                    LuaFunction callback = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                    
                    // The callback is handed to the C# setter method rather than assigned to
                    // onUpdate directly, unlike the onUpdate field setter below.
                    obj.SetUpdateCallback( callback );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetComplateCallBack(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                
                
                {
                    LuaFunction callback = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                    
                    // Same conversion as SetUpdateCallback, passed to the completion-callback
                    // setter instead.
                    obj.SetComplateCallBack( callback );
                    
                    
                    return 0;
                }
                
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_calcBezierPoint1_xlua_st_(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // lua_tonumber yields 0 for a value that is neither a number nor a numeric string,
                // and the double is narrowed to float, so t = "abc" becomes 0 and t = "0.5"
                // becomes 0.5f.
                float t = (float)LuaAPI.lua_tonumber(L, 1);
                // The two points come from slots 2 and 3 and are converted from their Lua form
                // into Vector3 values.
                UnityEngine.Vector3 p0; translator.Get(L, 2, out p0);  
                UnityEngine.Vector3 p1; translator.Get(L, 3, out p1);  
                
                    // The curve math lives in the static C# method; this wrapper only converts its
                    // arguments and result.
                    UnityEngine.Vector3 result = TweenBezierCurve.calcBezierPoint1( t, p0, p1 );
                    // The Vector3 result is pushed as a value, so changing it in Lua does not
                    // affect anything on the C# side.
                    translator.PushUnityEngineVector3(L, result);
                    
                    
                    
                    // One return value: the computed point.
                    return 1;
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_calcBezierPoint2_xlua_st_(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Every read uses an absolute stack index, so reading t after the points still
                // takes it from slot 1; the Lua call is calcBezierPoint2(t, p0, p1, p2).
                UnityEngine.Vector3 p0; translator.Get(L, 2, out p0);  
                UnityEngine.Vector3 p1; translator.Get(L, 3, out p1);  
                UnityEngine.Vector3 p2; translator.Get(L, 4, out p2);  
                // Same conversion as in calcBezierPoint1: non-numeric input becomes 0 and the
                // value is narrowed to float.
                float t = (float)LuaAPI.lua_tonumber(L, 1);
                
                    UnityEngine.Vector3 result = TweenBezierCurve.calcBezierPoint2( t, p0, p1, p2 );
                    translator.PushUnityEngineVector3(L, result);
                    
                    
                    
                    return 1;
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_calcBezierPoint3_xlua_st_(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Four points in slots 2 to 5 with t in slot 1, matching calcBezierPoint3(t, p0,
                // p1, p2, p3) on the Lua side.
                UnityEngine.Vector3 p0; translator.Get(L, 2, out p0);  
                UnityEngine.Vector3 p1; translator.Get(L, 3, out p1);  
                UnityEngine.Vector3 p2; translator.Get(L, 4, out p2);  
                UnityEngine.Vector3 p3; translator.Get(L, 5, out p3);  
                // Read last but still from slot 1, because each read addresses its own fixed slot.
                float t = (float)LuaAPI.lua_tonumber(L, 1);
                
                    UnityEngine.Vector3 result = TweenBezierCurve.calcBezierPoint3( t, p0, p1, p2, p3 );
                    translator.PushUnityEngineVector3(L, result);
                    
                    
                    
                    return 1;
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TAG(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // The getter receives the object in slot 1 and pushes the current string field
                    // as the single result.
                    LuaAPI.lua_pushstring(L, obj.TAG);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_iType(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // iType is pushed as a Lua integer, so Lua code sees a whole number rather than a
                // float.
                LuaAPI.xlua_pushinteger(L, obj.iType);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pBegin(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // Vector3 is a struct, so Lua receives a copy; changing its x in Lua leaves
                    // pBegin untouched, and the field only changes when a whole vector is assigned
                    // through _s_set_pBegin.
                    translator.PushUnityEngineVector3(L, obj.pBegin);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pC1(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // Same copy semantics as pBegin: to change one component, read the vector,
                    // modify it and assign it back.
                    translator.PushUnityEngineVector3(L, obj.pC1);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pC2(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    translator.PushUnityEngineVector3(L, obj.pC2);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pEnd(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // Same copy semantics as pBegin.
                    translator.PushUnityEngineVector3(L, obj.pEnd);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_fDuration(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // The float field is widened to a Lua number.
                LuaAPI.lua_pushnumber(L, obj.fDuration);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_pEase(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // pEase holds a DG.Tweening.Ease enum value, which the translator pushes in
                    // its Lua form for that enum.
                    translator.Push(L, obj.pEase);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_fBeginScale(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua number, the same way as fDuration.
                LuaAPI.lua_pushnumber(L, obj.fBeginScale);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_fEndScale(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, obj.fEndScale);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_onUpdate(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // Pushes back the stored LuaFunction, so Lua gets the callback it set through
                    // SetUpdateCallback or the onUpdate setter.
                    translator.Push(L, obj.onUpdate);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_onComplete(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // Same as onUpdate, for the completion callback.
                    translator.Push(L, obj.onComplete);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_bKillComplete(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua boolean.
                LuaAPI.lua_pushboolean(L, obj.bKillComplete);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_myTable(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                    // The stored LuaTable refers to a table living in Lua, so the pushed value is
                    // that table and changes made to it in Lua show up in myTable as well.
                    translator.Push(L, obj.myTable);
            }
            catch(Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        
        
        /// <summary>
        /// Setters return 0 because a Lua assignment produces no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TAG(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the assigned value; slot 1 is the object being written to.
                obj.TAG = LuaAPI.lua_tostring(L, 2);
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_iType(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is read as a Lua integer and stored in the int field.
                obj.iType = LuaAPI.xlua_tointeger(L, 2);
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pBegin(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // The whole vector is replaced; there is no way to set a single component of
                // pBegin in place from Lua.
                UnityEngine.Vector3 value;translator.Get(L, 2, out value);
				obj.pBegin = value;
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pC1(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 value;translator.Get(L, 2, out value);
				// Same whole-vector replacement as pBegin.
				obj.pC1 = value;
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pC2(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 value;translator.Get(L, 2, out value);
				// Same whole-vector replacement as pBegin.
				obj.pC2 = value;
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pEnd(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 value;translator.Get(L, 2, out value);
				// Same whole-vector replacement as pBegin.
				obj.pEnd = value;
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_fDuration(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Narrowed from double to float; a non-numeric value becomes 0, so obj.fDuration =
                // "x" stores 0 while obj.fDuration = "1.5" stores 1.5f.
                obj.fDuration = (float)LuaAPI.lua_tonumber(L, 2);
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pEase(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Converts the Lua value in slot 2 into the Ease enum before storing it.
                DG.Tweening.Ease value;translator.Get(L, 2, out value);
				obj.pEase = value;
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_fBeginScale(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Same conversion rules as fDuration.
                obj.fBeginScale = (float)LuaAPI.lua_tonumber(L, 2);
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_fEndScale(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Same conversion rules as fDuration.
                obj.fEndScale = (float)LuaAPI.lua_tonumber(L, 2);
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_onUpdate(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Assigns the field directly from Lua, without going through SetUpdateCallback, so
                // any other work that method does is skipped on this path.
                obj.onUpdate = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_onComplete(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Direct field assignment, bypassing SetComplateCallBack in the same way.
                obj.onComplete = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_bKillComplete(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // Lua truthiness applies here too: obj.bKillComplete = nil stores false, and
                // obj.bKillComplete = 0 stores true.
                obj.bKillComplete = LuaAPI.lua_toboolean(L, 2);
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_myTable(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TweenBezierCurve obj = (TweenBezierCurve)translator.FastGetCSObj(L, 1);
                // GetObject converts the value in slot 2 into a LuaTable reference held by the C#
                // object.
                obj.myTable = (LuaTable)translator.GetObject(L, 2, typeof(LuaTable));
                
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
