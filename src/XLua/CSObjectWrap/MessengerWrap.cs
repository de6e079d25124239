/*
 * Exposes the static Messenger event API to Lua. __Register leaves the instance table empty and
 * fills the class table with eleven static functions plus getters and setters for eventTable and
 * permanentMessages, so Lua calls them as Messenger.Name(...) with no self argument. Each function
 * reads its arguments from stack slot 1 upward, converting them with lua_tostring or the
 * ObjectTranslator. It then calls the matching static member and returns how many values it pushed
 * back. Any C# exception becomes a Lua error carrying the exception text. Messenger cannot be
 * constructed from Lua.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class MessengerWrap
    {
        
        public MessengerWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Messenger);
			// All instance counts are zero and nothing is registered before EndObjectRegister, so
			// Messenger values on the Lua side carry no methods or fields.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

            // The two trailing 2s size the static getter and setter tables for the two fields
            // registered below.
            Utils.BeginClassRegister(type, L, __CreateInstance, 12, 2, 2);
            // Entries under CLS_IDX live on the class table and are called with dot syntax.
            // Because there is no self, their first real argument sits at stack index 1.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "MarkAsPermanent", _m_MarkAsPermanent_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Cleanup", _m_Cleanup_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PrintEventTable", _m_PrintEventTable_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnListenerAdding", _m_OnListenerAdding_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnListenerRemoving", _m_OnListenerRemoving_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnListenerRemoved", _m_OnListenerRemoved_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnBroadcasting", _m_OnBroadcasting_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateBroadcastSignatureException", _m_CreateBroadcastSignatureException_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddListener", _m_AddListener_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RemoveListener", _m_RemoveListener_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Broadcast", _m_Broadcast_xlua_st_);
            
			// Getters and setters are registered separately, so Lua reads and assigns
			// Messenger.eventTable and Messenger.permanentMessages like plain fields.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "eventTable", _g_get_eventTable);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "permanentMessages", _g_get_permanentMessages);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "eventTable", _s_set_eventTable);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "permanentMessages", _s_set_permanentMessages);
            
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            // Calling Messenger as a function from Lua always raises this error instead of
            // creating an object.
            return LuaDLL.Lua.luaL_error(L, "Messenger does not have a constructor!");
        }

        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MarkAsPermanent_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    // Slot 1 holds the event name. A Lua number is converted to its text form by
                    // lua_tostring, while other non-string values give no usable string.
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    
                    Messenger.MarkAsPermanent( _eventType );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                // The catch hands the full exception text to luaL_error, so a failure inside
                // Messenger surfaces in Lua as an ordinary error rather than escaping into native
                // code.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Cleanup_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                    // No stack slots are read, so any arguments Lua passes are ignored.
                    Messenger.Cleanup(  );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PrintEventTable_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    
                    // Like Cleanup, this takes no arguments, and its output goes wherever the C#
                    // method sends it rather than back to Lua.
                    Messenger.PrintEventTable(  );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnListenerAdding_xlua_st_(System.IntPtr L)
        {
            try {
                // The translator is needed only to convert the slot-2 listener. The event name
                // comes straight from lua_tostring.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    // The listener is converted to the general System.Delegate type rather than
                    // Callback, so this binding accepts whatever delegate the translator builds
                    // from slot 2.
                    System.Delegate _listenerBeingAdded = translator.GetDelegate<System.Delegate>(L, 2);
                    
                    Messenger.OnListenerAdding( _eventType, _listenerBeingAdded );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnListenerRemoving_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    // The listener is converted the same way as in OnListenerAdding, as a general
                    // System.Delegate from slot 2.
                    System.Delegate _listenerBeingRemoved = translator.GetDelegate<System.Delegate>(L, 2);
                    
                    Messenger.OnListenerRemoving( _eventType, _listenerBeingRemoved );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnListenerRemoved_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    
                    // Only the event name is passed; no listener is read from the stack.
                    Messenger.OnListenerRemoved( _eventType );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnBroadcasting_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    
                    Messenger.OnBroadcasting( _eventType );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateBroadcastSignatureException_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    
                        // The BroadcastException is pushed as a return value rather than thrown.
                        // Lua receives the object and decides what to do with it.
                        Messenger.BroadcastException gen_ret = Messenger.CreateBroadcastSignatureException( _eventType );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    // Returning 1 reports the one pushed value, the exception object.
                    return 1;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddListener_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    // Slot 2 is converted to the parameterless Callback delegate type, which is
                    // what AddListener stores for this event name.
                    Callback _handler = translator.GetDelegate<Callback>(L, 2);
                    
                    Messenger.AddListener( _eventType, _handler );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    // The handler is converted from slot 2 exactly as in AddListener before being
                    // passed to RemoveListener.
                    Callback _handler = translator.GetDelegate<Callback>(L, 2);
                    
                    Messenger.RemoveListener( _eventType, _handler );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Broadcast_xlua_st_(System.IntPtr L)
        {
            try {
                
                {
                    string _eventType = LuaDLL.Lua.lua_tostring(L, 1);
                    
                    // Broadcast is called with only the event name, so no payload can be sent from
                    // Lua through this binding.
                    Messenger.Broadcast( _eventType );
                    
                    
                    
                    return 0;
                }
                
            } 
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_eventTable(System.IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A static getter receives no self, so nothing is read from the stack before the
                // current eventTable is pushed.
                translator.Push(L, Messenger.eventTable);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the push succeeded, reporting the one value left on the stack.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_permanentMessages(System.IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, Messenger.permanentMessages);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_eventTable(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A static setter gets the new value in slot 1. GetObject converts it to a
                // Dictionary<string, Delegate>, and the field is replaced as a whole rather than
                // merged.
                Messenger.eventTable = (System.Collections.Generic.Dictionary<string, System.Delegate>)translator.GetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, System.Delegate>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 0 is correct because an assignment pushes nothing back to Lua.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_permanentMessages(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // As with eventTable, slot 1 is converted to a List<string> and replaces the whole
                // permanentMessages list.
                Messenger.permanentMessages = (System.Collections.Generic.List<string>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<string>));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
    }
}
