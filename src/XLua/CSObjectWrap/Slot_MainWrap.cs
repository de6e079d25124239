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


namespace XLua.CSObjectWrap
{
    public class Slot_MainWrap
    {
        public Slot_MainWrap() { }


        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Slot_Main);
            Utils.BeginObjectRegister(type, L, translator, 0, 6, 11, 11, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitSlotInfo", _m_InitSlotInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPrize", _m_GetPrize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SlotStart", _m_SlotStart);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "orderStart", _m_orderStart);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RollStop", _m_RollStop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SingleRollerStop", _m_SingleRollerStop);

            Utils.RegisterFunc(L, Utils.GETTER_IDX, "startIndex", _g_get_startIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "stopIndex", _g_get_stopIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onAllRollOver", _g_get_onAllRollOver);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rollerDelayAfterStop", _g_get_rollerDelayAfterStop);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fRollSpeed", _g_get_fRollSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rollStartInterval", _g_get_rollStartInterval);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rollStopInterval", _g_get_rollStopInterval);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rollSlowStopSpeed", _g_get_rollSlowStopSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rollBounceSpeed", _g_get_rollBounceSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rollIsRolling", _g_get_rollIsRolling);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "slotStatus", _g_get_slotStatus);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "startIndex", _s_set_startIndex);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "stopIndex", _s_set_stopIndex);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onAllRollOver", _s_set_onAllRollOver);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rollerDelayAfterStop", _s_set_rollerDelayAfterStop);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fRollSpeed", _s_set_fRollSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rollStartInterval", _s_set_rollStartInterval);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rollStopInterval", _s_set_rollStopInterval);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rollSlowStopSpeed", _s_set_rollSlowStopSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rollBounceSpeed", _s_set_rollBounceSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rollIsRolling", _s_set_rollIsRolling);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "slotStatus", _s_set_slotStatus);
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Slot_Main gen_ret = new Slot_Main();
                    translator.Push(L, gen_ret);
                    return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Slot_Main constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitSlotInfo(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);

                if (gen_param_count == 15 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 10) && translator.Assignable<float[]>(L, 11) && translator.Assignable<float[]>(L, 12) && translator.Assignable<float[]>(L, 13) && translator.Assignable<float[]>(L, 14) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 15))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));
                    float _pingwidth = (float)LuaAPI.lua_tonumber(L, 10);
                    float[] _rollStartInterval = (float[])translator.GetObject(L, 11, typeof(float[]));
                    float[] _rollStopInterval = (float[])translator.GetObject(L, 12, typeof(float[]));
                    float[] _rollSlowStopSpeed = (float[])translator.GetObject(L, 13, typeof(float[]));
                    float[] _rollFastStopSpeed = (float[])translator.GetObject(L, 14, typeof(float[]));
                    float _rollBounceSpeed = (float)LuaAPI.lua_tonumber(L, 15);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, _pingwidth, _rollStartInterval, _rollStopInterval, _rollSlowStopSpeed, _rollFastStopSpeed, _rollBounceSpeed);



                    return 0;
                }
                if (gen_param_count == 14 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 10) && translator.Assignable<float[]>(L, 11) && translator.Assignable<float[]>(L, 12) && translator.Assignable<float[]>(L, 13) && translator.Assignable<float[]>(L, 14))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));
                    float _pingwidth = (float)LuaAPI.lua_tonumber(L, 10);
                    float[] _rollStartInterval = (float[])translator.GetObject(L, 11, typeof(float[]));
                    float[] _rollStopInterval = (float[])translator.GetObject(L, 12, typeof(float[]));
                    float[] _rollSlowStopSpeed = (float[])translator.GetObject(L, 13, typeof(float[]));
                    float[] _rollFastStopSpeed = (float[])translator.GetObject(L, 14, typeof(float[]));

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, _pingwidth, _rollStartInterval, _rollStopInterval, _rollSlowStopSpeed, _rollFastStopSpeed, 2f);



                    return 0;
                }
                if (gen_param_count == 13 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 10) && translator.Assignable<float[]>(L, 11) && translator.Assignable<float[]>(L, 12) && translator.Assignable<float[]>(L, 13))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));
                    float _pingwidth = (float)LuaAPI.lua_tonumber(L, 10);
                    float[] _rollStartInterval = (float[])translator.GetObject(L, 11, typeof(float[]));
                    float[] _rollStopInterval = (float[])translator.GetObject(L, 12, typeof(float[]));
                    float[] _rollSlowStopSpeed = (float[])translator.GetObject(L, 13, typeof(float[]));

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, _pingwidth, _rollStartInterval, _rollStopInterval, _rollSlowStopSpeed, null, 2f);



                    return 0;
                }
                if (gen_param_count == 12 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 10) && translator.Assignable<float[]>(L, 11) && translator.Assignable<float[]>(L, 12))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));
                    float _pingwidth = (float)LuaAPI.lua_tonumber(L, 10);
                    float[] _rollStartInterval = (float[])translator.GetObject(L, 11, typeof(float[]));
                    float[] _rollStopInterval = (float[])translator.GetObject(L, 12, typeof(float[]));

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, _pingwidth, _rollStartInterval, _rollStopInterval, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 11 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 10) && translator.Assignable<float[]>(L, 11))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));
                    float _pingwidth = (float)LuaAPI.lua_tonumber(L, 10);
                    float[] _rollStartInterval = (float[])translator.GetObject(L, 11, typeof(float[]));

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, _pingwidth, _rollStartInterval, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 10 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 10))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));
                    float _pingwidth = (float)LuaAPI.lua_tonumber(L, 10);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, _pingwidth, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 9 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8) && translator.Assignable<int[]>(L, 9))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);
                    int[] _winSpinIndex = (int[])translator.GetObject(L, 9, typeof(int[]));

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, _winSpinIndex, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 8 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);
                    float _animspeed = (float)LuaAPI.lua_tonumber(L, 8);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, _animspeed, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 7 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));
                    int _type = LuaAPI.xlua_tointeger(L, 7);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, _type, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 6 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5) && translator.Assignable<bool[]>(L, 6))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);
                    bool[] _isSpin = (bool[])translator.GetObject(L, 6, typeof(bool[]));

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, _isSpin, 4, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 5 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);
                    int _stopIndex = LuaAPI.xlua_tointeger(L, 5);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, _stopIndex, null, 4, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 4 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);
                    int _startIndex = LuaAPI.xlua_tointeger(L, 4);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, _startIndex, 4, null, 4, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 3 && translator.Assignable<System.Action>(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);
                    string _iconEff = LuaAPI.lua_tostring(L, 3);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, _iconEff, 1, 4, null, 4, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 2 && translator.Assignable<System.Action>(L, 2))
                {
                    System.Action _runspeed = translator.GetDelegate<System.Action>(L, 2);

                    gen_to_be_invoked.InitSlotInfo(_runspeed, "eff_baoxiang_num", 1, 4, null, 4, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
                if (gen_param_count == 1)
                {

                    gen_to_be_invoked.InitSlotInfo(null, "eff_baoxiang_num", 1, 4, null, 4, 1f, null, 1f, null, null, null, null, 2f);



                    return 0;
                }
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Slot_Main.InitSlotInfo!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetPrize(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);


                {
                    int gen_ret = gen_to_be_invoked.GetPrize(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);

                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SlotStart(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                int _type = LuaAPI.xlua_tointeger(L, 2);

                gen_to_be_invoked.SlotStart( _type );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_orderStart(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);


                gen_to_be_invoked.orderStart(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RollStop(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);


                gen_to_be_invoked.RollStop(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SingleRollerStop(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);


                gen_to_be_invoked.SingleRollerStop(  );



                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_startIndex(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.startIndex);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_stopIndex(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.stopIndex);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_onAllRollOver(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.onAllRollOver);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rollerDelayAfterStop(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.rollerDelayAfterStop);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_fRollSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.fRollSpeed);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rollStartInterval(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.rollStartInterval);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rollStopInterval(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.rollStopInterval);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rollSlowStopSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.rollSlowStopSpeed);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rollBounceSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.rollBounceSpeed);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rollIsRolling(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.rollIsRolling);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_slotStatus(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.slotStatus);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_startIndex(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.startIndex = (int)LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_stopIndex(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.stopIndex = (int)LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_onAllRollOver(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.onAllRollOver = translator.GetDelegate<System.Action>(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rollerDelayAfterStop(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.rollerDelayAfterStop = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_fRollSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.fRollSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rollStartInterval(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.rollStartInterval = (float[])translator.GetObject(L, 2, typeof(float[]));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rollStopInterval(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.rollStopInterval = (float[])translator.GetObject(L, 2, typeof(float[]));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rollSlowStopSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.rollSlowStopSpeed = (float[])translator.GetObject(L, 2, typeof(float[]));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rollBounceSpeed(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.rollBounceSpeed = (float[])translator.GetObject(L, 2, typeof(float[]));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rollIsRolling(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.rollIsRolling = (bool[])translator.GetObject(L, 2, typeof(bool[]));
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_slotStatus(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Slot_Main gen_to_be_invoked = (Slot_Main)translator.FastGetCSObj(L, 1);
                Slot_Main.Slot_MainStatus gen_value;translator.Get(L, 2, out gen_value);
                gen_to_be_invoked.slotStatus = gen_value;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

    }
}
