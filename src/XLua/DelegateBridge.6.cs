/*
 * Invokes a Lua function from C# through typed entry points, one per delegate signature, all
 * following the same protocol on the shared Lua state. Each method takes the environment lock,
 * pushes the error handler loaded from errorFuncRef, pushes the Lua function held by luaReference,
 * and then pushes its arguments through the translator or the raw Lua API. It then runs lua_pcall
 * with that handler. On failure it raises a C# exception; on success it converts results found at
 * fixed offsets above the handler slot, copies ref and out values back, and cuts the stack back to
 * its height on entry.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Runs the Lua function with an arbitrary object and a UserAction and expects no result,
        /// so nothing is read back after the call.
        /// </summary>
        public void __Gen_Delegate_Imp476(object p0, AbsPlatUtils.UserAction p1)
        {
            // luaEnvLock guards the single raw Lua state that every method here shares. Without
            // it, two threads could interleave pushes and pcalls on one stack, and the fixed
            // offsets from errFunc would then point at the wrong slots.
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                // load_error_func pushes the handler and returns its absolute stack index.
                // Example: on an empty stack the handler lands at 1, so errFunc is 1, the function
                // goes to 2 and the arguments follow from 3.
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                // lua_pcall needs the callee directly below its arguments, so the callee is pushed
                // after the handler and before any argument.
                LuaAPI.lua_getref(L, luaReference);
                // p0 is statically typed object, so PushAny picks the Lua representation from its
                // runtime type.
                translator_.PushAny(L, p0);
                // The typed Push overload is chosen by the static parameter type here, not by a
                // runtime type check.
                translator_.Push(L, p1);
                
                // lua_pcall pops the function and its 2 arguments. On a runtime error it runs the
                // handler at errFunc and returns a nonzero status.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Dropping everything from the handler upward restores the stack height found on
                // entry. Skipping this would leave at least the handler slot behind on the shared
                // state after every call.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same shape as the previous method, with a YYBLOGINTYPE as the second argument pushed
        /// through its typed Push overload.
        /// </summary>
        public void __Gen_Delegate_Imp477(object p0, YYBLOGINTYPE p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                // Two arguments and zero requested results, so only the status code comes back.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and converts its single result to AbsPlatUtils.
        /// </summary>
        public AbsPlatUtils __Gen_Delegate_Imp478()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                // nargs 0 and nresults 1. Lua pads a missing return with nil and drops extra ones,
                // so exactly one value ends up where the function was.
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result replaces the popped function, which sat right above the handler,
                // hence errFunc + 1. The explicit cast throws if GetObject hands back an object of
                // another type.
                AbsPlatUtils __gen_ret = (AbsPlatUtils)translator_.GetObject(L, errFunc + 1, typeof(AbsPlatUtils));
                // __gen_ret already holds the converted object, so the Lua slot can be discarded
                // before returning.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Like the previous method, but the lone result is read as a SineGenerator.
        /// </summary>
        public SineGenerator __Gen_Delegate_Imp479()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // This read must come before the settop below, which would discard the slot being
                // converted.
                SineGenerator __gen_ret = (SineGenerator)translator_.GetObject(L, errFunc + 1, typeof(SineGenerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument and one StageControl result; the counts passed to pcall match the
        /// single push and the single read.
        /// </summary>
        public StageControl __Gen_Delegate_Imp480(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Reads from errFunc + 1 whatever the argument count was, because pcall removes
                // the arguments along with the function.
                StageControl __gen_ret = (StageControl)translator_.GetObject(L, errFunc + 1, typeof(StageControl));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the Lua result as a HashSet&lt;Jewel&gt;, obtained through GetObject with the
        /// closed generic type and then a cast.
        /// </summary>
        public HashSet<Jewel> __Gen_Delegate_Imp481(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Example with an empty stack on entry: handler at 1, function at 2, argument at
                // 3. After pcall the result occupies 2, which is errFunc + 1.
                HashSet<Jewel> __gen_ret = (HashSet<Jewel>)translator_.GetObject(L, errFunc + 1, typeof(HashSet<Jewel>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same protocol as the previous method, with HashSet&lt;BaseHold&gt; as the result type.
        /// </summary>
        public HashSet<BaseHold> __Gen_Delegate_Imp482(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                HashSet<BaseHold> __gen_ret = (HashSet<BaseHold>)translator_.GetObject(L, errFunc + 1, typeof(HashSet<BaseHold>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same protocol, with a set of UnityEngine.GameObject as the result type.
        /// </summary>
        public HashSet<UnityEngine.GameObject> __Gen_Delegate_Imp483(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                HashSet<UnityEngine.GameObject> __gen_ret = (HashSet<UnityEngine.GameObject>)translator_.GetObject(L, errFunc + 1, typeof(HashSet<UnityEngine.GameObject>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as Stage.Judge through GetObject and a cast.
        /// </summary>
        public Stage.Judge __Gen_Delegate_Imp484(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Stage.Judge __gen_ret = (Stage.Judge)translator_.GetObject(L, errFunc + 1, typeof(Stage.Judge));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a jagged array of BaseHold taken from the single Lua result.
        /// </summary>
        public BaseHold[][] __Gen_Delegate_Imp485(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                BaseHold[][] __gen_ret = (BaseHold[][])translator_.GetObject(L, errFunc + 1, typeof(BaseHold[][]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The other value reads here use GetObject and a cast. This HyperCategory result is
        /// instead filled through a typed Get overload with an out parameter.
        /// </summary>
        public HyperCategory __Gen_Delegate_Imp486(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Two statements share this line: the declaration, then translator_.Get writing
                // into it from the result slot at errFunc + 1.
                HyperCategory __gen_ret;translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and a HyperCategory to the Lua function and requests no results.
        /// </summary>
        public void __Gen_Delegate_Imp487(object p0, HyperCategory p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes an object and two ints and reads back a BaseHold.
        /// </summary>
        public BaseHold __Gen_Delegate_Imp488(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                // The ints go straight through xlua_pushinteger rather than the translator, so
                // they arrive in Lua as integer values.
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments, pushed in declaration order, which is the order the Lua
                // function receives them.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                BaseHold __gen_ret = (BaseHold)translator_.GetObject(L, errFunc + 1, typeof(BaseHold));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument and one Boss result.
        /// </summary>
        public Boss __Gen_Delegate_Imp489(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Boss __gen_ret = (Boss)translator_.GetObject(L, errFunc + 1, typeof(Boss));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object plus a Category, with zero results requested.
        /// </summary>
        public void __Gen_Delegate_Imp490(object p0, Category p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns the single result as a List&lt;Jewel&gt;.
        /// </summary>
        public List<Jewel> __Gen_Delegate_Imp491(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                List<Jewel> __gen_ret = (List<Jewel>)translator_.GetObject(L, errFunc + 1, typeof(List<Jewel>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same protocol as the previous method, with a List&lt;BaseHold&gt; as the result.
        /// </summary>
        public List<BaseHold> __Gen_Delegate_Imp492(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                List<BaseHold> __gen_ret = (List<BaseHold>)translator_.GetObject(L, errFunc + 1, typeof(List<BaseHold>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Even with int elements, the nested array comes back through GetObject rather than an
        /// integer read.
        /// </summary>
        public int[][] __Gen_Delegate_Imp493(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                int[][] __gen_ret = (int[][])translator_.GetObject(L, errFunc + 1, typeof(int[][]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same argument layout as the earlier object-plus-two-ints method, but the result is read
        /// as a Jewel.
        /// </summary>
        public Jewel __Gen_Delegate_Imp494(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Jewel __gen_ret = (Jewel)translator_.GetObject(L, errFunc + 1, typeof(Jewel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object and one int go in and a BaseHold comes out; nargs is 2 to match the two
        /// pushes.
        /// </summary>
        public BaseHold __Gen_Delegate_Imp495(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                BaseHold __gen_ret = (BaseHold)translator_.GetObject(L, errFunc + 1, typeof(BaseHold));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Both arguments are typed object, so both go through PushAny; the result is cast to
        /// Conveyor.
        /// </summary>
        public Conveyor __Gen_Delegate_Imp496(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Conveyor __gen_ret = (Conveyor)translator_.GetObject(L, errFunc + 1, typeof(Conveyor));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Uses three push styles: PushAny for the object, the typed Push for
        /// TutorialManager.TutorialStep, and xlua_pushinteger for the int.
        /// </summary>
        public bool __Gen_Delegate_Imp497(object p0, TutorialManager.TutorialStep p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean applies Lua truth: only nil and false become false. A numeric 0
                // returned from Lua therefore yields true, and a missing return, padded to nil,
                // yields false.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an int read from the single Lua result.
        /// </summary>
        public int __Gen_Delegate_Imp498(object p0, Category p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // xlua_tointeger reads the result slot directly as an integer, without going
                // through the translator.
                int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The UnityEngine.Vector3 goes through the translator's dedicated PushUnityEngineVector3
        /// call rather than the general Push.
        /// </summary>
        public BaseHold __Gen_Delegate_Imp499(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.PushUnityEngineVector3(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The Vector3 argument is gone after pcall, so errFunc + 1 holds the BaseHold
                // result.
                BaseHold __gen_ret = (BaseHold)translator_.GetObject(L, errFunc + 1, typeof(BaseHold));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same arguments as the previous method; the result is read as a Jewel.
        /// </summary>
        public Jewel __Gen_Delegate_Imp500(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.PushUnityEngineVector3(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Jewel __gen_ret = (Jewel)translator_.GetObject(L, errFunc + 1, typeof(Jewel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Handles a ref parameter. p2 is pushed as an ordinary argument, and the Lua function is
        /// expected to return its new value as a second result, which is copied back into p2.
        /// </summary>
        public bool __Gen_Delegate_Imp501(object p0, object p1, ref Jewel p2, UnityEngine.Vector3 p3, UnityEngine.Vector3 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                translator_.Push(L, p2);
                translator_.PushUnityEngineVector3(L, p3);
                translator_.PushUnityEngineVector3(L, p4);
                
                // Five arguments and two results. The first result is the bool return value, the
                // second the new value for the ref Jewel.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 2, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The second result lies one slot above the first. Example: with errFunc 1, the
                // bool is at 2 and the Jewel at 3. Reading p2 before the bool is harmless, because
                // neither read pops the stack.
                p2 = (Jewel)translator_.GetObject(L, errFunc + 2, typeof(Jewel));
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the single result as Stage.ItemTypeInGame through the typed Get overload, as done
        /// for HyperCategory above.
        /// </summary>
        public Stage.ItemTypeInGame __Gen_Delegate_Imp502(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Stage.ItemTypeInGame __gen_ret;translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, a Stage.ItemTypeInGame and a bool go in; nothing comes out.
        /// </summary>
        public void __Gen_Delegate_Imp503(object p0, Stage.ItemTypeInGame p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                // lua_pushboolean sends p2 as a Lua boolean rather than a number.
                LuaAPI.lua_pushboolean(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Four arguments: an object, a CommonRewardType, a second object and a bool. p2 is
        /// object-typed, so it also goes through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp504(object p0, CommonRewardType p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                translator_.PushAny(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An object and a Stage.ItemTypeInGame go in, and a BaseHold comes out.
        /// </summary>
        public BaseHold __Gen_Delegate_Imp505(object p0, Stage.ItemTypeInGame p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                BaseHold __gen_ret = (BaseHold)translator_.GetObject(L, errFunc + 1, typeof(BaseHold));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Argument order is object, Vector3, then Stage.ItemTypeInGame, each pushed by the call
        /// matching its type.
        /// </summary>
        public BaseHold __Gen_Delegate_Imp506(object p0, UnityEngine.Vector3 p1, Stage.ItemTypeInGame p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.PushUnityEngineVector3(L, p1);
                translator_.Push(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                BaseHold __gen_ret = (BaseHold)translator_.GetObject(L, errFunc + 1, typeof(BaseHold));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an IEnumerator taken from the Lua result, after pushing an object, an int and a
        /// float.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp507(object p0, int p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                // The float goes through lua_pushnumber, so Lua receives it as a number, not an
                // integer.
                LuaAPI.lua_pushnumber(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The cast to the non-generic IEnumerator interface throws if the returned object
                // does not implement it.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and a CommonRewardType go in, and an IEnumerator comes out.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp508(object p0, CommonRewardType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes two CommonRewardType values after the object and reads the bool result by Lua
        /// truth.
        /// </summary>
        public bool __Gen_Delegate_Imp509(object p0, CommonRewardType p1, CommonRewardType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                translator_.Push(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The first parameter is an LPDirection rather than object, so it uses the typed Push.
        /// Both ref ints are sent in and then read back.
        /// </summary>
        public void __Gen_Delegate_Imp510(LPDirection p0, ref int p1, ref int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.Push(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments in and two results out. The method returns void, so both results
                // go to the ref parameters.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 2, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Results follow the handler in order: the first, at errFunc + 1, becomes p1, and
                // the second, at errFunc + 2, becomes p2.
                p1 = LuaAPI.xlua_tointeger(L, errFunc + 1);
                p2 = LuaAPI.xlua_tointeger(L, errFunc + 2);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The out parameter is not pushed, so the Lua function receives only p0 and p2, which is
        /// why nargs is 2. It must return the bool first and the list second.
        /// </summary>
        public bool __Gen_Delegate_Imp511(object p0, out List<Jewel> p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator_.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 2, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The second result, at errFunc + 2, becomes the out list, and the first, at
                // errFunc + 1, becomes the bool return. Both reads come before the settop that
                // discards them.
                p1 = (List<Jewel>)translator_.GetObject(L, errFunc + 2, typeof(List<Jewel>));
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
    }
}
