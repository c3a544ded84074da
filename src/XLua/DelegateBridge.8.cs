/*
 * Forwards calls from C# into one Lua function held by this bridge, converting arguments to Lua
 * values and results back to C# types. Each method locks the shared Lua state through
 * luaEnv.luaEnvLock, loads an error handler, fetches the function by luaReference and pushes its
 * arguments in declaration order. It then runs lua_pcall and reads the results. Every stack index
 * depends on errFunc: the function and later its results start at errFunc + 1, and lua_settop(L,
 * errFunc - 1) drops the handler and results. Results must be converted before that settop call,
 * since it discards them. A nonzero pcall status becomes an exception through
 * luaEnv.ThrowExceptionFromError.
 */
namespace XLua
{
    using System;
	using System.Collections.Generic;


    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        
        /// <summary>
        /// Calls the Lua function with one argument and returns its single result converted to
        /// AnimateScale; this method shows the stack steps that every method below repeats.
        /// </summary>
        public AnimateScale __Gen_Delegate_Imp587(object p0)
        {
            // The lock keeps the push, call and pop sequence from interleaving with another thread
            // using the same Lua state, since a Lua state cannot run two calls at once.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			// The returned index anchors all later stack positions. For example, if the
    			// handler sits at index 4, the function is pushed at 5, and after the call the
    			// first result also sits at 5.
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			// The function must sit directly below its arguments, because lua_pcall takes the
    			// function from just under the nargs values it is given.
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			// lua_pcall(L, 1, 1, errFunc) pops the function and one argument and leaves
    			// exactly one result, padding with nil if the Lua function returns none. errFunc
    			// names the handler that runs on a runtime error.
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The cast throws InvalidCastException if the translator yields an object of some
                // other type.
                AnimateScale __gen_ret = (AnimateScale)translator.GetObject(L, errFunc + 1, typeof(AnimateScale));
                // Setting the top to errFunc - 1 removes the handler and the result together,
                // leaving the stack as it was before load_error_func. It has to follow the read on
                // the line above.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes five arguments and asks for no results, so lua_pcall discards anything the
        /// function returns. The ThiefCategory value goes through the typed Push, p3 goes through
        /// the raw integer pusher, and the three object parameters go through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp588(object p0, object p1, ThiefCategory p2, int p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushAny(L, p1);
                
    			translator.Push(L, p2);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p3);
                
