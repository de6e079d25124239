/*
 * Exposes the static fields obj and TimerList of LuaMeTimer to Lua as class-level properties, plus
 * a parameterless constructor; the instance-side registration is empty. Getters push the current
 * field value and return 1, and setters take the new value from stack index 1 and return 0. Every
 * callback turns a C# exception into a Lua error instead of letting it cross the native boundary.
 */
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class LuaMeTimerWrap 
    {
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LuaMeTimer);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
			    null, null);

		    // Two getters and two setters are declared here, matching the obj and TimerList pairs
		    // registered below.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 2, 2);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "obj", _g_get_obj);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimerList", _g_get_TimerList);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "obj", _s_set_obj);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimerList", _s_set_TimerList);
            
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        /// <summary>
        /// MonoPInvokeCallback lets an AOT-compiled runtime hand this static method to native Lua
        /// as a C function.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// A count of 1 means only the class table was passed, as when Lua calls
				// LuaMeTimer() with no arguments.
				if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					
					LuaMeTimer gen_ret = new LuaMeTimer();
					translator.Push(L, gen_ret);
				    
					return 1;
				}
			}
			catch(System.Exception gen_e) {
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to LuaMeTimer constructor!");
        }
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_obj(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, LuaMeTimer.obj);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // This is reached only when Push did not throw, and it leaves one value, the field,
            // for Lua.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TimerList(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, LuaMeTimer.TimerList);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_obj(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The value being assigned is read from slot 1 as a GameObject and cast; any
                // exception from the conversion or cast is reported to Lua as an error.
                LuaMeTimer.obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return 0 because they push nothing back.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TimerList(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaMeTimer.TimerList = (System.Collections.Generic.List<MeTimer>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<MeTimer>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
    }
}
