/*
 * Lets C# code call one Lua function, the one referenced by luaReference, as an ordinary typed
 * method. Each method takes luaEnv.luaEnvLock, pushes the error handler, the function and the
 * arguments onto the shared Lua stack, and runs lua_pcall. It then converts the single result, if
 * one was requested, to the declared return type and puts the stack back to its entry height. All
 * methods share luaEnv (its lock, raw state and translator), errorFuncRef and luaReference, and
 * keep nothing between calls. Arguments typed object go through translator.PushAny, other game
 * types through a typed translator.Push, and primitives and strings through LuaAPI push calls.
 * Results come back through GetObject plus a cast, translator.Get(out), lua_toboolean or
 * xlua_tointeger.
 */
using System;
using System.Collections.Generic;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with p0 and returns its one result as a List of
        /// Mission.Objective. The sequence here is lock, handler, function, arguments, protected
        /// call, error check, convert, restore, and every other method in the class follows it, so
        /// the stack trace worked through below applies to them all.
        /// </summary>
        public System.Collections.Generic.List<Mission.Objective> __Gen_Delegate_Imp661(object p0)
        {
            // The lock has to cover everything from the first push to the final lua_settop. rawL
            // is one shared Lua state, and the indexes computed here (errFunc, errFunc + 1,
            // errFunc - 1) stay correct only if no other thread pushes or pops in between.
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                // load_error_func pushes the handler held under errorFuncRef and returns the stack
                // index it landed on. Example: with an empty stack (top 0) the handler sits at 1,
                // so errFunc is 1, the function goes to 2 and p0 to 3.
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                // Fetches the target function from the Lua registry through luaReference and
                // pushes it at errFunc + 1. It must sit directly below its arguments, because
                // lua_pcall finds the function just under the nargs values on top.
                LuaAPI.lua_getref(L, luaReference);
                // PushAny receives p0 only as object, so the Lua value it builds depends on p0's
                // runtime type rather than on any declared type.
                translator.PushAny(L,p0);
                // One argument, one result requested. On success Lua replaces the function and
                // argument with exactly one value: extra returns are dropped and a missing return
                // becomes nil, so the result is always at errFunc + 1. Passing errFunc makes the
                // handler at that index run if the Lua code raises an error.
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                // A nonzero code means the Lua function raised an error. The slot at errFunc + 1
                // then holds the error value, not a return value, so it must not reach the
                // conversion below.
                if (err != 0)
                {
                    // errFunc - 1 is the stack height from before the handler was pushed, which is
                    // the height the caller's stack had on entry. In the empty-stack example it is
                    // 0.
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // GetObject converts the Lua value at errFunc + 1 toward the requested type, and
                // the cast fixes the static type. A null result passes the cast as null, while an
                // object of any other type makes the cast throw InvalidCastException.
                System.Collections.Generic.List<Mission.Objective> gen_ret = (System.Collections.Generic.List<Mission.Objective>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Mission.Objective>));
                // Setting the top to errFunc - 1 pops the result, the handler and anything above
                // them. The stack returns to its entry height, and gen_ret already holds the
                // converted value, so nothing on the stack is still needed.
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Same one-argument call as the method above, but the result is read with
        /// translator.Get(out) instead of GetObject and a cast. The overload is chosen at compile
        /// time by the out variable's declared type, Egg.EGG_CATEGORY.
        /// </summary>
        public Egg.EGG_CATEGORY __Gen_Delegate_Imp662(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // The value is read from errFunc + 1, the single result slot that lua_pcall was
                // told to fill. It must be read before the lua_settop below removes that slot.
                Egg.EGG_CATEGORY gen_ret;translator.Get(L, errFunc + 1, out gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two arguments: p0 goes through PushAny and p1 through the Push overload picked by
        /// its declared type LPDirection. Before the call the stack holds handler at errFunc,
        /// function at errFunc + 1, p0 at errFunc + 2 and p1 at errFunc + 3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp663(object p0, LPDirection p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                // nargs is 2 because exactly two values were pushed after the function. After the
                // call those three slots collapse into the one result at errFunc + 1.
                var err = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // The Vector3 comes back through the Get overload chosen by the out variable's
                // struct type, so no boxing cast from GetObject is involved.
                UnityEngine.Vector3 gen_ret;translator.Get(L, errFunc + 1, out gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument, with the Lua return converted to Stage by GetObject and a reference
        /// cast. The stack trace is the one worked through for the first method.
        /// </summary>
        public Stage __Gen_Delegate_Imp664(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Stage gen_ret = (Stage)translator.GetObject(L, errFunc + 1, typeof(Stage));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments, so nothing is pushed after the function and lua_pcall gets nargs 0.
        /// The translator is still fetched, because converting the GameUIControl result needs it.
        /// </summary>
        public GameUIControl __Gen_Delegate_Imp665()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // With 0 arguments and 1 result the stack goes from handler and function to
                // handler and result. The result still lands at errFunc + 1.
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // If the Lua function returns nothing, the padded nil at errFunc + 1 is what
                // GetObject converts.
                GameUIControl gen_ret = (GameUIControl)translator.GetObject(L, errFunc + 1, typeof(GameUIControl));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the Lua result as a UnityEngine.Sprite, using the same one-argument call,
        /// GetObject conversion and cast as the methods above.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp666(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                UnityEngine.Sprite gen_ret = (UnityEngine.Sprite)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Sprite));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the Lua result as a Background, following the same one-argument pattern and
        /// reference cast.
        /// </summary>
        public Background __Gen_Delegate_Imp667(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Background gen_ret = (Background)translator.GetObject(L, errFunc + 1, typeof(Background));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// A void call. lua_pcall requests 0 results, so after success only the error handler
        /// remains above the caller's part of the stack.
        /// </summary>
        public void __Gen_Delegate_Imp668(object p0, Notification p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                // nresults 0 discards whatever the Lua function returns, so nothing sits at
                // errFunc + 1 afterwards and no conversion step follows.
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // This pop is still needed even with no result. Without it each call would leave
                // the error handler behind and grow the stack by one slot per call.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes three arguments, pushed in order as two object values through PushAny and then a
        /// Notification through typed Push, so Lua receives them as its parameters 1, 2 and 3. The
        /// result is converted to System.Collections.IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp669(object p0, object p1, Notification p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.PushAny(L,p1);
                translator.Push(L, p2);
                // nargs 3 covers p0, p1 and p2 at errFunc + 2 to errFunc + 4. The single requested
                // result replaces all four of those slots, function included.
                var err = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                System.Collections.IEnumerator gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Same two-argument shape as the Notification version above, with a Combo as the typed
        /// second argument and no result.
        /// </summary>
        public void __Gen_Delegate_Imp670(object p0, Combo p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Passes the same arguments as the void Combo method just above, but requests one result
        /// and converts it to an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp671(object p0, Combo p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                System.Collections.IEnumerator gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a bool read with lua_toboolean, which follows Lua truthiness rather than C#
        /// conversion rules.
        /// </summary>
        public bool __Gen_Delegate_Imp672(object p0, Stage.ItemTypeInGame p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // Only nil and false give false. A Lua function returning 0 or an empty string
                // yields true here, and one returning nothing yields false because the missing
                // result was padded with nil.
                bool gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes four arguments: an object, a Stage.ItemTypeInGame through typed Push, and two ints
        /// pushed as Lua integers with xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp673(object p0, Stage.ItemTypeInGame p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                // Four arguments, so nargs is 4. The push order p0, p1, p2, p3 is the order of the
                // Lua function's parameters.
                var err = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same four-argument, no-result shape as the method above, with CommonRewardType as the
        /// typed second argument.
        /// </summary>
        public void __Gen_Delegate_Imp674(object p0, CommonRewardType p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                var err = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes two object arguments followed by a GameMode through typed Push, and discards any
        /// Lua result.
        /// </summary>
        public void __Gen_Delegate_Imp675(object p0, object p1, GameMode p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.PushAny(L,p1);
                translator.Push(L, p2);
                var err = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The argument kinds alternate here: PushAny, typed Push for MissionType, then PushAny
        /// twice. Lua receives them strictly in push order, so reordering these lines would shift
        /// every parameter on the Lua side.
        /// </summary>
        public void __Gen_Delegate_Imp676(object p0, MissionType p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                translator.PushAny(L,p2);
                translator.PushAny(L,p3);
                var err = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the Lua result cast to StageControl. With no pushes after
        /// the function, the result replaces it directly at errFunc + 1.
        /// </summary>
        public StageControl __Gen_Delegate_Imp677()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                StageControl gen_ret = (StageControl)translator.GetObject(L, errFunc + 1, typeof(StageControl));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the Lua result to a Dictionary of string to int through GetObject with that
        /// exact generic type. The cast is only valid for an object of that type or null.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, int> __Gen_Delegate_Imp678(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                System.Collections.Generic.Dictionary<string, int> gen_ret = (System.Collections.Generic.Dictionary<string, int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, int>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the result as CupCakeCategory through the typed Get(out) overload rather than a
        /// reference cast.
        /// </summary>
        public CupCakeCategory __Gen_Delegate_Imp679(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                CupCakeCategory gen_ret;translator.Get(L, errFunc + 1, out gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a CupCakeCategory into Lua through typed Push, the counterpart of the reading
        /// method above, and requests no result.
        /// </summary>
        public void __Gen_Delegate_Imp680(object p0, CupCakeCategory p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Reads the Lua result as TurnJewelCategory through Get(out). The overload is fixed at
        /// compile time by the declared type of gen_ret.
        /// </summary>
        public TurnJewelCategory __Gen_Delegate_Imp681(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                TurnJewelCategory gen_ret;translator.Get(L, errFunc + 1, out gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Sends a TurnJewelCategory value to Lua as the second argument and discards any return.
        /// </summary>
        public void __Gen_Delegate_Imp682(object p0, TurnJewelCategory p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Reads the Lua result as CoinJewelCategory through typed Get(out). The value must be
        /// taken before the settop that follows pops it.
        /// </summary>
        public CoinJewelCategory __Gen_Delegate_Imp683(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                CoinJewelCategory gen_ret;translator.Get(L, errFunc + 1, out gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a CoinJewelCategory into Lua as its second argument, requesting no results.
        /// </summary>
        public void __Gen_Delegate_Imp684(object p0, CoinJewelCategory p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes three arguments (an object, a CommonRewardType through typed Push, another object)
        /// and casts the single result to FreeEquipmentPopup.
        /// </summary>
        public FreeEquipmentPopup __Gen_Delegate_Imp685(object p0, CommonRewardType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                translator.Push(L, p1);
                translator.PushAny(L,p2);
                var err = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                FreeEquipmentPopup gen_ret = (FreeEquipmentPopup)translator.GetObject(L, errFunc + 1, typeof(FreeEquipmentPopup));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object argument and casts the Lua result to RENVIVIAInGameStat using the usual
        /// GetObject conversion.
        /// </summary>
        public RENVIVIAInGameStat __Gen_Delegate_Imp686(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                RENVIVIAInGameStat gen_ret = (RENVIVIAInGameStat)translator.GetObject(L, errFunc + 1, typeof(RENVIVIAInGameStat));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and expects the Lua function to produce something convertible to a
        /// List of LoginUserInfo.
        /// </summary>
        public System.Collections.Generic.List<LoginUserInfo> __Gen_Delegate_Imp687()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                System.Collections.Generic.List<LoginUserInfo> gen_ret = (System.Collections.Generic.List<LoginUserInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<LoginUserInfo>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the Lua result cast to Intro.
        /// </summary>
        public Intro __Gen_Delegate_Imp688()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                Intro gen_ret = (Intro)translator.GetObject(L, errFunc + 1, typeof(Intro));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the Lua result cast to AsyncImageDownload.
        /// </summary>
        public AsyncImageDownload __Gen_Delegate_Imp689()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                AsyncImageDownload gen_ret = (AsyncImageDownload)translator.GetObject(L, errFunc + 1, typeof(AsyncImageDownload));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the Lua result to a string array by asking GetObject for typeof(string[]) and
        /// then casting to that array type.
        /// </summary>
        public string[] __Gen_Delegate_Imp690(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                string[] gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the Lua result cast to LPSwitchPlayerRestartGame.
        /// </summary>
        public LPSwitchPlayerRestartGame __Gen_Delegate_Imp691()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LPSwitchPlayerRestartGame gen_ret = (LPSwitchPlayerRestartGame)translator.GetObject(L, errFunc + 1, typeof(LPSwitchPlayerRestartGame));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the Lua result cast to LoginCartoon.
        /// </summary>
        public LoginCartoon __Gen_Delegate_Imp692()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LoginCartoon gen_ret = (LoginCartoon)translator.GetObject(L, errFunc + 1, typeof(LoginCartoon));
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// No translator is fetched here, because the bool argument and the int result both go
        /// straight through LuaAPI calls.
        /// </summary>
        public int __Gen_Delegate_Imp693(bool p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                // lua_pushboolean gives Lua a real boolean, so the Lua side sees true or false
                // rather than a number.
                LuaAPI.lua_pushboolean(L, p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // The int result is read with xlua_tointeger from the single result slot, without
                // going through the translator.
                int gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// The char argument converts implicitly to int for xlua_pushinteger, so Lua receives a
        /// number: 'A' arrives as 65, not as a one-character string.
        /// </summary>
        public int __Gen_Delegate_Imp694(char p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                // Any code the Lua function compares against must therefore be numeric. For
                // example, 65 matches 'A' while the string "A" does not.
                LuaAPI.xlua_pushinteger(L, p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                int gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and a char to Lua. As in the method above, the char travels as its
        /// numeric code through xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp695(object p0, char p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                LuaAPI.xlua_pushinteger(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a char built from the integer the Lua function returns, so the Lua side has to
        /// return a numeric code, not a string.
        /// </summary>
        public char __Gen_Delegate_Imp696(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                // The (char) cast of the int keeps only the low 16 bits in an unchecked context.
                // 65 gives 'A', and 65601 (65536 + 65) would also give 'A'.
                char gen_ret = (char)LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// The byte widens implicitly to int before the push, so its value is unchanged: 255
        /// arrives in Lua as 255.
        /// </summary>
        public int __Gen_Delegate_Imp697(byte p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                int gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// The sbyte widens with its sign kept, so -1 arrives in Lua as -1, not 255.
        /// </summary>
        public int __Gen_Delegate_Imp698(sbyte p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                int gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an object and an sbyte to Lua with no result. The sbyte keeps its sign when
        /// widened for xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp699(object p0, sbyte p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L,p0);
                LuaAPI.xlua_pushinteger(L, p1);
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                }
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        
        /// <summary>
        /// The bridges that hot-fix hooks in the game call but that the rest of this class
        /// lack. They follow the same stack discipline: error handler, function, arguments, call,
        /// result at errFunc + 1, and the stack put back at errFunc - 1.
        /// </summary>
        public RES_GetFriendListData __Gen_Delegate_Imp43(object p0)
        {
            // Takes the same lock as the methods above; these bridges use the same shared stack
            // and indexes.
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // A one-argument, one-result protected call, with __gen_error holding the status
                // code that err holds in the earlier methods.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Casts the converted result to RES_GetFriendListData; a null from GetObject
                // passes through as null.
                RES_GetFriendListData __gen_ret = (RES_GetFriendListData)translator.GetObject(L, errFunc + 1, typeof(RES_GetFriendListData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes four arguments: two objects through PushAny, then two bools pushed with
        /// lua_pushboolean so Lua sees true Lua booleans. No result is requested.
        /// </summary>
        public void __Gen_Delegate_Imp44(object p0, object p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                LuaAPI.lua_pushboolean(L, p3);
                // nargs 4 matches the four pushes above, with p0 at errFunc + 2 through p3 at
                // errFunc + 5. nresults 0 discards every return.
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Passes two object arguments and reads the single result as a Lua-truthy bool.
        /// </summary>
        public bool __Gen_Delegate_Imp104(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean makes any value other than nil or false, including 0, come back as
                // true.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the Lua result cast to AtlasManager.
        /// </summary>
        public AtlasManager __Gen_Delegate_Imp123()
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                AtlasManager __gen_ret = (AtlasManager)translator.GetObject(L, errFunc + 1, typeof(AtlasManager));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// p1 goes to Lua as a Lua string through lua_pushstring rather than through the
        /// translator; the result is cast to UIAtlas.
        /// </summary>
        public UIAtlas __Gen_Delegate_Imp124(object p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UIAtlas __gen_ret = (UIAtlas)translator.GetObject(L, errFunc + 1, typeof(UIAtlas));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Has the same three arguments as the four-argument MissionType method earlier, minus its
        /// last object, and discards any result.
        /// </summary>
        public void __Gen_Delegate_Imp143(object p0, MissionType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes an object, a bool as a Lua boolean and a float as a Lua number, then converts the
        /// result to an IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp144(object p0, bool p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                // The float widens to double on the way in, so 0.1f arrives in Lua as
                // 0.10000000149011612. Lua code that tests equality with 0.1 would see a different
                // number.
                LuaAPI.lua_pushnumber(L, p2);
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        public object __Gen_Delegate_Imp396(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Requesting typeof(object) leaves the C# form of the value to the translator; the
                // cast to object only fixes the static type and cannot fail.
                object __gen_ret = (object)translator.GetObject(L, errFunc + 1, typeof(object));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object argument and returns the Lua result cast to Conveyor.
        /// </summary>
        public Conveyor __Gen_Delegate_Imp530(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Conveyor __gen_ret = (Conveyor)translator.GetObject(L, errFunc + 1, typeof(Conveyor));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two LPDirection values through typed Push after the object, giving Lua three
        /// parameters in push order.
        /// </summary>
        public Conveyor __Gen_Delegate_Imp548(object p0, LPDirection p1, LPDirection p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                RealStatePtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.Push(L, p2);
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The single Conveyor result sits at errFunc + 1, the slot the function occupied
                // before the call, and is read there before the stack is cut back.
                Conveyor __gen_ret = (Conveyor)translator.GetObject(L, errFunc + 1, typeof(Conveyor));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
    
}
