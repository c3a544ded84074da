/*
 * Calls Lua functions from C# through a shared Lua state, one method per signature, each returning
 * the Lua result as the declared C# type. Every method takes luaEnv.luaEnvLock, pushes the error
 * handler selected by errorFuncRef, then the function stored under luaReference, then its
 * arguments in parameter order. It then runs a protected call and, if the call reports an error,
 * passes luaEnv.ThrowExceptionFromError the stack height from before the call. A non-void method
 * then reads the single result into C#. Each method ends by cutting the stack back to the height
 * it had on entry, so calls can follow one another without the stack growing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public partial class DelegateBridge : DelegateBridgeBase
	{
		
        /// <summary>
        /// Calls the referenced Lua function with two values of any runtime type and a boolean, and
        /// returns its single result as a UnityEngine.Object; null comes back as null because the
        /// cast allows it.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp406(object p0, object p1, bool p2)
        {
            // The Lua state is single-threaded, so all pushing, calling and popping runs under the
            // environment's one lock; two threads interleaving here would corrupt each other's
            // stack slots.
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    // Pushes the error handler and keeps its stack index; all later offsets come from
			    // it. Example: with 2 values already on the stack, errFunc is 3, the function goes
			    // to 4 and the arguments go to 5, 6 and 7.
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                // The function must sit directly above the handler and below its arguments,
                // because lua_pcall finds it by counting down nargs slots from the top.
                LuaAPI.lua_getref(L, luaReference);
                // PushAny picks the Lua form from the object's runtime type, because the parameter
                // is typed only as object.
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // Booleans are pushed as native Lua booleans, not converted through the
                // translator.
                LuaAPI.lua_pushboolean(L, p2);
                
                // Three arguments and one result: lua_pcall pops the function and arguments and
                // leaves exactly one value in their place at errFunc + 1, nil-filled if Lua
                // returned nothing; errFunc names the handler that runs on a Lua error.
                var __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                // A nonzero status means the Lua function raised an error. The handler's output
                // then sits where the result would be, and errFunc - 1 is the stack height from
                // before this method pushed anything.
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // After a successful call the only result sits just above the handler. The
                // explicit cast throws InvalidCastException if GetObject hands back an object of
                // another type.
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Object));
                // Pops the result and the handler together; with the example above, the top goes
                // back to 2. Skipping this would leave two slots behind on every call.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same two-argument call shape, but the result is read as raw bytes from the Lua value
        /// instead of through the translator.
        /// </summary>
        public byte[] __Gen_Delegate_Imp407(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_tobytes reads the value at the result slot straight into a byte array.
                byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and converts its result to LPPopupController.
        /// </summary>
        public LPPopupController __Gen_Delegate_Imp408()
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                // With zero arguments the function sits directly above the handler, so the result
                // still lands at errFunc + 1, the same slot used when arguments are passed.
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LPPopupController __gen_ret = (LPPopupController)translator.GetObject(L, errFunc + 1, typeof(LPPopupController));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No-argument call whose result is converted through the translator to an
        /// AndroidJavaObject.
        /// </summary>
        public UnityEngine.AndroidJavaObject __Gen_Delegate_Imp409()
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.AndroidJavaObject __gen_ret = (UnityEngine.AndroidJavaObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AndroidJavaObject));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with two integers and two values of any type, and ignores
        /// anything it returns.
        /// </summary>
        public void __Gen_Delegate_Imp410(int p0, int p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // int parameters go through xlua_pushinteger, so they arrive in Lua as integers
                // rather than going through PushAny.
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                
                // nresults is 0, so Lua discards any return values. On success the top is back at
                // errFunc, and the settop below only removes the handler.
                var __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Passes an enum to Lua and reads the result back as an int.
        /// </summary>
        public int __Gen_Delegate_Imp411(CommonRewardType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // The typed Push overload is used because the enum's static type is known, unlike
                // the object parameters, which need PushAny.
                translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // xlua_tointeger reads the result slot directly as an int, without the translator.
                int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls Lua with one value and converts the single result to the LocalLogType enum.
        /// </summary>
        public LocalLogType __Gen_Delegate_Imp412(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalLogType __gen_ret;
                // Enum results use the translator's typed Get with an out parameter rather than
                // GetObject and a cast.
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void call taking a value of any type and a LocalLogType. The enum goes through the typed
        /// Push, the object through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp413(object p0, LocalLogType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One-argument call whose result is converted to LocalBaseLog; a result of another type
        /// fails the cast.
        /// </summary>
        public LocalBaseLog __Gen_Delegate_Imp414(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalBaseLog __gen_ret = (LocalBaseLog)translator.GetObject(L, errFunc + 1, typeof(LocalBaseLog));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a LocalLogType to Lua and returns the result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp415(LocalLogType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_tostring reads the result slot directly as a C# string.
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends a Stage.ItemTypeInGame value to Lua and reads back a CommonRewardType, each enum
        /// crossing through the typed translator calls.
        /// </summary>
        public CommonRewardType __Gen_Delegate_Imp416(Stage.ItemTypeInGame p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                CommonRewardType __gen_ret;
                // Reads the result as the CommonRewardType enum through the typed Get, since the
                // method must return that enum.
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two-argument call whose result must convert to List&lt;LocalBaseLog&gt;; the full
        /// generic type is passed to GetObject and used again in the cast.
        /// </summary>
        public System.Collections.Generic.List<LocalBaseLog> __Gen_Delegate_Imp417(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<LocalBaseLog> __gen_ret = (System.Collections.Generic.List<LocalBaseLog>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<LocalBaseLog>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No-argument call returning a LocalStorage converted from the single Lua result.
        /// </summary>
        public LocalStorage __Gen_Delegate_Imp418()
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalStorage __gen_ret = (LocalStorage)translator.GetObject(L, errFunc + 1, typeof(LocalStorage));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and an int, and converts the result to UserStage.
        /// </summary>
        public UserStage __Gen_Delegate_Imp419(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UserStage __gen_ret = (UserStage)translator.GetObject(L, errFunc + 1, typeof(UserStage));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object and a ushort, and converts the result to STAGE_OPEN_PRICEINFO_LIST.
        /// </summary>
        public STAGE_OPEN_PRICEINFO_LIST __Gen_Delegate_Imp420(object p0, ushort p1)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The ushort widens to int for xlua_pushinteger, so every value from 0 to 65535
                // arrives in Lua unchanged.
                LuaAPI.xlua_pushinteger(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                STAGE_OPEN_PRICEINFO_LIST __gen_ret = (STAGE_OPEN_PRICEINFO_LIST)translator.GetObject(L, errFunc + 1, typeof(STAGE_OPEN_PRICEINFO_LIST));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose result is converted to List&lt;FunctionBean&gt;.
        /// </summary>
        public System.Collections.Generic.List<FunctionBean> __Gen_Delegate_Imp421(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<FunctionBean> __gen_ret = (System.Collections.Generic.List<FunctionBean>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<FunctionBean>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two-argument call whose result is converted to an array of RENVIVIA.IMessage; the array
        /// type is passed to GetObject as is.
        /// </summary>
        public RENVIVIA.IMessage[] __Gen_Delegate_Imp422(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RENVIVIA.IMessage[] __gen_ret = (RENVIVIA.IMessage[])translator.GetObject(L, errFunc + 1, typeof(RENVIVIA.IMessage[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose single result is converted to RES_UserInven.
        /// </summary>
        public RES_UserInven __Gen_Delegate_Imp423(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RES_UserInven __gen_ret = (RES_UserInven)translator.GetObject(L, errFunc + 1, typeof(RES_UserInven));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose single result is converted to RES_V190_AssetSync.
        /// </summary>
        public RES_V190_AssetSync __Gen_Delegate_Imp424(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RES_V190_AssetSync __gen_ret = (RES_V190_AssetSync)translator.GetObject(L, errFunc + 1, typeof(RES_V190_AssetSync));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose single result is converted to RES_RefreshFriendCoin.
        /// </summary>
        public RES_RefreshFriendCoin __Gen_Delegate_Imp425(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RES_RefreshFriendCoin __gen_ret = (RES_RefreshFriendCoin)translator.GetObject(L, errFunc + 1, typeof(RES_RefreshFriendCoin));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose single result is converted to RES_RefreshRuby.
        /// </summary>
        public RES_RefreshRuby __Gen_Delegate_Imp426(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RES_RefreshRuby __gen_ret = (RES_RefreshRuby)translator.GetObject(L, errFunc + 1, typeof(RES_RefreshRuby));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose single result is converted to RES_RefreshHeart.
        /// </summary>
        public RES_RefreshHeart __Gen_Delegate_Imp427(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RES_RefreshHeart __gen_ret = (RES_RefreshHeart)translator.GetObject(L, errFunc + 1, typeof(RES_RefreshHeart));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose single result is converted to RES_V160_EventStatus.
        /// </summary>
        public RES_V160_EventStatus __Gen_Delegate_Imp428(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                RES_V160_EventStatus __gen_ret = (RES_V160_EventStatus)translator.GetObject(L, errFunc + 1, typeof(RES_V160_EventStatus));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No-argument call returning a 64-bit integer. The translator is never fetched here,
        /// because the call pushes nothing and reads its result through the raw API.
        /// </summary>
        public long __Gen_Delegate_Imp429()
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toint64 reads the result slot as a full 64-bit value, not narrowed to int.
                long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one value of any type and converts the result to LocalStorage, unlike the
        /// no-argument LocalStorage call above.
        /// </summary>
        public LocalStorage __Gen_Delegate_Imp430(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalStorage __gen_ret = (LocalStorage)translator.GetObject(L, errFunc + 1, typeof(LocalStorage));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Nine-argument void call. Each parameter is pushed in declaration order with the push
        /// suited to its type, and Lua sees them in the same order.
        /// </summary>
        public void __Gen_Delegate_Imp431(object p0, object p1, bool p2, bool p3, bool p4, object p5, bool p6, long p7, bool p8)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                LuaAPI.lua_pushboolean(L, p2);
                
                LuaAPI.lua_pushboolean(L, p3);
                
                LuaAPI.lua_pushboolean(L, p4);
                translator.PushAny(L, p5);
                
                LuaAPI.lua_pushboolean(L, p6);
                // lua_pushint64 keeps all 64 bits of p7, which xlua_pushinteger, taking an int,
                // could not.
                LuaAPI.lua_pushint64(L, p7);
                
                LuaAPI.lua_pushboolean(L, p8);
                
                // The 9 must equal the number of values pushed after the function; a mismatch
                // would make Lua take a wrong slot as the function.
                var __gen_error = LuaAPI.lua_pcall(L, 9, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same nine arguments and push order as the void version above, but one result is kept and
        /// converted to System.Collections.IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp432(object p0, object p1, bool p2, bool p3, bool p4, object p5, bool p6, long p7, bool p8)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                LuaAPI.lua_pushboolean(L, p2);
                
                LuaAPI.lua_pushboolean(L, p3);
                
                LuaAPI.lua_pushboolean(L, p4);
                translator.PushAny(L, p5);
                
                LuaAPI.lua_pushboolean(L, p6);
                LuaAPI.lua_pushint64(L, p7);
                
                LuaAPI.lua_pushboolean(L, p8);
                
                var __gen_error = LuaAPI.lua_pcall(L, 9, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is converted to the non-generic IEnumerator; a Lua value that yields
                // no such object fails the cast.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object, a CommonRewardType and an int, and converts the result to
        /// LocalBaseLog.
        /// </summary>
        public LocalBaseLog __Gen_Delegate_Imp433(object p0, CommonRewardType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalBaseLog __gen_ret = (LocalBaseLog)translator.GetObject(L, errFunc + 1, typeof(LocalBaseLog));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same arguments and pushes as the LocalBaseLog call above, but the cast target is
        /// LocalItemLog, so a result of another type fails here.
        /// </summary>
        public LocalItemLog __Gen_Delegate_Imp434(object p0, CommonRewardType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalItemLog __gen_ret = (LocalItemLog)translator.GetObject(L, errFunc + 1, typeof(LocalItemLog));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object, three ints and another object, and converts the result to
        /// LocalLevelLog.
        /// </summary>
        public LocalLevelLog __Gen_Delegate_Imp435(object p0, int p1, int p2, int p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                translator.PushAny(L, p4);
                
                var __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LocalLevelLog __gen_ret = (LocalLevelLog)translator.GetObject(L, errFunc + 1, typeof(LocalLevelLog));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same five arguments as the LocalLevelLog call above, with nresults 0, so any Lua return
        /// value is discarded.
        /// </summary>
        public void __Gen_Delegate_Imp436(object p0, int p1, int p2, int p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                translator.PushAny(L, p4);
                
                var __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Void call pushing an object, a ChapterUnlockRequirementType through the typed Push, and
        /// two ints.
        /// </summary>
        public void __Gen_Delegate_Imp437(object p0, ChapterUnlockRequirementType p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                var __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One-argument call whose result must convert to a Dictionary keyed by uint with
        /// LEVEL_CLEAR_REWARD_INFO values.
        /// </summary>
        public System.Collections.Generic.Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> __Gen_Delegate_Imp438(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> __gen_ret = (System.Collections.Generic.Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose result must convert to a Dictionary keyed by ushort with
        /// STAGE_OPEN_PRICEINFO_LIST values.
        /// </summary>
        public System.Collections.Generic.Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> __Gen_Delegate_Imp439(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> __gen_ret = (System.Collections.Generic.Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose result must convert to List&lt;GameConstValue&gt;. Like the
        /// others, it restores the entry stack height before returning.
        /// </summary>
        public System.Collections.Generic.List<GameConstValue> __Gen_Delegate_Imp440(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
			    var L = luaEnv.rawL;
			    var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			    var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<GameConstValue> __gen_ret = (System.Collections.Generic.List<GameConstValue>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<GameConstValue>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
	}
}
