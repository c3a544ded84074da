/*
 * Exposes LPLuaBehaviour to Lua through two callbacks: an instance method, BindLuaClass, and a
 * constructor. __Register installs both on the Lua state, and each callback then runs whenever Lua
 * calls it. Each callback looks up the translator for the calling state, reads its arguments from
 * fixed stack slots and reports any C# exception to Lua as an error carrying the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    public class LPLuaBehaviourWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The object side is sized for one method and no metamethods, getters or setters,
			// which matches the single RegisterFunc call made before EndObjectRegister.
			Utils.BeginObjectRegister(typeof(LPLuaBehaviour), L, translator, 0, 1, 0, 0, -1);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BindLuaClass", _m_BindLuaClass);
			
			Utils.EndObjectRegister(typeof(LPLuaBehaviour), L, translator, null, null, null, null, null);
		    Utils.BeginClassRegister(typeof(LPLuaBehaviour), L, __CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(LPLuaBehaviour));
			
			
            Utils.EndClassRegister(typeof(LPLuaBehaviour), L, translator);
        }
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // A constructor call with no arguments leaves only the class table on the stack,
			    // so a count of 1 builds a new object. Any other count reaches the error after the
			    // try block.
			    if(LuaAPI.lua_gettop(L) == 1)
			    {
				    
				    LPLuaBehaviour obj = new LPLuaBehaviour();
					translator.Push(L, obj);
					
				    return 1;
				}
				
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
			return LuaAPI.luaL_error(L, "invalid arguments to LPLuaBehaviour constructor!");
            
        }
		
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BindLuaClass(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 holds the receiver, slot 2 the environment table and slot 3 the file name
                // string. The call pushes nothing, so it returns zero results.
                LPLuaBehaviour gen_to_be_invoked = (LPLuaBehaviour)translator.FastGetCSObj(L, 1);
                LuaTable env = (LuaTable)translator.GetObject(L, 2, typeof(LuaTable));
                string fileName = LuaAPI.lua_tostring(L, 3);

                gen_to_be_invoked.BindLuaClass( env, fileName );

                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		
		
		
    }
}
