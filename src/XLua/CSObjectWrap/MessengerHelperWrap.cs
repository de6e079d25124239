/*
 * Exposes MessengerHelper to Lua. __Register builds an instance table holding OnDisable and
 * OnApplicationQuit, and a class table whose constructor is __CreateInstance. Each bound method
 * finds the ObjectTranslator for the Lua state, reads the target object from stack slot 1, calls
 * the C# method, and turns any C# exception into a Lua error. __Register must run on a state
 * before Lua can construct MessengerHelper or call into it.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class MessengerHelperWrap
    {
        
        public MessengerHelperWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(MessengerHelper);
			// The method count of 2 matches the two RegisterFunc calls below, so keep it in step
			// when adding or removing a bound method.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDisable", _m_OnDisable);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnApplicationQuit", _m_OnApplicationQuit);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
            
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Calling the class table passes the table itself as the first argument, so a
                // stack top of 1 means Lua gave no constructor arguments. Any other count falls
                // through to the invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    MessengerHelper gen_ret = new MessengerHelper();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
            catch (System.Exception gen_e) 
            {
                // Adding gen_e uses Exception.ToString, so the Lua error carries the exception
                // type, message and stack trace.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to MessengerHelper constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnDisable(System.IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Methods are called with colon syntax, so the object sits in slot 1. A value of
			    // another type fails the cast and is reported through the catch.
			    MessengerHelper gen_to_be_invoked = (MessengerHelper)translator.FastGetCSObj(L, 1);
            
                
                
                
                {
                    gen_to_be_invoked.OnDisable(  );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results.
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnApplicationQuit(System.IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    MessengerHelper gen_to_be_invoked = (MessengerHelper)translator.FastGetCSObj(L, 1);
            
                
                
                
                {
                    gen_to_be_invoked.OnApplicationQuit(  );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
    }
}
