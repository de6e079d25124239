#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class NcCurveAnimationWrap
    {
        public NcCurveAnimationWrap()
        {
        }

        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(NcCurveAnimation);
            Utils.BeginObjectRegister(type, L, translator, 0, 19, 6, 6, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAnimationState", _m_GetAnimationState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPosition", _m_ResetPosition);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetAnimation", _m_ResetAnimation);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AdjustfElapsedTime", _m_AdjustfElapsedTime);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRepeatedRate", _m_GetRepeatedRate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetElapsedRate", _m_GetElapsedRate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CopyTo", _m_CopyTo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AppendTo", _m_AppendTo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurveInfo", _m_GetCurveInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetCurveInfo", _m_SetCurveInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddCurveInfo", _m_AddCurveInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DeleteCurveInfo", _m_DeleteCurveInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearAllCurveInfo", _m_ClearAllCurveInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurveInfoCount", _m_GetCurveInfoCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SortCurveInfo", _m_SortCurveInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckInvalidOption", _m_CheckInvalidOption);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdateEffectSpeed", _m_OnUpdateEffectSpeed);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSetReplayState", _m_OnSetReplayState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnResetReplayStage", _m_OnResetReplayStage);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_CurveInfoList", _g_get_m_CurveInfoList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fDelayTime", _g_get_m_fDelayTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fDurationTime", _g_get_m_fDurationTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_bAutoDestruct", _g_get_m_bAutoDestruct);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_iLoopCount", _g_get_m_iLoopCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fAddElapsedTime", _g_get_m_fAddElapsedTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_CurveInfoList", _s_set_m_CurveInfoList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fDelayTime", _s_set_m_fDelayTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fDurationTime", _s_set_m_fDurationTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_bAutoDestruct", _s_set_m_bAutoDestruct);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_iLoopCount", _s_set_m_iLoopCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fAddElapsedTime", _s_set_m_fAddElapsedTime);
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Ng_GetMaterialColorName", _m_Ng_GetMaterialColorName_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    NcCurveAnimation gen_ret = new NcCurveAnimation();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }

            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to NcCurveAnimation constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetAnimationState(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                        int gen_ret = gen_to_be_invoked.GetAnimationState(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ResetPosition(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.ResetPosition(  );
                    
                    
                    
                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ResetAnimation(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.ResetAnimation(  );
                    
                    
                    
                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AdjustfElapsedTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                float fElapsedTime = (float)LuaAPI.lua_tonumber(L, 2);
                
                gen_to_be_invoked.AdjustfElapsedTime( fElapsedTime );
                
                
                
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetRepeatedRate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                        float gen_ret = gen_to_be_invoked.GetRepeatedRate(  );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetElapsedRate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                        float gen_ret = gen_to_be_invoked.GetElapsedRate(  );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_CopyTo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                NcCurveAnimation destAnim = (NcCurveAnimation)translator.GetObject(L, 2, typeof(NcCurveAnimation));
                bool bApply = LuaAPI.lua_toboolean(L, 3);
                
                gen_to_be_invoked.CopyTo( destAnim, bApply );
                
                
                
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AppendTo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                NcCurveAnimation destAnim = (NcCurveAnimation)translator.GetObject(L, 2, typeof(NcCurveAnimation));
                bool bApply = LuaAPI.lua_toboolean(L, 3);
                
                gen_to_be_invoked.AppendTo( destAnim, bApply );
                
                
                
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetCurveInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    int _nIndex = LuaAPI.xlua_tointeger(L, 2);
                    
                        NcCurveAnimation.NcInfoCurve gen_ret = gen_to_be_invoked.GetCurveInfo( _nIndex );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string _sName = LuaAPI.lua_tostring(L, 2);
                    
                        NcCurveAnimation.NcInfoCurve gen_ret = gen_to_be_invoked.GetCurveInfo( _sName );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to NcCurveAnimation.GetCurveInfo!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetCurveInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                int _nIndex = LuaAPI.xlua_tointeger(L, 2);
                NcCurveAnimation.NcInfoCurve _curveInfo = (NcCurveAnimation.NcInfoCurve)translator.GetObject(L, 3, typeof(NcCurveAnimation.NcInfoCurve));
                
                    NcCurveAnimation.NcInfoCurve gen_ret = gen_to_be_invoked.SetCurveInfo( _nIndex, _curveInfo );
                    translator.Push(L, gen_ret);
                    
                    
                
                return 1;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AddCurveInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1) 
                {
                    
                    
                        int gen_ret = gen_to_be_invoked.AddCurveInfo(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2 && translator.Assignable<NcCurveAnimation.NcInfoCurve>(L, 2)) 
                {
                    NcCurveAnimation.NcInfoCurve _curveInfo = (NcCurveAnimation.NcInfoCurve)translator.GetObject(L, 2, typeof(NcCurveAnimation.NcInfoCurve));
                    
                        int gen_ret = gen_to_be_invoked.AddCurveInfo( _curveInfo );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to NcCurveAnimation.AddCurveInfo!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_DeleteCurveInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                int _nIndex = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.DeleteCurveInfo( _nIndex );
                
                
                
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ClearAllCurveInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.ClearAllCurveInfo(  );
                    
                    
                    
                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetCurveInfoCount(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                        int gen_ret = gen_to_be_invoked.GetCurveInfoCount(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SortCurveInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.SortCurveInfo(  );
                    
                    
                    
                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_CheckInvalidOption(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1) 
                {
                    
                    
                        bool gen_ret = gen_to_be_invoked.CheckInvalidOption(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    int _nCurveIndex = LuaAPI.xlua_tointeger(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.CheckInvalidOption( _nCurveIndex );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to NcCurveAnimation.CheckInvalidOption!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_OnUpdateEffectSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                float _fPlaySpeed = (float)LuaAPI.lua_tonumber(L, 2);
                bool _bReplayFromStart = LuaAPI.lua_toboolean(L, 3);
                
                gen_to_be_invoked.OnUpdateEffectSpeed( _fPlaySpeed, _bReplayFromStart );
                
                
                
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_OnSetReplayState(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.OnSetReplayState(  );
                    
                    
                    
                    return 0;
                }
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_OnResetReplayStage(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                bool b = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.OnResetReplayStage( b );
                
                
                
                return 0;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Ng_GetMaterialColorName_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                UnityEngine.Material material = (UnityEngine.Material)translator.GetObject(L, 1, typeof(UnityEngine.Material));
                    string gen_ret = NcCurveAnimation.Ng_GetMaterialColorName( material );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                
                
                
                
                
                return 1;
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_m_CurveInfoList(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.m_CurveInfoList);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_m_fDelayTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fDelayTime);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_m_fDurationTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fDurationTime);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_m_bAutoDestruct(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.m_bAutoDestruct);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_m_iLoopCount(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.m_iLoopCount);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_m_fAddElapsedTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fAddElapsedTime);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_m_CurveInfoList(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_CurveInfoList = (System.Collections.Generic.List<NcCurveAnimation.NcInfoCurve>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<NcCurveAnimation.NcInfoCurve>));
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_m_fDelayTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fDelayTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_m_fDurationTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fDurationTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_m_bAutoDestruct(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_bAutoDestruct = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_m_iLoopCount(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_iLoopCount = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_m_fAddElapsedTime(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                NcCurveAnimation gen_to_be_invoked = (NcCurveAnimation)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.m_fAddElapsedTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
