/*
 * Exposes UnityEngine.AnimationClipPair to Lua through XLua: a no-argument constructor plus a
 * getter and a setter for each of originalClip and overrideClip. Each callback takes the pair
 * object from stack slot 1, reads the new clip from slot 2 for setters, and returns how many
 * values it pushed. C# exceptions are raised as Lua errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class UnityEngineAnimationClipPairWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UnityEngine.AnimationClipPair);
            // The counts of two getters and two setters match the four registrations below, and no
            // methods are registered.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 2, 2, -1);
            
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "originalClip", _g_get_originalClip);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "overrideClip", _g_get_overrideClip);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "originalClip", _s_set_originalClip);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "overrideClip", _s_set_overrideClip);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
		{
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Any call that passes arguments beyond the class falls through to the "invalid
			    // arguments" error below.
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					UnityEngine.AnimationClipPair gen_ret = new UnityEngine.AnimationClipPair();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
		    } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.AnimationClipPair constructor!");
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_originalClip(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The object in slot 1 is cast to AnimationClipPair, and a wrong type makes the
                // cast throw, which ends up as a Lua error.
                UnityEngine.AnimationClipPair gen_to_be_invoked = (UnityEngine.AnimationClipPair)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.originalClip);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_overrideClip(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.AnimationClipPair gen_to_be_invoked = (UnityEngine.AnimationClipPair)translator.FastGetCSObj(L, 1);
                // The clip reference is pushed through the general Push, and the getter returns
                // one result.
                translator.Push(L, gen_to_be_invoked.overrideClip);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_originalClip(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.AnimationClipPair gen_to_be_invoked = (UnityEngine.AnimationClipPair)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to AnimationClip and assigned; the conversion result, null
                // included, is stored as is.
                gen_to_be_invoked.originalClip = (UnityEngine.AnimationClip)translator.GetObject(L, 2, typeof(UnityEngine.AnimationClip));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_overrideClip(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.AnimationClipPair gen_to_be_invoked = (UnityEngine.AnimationClipPair)translator.FastGetCSObj(L, 1);
                // overrideClip is set the same way from slot 2, and the setter returns 0 because
                // it pushes nothing.
                gen_to_be_invoked.overrideClip = (UnityEngine.AnimationClip)translator.GetObject(L, 2, typeof(UnityEngine.AnimationClip));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }
        
		
		
    }
}
