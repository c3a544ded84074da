/*
 * Exposes LPPageViewItem to Lua as a constructible type with two read-write fields, pageView and
 * subItems. __Register wires a getter callback and a setter callback for each field, plus a
 * constructor callback. Lua reads and writes of those fields reach the callbacks with the item
 * itself in stack slot 1. Getters push one value back, while setters read the new value from slot
 * 2 and push nothing. Every callback reports a C# exception to Lua as an error carrying its text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class LPPageViewItemWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The 2, 2 pair sizes the getter and setter tables for the two fields registered on
			// each side below. No methods or metamethods are added.
			Utils.BeginObjectRegister(typeof(LPPageViewItem), L, translator, 0, 0, 2, 2, -1);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "pageView", _g_get_pageView);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "subItems", _g_get_subItems);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "pageView", _s_set_pageView);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "subItems", _s_set_subItems);
			
			Utils.EndObjectRegister(typeof(LPPageViewItem), L, translator, null, null, null, null, null);
		    // The class side gets the constructor callback and one entry, UnderlyingSystemType,
		    // which hands Lua the System.Type of the wrapped class.
		    Utils.BeginClassRegister(typeof(LPPageViewItem), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(LPPageViewItem));
			
			
            Utils.EndClassRegister(typeof(LPPageViewItem), L, translator);
        }
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // A no-argument call leaves only the class table on the stack, so a count of 1
			    // creates a new item. Any other count reaches the error after the try block.
			    if(LuaAPI.lua_gettop(L) == 1)
			    {
				    
				    LPPageViewItem obj = new LPPageViewItem();
					translator.Push(L, obj);
					
				    return 1;
				}
				
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LPPageViewItem constructor!");
            
        }
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _g_get_pageView(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LPPageViewItem gen_to_be_invoked = (LPPageViewItem)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.pageView);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returning 1 tells Lua that exactly one value, the field value just pushed, is the
            // result.
            return 1;
        }
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _g_get_subItems(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LPPageViewItem gen_to_be_invoked = (LPPageViewItem)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.subItems);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_pageView(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LPPageViewItem gen_to_be_invoked = (LPPageViewItem)translator.FastGetCSObj(L, 1);
                // The translator converts the value in slot 2 to LPPageView before it is assigned.
                // The setter returns 0 because it leaves no results on the stack.
                gen_to_be_invoked.pageView = (LPPageView)translator.GetObject(L, 2, typeof(LPPageView));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_subItems(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    LPPageViewItem gen_to_be_invoked = (LPPageViewItem)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to List<LPPageViewItem>, and the result replaces the whole
                // field rather than changing the contents of the existing list.
                gen_to_be_invoked.subItems = (System.Collections.Generic.List<LPPageViewItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<LPPageViewItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
    }
}
