/*
 * Exposes UILocalize to Lua through xLua with a constructor that takes no arguments, a getter for
 * key, and setters for key and value. Each callback reads the object from stack slot 1, converts
 * strings with lua_tostring, and raises C# exceptions as Lua errors.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;


    public class UILocalizeWrap 
    {
        public static void __Register(System.IntPtr L)
        {

            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts match the entries below: no methods, one getter and two setters. So value
            // can be written from Lua but has no getter in these tables.
            Utils.BeginObjectRegister(typeof(UILocalize), L, translator, 0, 0, 1, 2, -1);
            
            Utils.RegisterFunc(L, -2, "key", (XLua.LuaDLL.lua_CSFunction) _g_get_key);
            Utils.RegisterFunc(L, -1, "value", (XLua.LuaDLL.lua_CSFunction) _s_set_value);
            Utils.RegisterFunc(L, -1, "key", (XLua.LuaDLL.lua_CSFunction) _s_set_key);
            Utils.EndObjectRegister(typeof(UILocalize), L, translator, null, null, null, null, null);

            
            // One class field, UnderlyingSystemType, and no static getters or setters.
            Utils.BeginClassRegister(typeof(UILocalize), L, (XLua.LuaDLL.lua_CSFunction) __CreateInstance, 1, 0, 0);
            
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(UILocalize));
			
			
            Utils.EndClassRegister(typeof(UILocalize), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A top of 1 holds only the class table, meaning no constructor arguments were
                // given.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UILocalize result = new UILocalize();
                    translator.Push(L, result);
                    
                    return 1;
                }
                
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UILocalize constructor!");
        }
        
		
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_key(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UILocalize localize = (UILocalize)translator.FastGetCSObj(L, 1);
			
                // The key goes out as a Lua string through the stack API rather than through the
                // translator.
                XLua.LuaDLL.Lua.lua_pushstring(L, localize.key);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_value(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UILocalize localize = (UILocalize)translator.FastGetCSObj(L, 1);
                // lua_tostring turns a number into its string form and gives null for nil, so
                // localize.value = nil stores null.
                localize.value = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_key(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UILocalize localize = (UILocalize)translator.FastGetCSObj(L, 1);
                // Same conversion as value: a number becomes its string, and nil becomes null.
                localize.key = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
    }
}
