using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

#if UNITY_5_3_OR_NEWER
namespace XLua
{
    using UnityEngine;
#else
using System.Threading;
namespace XLua
{
#endif
    
	public class DelegateBridge : DelegateBridgeBase
	{   
        internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[0];


		
		public static bool Gen_Flag = false;

		static DelegateBridge()
		{
			Gen_Flag = true;
		}


		#pragma warning disable 414
		private int _oldTop;
        private Stack<int> _stack = new Stack<int>();
		#pragma warning restore 414
		
		public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }


        public void __Gen_Delegate_Imp0(UnityEngine.GameObject p0,UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp1()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp2(UnityEngine.GameObject p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp3(UnityEngine.GameObject p0,Boolean p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp4(UnityEngine.GameObject p0,Single p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp5(UnityEngine.GameObject p0,UnityEngine.Vector2 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushUnityEngineVector2(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp6(UnityEngine.GameObject p0,UnityEngine.GameObject p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp7(UnityEngine.GameObject p0,UnityEngine.KeyCode p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushUnityEngineKeyCode(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp8(UnityEngine.GameObject p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp9(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp10(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp11(Int32 p0,Int32 p1,System.String p2,Byte[] p3,object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushstring(L, p2);
                LuaAPI.lua_pushstring(L, p3);
                translator.PushAny(L, p4);
                
                var err = LuaAPI.lua_pcall(L, 5 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public Boolean __Gen_Delegate_Imp12(System.String p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                translator.PushAny(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public Boolean __Gen_Delegate_Imp13(Int32 p0,Byte[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp14(System.String p0,Byte[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public object __Gen_Delegate_Imp15(System.String p0,object p1,object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                var err = LuaAPI.lua_pcall(L, 3 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public object __Gen_Delegate_Imp16(System.String p0,object p1,object p2,object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                var err = LuaAPI.lua_pcall(L, 4 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public LuaTable __Gen_Delegate_Imp17()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaTable __gen_ret = (LuaTable)translator.GetObject(L, errFunc + 1, typeof(LuaTable));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public Boolean __Gen_Delegate_Imp18(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public Boolean __Gen_Delegate_Imp19(object p0,Byte[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 1, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp20(System.String p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp21(UnityEngine.Collision p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp22(LuaTable p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp23(LuaTable p0,System.String p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp24(LuaTable p0,UnityEngine.Collision p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp25(LuaTable p0,UnityEngine.Collider p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp26(LuaTable p0,Boolean p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp27(UnityEngine.Camera p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp28(System.String p0,Boolean p1,System.String p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.lua_pushstring(L, p2);
                
                var err = LuaAPI.lua_pcall(L, 3 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp29(System.String p0,System.String p1,UnityEngine.LogType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                translator.PushUnityEngineLogType(L, p2);
                
                var err = LuaAPI.lua_pcall(L, 3 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp30(System.IAsyncResult p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp31(UnityEngine.RectTransform p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp32(UnityEngine.SceneManagement.Scene p0,UnityEngine.SceneManagement.LoadSceneMode p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushUnityEngineSceneManagementLoadSceneMode(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp33(UnityEngine.SceneManagement.Scene p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp34(UnityEngine.SceneManagement.Scene p0,UnityEngine.SceneManagement.Scene p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp35(Boolean p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushboolean(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp36(Single[] p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp37(Int32 p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp38(UnityEngine.Font p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp39(System.String p0,UnityEngine.AssetBundle p1,object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                var err = LuaAPI.lua_pcall(L, 3 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp40(long p0,long p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushint64(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp41(Boolean p0,System.String p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
          
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushboolean(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                var err = LuaAPI.lua_pcall(L, 2 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        public void __Gen_Delegate_Imp42(LuaTable p0,UnityEngine.RenderTexture p1,UnityEngine.RenderTexture p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
          
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                translator.Push(L, p2);
                
                var err = LuaAPI.lua_pcall(L, 3 + 0, 0, errFunc);
                if (err != 0)
                {
                    
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        

        
		public override Delegate GetDelegateByType(Type type)
		{
			
			if (type == typeof(Callback2_UIScrollViewDragToTopOrBottom))
			{
				return new Callback2_UIScrollViewDragToTopOrBottom(__Gen_Delegate_Imp0);
			}
			
			if (type == typeof(EventDelegate.Callback))
			{
				return new EventDelegate.Callback(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(Action))
			{
				return new Action(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(UnityEngine.Display.DisplaysUpdatedDelegate))
			{
				return new UnityEngine.Display.DisplaysUpdatedDelegate(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(UnityEngine.Font.FontTextureRebuildCallback))
			{
				return new UnityEngine.Font.FontTextureRebuildCallback(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(RemoteSettings.UpdatedEventHandler))
			{
				return new RemoteSettings.UpdatedEventHandler(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(UnityEngine.Events.UnityAction))
			{
				return new UnityEngine.Events.UnityAction(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(UIEventListener.VoidDelegate))
			{
				return new UIEventListener.VoidDelegate(__Gen_Delegate_Imp2);
			}
			
			if (type == typeof(UIEventListener.BoolDelegate))
			{
				return new UIEventListener.BoolDelegate(__Gen_Delegate_Imp3);
			}
			
			if (type == typeof(UIEventListener.FloatDelegate))
			{
				return new UIEventListener.FloatDelegate(__Gen_Delegate_Imp4);
			}
			
			if (type == typeof(UIEventListener.VectorDelegate))
			{
				return new UIEventListener.VectorDelegate(__Gen_Delegate_Imp5);
			}
			
			if (type == typeof(UIEventListener.ObjectDelegate))
			{
				return new UIEventListener.ObjectDelegate(__Gen_Delegate_Imp6);
			}
			
			if (type == typeof(UIEventListener.KeyCodeDelegate))
			{
				return new UIEventListener.KeyCodeDelegate(__Gen_Delegate_Imp7);
			}
			
			if (type == typeof(UITweener.OnTweenFinish))
			{
				return new UITweener.OnTweenFinish(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(PoolManager.OnDelegate))
			{
				return new PoolManager.OnDelegate(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(TweenToTargetEffect.OnTweenPositionFinish))
			{
				return new TweenToTargetEffect.OnTweenPositionFinish(__Gen_Delegate_Imp8);
			}
			
			if (type == typeof(Action<object>))
			{
				return new Action<object>(__Gen_Delegate_Imp9);
			}
			
			if (type == typeof(AssetFileManager.DelegateLuaMethod))
			{
				return new AssetFileManager.DelegateLuaMethod(__Gen_Delegate_Imp9);
			}
			
			if (type == typeof(ScreenCapture.DelegateLuaMethod))
			{
				return new ScreenCapture.DelegateLuaMethod(__Gen_Delegate_Imp9);
			}
			
			if (type == typeof(PoolManager.DelegateLuaMethod))
			{
				return new PoolManager.DelegateLuaMethod(__Gen_Delegate_Imp10);
			}
			
			if (type == typeof(Callback2_Obj))
			{
				return new Callback2_Obj(__Gen_Delegate_Imp10);
			}
			
			if (type == typeof(Callback5_V_Http))
			{
				return new Callback5_V_Http(__Gen_Delegate_Imp11);
			}
			
			if (type == typeof(Callback2_B_Inside))
			{
				return new Callback2_B_Inside(__Gen_Delegate_Imp12);
			}
			
			if (type == typeof(Callback2_B_Socket))
			{
				return new Callback2_B_Socket(__Gen_Delegate_Imp13);
			}
			
			if (type == typeof(Callback2_V))
			{
				return new Callback2_V(__Gen_Delegate_Imp14);
			}
			
			if (type == typeof(Callback2_O))
			{
				return new Callback2_O(__Gen_Delegate_Imp15);
			}
			
			if (type == typeof(Callback4_O))
			{
				return new Callback4_O(__Gen_Delegate_Imp16);
			}
			
			if (type == typeof(Func<LuaTable>))
			{
				return new Func<LuaTable>(__Gen_Delegate_Imp17);
			}
			
			if (type == typeof(Func<object, bool>))
			{
				return new Func<object, bool>(__Gen_Delegate_Imp18);
			}
			
			if (type == typeof(Func<object, byte[], bool>))
			{
				return new Func<object, byte[], bool>(__Gen_Delegate_Imp19);
			}
			
			if (type == typeof(Action<string>))
			{
				return new Action<string>(__Gen_Delegate_Imp20);
			}
			
			if (type == typeof(Action<Collision>))
			{
				return new Action<Collision>(__Gen_Delegate_Imp21);
			}
			
			if (type == typeof(Action<LuaTable>))
			{
				return new Action<LuaTable>(__Gen_Delegate_Imp22);
			}
			
			if (type == typeof(Action<LuaTable, string>))
			{
				return new Action<LuaTable, string>(__Gen_Delegate_Imp23);
			}
			
			if (type == typeof(Action<LuaTable, Collision>))
			{
				return new Action<LuaTable, Collision>(__Gen_Delegate_Imp24);
			}
			
			if (type == typeof(Action<LuaTable, Collider>))
			{
				return new Action<LuaTable, Collider>(__Gen_Delegate_Imp25);
			}
			
			if (type == typeof(Action<LuaTable, bool>))
			{
				return new Action<LuaTable, bool>(__Gen_Delegate_Imp26);
			}
			
			if (type == typeof(UnityEngine.Camera.CameraCallback))
			{
				return new UnityEngine.Camera.CameraCallback(__Gen_Delegate_Imp27);
			}
			
			if (type == typeof(UnityEngine.Application.AdvertisingIdentifierCallback))
			{
				return new UnityEngine.Application.AdvertisingIdentifierCallback(__Gen_Delegate_Imp28);
			}
			
			if (type == typeof(UnityEngine.Application.LogCallback))
			{
				return new UnityEngine.Application.LogCallback(__Gen_Delegate_Imp29);
			}
			
			if (type == typeof(AsyncCallback))
			{
				return new AsyncCallback(__Gen_Delegate_Imp30);
			}
			
			if (type == typeof(RectTransform.ReapplyDrivenProperties))
			{
				return new RectTransform.ReapplyDrivenProperties(__Gen_Delegate_Imp31);
			}
			
			if (type == typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>))
			{
				return new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>(__Gen_Delegate_Imp32);
			}
			
			if (type == typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>))
			{
				return new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene>(__Gen_Delegate_Imp33);
			}
			
			if (type == typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>))
			{
				return new UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.Scene>(__Gen_Delegate_Imp34);
			}
			
			if (type == typeof(AudioSettings.AudioConfigurationChangeHandler))
			{
				return new AudioSettings.AudioConfigurationChangeHandler(__Gen_Delegate_Imp35);
			}
			
			if (type == typeof(UnityEngine.AudioClip.PCMReaderCallback))
			{
				return new UnityEngine.AudioClip.PCMReaderCallback(__Gen_Delegate_Imp36);
			}
			
			if (type == typeof(UnityEngine.AudioClip.PCMSetPositionCallback))
			{
				return new UnityEngine.AudioClip.PCMSetPositionCallback(__Gen_Delegate_Imp37);
			}
			
			if (type == typeof(Action<UnityEngine.Font>))
			{
				return new Action<UnityEngine.Font>(__Gen_Delegate_Imp38);
			}
			
			if (type == typeof(Callback))
			{
				return new Callback(__Gen_Delegate_Imp1);
			}
			
			if (type == typeof(Callback<string, UnityEngine.AssetBundle, object>))
			{
				return new Callback<string, UnityEngine.AssetBundle, object>(__Gen_Delegate_Imp39);
			}
			
			if (type == typeof(WebClientEx.DownProgress))
			{
				return new WebClientEx.DownProgress(__Gen_Delegate_Imp40);
			}
			
			if (type == typeof(WebClientEx.DownComplete))
			{
				return new WebClientEx.DownComplete(__Gen_Delegate_Imp41);
			}
			
			if (type == typeof(Action<LuaTable, UnityEngine.RenderTexture, UnityEngine.RenderTexture>))
			{
				return new Action<LuaTable, UnityEngine.RenderTexture, UnityEngine.RenderTexture>(__Gen_Delegate_Imp42);
			}
			
			return null;
		}
		
        public void InvokeSessionStart()
        {
            System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
            IntPtr L = luaEnv.L;
            _stack.Push(_oldTop);
            _oldTop = LuaAPI.lua_gettop(L);
            LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
        }
		
        public void Invoke(int nRet)
        {
            int err = LuaAPI.lua_pcall(luaEnv.L, LuaAPI.lua_gettop(luaEnv.L) - _oldTop - 2, nRet, _oldTop + 1);
            if (err != 0)
            {
                int errFunc = _oldTop;
                InvokeSessionEnd();
                luaEnv.ThrowExceptionFromError(errFunc);
            }
        }

        public void InvokeSessionEnd()
        {
            LuaAPI.lua_settop(luaEnv.L, _oldTop);
            _oldTop = _stack.Pop();
            System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
        }

        public TResult InvokeSessionEndWithResult<TResult>()
        {
            if (LuaAPI.lua_gettop(luaEnv.L) < (_oldTop + 2))
            {
                InvokeSessionEnd();
                throw new InvalidOperationException("no result!");
            }
            try
            {
                TResult ret;
                luaEnv.translator.Get<TResult>(luaEnv.L, _oldTop + 2, out ret);
                return ret;
            }
            finally
            {
                InvokeSessionEnd();
            }
        }

        public void InParam<T>(T p)
        {
            try
            {
                luaEnv.translator.PushByType<T>(luaEnv.L, p);
            }
            catch (Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        public void InParams<T>(T[] ps)
        {
            try
            {
                for (int i = 0; i < ps.Length; ++i)
                {
                    luaEnv.translator.PushByType<T>(luaEnv.L, ps[i]);
                }
            }
            catch (Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        public void OutParam<TResult>(int pos, out TResult ret)
        {
            if (LuaAPI.lua_gettop(luaEnv.L) < (_oldTop + 2 + pos))
            {
                InvokeSessionEnd();
                throw new InvalidOperationException("no result in " + pos);
            }
            try
            {
                luaEnv.translator.Get<TResult>(luaEnv.L, _oldTop + 2 + pos, out ret);
            }
            catch (Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }
    }
}