    			translator.PushAny(L, p4);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns the single result read as an integer from errFunc + 1. The read happens before
        /// settop drops that slot.
        /// </summary>
        public int __Gen_Delegate_Imp589(object p0, Thief.PartCategory p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes four arguments positionally, in the order p0, p1, p2, p3, and expects no results.
        /// Only a call failure produces an observable effect here, through the thrown exception.
        /// </summary>
        public void __Gen_Delegate_Imp590(object p0, Thief.PartCategory p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p2);
                
    			translator.PushAny(L, p3);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Sends an object and a Thief.PartCategory value, with nresults 0. The stack is restored
        /// to errFunc - 1 whether or not the function returned values.
        /// </summary>
        public void __Gen_Delegate_Imp591(object p0, Thief.PartCategory p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Asks the translator for a TextureAnim[] at errFunc + 1. The cast then requires the
        /// returned object to be of that array type.
        /// </summary>
        public TextureAnim[] __Gen_Delegate_Imp592(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                TextureAnim[] __gen_ret = (TextureAnim[])translator.GetObject(L, errFunc + 1, typeof(TextureAnim[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes p1 as a Lua integer rather than through the translator, then converts the single
        /// result to EZTransitionList.
        /// </summary>
        public EZTransitionList __Gen_Delegate_Imp593(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                EZTransitionList __gen_ret = (EZTransitionList)translator.GetObject(L, errFunc + 1, typeof(EZTransitionList));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same single-argument shape as the methods above, with the result converted to an
        /// EZTransitionList array.
        /// </summary>
        public EZTransitionList[] __Gen_Delegate_Imp594(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                EZTransitionList[] __gen_ret = (EZTransitionList[])translator.GetObject(L, errFunc + 1, typeof(EZTransitionList[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Treats p1 as an in-out value: its current value is pushed as the second argument, and
        /// the single result replaces it. If the Lua function returns nothing, Get receives the nil
        /// padding that lua_pcall leaves at errFunc + 1.
        /// </summary>
        public void __Gen_Delegate_Imp595(object p0, ref POINTER_INFO p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			// p1 is overwritten only after a successful call. When the call throws, the
    			// caller's variable keeps the value it held on entry.
    			translator.Get(L, errFunc + 1, out p1);
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The two floats are pushed with lua_pushnumber and so reach Lua as doubles; for example,
        /// 0.5f arrives as 0.5. No results are requested.
        /// </summary>
        public void __Gen_Delegate_Imp596(object p0, float p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			LuaDLL.Lua.lua_pushnumber(L, p1);
                
    			LuaDLL.Lua.lua_pushnumber(L, p2);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The ControlCopyFlags argument goes through the translator's typed Push, and the two
        /// objects before it go through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp597(object p0, object p1, ControlCopyFlags p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushAny(L, p1);
                
    			translator.Push(L, p2);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Converts the result by requesting the IUIContainer interface type, so any returned
        /// object must implement it for the cast to succeed.
        /// </summary>
        public IUIContainer __Gen_Delegate_Imp598(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                IUIContainer __gen_ret = (IUIContainer)translator.GetObject(L, errFunc + 1, typeof(IUIContainer));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Reads the result through the typed Get overload into an out local instead of GetObject
        /// and a cast, then returns that local after the stack is restored.
        /// </summary>
        public Rect3D __Gen_Delegate_Imp599(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			translator.Get(L, errFunc + 1, out Rect3D __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Vector3 goes through the translator's dedicated Vector3 pusher; the single result
        /// comes back as an EZUIProgressBar.
        /// </summary>
        public EZUIProgressBar __Gen_Delegate_Imp600(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushUnityEngineVector3(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                EZUIProgressBar __gen_ret = (EZUIProgressBar)translator.GetObject(L, errFunc + 1, typeof(EZUIProgressBar));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Like the previous method, with a Quaternion as a third argument pushed by its own
        /// dedicated method, making three arguments and one result.
        /// </summary>
        public EZUIProgressBar __Gen_Delegate_Imp601(object p0, UnityEngine.Vector3 p1, UnityEngine.Quaternion p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushUnityEngineVector3(L, p1);
                
    			translator.PushUnityEngineQuaternion(L, p2);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                EZUIProgressBar __gen_ret = (EZUIProgressBar)translator.GetObject(L, errFunc + 1, typeof(EZUIProgressBar));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes a Color through its dedicated translator method and discards any return values.
        /// </summary>
        public void __Gen_Delegate_Imp602(object p0, UnityEngine.Color p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushUnityEngineColor(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a MissionType obtained through the typed Get overload from errFunc + 1.
        /// </summary>
        public MissionType __Gen_Delegate_Imp603(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			translator.Get(L, errFunc + 1, out MissionType __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes p1, p2 and p3 as integers and asks for exactly three results, which land at
        /// errFunc + 1 to errFunc + 3. For example, if the function returns 7, 8, 9, then p1 = 7,
        /// p2 = 8 and p3 = 9. If it returns only 7, the other two slots hold nil padding.
        /// </summary>
        public void __Gen_Delegate_Imp604(object p0, ref int p1, ref int p2, ref int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p1);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p2);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p3);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 3, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
    			// All three reads come before the settop below, which would otherwise discard the
    			// results. Result k maps to errFunc + k.
    			p1 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
    			p2 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 2);
    			p3 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 3);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Single object in, single Mission out, converted with GetObject and a cast.
        /// </summary>
        public Mission __Gen_Delegate_Imp605(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                Mission __gen_ret = (Mission)translator.GetObject(L, errFunc + 1, typeof(Mission));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a MissionType through the typed Push after the object argument and converts the
        /// one result to Mission.
        /// </summary>
        public Mission __Gen_Delegate_Imp606(object p0, MissionType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                Mission __gen_ret = (Mission)translator.GetObject(L, errFunc + 1, typeof(Mission));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// lua_toboolean makes nil and false yield false and every other value yield true,
        /// including the number 0.
        /// </summary>
        public bool __Gen_Delegate_Imp607(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p1);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p2);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Read before the settop below, because a missing result appears here as nil
                // padding and so returns false.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes six arguments and takes no results: two objects through PushAny and four integers
        /// through xlua_pushinteger, in parameter order.
        /// </summary>
        public void __Gen_Delegate_Imp608(object p0, object p1, int p2, int p3, int p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushAny(L, p1);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p2);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p3);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p4);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p5);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes no arguments, so the function alone sits above the handler and lua_pcall is called
        /// with nargs 0 and one result.
        /// </summary>
        public Scoreboard __Gen_Delegate_Imp609()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                Scoreboard __gen_ret = (Scoreboard)translator.GetObject(L, errFunc + 1, typeof(Scoreboard));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Both arguments go through typed Push overloads rather than PushAny, and the result is
        /// read back as a Jewel.Offset with the typed Get.
        /// </summary>
        public Jewel.Offset __Gen_Delegate_Imp610(Jewel.Offset p0, LPDirection p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.Push(L, p0);
                
    			translator.Push(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			translator.Get(L, errFunc + 1, out Jewel.Offset __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the truthiness of the single result under lua_toboolean rules, for one
        /// Jewel.Offset argument.
        /// </summary>
        public bool __Gen_Delegate_Imp611(Jewel.Offset p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.Push(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Converts the single result for a Jewel.Offset argument to Jewel with GetObject and a
        /// cast.
        /// </summary>
        public Jewel __Gen_Delegate_Imp612(Jewel.Offset p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.Push(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                Jewel __gen_ret = (Jewel)translator.GetObject(L, errFunc + 1, typeof(Jewel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as the method above, with the result cast to BaseHold.
        /// </summary>
        public BaseHold __Gen_Delegate_Imp613(Jewel.Offset p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.Push(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                BaseHold __gen_ret = (BaseHold)translator.GetObject(L, errFunc + 1, typeof(BaseHold));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape again, with the result requested and cast as a Jewel[] array.
        /// </summary>
        public Jewel[] __Gen_Delegate_Imp614(Jewel.Offset p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.Push(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                Jewel[] __gen_ret = (Jewel[])translator.GetObject(L, errFunc + 1, typeof(Jewel[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a Stage.TurnEndState as the third argument and reads a Stage.TurnEndState result
        /// through the typed Get.
        /// </summary>
        public Stage.TurnEndState __Gen_Delegate_Imp615(object p0, object p1, Stage.TurnEndState p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushAny(L, p1);
                
    			translator.Push(L, p2);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			translator.Get(L, errFunc + 1, out Stage.TurnEndState __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes two Vector3 values through the dedicated pusher and a float widened to a double,
        /// four arguments in all, with no results kept.
        /// </summary>
        public void __Gen_Delegate_Imp616(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.PushUnityEngineVector3(L, p1);
                
    			translator.PushUnityEngineVector3(L, p2);
                
    			LuaDLL.Lua.lua_pushnumber(L, p3);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The HyperCategory argument uses the typed Push, and the result is converted to an
        /// LPDirection[] array.
        /// </summary>
        public LPDirection[] __Gen_Delegate_Imp617(HyperCategory p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.Push(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                LPDirection[] __gen_ret = (LPDirection[])translator.GetObject(L, errFunc + 1, typeof(LPDirection[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three arguments, with the HyperCategory value between two objects, and no results.
        /// </summary>
        public void __Gen_Delegate_Imp618(object p0, HyperCategory p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			translator.PushAny(L, p2);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Requests a List&lt;Sequence&gt; from the translator; the cast requires that exact
        /// generic type.
        /// </summary>
        public System.Collections.Generic.List<Sequence> __Gen_Delegate_Imp619(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<Sequence> __gen_ret = (System.Collections.Generic.List<Sequence>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Sequence>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same as the method above, with the result requested and cast as a
        /// List&lt;BaseHoldSequence&gt;.
        /// </summary>
        public System.Collections.Generic.List<BaseHoldSequence> __Gen_Delegate_Imp620(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<BaseHoldSequence> __gen_ret = (System.Collections.Generic.List<BaseHoldSequence>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BaseHoldSequence>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Asks for two results: the first, at errFunc + 1, becomes the returned bool, and the
        /// second, at errFunc + 2, fills the out set. For example, if Lua returns true and a set,
        /// the method returns true with p1 holding that set. If it returns only true, the set slot
        /// holds nil padding.
        /// </summary>
        public bool __Gen_Delegate_Imp621(object p0, out System.Collections.Generic.HashSet<Jewel> p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 2, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
    			// Both slots are read before the settop below. If the call fails, the exception
    			// leaves this method before p1 is ever assigned.
    			p1 = (System.Collections.Generic.HashSet<Jewel>)translator.GetObject(L, errFunc + 2, typeof(System.Collections.Generic.HashSet<Jewel>));
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes two integers and then an LPDirection through the typed Push, after the object
        /// argument, and expects no results.
        /// </summary>
        public void __Gen_Delegate_Imp622(object p0, int p1, int p2, LPDirection p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p1);
                
    			LuaDLL.Lua.xlua_pushinteger(L, p2);
                
    			translator.Push(L, p3);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
                
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Treats p1 as an in-out Sequence: its current value is pushed, and the single result
        /// replaces it through GetObject and a cast.
        /// </summary>
        public void __Gen_Delegate_Imp623(object p0, ref Sequence p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
    			int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
    		    ObjectTranslator translator = luaEnv.translator;
    			LuaDLL.Lua.lua_getref(L, luaReference);
    			translator.PushAny(L, p0);
                
    			translator.Push(L, p1);
                
    			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
    			if (__gen_error != 0)
    				luaEnv.ThrowExceptionFromError(errFunc - 1);
    			// Runs only after a successful call, so on failure the caller's p1 is left as it
    			// was.
    			p1 = (Sequence)translator.GetObject(L, errFunc + 1, typeof(Sequence));
    			LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
    }
}
