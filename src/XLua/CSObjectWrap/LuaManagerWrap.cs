/*
 * Exposes LuaManager to Lua. __Register builds a class table holding a parameterless constructor
 * and the static createLuaObject. Each callback reads its arguments off the Lua stack, calls the
 * C# member, pushes the result and returns how many values it pushed.
 */
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class LuaManagerWrap 
    {
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LuaManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
			    null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "createLuaObject", _m_createLuaObject_xlua_st_);
			
            
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// The constructor is invoked through the class table, so a stack of exactly one
				// slot means no constructor arguments were given; any other count falls through to
				// the invalid-arguments error.
				if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					
					LuaManager gen_ret = new LuaManager();
					translator.Push(L, gen_ret);
				    
					return 1;
				}
			}
			catch(System.Exception gen_e) {
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to LuaManager constructor!");
        }
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_createLuaObject_xlua_st_(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // This is a static call, so the first Lua argument sits at index 1 and there is no
                // receiver object to skip.
                string _uiRootName = LuaDLL.Lua.lua_tostring(L, 1);
                
                UnityEngine.GameObject gen_ret = LuaManager.createLuaObject( _uiRootName );
                translator.Push(L, gen_ret);
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
    }
}
