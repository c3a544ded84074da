/*
 * Lets C# code call a Lua function held by this bridge through strongly typed methods, each of
 * which pushes its arguments, calls the function and converts the result back. Every method
 * follows the same steps while holding luaEnv.luaEnvLock. It pushes the error handler named by
 * errorFuncRef, then the function named by luaReference, then each argument in declared order. It
 * runs lua_pcall with that handler and raises a C# exception on a nonzero status. Otherwise it
 * reads a result at errFunc + 1 if there is one, and resets the stack to errFunc - 1. The shared
 * luaEnv, luaReference and errorFuncRef come from the base class and are only read here.
 */
namespace XLua
{
    using System;
	using System.Collections.Generic;


	public partial class DelegateBridge : DelegateBridgeBase
	{
        
        
        
        /// <summary>
        /// Calls the referenced Lua function with one argument and returns its single result as a
        /// float. This method shows the stack protocol the whole class repeats, traced with a stack
        /// holding 3 values beforehand. The handler lands at index 4, so errFunc is 4. The function
        /// goes to 5 and p0 to 6. lua_pcall consumes indices 5 and 6 and leaves one result at 5,
        /// which is errFunc + 1. lua_settop(L, 3) then drops both the result and the handler, so
        /// the stack is left as it was found.
        /// </summary>
        public float __Gen_Delegate_Imp148(object p0)
        {
            // The Lua state is a single shared object. Holding this lock keeps another thread from
            // pushing or popping between these steps, which would shift every index computed from
            // errFunc.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // The handler must be pushed before the function and its arguments so that its
                // index stays below the call frame. lua_pcall needs a handler index that is not
                // part of what it consumes.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                // PushAny takes object, so any C# value or null is accepted here and its Lua form
                // is chosen at run time by the translator.
                translator.PushAny(L, p0);
                
                // Passes 1 argument and asks for exactly 1 result. Lua pads a missing return value
                // with nil and drops extra ones, so errFunc + 1 always holds one value after a
                // successful call.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_tonumber yields a double, and the cast narrows it to float. For example, 0.1
                // as a double becomes roughly 0.100000001 as a float.
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                
                // Popping down to errFunc - 1 removes the result as well as the handler. The value
                // must therefore be copied into __gen_ret before this line.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with an object, an int and two bools, and expects nothing back.
        /// </summary>
        public void __Gen_Delegate_Imp149(object p0, int p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                // nresults is 0, so after success nothing sits above the handler and there is no
                // result to read. Only the cleanup to errFunc - 1 is needed.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an int and a bool and returns the single Lua result converted to ShopPopup.
        /// </summary>
        public ShopPopup __Gen_Delegate_Imp150(int p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject is given the target type, and the explicit cast then checks the object
                // it returns. If that object were of another class, the cast would throw
                // InvalidCastException before the stack is reset.
                ShopPopup __gen_ret = (ShopPopup)translator.GetObject(L, errFunc + 1, typeof(ShopPopup));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as the method taking object, int, bool, bool, but with the bool and int in
        /// swapped positions. The push order must match the parameter order, because Lua sees
        /// arguments only by position.
        /// </summary>
        public void __Gen_Delegate_Imp151(object p0, bool p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object, an int and a uint, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp152(object p0, int p1, uint p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                // The uint has its own push call rather than the int one. Sending it through the
                // int path would need a cast, and that cast turns 3000000000 into -1294967296.
                LuaDLL.Lua.xlua_pushuint(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        
        /// <summary>
        /// Calls with an object, three floats and a second object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp153(object p0, float p1, float p2, float p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The float widens to double for lua_pushnumber without losing any value. This
                // differs from the read path, which narrows.
                LuaDLL.Lua.lua_pushnumber(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                translator.PushAny(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object and an int and returns the result converted to GameNewRecordItem.
        /// </summary>
        public GameNewRecordItem __Gen_Delegate_Imp154(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                // Two arguments and one result are requested. The count 2 must equal the number of
                // values pushed after the function, or Lua would treat the function or the handler
                // as an argument.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                GameNewRecordItem __gen_ret = (GameNewRecordItem)translator.GetObject(L, errFunc + 1, typeof(GameNewRecordItem));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with two objects, an int and a byte, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp155(object p0, object p1, int p2, byte p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                // The byte widens to int implicitly, so only values 0 to 255 reach Lua through
                // this push.
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        
        /// <summary>
        /// Calls with an object, a RubyListItem.ItemType value and four bools. It pushes six
        /// arguments, so nargs is 6.
        /// </summary>
        public void __Gen_Delegate_Imp156(object p0, RubyListItem.ItemType p1, bool p2, bool p3, bool p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The enum goes through the translator's Push overload for its own type rather
                // than PushAny. The same pattern applies to every enum parameter below.
                translator.Push(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                LuaDLL.Lua.lua_pushboolean(L, p5);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the Lua result as SettingState.
        /// </summary>
        public SettingState __Gen_Delegate_Imp157(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Enum results are read through translator.Get with an out parameter instead of a
                // GetObject cast. The declaration and the call share one line, and the value is
                // filled in before lua_settop removes it.
                SettingState __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and a SettingState to the Lua function and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp158(object p0, SettingState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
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
        /// Calls with an object and an int and returns the result read as a string.
        /// </summary>
        public string __Gen_Delegate_Imp159(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The string is copied into a managed string here. That copy is what keeps it
                // valid after lua_settop pops the Lua value on the next step.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object and two Vector3 values and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp160(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // Vector3 goes through a method that takes the struct as it is. Passing it to
                // PushAny would first box it to object.
                translator.PushUnityEngineVector3(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object, an int and two Vector3 values. The int sits between the object and
        /// the vectors, so nargs is 4.
        /// </summary>
        public void __Gen_Delegate_Imp161(object p0, int p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushUnityEngineVector3(L, p2);
                translator.PushUnityEngineVector3(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object and two uints, each pushed by the uint-specific call, and returns
        /// nothing.
        /// </summary>
        public void __Gen_Delegate_Imp162(object p0, uint p1, uint p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushuint(L, p1);
                LuaDLL.Lua.xlua_pushuint(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with one object and returns the result converted to Flyweights by GetObject and a
        /// cast.
        /// </summary>
        public Flyweights __Gen_Delegate_Imp163(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Flyweights __gen_ret = (Flyweights)translator.GetObject(L, errFunc + 1, typeof(Flyweights));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments at all and returns the result as
        /// NewLobbyControl.
        /// </summary>
        public NewLobbyControl __Gen_Delegate_Imp164()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                // Only the function sits above the handler, so nargs is 0. The single result still
                // lands at errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                NewLobbyControl __gen_ret = (NewLobbyControl)translator.GetObject(L, errFunc + 1, typeof(NewLobbyControl));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, a bool and another object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp165(object p0, bool p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with five objects and returns the result as a System.Collections.IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp166(object p0, object p1, object p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The return value is converted by GetObject with the IEnumerator interface type.
                // The cast then accepts any object that implements that interface.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with two objects and a STAMP_TYPE enum and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp167(object p0, object p1, STAMP_TYPE p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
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
        /// Calls with an object, a bool, a STAMP_TYPE, an object and an int. Five values are
        /// pushed, matching nargs 5.
        /// </summary>
        public void __Gen_Delegate_Imp168(object p0, bool p1, STAMP_TYPE p2, object p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                // The count 5 counts the pushes after lua_getref: PushAny, pushboolean, Push,
                // PushAny and pushinteger.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object, a bool, two enum values and a uint, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp169(object p0, bool p1, STAMP_TYPE p2, CommonRewardType p3, uint p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                translator.Push(L, p2);
                // The two enums each use their own typed Push, in declared order, before the uint.
                translator.Push(L, p3);
                LuaDLL.Lua.xlua_pushuint(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object, a CommonRewardType and a uint, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp170(object p0, CommonRewardType p1, uint p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushuint(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with two objects and returns the result converted to ActivityPopup.
        /// </summary>
        public ActivityPopup __Gen_Delegate_Imp171(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                ActivityPopup __gen_ret = (ActivityPopup)translator.GetObject(L, errFunc + 1, typeof(ActivityPopup));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, two bools, an object and two ints. The six pushes match nargs 6.
        /// </summary>
        public void __Gen_Delegate_Imp172(object p0, bool p1, bool p2, object p3, int p4, int p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                LuaDLL.Lua.xlua_pushinteger(L, p5);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with no arguments and returns the result as NewLeftBottomPanel, in the same way as
        /// the other zero-argument method.
        /// </summary>
        public NewLeftBottomPanel __Gen_Delegate_Imp173()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                NewLeftBottomPanel __gen_ret = (NewLeftBottomPanel)translator.GetObject(L, errFunc + 1, typeof(NewLeftBottomPanel));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object and an OnButtonType enum and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp174(object p0, OnButtonType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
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
        /// Calls with an object and a bool and returns the result read as an int.
        /// </summary>
        public int __Gen_Delegate_Imp175(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The int result is read at errFunc + 1 and saved before the stack is reset.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with an object, an int and a long, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp176(object p0, int p1, long p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                // The long uses the 64-bit push rather than the int one. Narrowing it to int would
                // wrap any value outside the 32-bit range.
                LuaDLL.Lua.lua_pushint64(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object followed by a variable number of objects. The array elements are
        /// spread out as separate Lua arguments rather than passed as one table.
        /// </summary>
        public void __Gen_Delegate_Imp177(object p0, object[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // A null array is treated like an empty one, and no elements are pushed.
                if (p1 != null) {
                    for (int __gen_i = 0; __gen_i < p1.Length; ++__gen_i)
                    {
                        // Each element is pushed with PushAny, so the elements themselves may be
                        // null or of mixed types.
                        translator.PushAny(L, p1[__gen_i]);
                    }
                }
                
                // nargs must equal what was actually pushed: 1 for p0 plus the array length, with
                // null counting as 0. For example, p1 = {a, b} gives 3 arguments, and p1 = null
                // gives 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1 + (p1 == null ? 0 : p1.Length), 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object, two floats and another object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp178(object p0, float p1, float p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                translator.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with one object and returns an Enum_PanelState read through translator.Get.
        /// </summary>
        public Enum_PanelState __Gen_Delegate_Imp179(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Enum_PanelState __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and an Enum_PanelState to the Lua function and expects no result.
        /// </summary>
        public void __Gen_Delegate_Imp180(object p0, Enum_PanelState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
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
        /// Calls with one object and returns the result converted to UIPanel by GetObject and a
        /// cast.
        /// </summary>
        public UIPanel __Gen_Delegate_Imp181(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UIPanel __gen_ret = (UIPanel)translator.GetObject(L, errFunc + 1, typeof(UIPanel));
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls with three objects and a bool and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp182(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Calls with an object, a float, an int, a float and an object, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp183(object p0, float p1, int p2, float p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                // The int in the middle is pushed with the integer call rather than as a number,
                // so each push follows its parameter's own type.
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                translator.PushAny(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
	}
}
