/*
 * Lets C# code call Lua functions through typed methods: each __Gen_Delegate_Imp method runs the
 * Lua function held under this bridge's luaReference, passes its C# arguments, and converts at
 * most one result back. Every method holds luaEnv.luaEnvLock for the whole call, so calls into the
 * same Lua state from different threads run one at a time. All of them manage the stack the same
 * way. They push the error handler, then the function, then the arguments, and call lua_pcall. Any
 * result is read just above the handler, and the top is then reset to where it was on entry.
 * Primitive values go through LuaDLL push and read calls, while objects, enums, Unity vectors and
 * game types go through the environment's ObjectTranslator.
 */
using System;
using System.Collections.Generic;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Both arguments go to the base class. From there every method below gets luaEnv, the
        /// luaReference of the Lua function it fetches with lua_getref, and the errorFuncRef used
        /// to push the error handler.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
        
        /// <summary>
        /// Calls the Lua function with one GameObject and keeps no result. Every other method
        /// repeats these steps with only the pushes and the result read changed, so a change to the
        /// stack handling has to be made in each of them alike.
        /// </summary>
        public void __Gen_Delegate_Imp0(UnityEngine.GameObject p0)
        {
		    // The lock spans the whole sequence. Another thread pushing onto the same Lua stack
		    // between these pushes and the pcall would shift every index computed from errFunc.
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            // load_error_func pushes the error handler and returns its stack index, so errFunc - 1
            // is the stack top as it was on entry. Example: with 3 values already on the stack,
            // the handler sits at 4, the function at 5 and p0 at 6.
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			// The function must be pushed before its arguments, because lua_pcall expects it
			// directly below the nargs values it is called with.
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.Push(L, p0);
			
			// One argument and zero results. lua_pcall pops the function and the argument, and
			// routes any Lua error through the handler at errFunc before returning a status.
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			// A nonzero status means the Lua side raised an error. ThrowExceptionFromError
			// receives the entry top errFunc - 1 rather than the handler's index.
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            // Resetting the top to errFunc - 1 removes the handler and anything left above it, so
            // the stack ends at the size it had on entry. In the example above it goes back to 3.
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The Boolean is pushed with lua_pushboolean, so Lua receives a real boolean rather than a
        /// number. It follows the GameObject as the second argument.
        /// </summary>
        public void __Gen_Delegate_Imp1(UnityEngine.GameObject p0, System.Boolean p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.Push(L, p0);
			LuaDLL.Lua.lua_pushboolean(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// lua_pushnumber takes the Single widened to double, so Lua gets the float's exact value.
        /// For example, 0.1f arrives as about 0.100000001490116, not as 0.1.
        /// </summary>
        public void __Gen_Delegate_Imp2(UnityEngine.GameObject p0, System.Single p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.Push(L, p0);
			LuaDLL.Lua.lua_pushnumber(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The Vector2 goes through the translator's dedicated PushUnityEngineVector2 instead of
        /// the generic Push used for the GameObject.
        /// </summary>
        public void __Gen_Delegate_Imp3(UnityEngine.GameObject p0, UnityEngine.Vector2 p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.Push(L, p0);
			translator.PushUnityEngineVector2(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Both GameObjects go through the same Push overload in parameter order, so p0 becomes the
        /// first Lua parameter and p1 the second.
        /// </summary>
        public void __Gen_Delegate_Imp4(UnityEngine.GameObject p0, UnityEngine.GameObject p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.Push(L, p0);
			translator.Push(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The KeyCode enum goes through a translator Push overload, so its Lua form is whatever
        /// the translator gives enums, not a plain integer push.
        /// </summary>
        public void __Gen_Delegate_Imp5(UnityEngine.GameObject p0, UnityEngine.KeyCode p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.Push(L, p0);
			translator.Push(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Returns a Boolean from one object argument. Asking lua_pcall for one result makes Lua
        /// adjust the returned values to exactly one. If the function returns nothing, nil fills
        /// that slot, and extra values are dropped.
        /// </summary>
        public System.Boolean __Gen_Delegate_Imp6(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// The result sits where the function was, at errFunc + 1, and must be read before
			// lua_settop removes it. lua_toboolean treats only nil and false as false, so a Lua 0
			// or an empty string reads as true.
			System.Boolean __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The object argument goes through PushAny, which takes it as a plain object rather than
        /// through a typed Push overload.
        /// </summary>
        public void __Gen_Delegate_Imp7(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Same call shape as the Boolean variant, but the single result at errFunc + 1 is read
        /// with xlua_tointeger as an Int32.
        /// </summary>
        public System.Int32 __Gen_Delegate_Imp8(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.Int32 __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The Int32 follows the object as the second Lua argument, pushed with xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp9(object p0, System.Int32 p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Four objects, each pushed with PushAny. The 4 passed to lua_pcall must match the number
        /// of pushes, or the function would be looked for at the wrong stack slot.
        /// </summary>
        public void __Gen_Delegate_Imp10(object p0, object p1, object p2, object p3)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.PushAny(L, p2);
			translator.PushAny(L, p3);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The result is converted by GetObject with the requested type and then cast. A null
        /// return passes the cast as null, while a non-null object that is not an IEnumerator makes
        /// the cast throw InvalidCastException before lua_settop runs.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp11(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Returns a LobbyData through the same GetObject-and-cast conversion as the IEnumerator
        /// variant, with the same cast rules.
        /// </summary>
        public LobbyData __Gen_Delegate_Imp12(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			LobbyData __gen_ret = (LobbyData)translator.GetObject(L, errFunc + 1, typeof(LobbyData));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Returns a UILabel, converted from the single Lua result by GetObject and a cast.
        /// </summary>
        public UILabel __Gen_Delegate_Imp13(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			UILabel __gen_ret = (UILabel)translator.GetObject(L, errFunc + 1, typeof(UILabel));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Two objects pushed with PushAny in parameter order, with no result read.
        /// </summary>
        public void __Gen_Delegate_Imp14(object p0, object p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Three objects pushed with PushAny, so lua_pcall is told 3 arguments and 0 results.
        /// </summary>
        public void __Gen_Delegate_Imp15(object p0, object p1, object p2)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.PushAny(L, p2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The single result is read with lua_tostring from errFunc + 1 and returned as a C#
        /// string.
        /// </summary>
        public System.String __Gen_Delegate_Imp16(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.String __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Returns a UISprite, converted by GetObject and cast like the other component results.
        /// </summary>
        public UISprite __Gen_Delegate_Imp17(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			UISprite __gen_ret = (UISprite)translator.GetObject(L, errFunc + 1, typeof(UISprite));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The object comes first and the Boolean second, pushed with lua_pushboolean, with no
        /// result read.
        /// </summary>
        public void __Gen_Delegate_Imp18(object p0, System.Boolean p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.lua_pushboolean(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Mixed argument kinds in parameter order. Two objects use PushAny, the GameMode uses a
        /// translator Push overload, and the Boolean is pushed natively, giving 4 arguments in all.
        /// </summary>
        public void __Gen_Delegate_Imp19(object p0, object p1, GameMode p2, System.Boolean p3)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.Push(L, p2);
			LuaDLL.Lua.lua_pushboolean(L, p3);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The integer read by xlua_tointeger is cast to Byte. In C#'s default unchecked context
        /// this keeps only the low 8 bits, so a Lua 300 returns 44 and a Lua -1 returns 255.
        /// </summary>
        public System.Byte __Gen_Delegate_Imp20(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.Byte __gen_ret = (System.Byte)LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The Byte is pushed with xlua_pushinteger like an Int32, so Lua receives an ordinary
        /// integer in the range 0 to 255.
        /// </summary>
        public void __Gen_Delegate_Imp21(object p0, System.Byte p1)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Returns a CommonRewardType read with the translator's Get overload instead of GetObject
        /// and a cast.
        /// </summary>
        public CommonRewardType __Gen_Delegate_Imp22(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			// Get fills __gen_ret through an out parameter, so this read has no cast step of its
			// own.
			CommonRewardType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The CommonRewardType is pushed with a translator Push overload after the object, as the
        /// second Lua argument.
        /// </summary>
        public void __Gen_Delegate_Imp23(object p0, CommonRewardType p1)
        {
		    lock(luaEnv.luaEnvLock)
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
        /// Six arguments of mixed kinds. The Int16, Byte and Int32 all go through xlua_pushinteger,
        /// and the CommonRewardType goes through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp24(object p0, System.Int16 p1, System.Byte p2, System.Int32 p3, CommonRewardType p4, System.UInt32 p5)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			LuaDLL.Lua.xlua_pushinteger(L, p2);
			LuaDLL.Lua.xlua_pushinteger(L, p3);
			translator.Push(L, p4);
			// C# has no implicit conversion from UInt32 to int, so the UInt32 uses xlua_pushuint.
			// A value such as 4000000000 therefore never passes through an int-typed push.
			LuaDLL.Lua.xlua_pushuint(L, p5);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The single result is read with xlua_touint, the unsigned counterpart of the push used
        /// for UInt32 arguments.
        /// </summary>
        public System.UInt32 __Gen_Delegate_Imp25(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.UInt32 __gen_ret = LuaDLL.Lua.xlua_touint(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Takes no arguments, so lua_pcall gets 0 and the function sits alone above the handler.
        /// Its one result replaces it at errFunc + 1 and is converted to BeerParkController by
        /// GetObject and a cast.
        /// </summary>
        public BeerParkController __Gen_Delegate_Imp26()
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			BeerParkController __gen_ret = (BeerParkController)translator.GetObject(L, errFunc + 1, typeof(BeerParkController));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Seven arguments: an object, two Int32 values, two Single values widened for
        /// lua_pushnumber, a Boolean, and a final object. One result is asked for and converted to
        /// IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp27(object p0, System.Int32 p1, System.Int32 p2, System.Single p3, System.Single p4, System.Boolean p5, object p6)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			LuaDLL.Lua.xlua_pushinteger(L, p2);
			LuaDLL.Lua.lua_pushnumber(L, p3);
			LuaDLL.Lua.lua_pushnumber(L, p4);
			LuaDLL.Lua.lua_pushboolean(L, p5);
			translator.PushAny(L, p6);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 7, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The object, the Single and the second object are pushed in order as 3 arguments. The one
        /// result is converted to IEnumerator, as in the other coroutine-returning variants.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp28(object p0, System.Single p1, object p2)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.lua_pushnumber(L, p1);
			translator.PushAny(L, p2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The object and Int32 make 2 arguments, and the single result is converted to
        /// HorizontalLevel by GetObject and a cast.
        /// </summary>
        public HorizontalLevel __Gen_Delegate_Imp29(object p0, System.Int32 p1)
        {
		    lock(luaEnv.luaEnvLock)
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
			
			HorizontalLevel __gen_ret = (HorizontalLevel)translator.GetObject(L, errFunc + 1, typeof(HorizontalLevel));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// The object is followed by two Int32 values pushed with xlua_pushinteger, with no result
        /// read.
        /// </summary>
        public void __Gen_Delegate_Imp30(object p0, System.Int32 p1, System.Int32 p2)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			LuaDLL.Lua.xlua_pushinteger(L, p2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The Int32 sits between two objects, so the Lua parameters arrive in the order object,
        /// integer, object.
        /// </summary>
        public void __Gen_Delegate_Imp31(object p0, System.Int32 p1, object p2)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			translator.PushAny(L, p2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The STAMP_TYPE is pushed with a translator Push overload between two objects and a
        /// trailing Int32, giving 4 arguments.
        /// </summary>
        public void __Gen_Delegate_Imp32(object p0, object p1, STAMP_TYPE p2, System.Int32 p3)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.Push(L, p2);
			LuaDLL.Lua.xlua_pushinteger(L, p3);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Eight arguments in parameter order: two objects, a STAMP_TYPE, three Int32 values and
        /// two Booleans. The 8 passed to lua_pcall must match this count.
        /// </summary>
        public void __Gen_Delegate_Imp33(object p0, object p1, STAMP_TYPE p2, System.Int32 p3, System.Int32 p4, System.Int32 p5, System.Boolean p6, System.Boolean p7)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.Push(L, p2);
			LuaDLL.Lua.xlua_pushinteger(L, p3);
			LuaDLL.Lua.xlua_pushinteger(L, p4);
			LuaDLL.Lua.xlua_pushinteger(L, p5);
			LuaDLL.Lua.lua_pushboolean(L, p6);
			LuaDLL.Lua.lua_pushboolean(L, p7);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 8, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The Vector3 goes through the dedicated PushUnityEngineVector3 after the two objects,
        /// like the Vector2 in the GameObject variant.
        /// </summary>
        public void __Gen_Delegate_Imp34(object p0, object p1, UnityEngine.Vector3 p2)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.PushUnityEngineVector3(L, p2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// Both Booleans follow the object, pushed with lua_pushboolean, as 3 arguments with no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp35(object p0, System.Boolean p1, System.Boolean p2)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.lua_pushboolean(L, p1);
			LuaDLL.Lua.lua_pushboolean(L, p2);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);

            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		    }
        }
        
        /// <summary>
        /// The single result is converted by GetObject with the array type and cast to
        /// RefreshListGroupItem[]. A null result stays null, and an object of another type makes
        /// the cast throw.
        /// </summary>
        public RefreshListGroupItem[] __Gen_Delegate_Imp36(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			RefreshListGroupItem[] __gen_ret = (RefreshListGroupItem[])translator.GetObject(L, errFunc + 1, typeof(RefreshListGroupItem[]));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
        /// <summary>
        /// Returns a GameObject converted from the single Lua result by GetObject and a cast.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp37(object p0)
        {
		    lock(luaEnv.luaEnvLock)
		    {
			System.IntPtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
			LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
			if (__gen_error != 0) 
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			
			UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
			return __gen_ret;
		    }
        }
        
		/// <summary>
		/// A static array shared by all bridges, which starts with zero elements.
		/// </summary>
		internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[0];
		/// <summary>
		/// The initializer sets false, but the static constructor below sets true. Because the
		/// class has an explicit static constructor, it runs before any static member is first
		/// accessed, so any read of Gen_Flag sees true.
		/// </summary>
		public static bool Gen_Flag = false;
		static DelegateBridge()
		{
			Gen_Flag = true;
		}
		
		int _oldTop;
		System.Collections.Generic.Stack<int> _stack = new System.Collections.Generic.Stack<int>() ;
    }
}
