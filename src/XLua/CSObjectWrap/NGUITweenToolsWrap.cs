/*
 * Exposes NGUITweenTools to Lua through xLua: __Register finds the ObjectTranslator for the Lua
 * state and registers a constructor and a static DOLocalMove function on the class table, with no
 * instance members. Each callback reads its arguments from the Lua stack by position, calls into
 * C#, pushes the result and reports one return value. Any C# exception becomes a Lua error
 * carrying the exception text.
 */
using System;
using XLua;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    public class NGUITweenToolsWrap
    {
		
		private static LuaDLL.lua_CSFunction createInstanceFunction;
		private static LuaDLL.lua_CSFunction doLocalMoveFunction;
        public NGUITweenToolsWrap()
        {
        }
        
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(NGUITweenTools);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null
			, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DOLocalMove", _m_DOLocalMove_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call that leaves exactly one value on the Lua stack builds an instance;
                // any other count skips to the invalid-arguments error at the end.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					
					NGUITweenTools gen_ret = new NGUITweenTools();
					translator.Push(L, gen_ret);
                    
                    return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to NGUITweenTools constructor!");
        }
        
		
        
		
        
        
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DOLocalMove_xlua_st_(System.IntPtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                {
                    UnityEngine.GameObject _go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.Vector3 _from; translator.Get(L, 2, out _from);
                    UnityEngine.Vector3 _to; translator.Get(L, 3, out _to);
                    // Lua passes the delay in slot 4 before the duration in slot 5, while the C#
                    // call takes the duration first; for example DOLocalMove(go, a, b, 0.5, 2)
                    // waits 0.5 and tweens over 2. A slot that is not a number reads as 0.
                    float _delay = (float)LuaDLL.Lua.lua_tonumber(L, 4);
                    float _dur = (float)LuaDLL.Lua.lua_tonumber(L, 5);
                    LuaFunction _cb = (LuaFunction)translator.GetObject(L, 6, typeof(LuaFunction));
                    System.Object _cbPara = (System.Object)translator.GetObject(L, 7, typeof(System.Object));
                    
                        TweenPosition gen_ret = NGUITweenTools.DOLocalMove( _go, _from, _to, _dur, _delay, _cb, _cbPara );
                        // The new TweenPosition goes back to Lua as the single result counted by
                        // the return below.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
    }
}
