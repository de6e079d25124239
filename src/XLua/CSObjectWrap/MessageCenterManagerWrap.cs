/*
 * Exposes the static side of MessageCenterManager to Lua through xLua, so Lua scripts can create
 * HTTP and socket message centers, send messages through them and read the results. __Register
 * fills the Lua class table with the static functions, the four key values and a getter/setter
 * pair for callback_result_LB; instance registration is left empty. Each wrapper fetches the
 * ObjectTranslator for the calling Lua state, reads its arguments from fixed stack slots starting
 * at 1, calls the matching static method and pushes any result. It returns the number of values
 * pushed. Any C# exception is turned into a Lua error carrying the exception text.
 */
#pragma warning disable 414

using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using System;
	using XLua;

    /// <summary>
    /// Holds only static Lua entry points; each one uses the signature xLua expects for a C
    /// function, taking the Lua state and returning how many results it left on the stack.
    /// </summary>
    public class MessageCenterManagerWrap 
    {
        
		/// <summary>
		/// Must run against a Lua state before any of the callbacks below can be reached from Lua,
		/// because it is what places them in the class table.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// The translator is looked up per Lua state; it converts C# objects to and from Lua
			// values and is needed for RegisterObject below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(MessageCenterManager);

            // All instance counts are zero and the instance tables get nulls, so a
            // MessageCenterManager object pushed to Lua gains no methods or properties from this
            // wrapper.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);




			

			

			
			// Opens the static class table with __CreateInstance as the constructor; the last two
			// counts match the single static getter and single static setter registered below.
			Utils.BeginClassRegister(type, L, __CreateInstance, 27, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetCallBack_Result_LB", _m_SetCallBack_Result_LB_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateMsgCenter_LBHttp", _m_CreateMsgCenter_LBHttp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateMsgCenter_Http", _m_CreateMsgCenter_Http_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateMsgCenter_Socket", _m_CreateMsgCenter_Socket_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetProxyServerInfo", _m_SetProxyServerInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddMessageCenter", _m_AddMessageCenter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CloseMessageCenter", _m_CloseMessageCenter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RemoveMessageCenter", _m_RemoveMessageCenter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RemoveAllMessageCenter", _m_RemoveAllMessageCenter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearAll", _m_ClearAll_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMessageCenter", _m_GetMessageCenter_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg_HttpByObj_LB", _m_SendMsg_HttpByObj_LB_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg2_HttpByObj", _m_SendMsg2_HttpByObj_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg_HttpByObj", _m_SendMsg_HttpByObj_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg_HttpByBytes", _m_SendMsg_HttpByBytes_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg2_HttpByBytes", _m_SendMsg2_HttpByBytes_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg_HttpByBytes_LB", _m_SendMsg_HttpByBytes_LB_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsSending_Http", _m_IsSending_Http_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsSending_Http_LB", _m_IsSending_Http_LB_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg_SocketByObj", _m_SendMsg_SocketByObj_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendMsg_SocketByBytes", _m_SendMsg_SocketByBytes_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetSocketKeepAliveMsg", _m_SetSocketKeepAliveMsg_xlua_st_);
			// These four values are read once, here, and stored in the class table as plain
			// entries rather than getters, so Lua keeps whatever the fields held at registration
			// time.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "netMsgCenterKey_Http_LB", MessageCenterManager.netMsgCenterKey_Http_LB);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "netMsgCenterKey_Socket_CenterPort", MessageCenterManager.netMsgCenterKey_Socket_CenterPort);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "netMsgCenterKey_Socket_MainPort", MessageCenterManager.netMsgCenterKey_Socket_MainPort);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "netMsgCenterKey_Socket_ChildPort", MessageCenterManager.netMsgCenterKey_Socket_ChildPort);
			
			// Unlike the key values, callback_result_LB goes through a getter and setter, so each
			// access from Lua reads or writes the live static field.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "callback_result_LB", _g_get_callback_result_LB);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "callback_result_LB", _s_set_callback_result_LB);
            
			Utils.EndClassRegister(type, L, translator);
        }

		
		/// <summary>
		/// Called when Lua invokes the class table as a function; the table itself arrives as the
		/// one stack value, so only a call with no further arguments builds an instance.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
				// A top of 1 means no user arguments; any other count skips this branch and
				// reaches the error after the try block.
				if (LuaAPI.lua_gettop(L) == 1)
				{
					
					MessageCenterManager gen_ret = new MessageCenterManager();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			} catch(System.Exception gen_e) {
				// Returns whatever luaL_error returns so the int signature holds while the
				// exception text is raised into Lua as an error.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the stack count did not match, for example
            // MessageCenterManager(5), which leaves 2 values on the stack.
            return LuaAPI.luaL_error(L, "invalid arguments to MessageCenterManager constructor!");
            
        }
		
        
		/// <summary>
		/// Binds a Lua function as the LB result handler by passing it to SetCallBack_Result_LB;
		/// the callback_result_LB setter further down offers a second route to a field of the same
		/// delegate type.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetCallBack_Result_LB_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is turned into a Func<object,bool> wrapper around the Lua function, so
                // the C# side can call back into Lua with an object and get a bool.
                System.Func<object,bool> _result_handle = translator.GetDelegate<System.Func<object,bool>>(L, 1);
                
                MessageCenterManager.SetCallBack_Result_LB( _result_handle );
                
                
                
                // Returns 0 because the static method is void and nothing is pushed back to Lua.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Reads both strings without checking their Lua types, as the other single-signature
		/// wrappers do; only the SendMsg_HttpByObj_LB wrapper type-checks its arguments.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateMsgCenter_LBHttp_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _url = LuaAPI.lua_tostring(L, 1);
                string _urlRoot = LuaAPI.lua_tostring(L, 2);
                
                MessageCenterManager.CreateMsgCenter_LBHttp( _url, _urlRoot );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Takes the key first, then the URL and URL root, matching the order the static method
		/// declares.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateMsgCenter_Http_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                string _url = LuaAPI.lua_tostring(L, 2);
                string _urlRoot = LuaAPI.lua_tostring(L, 3);
                
                MessageCenterManager.CreateMsgCenter_Http( _key, _url, _urlRoot );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Takes six positional values: key, server address and port, proxy address and port, then
		/// the append flag.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateMsgCenter_Socket_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                string _ip = LuaAPI.lua_tostring(L, 2);
                // The port is read as an integer from slot 3; _proxyPort is read the same way from
                // slot 5.
                int _port = LuaAPI.xlua_tointeger(L, 3);
                string _proxyIp = LuaAPI.lua_tostring(L, 4);
                int _proxyPort = LuaAPI.xlua_tointeger(L, 5);
                // lua_toboolean follows Lua truth rules: nil and false give false and every other
                // value gives true, so leaving out the sixth argument passes false.
                bool _append = LuaAPI.lua_toboolean(L, 6);
                
                MessageCenterManager.CreateMsgCenter_Socket( _key, _ip, _port, _proxyIp, _proxyPort, _append );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Takes a proxy address, parallel arrays of addresses and ports, and an index into them.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetProxyServerInfo_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _proxyIp = LuaAPI.lua_tostring(L, 1);
                // The translator converts the Lua value in slot 2 to string[] and the value in
                // slot 3 to int[], and the results are cast to those array types.
                string[] _ipArray = (string[])translator.GetObject(L, 2, typeof(string[]));
                int[] _portArray = (int[])translator.GetObject(L, 3, typeof(int[]));
                int _index = LuaAPI.xlua_tointeger(L, 4);
                
                MessageCenterManager.SetProxyServerInfo( _proxyIp, _ipArray, _portArray, _index );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Registers an already built MessageCenter under a key, unlike the CreateMsgCenter
		/// wrappers, which pass only connection settings.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddMessageCenter_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                // Slot 2 must hold a value the translator can turn into a MessageCenter, normally
                // one that was pushed from C# such as the result of GetMessageCenter.
                MessageCenter _msgCenter = (MessageCenter)translator.GetObject(L, 2, typeof(MessageCenter));
                
                MessageCenterManager.AddMessageCenter( _key, _msgCenter );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Passes only the key; closing and removing are separate static calls, exposed by this
		/// wrapper and the next one.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CloseMessageCenter_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                
                MessageCenterManager.CloseMessageCenter( _key );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveMessageCenter_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                
                MessageCenterManager.RemoveMessageCenter( _key );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Takes no arguments; any values Lua passes are ignored because no stack slot is read.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAllMessageCenter_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                
                MessageCenterManager.RemoveAllMessageCenter(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Like RemoveAllMessageCenter, it reads nothing from the stack and returns nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearAll_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                
                MessageCenterManager.ClearAll(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Returns one value: the MessageCenter found for the key, pushed through the translator so
		/// Lua gets a usable object handle.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMessageCenter_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                
                MessageCenter gen_ret = MessageCenterManager.GetMessageCenter( _key );
                // The translator pushes a null result as nil, so Lua can test the return value for
                // a missing center.
                translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// The only wrapper here that chooses among overloads; it matches on the argument count and
		/// the Lua type of each slot before reading any values.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg_HttpByObj_LB_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // The count picks the overload, checked from 6 down to 4. For example, a call with
                // (1001, msg, fn, nil) has count 4 and takes the last branch, so the C# overload
                // without append and isLogErr is called.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Six arguments: slot 1 must be a Lua number, slot 3 must be convertible to
                // Callback5_V_Http, and slots 5 and 6 must be real booleans, not just truthy
                // values.
                if(gen_param_count == 6&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<object>(L, 2) && translator.Assignable<Callback5_V_Http>(L, 3) && translator.Assignable<object>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN) 
                {
                    int _msgId = LuaAPI.xlua_tointeger(L, 1);
                    object _sdMsg = translator.GetObject(L, 2, typeof(object));
                    Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 3);
                    object _callBackParam = translator.GetObject(L, 4, typeof(object));
                    bool _append = LuaAPI.lua_toboolean(L, 5);
                    bool _isLogErr = LuaAPI.lua_toboolean(L, 6);
                    
                        int gen_ret = MessageCenterManager.SendMsg_HttpByObj_LB( _msgId, _sdMsg, _callBack, _callBackParam, _append, _isLogErr );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five arguments, with slot 5 a real boolean. A call such as (1001, msg, fn,
                // param, nil) fails here because slot 5 is nil, fails the 4-argument branch on its
                // count, and so reaches the error at the end.
                if(gen_param_count == 5&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<object>(L, 2) && translator.Assignable<Callback5_V_Http>(L, 3) && translator.Assignable<object>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN) 
                {
                    int _msgId = LuaAPI.xlua_tointeger(L, 1);
                    object _sdMsg = translator.GetObject(L, 2, typeof(object));
                    Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 3);
                    object _callBackParam = translator.GetObject(L, 4, typeof(object));
                    bool _append = LuaAPI.lua_toboolean(L, 5);
                    
                        int gen_ret = MessageCenterManager.SendMsg_HttpByObj_LB( _msgId, _sdMsg, _callBack, _callBackParam, _append );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four arguments, with only the number in slot 1 and the delegate in slot 3
                // type-checked; slots 2 and 4 accept any value assignable to object.
                if(gen_param_count == 4&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<object>(L, 2) && translator.Assignable<Callback5_V_Http>(L, 3) && translator.Assignable<object>(L, 4)) 
                {
                    int _msgId = LuaAPI.xlua_tointeger(L, 1);
                    object _sdMsg = translator.GetObject(L, 2, typeof(object));
                    Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 3);
                    object _callBackParam = translator.GetObject(L, 4, typeof(object));
                    
                        int gen_ret = MessageCenterManager.SendMsg_HttpByObj_LB( _msgId, _sdMsg, _callBack, _callBackParam );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions raised while converting arguments or inside the send call are
                // reported here, not as the invalid-arguments error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matches, including a numeric string in slot 1, since lua_type
            // then reports a string and not a number.
            return LuaAPI.luaL_error(L, "invalid arguments to MessageCenterManager.SendMsg_HttpByObj_LB!");
            
        }
        
		/// <summary>
		/// Addresses the target by server name instead of by key or LB, and has no append or
		/// error-logging flags.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg2_HttpByObj_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _serverName = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                object _sdMsg = translator.GetObject(L, 3, typeof(object));
                // The Lua function in slot 4 is wrapped as a Callback5_V_Http delegate so the C#
                // side can call back into Lua later.
                Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 4);
                object _callBackParam = translator.GetObject(L, 5, typeof(object));
                
                    // The integer result of the send is handed back to Lua as the single return
                    // value.
                    int gen_ret = MessageCenterManager.SendMsg2_HttpByObj( _serverName, _msgId, _sdMsg, _callBack, _callBackParam );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Same argument layout as SendMsg_HttpByBytes, but slot 3 is converted to an object rather
		/// than read as a byte string.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg_HttpByObj_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                object _sdMsg = translator.GetObject(L, 3, typeof(object));
                Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 4);
                object _callBackParam = translator.GetObject(L, 5, typeof(object));
                // Omitted flags in slots 6 and 7 read as false under Lua truth rules.
                bool _append = LuaAPI.lua_toboolean(L, 6);
                bool _isLogErr = LuaAPI.lua_toboolean(L, 7);
                
                    int gen_ret = MessageCenterManager.SendMsg_HttpByObj( _key, _msgId, _sdMsg, _callBack, _callBackParam, _append, _isLogErr );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Sends a raw payload; slot 3 is read as bytes, so a Lua string with any byte values can
		/// be passed.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg_HttpByBytes_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                // lua_tobytes copies the Lua string in slot 3 into a C# byte array.
                byte[] _sdMsg = LuaAPI.lua_tobytes(L, 3);
                Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 4);
                object _callBackParam = translator.GetObject(L, 5, typeof(object));
                bool _append = LuaAPI.lua_toboolean(L, 6);
                bool _isLogErr = LuaAPI.lua_toboolean(L, 7);
                
                    int gen_ret = MessageCenterManager.SendMsg_HttpByBytes( _key, _msgId, _sdMsg, _callBack, _callBackParam, _append, _isLogErr );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Byte-payload version of SendMsg2_HttpByObj: addressed by server name, with no append or
		/// logging flags.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg2_HttpByBytes_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _serverName = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                byte[] _sdMsg = LuaAPI.lua_tobytes(L, 3);
                Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 4);
                object _callBackParam = translator.GetObject(L, 5, typeof(object));
                
                    int gen_ret = MessageCenterManager.SendMsg2_HttpByBytes( _serverName, _msgId, _sdMsg, _callBack, _callBackParam );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// LB byte-payload send: it has no key, so the message id moves to slot 1 and every later
		/// argument shifts down by one compared with SendMsg_HttpByBytes.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg_HttpByBytes_LB_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                int _msgId = LuaAPI.xlua_tointeger(L, 1);
                byte[] _sdMsg = LuaAPI.lua_tobytes(L, 2);
                Callback5_V_Http _callBack = translator.GetDelegate<Callback5_V_Http>(L, 3);
                object _callBackParam = translator.GetObject(L, 4, typeof(object));
                bool _append = LuaAPI.lua_toboolean(L, 5);
                bool _isLogErr = LuaAPI.lua_toboolean(L, 6);
                
                    int gen_ret = MessageCenterManager.SendMsg_HttpByBytes_LB( _msgId, _sdMsg, _callBack, _callBackParam, _append, _isLogErr );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Pushes the bool that IsSending_Http returns for the given key.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsSending_Http_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                
                    bool gen_ret = MessageCenterManager.IsSending_Http( _key );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Checks the LB HTTP path and needs no key; no stack slot is read.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsSending_Http_LB_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                
                    bool gen_ret = MessageCenterManager.IsSending_Http_LB(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Socket sends take only a key, an id and a payload; no callback is passed here, unlike
		/// the HTTP sends.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg_SocketByObj_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                object _sdMsg = translator.GetObject(L, 3, typeof(object));
                
                    // The int result is returned to Lua as an integer.
                    int gen_ret = MessageCenterManager.SendMsg_SocketByObj( _key, _msgId, _sdMsg );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Byte-payload socket send; slot 3 is read as bytes, like the HTTP byte sends.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendMsg_SocketByBytes_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                byte[] _sdMsg = LuaAPI.lua_tobytes(L, 3);
                
                    int gen_ret = MessageCenterManager.SendMsg_SocketByBytes( _key, _msgId, _sdMsg );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		/// <summary>
		/// Passes a key, a message id and a tick time to SetSocketKeepAliveMsg; all three are read
		/// without type checks.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSocketKeepAliveMsg_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                string _key = LuaAPI.lua_tostring(L, 1);
                int _msgId = LuaAPI.xlua_tointeger(L, 2);
                // The tick time is converted to an int, as the message id in slot 2 is.
                int _tickTime = LuaAPI.xlua_tointeger(L, 3);
                
                MessageCenterManager.SetSocketKeepAliveMsg( _key, _msgId, _tickTime );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
		/// <summary>
		/// Static getter: pushes the current value of callback_result_LB each time Lua reads the
		/// property.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_callback_result_LB(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // The delegate is pushed through the translator, so Lua receives a value it can
                // call or compare.
                translator.Push(L, MessageCenterManager.callback_result_LB);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The push happens inside the try block, and this one result is reported only after it
            // succeeds.
            return 1;
        }
        
        /// <summary>
        /// Static setter: the value Lua assigns arrives in slot 1 and replaces the field directly,
        /// with no call to SetCallBack_Result_LB.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_callback_result_LB(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The Lua value is wrapped as a Func<object,bool> before it is stored, so later C#
			    // calls go through that delegate.
			    MessageCenterManager.callback_result_LB = translator.GetDelegate<System.Func<object,bool>>(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so 0 results are reported back to Lua.
            return 0;
        }
		
		
		
		
		
    }
}
