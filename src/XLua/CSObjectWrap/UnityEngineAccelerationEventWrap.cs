/*
 * Lets Lua construct UnityEngine.AccelerationEvent values and read their acceleration and
 * deltaTime. No methods or setters are registered, so these fields are read-only from Lua. Each
 * getter copies the struct out of stack slot 1 with translator.Get and pushes one field. An
 * exception is raised in Lua as an error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class UnityEngineAccelerationEventWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UnityEngine.AccelerationEvent);
            // Two getters and no methods, setters or metamethods, matching the registrations
            // below.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 2, 0, -1);
            
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "acceleration", _g_get_acceleration);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "deltaTime", _g_get_deltaTime);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
		{
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Only a call with no arguments beyond the class is accepted, and the struct's
			    // default value is pushed, so both fields start at zero.
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					translator.Push(L, new UnityEngine.AccelerationEvent());
                    
					return 1;
				}
		    } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.AccelerationEvent constructor!");
        }
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_acceleration(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Because AccelerationEvent is a struct, the out parameter receives a copy of the
                // value in slot 1, and the field is read from that copy.
                UnityEngine.AccelerationEvent gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                translator.PushUnityEngineVector3(L, gen_to_be_invoked.acceleration);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_deltaTime(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.AccelerationEvent gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // The float deltaTime is pushed as a Lua number.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.deltaTime);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
		
		
    }
}
