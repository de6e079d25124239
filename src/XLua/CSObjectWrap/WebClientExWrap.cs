/*
 * Exposes WebClientEx to Lua through xLua: __Register installs the instance methods downFile and
 * Close, getters and setters for Timeout, progress and complete, and a constructor on the class
 * table. Each callback finds the ObjectTranslator for the Lua state, reads the target object from
 * stack slot 1 and any arguments from later slots, and calls into WebClientEx. It then returns how
 * many values it left on the Lua stack. A C# exception is raised as a Lua error carrying the
 * exception text rather than returned past the native boundary.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class WebClientExWrap
    {
        /// <summary>
        /// Holds no state; all behaviour lives in the static callbacks below.
        /// </summary>
        public WebClientExWrap()
        {
        }

        /// <summary>
        /// Constructor callback that picks an overload by stack shape. For example, one value
        /// yields new WebClientEx(), while two values with the number 30000 in slot 2 yield new
        /// WebClientEx(30000). Any other shape, such as a string in slot 2 or three values, ends in
        /// a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is not treated as a user argument here, so a count of one means no
                // constructor arguments were given.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    translator.Push(L, new WebClientEx());
                    // One result is reported: the new object just pushed.
                    num = 1;
                }
                else
                {
                    int timeout;
                    if ((XLua.LuaDLL.Lua.lua_gettop(L) == 2) && (XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                    {
                        timeout = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                        translator.Push(L, new WebClientEx(timeout));
                        num = 1;
                    }
                    else
                    {
                        num = XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to WebClientEx constructor!");
                    }
                }
            }
            catch (Exception exception)
            {
                // The full exception, including its message and stack trace, is folded into the
                // Lua error string.
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_complete(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Pushes whatever delegate is currently stored in complete on the object in slot
                // 1, as a single result.
                translator.Push(L, ((WebClientEx)translator.FastGetCSObj(L, 1)).complete);
                num = 1;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_progress(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Same pattern as the complete getter, for the progress delegate.
                translator.Push(L, ((WebClientEx)translator.FastGetCSObj(L, 1)).progress);
                num = 1;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_Timeout(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Timeout is pushed directly as a Lua integer rather than through the translator,
                // since it is a plain number.
                XLua.LuaDLL.Lua.xlua_pushinteger(L, ((WebClientEx)translator.FastGetCSObj(L, 1)).Timeout);
                num = 1;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(WebClientEx);
            // The 2, 3 and 3 passed here equal the numbers of methods, getters and setters
            // registered on the following lines.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 3, 3, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "downFile", _m_downFile);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Close", _m_Close);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Timeout", _g_get_Timeout);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "progress", _g_get_progress);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "complete", _g_get_complete);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Timeout", _s_set_Timeout);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "progress", _s_set_progress);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "complete", _s_set_complete);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Only the constructor is attached to the class table; no static members are
            // registered before EndClassRegister.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Close(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ((WebClientEx)translator.FastGetCSObj(L, 1)).Close();
                // Close produces no result for Lua, so zero values are reported.
                num = 0;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_downFile(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                WebClientEx wex = (WebClientEx)translator.FastGetCSObj(L, 1);
                // Slot 2 is taken as the URL and slot 3 as the destination file name, both read
                // with lua_tostring and no type check before downFile runs.
                string url = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                string dlFileName = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                wex.downFile(url, dlFileName);
                // downFile's outcome is not pushed back; the call reports zero results.
                num = 0;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_complete(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                WebClientEx wex = (WebClientEx)translator.FastGetCSObj(L, 1);
                // GetDelegate turns the Lua value in slot 2 into a DownComplete delegate, so Lua
                // code can assign a function to complete; plain assignment replaces any earlier
                // delegate rather than combining with it.
                WebClientEx.DownComplete complete = translator.GetDelegate<WebClientEx.DownComplete>(L, 2);
                wex.complete = complete;
                num = 0;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_progress(System.IntPtr L)
        {
            int num;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                WebClientEx wex = (WebClientEx)translator.FastGetCSObj(L, 1);
                // Works like the complete setter, converting slot 2 into a DownProgress delegate
                // and replacing the stored one.
                WebClientEx.DownProgress progress = translator.GetDelegate<WebClientEx.DownProgress>(L, 2);
                wex.progress = progress;
                num = 0;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_Timeout(System.IntPtr L)
        {
            int num;
            try
            {
                // Unlike the constructor, the new Timeout in slot 2 is read with xlua_tointeger
                // without first checking that it is a number.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ((WebClientEx)translator.FastGetCSObj(L, 1)).Timeout = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                num = 0;
            }
            catch (Exception exception)
            {
                num = XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return num;
        }
    }
}
