/*
 * Registers UIOrthoCamera with xLua without any instance methods, getters or setters. Lua can only
 * construct it by calling the class with no arguments, or read UnderlyingSystemType from the class
 * table. Other argument counts raise a Lua error, as do C# exceptions thrown during construction.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;


    public class UIOrthoCameraWrap 
    {
        public static void __Register(System.IntPtr L)
        {

            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // All four counts are zero because nothing is registered between Begin and End.
            Utils.BeginObjectRegister(typeof(UIOrthoCamera), L, translator, 0, 0, 0, 0, -1);
            
            
            Utils.EndObjectRegister(typeof(UIOrthoCamera), L, translator, null, null, null, null, null);

            
            Utils.BeginClassRegister(typeof(UIOrthoCamera), L, (XLua.LuaDLL.lua_CSFunction) __CreateInstance, 1, 0, 0);
            
			
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(UIOrthoCamera));
			
			
            Utils.EndClassRegister(typeof(UIOrthoCamera), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A top of 1 holds only the class table, so any constructor argument leads to the
                // error below.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UIOrthoCamera result = new UIOrthoCamera();
                    translator.Push(L, result);
                    
                    return 1;
                }
                
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UIOrthoCamera constructor!");
        }
        
    }
}
