/*
 * Adapters that let C# code call a Lua function held in the registry under luaReference, with one
 * method for each parameter and return signature. Each method takes the environment lock, pushes
 * the error handler found through errorFuncRef, then the function and its arguments, each
 * converted by its C# type, and runs lua_pcall. It then converts any results from the stack and
 * cuts the stack back to the height it had before the handler was pushed. The index returned by
 * load_error_func anchors every step: the function sits at errorFunc + 1, results land there after
 * the call, and errorFunc - 1 is the height to restore. The methods read luaEnv, luaReference and
 * errorFuncRef and write no fields.
 */
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with one object and three booleans, in parameter
        /// order, and drops anything it returns.
        /// </summary>
        public void __Gen_Delegate_Imp184(object p0, bool p1, bool p2, bool p3)
        {
            // The lock serializes use of the single Lua state, since a Lua state cannot be driven
            // from two threads at once. It also keeps the stack indices computed below valid until
            // the final settop, because no other caller can push values in between.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // The handler is pushed onto the stack, and the return value is the stack index it
                // now occupies. Every later index in this method is measured from it.
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                // The function goes directly above the handler, at errorFunc + 1. The arguments
                // follow it.
                LuaAPI.lua_getref(L, luaReference);
                // PushAny picks a conversion from the runtime type of p0, so any C# object,
                // including null, can be passed as the first argument.
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
				LuaAPI.lua_pushboolean(L, p2);
				LuaAPI.lua_pushboolean(L, p3);
                
                // The argument count must equal the number of values pushed after the function,
                // here four. For example, with three values already on the stack, the handler is
                // at 4, the function at 5 and the booleans at 6 to 9. The call consumes 5 to 9 and
                // leaves no results.
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
                // A nonzero pcall status means the Lua code raised an error that the handler
                // processed. The error path receives errorFunc - 1, the stack height before this
                // call began.
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // Removes the handler, and any leftover values, so the stack returns to the height
                // it had on entry; in the example above, height 3.
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object and a float and returns its single result as a
        /// float.
        /// </summary>
        public float __Gen_Delegate_Imp185(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The float is widened to a Lua number, which is a double, so no precision is lost
                // on the way in.
                LuaAPI.lua_pushnumber(L, p1);
                
                // Asking for exactly one result makes Lua pad with nil if the function returns
                // nothing, or drop any extra values. Either way the result sits at errorFunc + 1.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // lua_tonumber gives a double, and the cast narrows it. A value such as 0.1 comes
                // back as the nearest float, and magnitudes beyond float range become infinity. A
                // non-numeric result reads as 0.
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, errorFunc + 1);
                // The result is read into a C# local before this settop, because clearing the
                // stack discards the Lua value.
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, a SHAREWEIXINTYPE value and a second object, and
        /// returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp186(object p0, SHAREWEIXINTYPE p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The enum goes through the typed Push overload rather than PushAny, so the
                // translator's conversion for that enum type is used.
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its single result converted to
        /// ShareCommon.
        /// </summary>
        public ShareCommon __Gen_Delegate_Imp187()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                // With no arguments, the function at errorFunc + 1 is the only value above the
                // handler, and the count passed here is 0.
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // GetObject converts the Lua value at the result slot, asking for ShareCommon, and
                // the cast gives it the declared return type.
                ShareCommon __gen_ret = (ShareCommon)translator.GetObject(L, errorFunc + 1, typeof(ShareCommon));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one boolean and ignores any return values.
        /// </summary>
        public void __Gen_Delegate_Imp188(bool p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushboolean(L, p0);
                
                // The result count is 0, so whatever the Lua function returns is discarded by
                // pcall itself.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, a boolean and an int, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp189(object p0, bool p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                // The int argument uses xlua_pushinteger, which takes an int. Longs elsewhere in
                // this class use lua_pushint64 instead.
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three values were pushed after the function, matching the argument count of 3.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result converted to
        /// ItemDataManage.
        /// </summary>
        public ItemDataManage __Gen_Delegate_Imp190()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The result is converted by type through the translator, in the same way as the
                // other object-returning methods here.
                ItemDataManage __gen_ret = (ItemDataManage)translator.GetObject(L, errorFunc + 1, typeof(ItemDataManage));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one object and returns its result as a list of lists of
        /// ItemInventory.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.List<ItemInventory>> __Gen_Delegate_Imp191(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The full closed generic type is passed to GetObject, so the conversion targets
                // the nested list type as declared, not an untyped list.
                System.Collections.Generic.List<System.Collections.Generic.List<ItemInventory>> __gen_ret = (System.Collections.Generic.List<System.Collections.Generic.List<ItemInventory>>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<System.Collections.Generic.List<ItemInventory>>));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one object and returns its result as a dictionary keyed by
        /// CommonRewardType with USER_ITEM values.
        /// </summary>
        public System.Collections.Generic.Dictionary<CommonRewardType, USER_ITEM> __Gen_Delegate_Imp192(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // As with the list above, the exact generic dictionary type drives the conversion,
                // and the cast restores the declared type.
                System.Collections.Generic.Dictionary<CommonRewardType, USER_ITEM> __gen_ret = (System.Collections.Generic.Dictionary<CommonRewardType, USER_ITEM>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.Dictionary<CommonRewardType, USER_ITEM>));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object and a CommonRewardType, and returns one
        /// ItemInventory.
        /// </summary>
        public ItemInventory __Gen_Delegate_Imp193(object p0, CommonRewardType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The enum argument uses the typed Push overload. The object before it uses
                // PushAny.
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                ItemInventory __gen_ret = (ItemInventory)translator.GetObject(L, errorFunc + 1, typeof(ItemInventory));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object and a CommonRewardType, and returns a boolean.
        /// </summary>
        public bool __Gen_Delegate_Imp194(object p0, CommonRewardType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // lua_toboolean follows Lua truthiness: only nil and false read as false, and any
                // other value, including 0 or an empty string, reads as true. A function that
                // returns nothing therefore yields false here, through the nil padding.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with two objects and an int, and returns a boolean.
        /// </summary>
        public bool __Gen_Delegate_Imp195(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments and one result. The result is read from errorFunc + 1 below and
                // then cleared with the rest.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result converted to
        /// ItemInventoryData.
        /// </summary>
        public ItemInventoryData __Gen_Delegate_Imp196()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                ItemInventoryData __gen_ret = (ItemInventoryData)translator.GetObject(L, errorFunc + 1, typeof(ItemInventoryData));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one object and returns one ItemInventory.
        /// </summary>
        public ItemInventory __Gen_Delegate_Imp197(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                ItemInventory __gen_ret = (ItemInventory)translator.GetObject(L, errorFunc + 1, typeof(ItemInventory));
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, a CommonRewardType and an InventoryGoodsType, and
        /// returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp198(object p0, CommonRewardType p1, InventoryGoodsType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                // Both enum arguments go through typed Push overloads, each chosen at compile time
                // from the parameter's type.
                translator.Push(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object and a HeadIconPanel.EffectState, and returns
        /// nothing.
        /// </summary>
        public void __Gen_Delegate_Imp199(object p0, HeadIconPanel.EffectState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one object and returns its result as a
        /// HeadIconPanel.EffectState.
        /// </summary>
        public HeadIconPanel.EffectState __Gen_Delegate_Imp200(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // Enum results are read through the translator's Get with an out parameter, not
                // through GetObject and a cast, and the value is stored before the stack is cut
                // back.
                HeadIconPanel.EffectState __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a DateTime and returns a long.
        /// </summary>
        public long __Gen_Delegate_Imp201(System.DateTime p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // DateTime goes through the typed Push overload, so the translator's DateTime
                // conversion applies, not PushAny's lookup by runtime type.
                translator.Push(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The result is read with the 64-bit accessor, so the return value is not limited
                // to int range.
                long __gen_ret = LuaAPI.lua_toint64(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp202()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The string is copied into a C# string here, before settop clears the Lua value
                // it came from.
                string __gen_ret = LuaAPI.lua_tostring(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a long and returns a string.
        /// </summary>
        public string __Gen_Delegate_Imp203(long p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // The long uses lua_pushint64 rather than xlua_pushinteger, whose parameter is an
                // int, so the full 64-bit value reaches Lua.
                LuaAPI.lua_pushint64(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a long and returns a long, with 64-bit push and read on both
        /// sides.
        /// </summary>
        public long __Gen_Delegate_Imp204(long p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.lua_pushint64(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                long __gen_ret = LuaAPI.lua_toint64(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one object and expects two results: the first becomes the
        /// boolean return value and the second fills the out int.
        /// </summary>
        public bool __Gen_Delegate_Imp205(object p0, out int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                // Requesting two results places the first at errorFunc + 1 and the second at
                // errorFunc + 2. Missing ones are padded with nil, so a function returning only
                // true gives p1 from nil.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 2, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The out parameter is assigned before the method can return normally, as C#
                // requires. Both results are read before settop removes them, so the order of
                // these two reads does not matter.
                p1 = LuaAPI.xlua_tointeger(L, errorFunc + 2);
                // The first Lua result follows Lua truthiness, as in the other boolean-returning
                // methods.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a CommonRewardType and returns a string.
        /// </summary>
        public string __Gen_Delegate_Imp206(CommonRewardType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a CommonRewardType and an object, and returns nothing. Here
        /// the enum comes first, so the push order differs from the methods above.
        /// </summary>
        public void __Gen_Delegate_Imp207(CommonRewardType p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a CommonRewardType, an object and a UnityEngine.Vector2, and
        /// returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp208(CommonRewardType p0, object p1, UnityEngine.Vector2 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                // Vector2 has its own push method on the translator, used in place of the general
                // Push or PushAny path.
                translator.PushUnityEngineVector2(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its result as a boolean, with nil
        /// or false giving false.
        /// </summary>
        public bool __Gen_Delegate_Imp209()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                bool __gen_ret = LuaAPI.lua_toboolean(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns a float, narrowed from the Lua
        /// number as in the other float-returning method.
        /// </summary>
        public float __Gen_Delegate_Imp210()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                float __gen_ret = (float)LuaAPI.lua_tonumber(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an SMSBillingUtil.Enum_SMS_B_Item and returns a string.
        /// </summary>
        public string __Gen_Delegate_Imp211(SMSBillingUtil.Enum_SMS_B_Item p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with one object and returns its result as an
        /// SMSBillingUtil.Enum_SMS_B_Item.
        /// </summary>
        public SMSBillingUtil.Enum_SMS_B_Item __Gen_Delegate_Imp212(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The enum result is read through Get with an out parameter, the same pattern used
                // for HeadIconPanel.EffectState.
                SMSBillingUtil.Enum_SMS_B_Item __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an SMSBillingUtil.Enum_SMS_B_Item and returns an int.
        /// </summary>
        public int __Gen_Delegate_Imp213(SMSBillingUtil.Enum_SMS_B_Item p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                // The result is read as an int through xlua_tointeger, the read-side match of
                // xlua_pushinteger.
                int __gen_ret = LuaAPI.xlua_tointeger(L, errorFunc + 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a single int and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp214(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an int, an object, a long and an object, in that order, and
        /// returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp215(int p0, object p1, long p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushint64(L, p2);
                translator.PushAny(L, p3);
                
                // Four values follow the function: the int, the object, the long and the object,
                // so the count is 4.
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an int, two objects, a long and another object, and returns
        /// nothing.
        /// </summary>
        public void __Gen_Delegate_Imp216(int p0, object p1, object p2, long p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushint64(L, p3);
                translator.PushAny(L, p4);
                
                // Five pushes, five arguments. Adding or removing a push without changing this
                // count would shift which stack slot Lua treats as the function.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, a long and an object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp217(object p0, long p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with six arguments (an object, two ints, an object, a long and an
        /// object) and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp218(object p0, int p1, int p2, object p3, long p4, object p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                LuaAPI.lua_pushint64(L, p4);
                translator.PushAny(L, p5);
                
                // For example, with the handler at 10, the function is at 11 and the arguments at
                // 12 to 17. The call consumes 11 to 17, and settop then cuts the stack back to 9.
                int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, an int, a long and an object, and returns
        /// nothing.
        /// </summary>
        public void __Gen_Delegate_Imp219(object p0, int p1, long p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushint64(L, p2);
                translator.PushAny(L, p3);
                
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with two ints, a long and an object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp220(int p0, int p1, long p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushint64(L, p2);
                translator.PushAny(L, p3);
                
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and no results, the smallest form of the call
        /// sequence: handler, function, pcall and restore.
        /// </summary>
        public void __Gen_Delegate_Imp221()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                // Zero arguments and zero results, so after a successful call only the handler
                // remains above the caller's values.
                int __gen_error = LuaAPI.lua_pcall(L, 0, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Calls the Lua function with a long and an object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp222(long p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errorFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // The long is pushed as a 64-bit value ahead of the object, matching the parameter
                // order the Lua side receives.
                LuaAPI.lua_pushint64(L, p0);
                translator.PushAny(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errorFunc);
                if (__gen_error != 0) luaEnv.ThrowExceptionFromError(errorFunc - 1);
                LuaAPI.lua_settop(L, errorFunc - 1);
                
            }
        }
        
    }
}
