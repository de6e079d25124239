/*
 * Exposes USShape5 to Lua through XLua. __Register fills the per-object tables with four methods,
 * seven getters and four setters, then gives the class table a constructor callback. Every
 * callback follows the same path: it finds the ObjectTranslator for the Lua state, takes the
 * target object from stack slot 1 and any arguments from slot 2 onward, calls the C# member, and
 * pushes what it returns. The number it returns tells Lua how many values were pushed. A C#
 * exception inside a callback is caught and raised as a Lua error through luaL_error instead of
 * propagating.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class USShape5Wrap
    {
        /// <summary>
        /// Builds the object-level registration first and the class-level one second; each Begin
        /// call is paired with its matching End call.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(USShape5);
            // The 4, 7 and 4 passed here equal the method, getter and setter registrations that
            // follow, and the 0 matches the absence of metamethods, so adding or removing a
            // registration means changing these numbers too.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 7, 4, -1);
            
			// The string is the name Lua code uses, for example obj:BuildShape(t); the callback
			// behind it expects the receiver in slot 1.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetColors", _m_SetColors);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BuildShape", _m_BuildShape);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAtlasSprite", _m_GetAtlasSprite);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFill", _m_OnFill);
			
			// material and isValid, like drawingDimensions, have a getter but no setter entry, so
			// from Lua they can be read but not assigned through this wrapper.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "material", _g_get_material);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "atlas", _g_get_atlas);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "spriteName", _g_get_spriteName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isValid", _g_get_isValid);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "drawingDimensions", _g_get_drawingDimensions);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mShapeVerts", _g_get_mShapeVerts);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mShapeColors", _g_get_mShapeColors);
            
			// Only these four members accept assignment from Lua, and each setter reads the new
			// value from slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "atlas", _s_set_atlas);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "spriteName", _s_set_spriteName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mShapeVerts", _s_set_mShapeVerts);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mShapeColors", _s_set_mShapeColors);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // No static members are registered, so the class table carries only __CreateInstance,
		    // which Lua reaches by calling the class itself.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
		{
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // A stack of exactly one slot means the constructor was called with nothing beyond
			    // the class, which is the only form accepted.
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					USShape5 gen_ret = new USShape5();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
		    } catch(Exception gen_e) {
                // The exception text, stack trace included, is appended to the "c# exception:"
                // prefix and raised as a Lua error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack holds any count other than one, so the extra arguments are
            // rejected rather than ignored.
            return LuaAPI.luaL_error(L, "invalid arguments to USShape5 constructor!");
        }
        
		
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetColors(IntPtr L)
        {
			try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // If slot 1 holds an object of another type, the cast throws InvalidCastException; if
            // the lookup gives null, the cast passes and the method call throws instead, and the
            // catch turns either case into a Lua error.
            USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
            
            
			
			    {
				    // Whatever GetObject yields for slot 2 is cast to string[], and a null result
				    // is handed to SetColors unchanged.
				    string[] _lv = (string[])translator.GetObject(L, 2, typeof(string[]));
					
					gen_to_be_invoked.SetColors( _lv );
					
				
				
				// Returning 0 tells Lua that nothing was pushed, so the call gives no result.
				return 0;
			    }
				
			} catch (Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BuildShape(IntPtr L)
        {
			try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
            
            
			
			    {
				    // The single argument in slot 2 must convert to a float array, and the same
				    // cast-then-catch path reports a mismatch.
				    float[] _lv = (float[])translator.GetObject(L, 2, typeof(float[]));
					
					gen_to_be_invoked.BuildShape( _lv );
					
				
				
				return 0;
			    }
				
			} catch (Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAtlasSprite(IntPtr L)
        {
			try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
            
            
			
			{
				
					
					// The UISpriteData return value, null included, goes through the general Push,
					// and the method then reports one result.
					UISpriteData gen_ret = gen_to_be_invoked.GetAtlasSprite(  );
					translator.Push(L, gen_ret);
				
			
			
			return 1;
			}
            
			} catch (Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnFill(IntPtr L)
        {
			try {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
            
            
			
			    {
				    // Argument order is fixed: slot 2 becomes the vertex list, slot 3 the UV list
				    // and slot 4 the colour list, matching OnFill's parameters.
				    List<UnityEngine.Vector3> _verts = (List<UnityEngine.Vector3>)translator.GetObject(L, 2, typeof(List<UnityEngine.Vector3>));
				    List<UnityEngine.Vector2> _uvs = (List<UnityEngine.Vector2>)translator.GetObject(L, 3, typeof(List<UnityEngine.Vector2>));
				    List<UnityEngine.Color> _cols = (List<UnityEngine.Color>)translator.GetObject(L, 4, typeof(List<UnityEngine.Color>));
					
					gen_to_be_invoked.OnFill( _verts, _uvs, _cols );
					
				
				
				return 0;
			    }
				
			} catch (Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_material(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // Each getter pushes exactly one value and returns 1 once the try block finishes.
                translator.Push(L, gen_to_be_invoked.material);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_atlas(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.atlas);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_spriteName(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // spriteName is pushed as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.spriteName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_isValid(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // isValid becomes a Lua boolean.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isValid);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_drawingDimensions(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // The Vector4 goes through the translator's dedicated Vector4 push rather than the
                // general Push.
                translator.PushUnityEngineVector4(L, gen_to_be_invoked.drawingDimensions);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mShapeVerts(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // The float array is pushed as an object through the general Push, like the colour
                // array below.
                translator.Push(L, gen_to_be_invoked.mShapeVerts);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mShapeColors(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.mShapeColors);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_atlas(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // Setters push nothing and return 0; slot 2 is converted to UIAtlas before being
                // assigned.
                gen_to_be_invoked.atlas = (UIAtlas)translator.GetObject(L, 2, typeof(UIAtlas));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_spriteName(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // The string in slot 2 is read with lua_tostring and assigned to spriteName.
                gen_to_be_invoked.spriteName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mShapeVerts(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // Assigning replaces the whole array field with the converted value from slot 2.
                gen_to_be_invoked.mShapeVerts = (float[])translator.GetObject(L, 2, typeof(float[]));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mShapeColors(IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                USShape5 gen_to_be_invoked = (USShape5)translator.FastGetCSObj(L, 1);
                // The colour array is converted from slot 2 the same way and assigned to
                // mShapeColors.
                gen_to_be_invoked.mShapeColors = (UnityEngine.Color[])translator.GetObject(L, 2, typeof(UnityEngine.Color[]));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }
        
		
		
    }
}
