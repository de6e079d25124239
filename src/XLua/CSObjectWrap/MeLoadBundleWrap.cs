/*
 * Binds MeLoadBundle to Lua with four instance methods (LoadBundle, StartLoadBundle,
 * UnLoadAllBundle, UnLoadBundle), two statics (GetInstance, FormatException) and a parameterless
 * constructor. Instance callbacks take the target object from stack slot 1 and their arguments
 * from slot 2 on, while static callbacks start at slot 1. Each callback converts Lua values to C#
 * types, calls the matching member, pushes any result and returns the number of pushed values.
 * UnLoadBundle also picks between its two overloads by the type of its argument. C# exceptions are
 * caught and raised as Lua errors.
 */
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class MeLoadBundleWrap 
    {
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(MeLoadBundle);
			// The 4 here matches the four METHOD_IDX registrations that follow.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadBundle", _m_LoadBundle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartLoadBundle", _m_StartLoadBundle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnLoadAllBundle", _m_UnLoadAllBundle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnLoadBundle", _m_UnLoadBundle);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
			    null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 3, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInstance", _m_GetInstance_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FormatException", _m_FormatException_xlua_st_);
			
            
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Only a bare call, with the class table alone on the stack, constructs an object;
				// passing any argument yields the invalid-arguments error.
				if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					
					MeLoadBundle gen_ret = new MeLoadBundle();
					translator.Push(L, gen_ret);
				    
					return 1;
				}
			}
			catch(System.Exception gen_e) {
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to MeLoadBundle constructor!");
        }
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetInstance_xlua_st_(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                
                // GetInstance takes no arguments, so the stack is not read, and the returned
                // object is pushed as the single result.
                MeLoadBundle gen_ret = MeLoadBundle.GetInstance(  );
                translator.Push(L, gen_ret);
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadBundle(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // Slot 1 is the receiver; from Lua this is the object before the colon in
                // bundle:LoadBundle(path, cb, param).
                MeLoadBundle gen_to_be_invoked = (MeLoadBundle)translator.FastGetCSObj(L, 1);
                string _resPath = LuaDLL.Lua.lua_tostring(L, 2);
                // Slot 3 is turned into a Callback<string, AssetBundle, object> delegate, so a Lua
                // function can be given as the completion handler; slot 4 is passed through as a
                // plain object.
                Callback<string, UnityEngine.AssetBundle,object> _completeCallback = translator.GetDelegate<Callback<string, UnityEngine.AssetBundle,object>>(L, 3);
                object _param = translator.GetObject(L, 4, typeof(object));
                
                gen_to_be_invoked.LoadBundle( _resPath, _completeCallback, _param );
                
                
                
                // LoadBundle returns nothing, so no values are pushed.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartLoadBundle(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // This uses the same argument layout as LoadBundle: receiver, path, completion
                // delegate and extra parameter.
                MeLoadBundle gen_to_be_invoked = (MeLoadBundle)translator.FastGetCSObj(L, 1);
                string _resPath = LuaDLL.Lua.lua_tostring(L, 2);
                Callback<string, UnityEngine.AssetBundle,object> _completeCallback = translator.GetDelegate<Callback<string, UnityEngine.AssetBundle,object>>(L, 3);
                object _param = translator.GetObject(L, 4, typeof(object));
                
                gen_to_be_invoked.StartLoadBundle( _resPath, _completeCallback, _param );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UnLoadAllBundle(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                MeLoadBundle gen_to_be_invoked = (MeLoadBundle)translator.FastGetCSObj(L, 1);
                
                // Only the receiver is read, so any further Lua arguments are ignored.
                gen_to_be_invoked.UnLoadAllBundle(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UnLoadBundle(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                MeLoadBundle gen_to_be_invoked = (MeLoadBundle)translator.FastGetCSObj(L, 1);
                // The total stack size includes the receiver, so one argument from Lua gives a
                // count of 2.
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
            
                // The AssetBundle overload is tried first; when slot 2 is nil or a string, the
                // string overload is used instead, with lua_tostring giving the path. For example,
                // bundle:UnLoadBundle('ui/main') gives a count of 2 and a string, so
                // UnLoadBundle(string) runs.
                if(gen_param_count == 2&& (translator.Assignable<UnityEngine.AssetBundle>(L, 2)))
                {
                    UnityEngine.AssetBundle _pkg = (UnityEngine.AssetBundle)translator.GetObject(L, 2, typeof(UnityEngine.AssetBundle));
                    
                    gen_to_be_invoked.UnLoadBundle( _pkg );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 2&& (LuaDLL.Lua.lua_isnil(L, 2) || LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string _resPath = LuaDLL.Lua.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.UnLoadBundle( _resPath );
                    
                    
                    
                    return 0;
                }
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // This is reached when the count is not 2 or slot 2 matches neither overload, for
            // example a number or extra arguments.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to MeLoadBundle.UnLoadBundle!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FormatException_xlua_st_(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // Slot 1 must hold a C# Exception object; the formatted text is pushed as a plain
                // Lua string rather than as an object reference.
                System.Exception _exception = (System.Exception)translator.GetObject(L, 1, typeof(System.Exception));
                
                string gen_ret = MeLoadBundle.FormatException( _exception );
                LuaDLL.Lua.lua_pushstring(L, gen_ret);
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
    }
}
