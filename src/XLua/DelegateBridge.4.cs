/*
 * Each public method here calls one Lua function from C# with a fixed signature. The Lua function
 * is held by luaReference, and errors go to the handler held by errorFuncRef. Every method follows
 * the same order. It takes the environment lock, pushes the error handler and then the function,
 * and pushes the arguments left to right. It then runs lua_pcall, turns a nonzero status into an
 * exception, reads at most one result, and resets the stack top to where it was before. The result
 * is always read from errFunc + 1, where the function sat before the call. Arguments go through
 * raw LuaDLL pushes for primitives and through the ObjectTranslator for everything else.
 */
namespace XLua
{
    using System;


    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Pushes eight arguments in declared order, and Lua receives them in that same order.
        /// Bools use lua_pushboolean, ints use xlua_pushinteger, the double uses lua_pushnumber,
        /// and the trailing object uses PushAny, which picks its conversion from the runtime type
        /// of p7.
        /// </summary>
        public void __Gen_Delegate_Imp334(bool p0, bool p1, int p2, double p3, int p4, int p5, bool p6, object p7)
        {
            // The lock is held across the whole push, call and pop sequence, so no other thread
            // using the same environment can touch L while this call's values are on the stack.
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                // errFunc is the stack slot of the handler just pushed, and every later index is
                // relative to it. For example, if the stack held 3 values, the handler lands at 4,
                // so errFunc is 4. The function then goes to 5 and the arguments to 6 and up.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                // The function must be pushed right after the handler, so that it sits at errFunc
                // + 1 with its arguments above it, which is the layout lua_pcall expects.
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.lua_pushboolean(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                LuaDLL.Lua.xlua_pushinteger(L, p5);
                LuaDLL.Lua.lua_pushboolean(L, p6);
                translator.PushAny(L, p7);
                
                
                // The argument count 8 must match the number of values pushed above the function.
                // Otherwise lua_pcall would call a different stack slot as the function. Zero
                // results are requested because this delegate returns void.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 8, 0, errFunc);
                // A nonzero status means the Lua function raised an error and the handler has run.
                // The environment gets errFunc - 1, the stack height from before this call, to
                // turn that error into an exception.
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Dropping back to errFunc - 1 removes the handler along with anything the call
                // left behind. This restores the stack height seen before the method ran,
                // continuing the example, back to 3.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The CommonRewardType argument goes through translator.Push, the overload chosen for that
        /// type at compile time, while the trailing object still goes through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp335(int p0, CommonRewardType p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                
                
                // Four values were pushed after the function, so nargs is 4.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same as the four-argument form without the second int. The type-specific Push and the
        /// runtime-typed PushAny sit next to each other in argument order.
        /// </summary>
        public void __Gen_Delegate_Imp336(int p0, CommonRewardType p1, object p2)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                
                // Three arguments are pushed and nothing is returned.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Two arguments are pushed, and the CommonRewardType goes through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp337(int p0, CommonRewardType p1)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                translator.Push(L, p1);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// A single CommonRewardType argument, pushed through the translator's type-specific
        /// overload.
        /// </summary>
        public void __Gen_Delegate_Imp338(CommonRewardType p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Both arguments are ints pushed directly through LuaDLL, so no translator is fetched
        /// here.
        /// </summary>
        public void __Gen_Delegate_Imp339(int p0, int p1)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                // Two plain integers are passed and no result is collected.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The single bool is pushed directly, and the string result comes back without the
        /// translator.
        /// </summary>
        public string __Gen_Delegate_Imp340(bool p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.lua_pushboolean(L, p0);
                
                
                // Asking for exactly one result makes Lua pad or trim the function's return values
                // to one slot. If the Lua function returns nothing, errFunc + 1 holds nil.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result has to be read before lua_settop, because resetting the top discards
                // the slot at errFunc + 1.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The CommonRewardType goes through the translator and the int through xlua_pushinteger.
        /// The string result is read the same way as in the bool-argument form.
        /// </summary>
        public string __Gen_Delegate_Imp341(CommonRewardType p0, int p1)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.Push(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// No arguments are pushed, so nargs is 0, and the single result is converted to
        /// TimeManager.
        /// </summary>
        public TimeManager __Gen_Delegate_Imp342()
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // GetObject is told the expected type, and its object return is then cast to
                // TimeManager before the stack is reset.
                TimeManager __gen_ret = (TimeManager)translator.GetObject(L, errFunc + 1, typeof(TimeManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes any object through PushAny and converts the one result to LocalTimeStorage with
        /// GetObject and a cast.
        /// </summary>
        public LocalTimeStorage __Gen_Delegate_Imp343(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LocalTimeStorage __gen_ret = (LocalTimeStorage)translator.GetObject(L, errFunc + 1, typeof(LocalTimeStorage));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The DateTime result is read with translator.Get through an out parameter rather than
        /// GetObject and a cast.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp344(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // Get writes the converted value straight into __gen_ret. Like every other read
                // here, it happens before lua_settop drops the result slot.
                System.DateTime __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The long argument is pushed with lua_pushint64 rather than xlua_pushinteger, and the int
        /// result is read with xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp345(long p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.lua_pushint64(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The integer read needs no translator, so none is fetched in this method.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object followed by a long: the object goes through PushAny and the long through
        /// lua_pushint64, then the DateTime result is read with Get.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp346(object p0, long p1)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushint64(L, p1);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                System.DateTime __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and converts the one Lua result to LPCommonFriendInfo.
        /// </summary>
        public LPCommonFriendInfo __Gen_Delegate_Imp347()
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LPCommonFriendInfo __gen_ret = (LPCommonFriendInfo)translator.GetObject(L, errFunc + 1, typeof(LPCommonFriendInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same zero-argument shape as the previous method, with LPLoading as the target type given
        /// to GetObject.
        /// </summary>
        public LPLoading __Gen_Delegate_Imp348()
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LPLoading __gen_ret = (LPLoading)translator.GetObject(L, errFunc + 1, typeof(LPLoading));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same zero-argument shape, with LPCommonDialog as the target type.
        /// </summary>
        public LPCommonDialog __Gen_Delegate_Imp349()
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LPCommonDialog __gen_ret = (LPCommonDialog)translator.GetObject(L, errFunc + 1, typeof(LPCommonDialog));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five objects and a trailing int. The objects are each converted at runtime by PushAny,
        /// and the int is pushed raw as the sixth argument.
        /// </summary>
        public void __Gen_Delegate_Imp350(object p0, object p1, object p2, object p3, object p4, int p5)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                LuaDLL.Lua.xlua_pushinteger(L, p5);
                
                
                // Six values were pushed, so nargs is 6, and the void return means zero results.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One more object than the previous form, so the int becomes the seventh argument and
        /// nargs is 7.
        /// </summary>
        public void __Gen_Delegate_Imp351(object p0, object p1, object p2, object p3, object p4, object p5, int p6)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                LuaDLL.Lua.xlua_pushinteger(L, p6);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 7, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Four objects and a trailing bool, giving five arguments in total.
        /// </summary>
        public void __Gen_Delegate_Imp352(object p0, object p1, object p2, object p3, bool p4)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Five objects and a trailing bool, giving six arguments in total.
        /// </summary>
        public void __Gen_Delegate_Imp353(object p0, object p1, object p2, object p3, object p4, bool p5)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                LuaDLL.Lua.lua_pushboolean(L, p5);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes an object, an int and a Vector3, and returns an int read with xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp354(object p0, int p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                // Vector3 has its own translator push method, separate from Push and PushAny.
                translator.PushUnityEngineVector3(L, p2);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The integer result sits at errFunc + 1, the slot the function occupied before
                // the call.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and reads the single result as a byte array with lua_tobytes.
        /// </summary>
        public byte[] __Gen_Delegate_Imp355()
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object through PushAny and reads the result as a byte array, the same way as
        /// the zero-argument form.
        /// </summary>
        public byte[] __Gen_Delegate_Imp356(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The int argument is pushed raw, and the result is converted by GetObject to the SecInt
        /// type named in the signature, then cast.
        /// </summary>
        public Calvirix.SecInt __Gen_Delegate_Imp357(int p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                Calvirix.SecInt __gen_ret = (Calvirix.SecInt)translator.GetObject(L, errFunc + 1, typeof(Calvirix.SecInt));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The long argument goes through lua_pushint64, and the result is converted to SecLong.
        /// </summary>
        public Calvirix.SecLong __Gen_Delegate_Imp358(long p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.lua_pushint64(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                Calvirix.SecLong __gen_ret = (Calvirix.SecLong)translator.GetObject(L, errFunc + 1, typeof(Calvirix.SecLong));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The float is handed to lua_pushnumber, and the result is converted to SecFloat.
        /// </summary>
        public Calvirix.SecFloat __Gen_Delegate_Imp359(float p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                Calvirix.SecFloat __gen_ret = (Calvirix.SecFloat)translator.GetObject(L, errFunc + 1, typeof(Calvirix.SecFloat));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, two ints and a float, giving four arguments and no result.
        /// </summary>
        public void __Gen_Delegate_Imp360(object p0, int p1, int p2, float p3)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Adds a second float and a bool to the previous form, so nargs becomes 6.
        /// </summary>
        public void __Gen_Delegate_Imp361(object p0, int p1, int p2, float p3, float p4, bool p5)
        {
            lock (luaEnv.luaEnvLock) {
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
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The PurchaseType result is read with Get through an out parameter, the same as the
        /// DateTime results.
        /// </summary>
        public PurchaseType __Gen_Delegate_Imp362(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                PurchaseType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The PurchaseType argument goes through translator.Push after the object argument.
        /// </summary>
        public void __Gen_Delegate_Imp363(object p0, PurchaseType p1)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The PayType result is read with Get through an out parameter.
        /// </summary>
        public PayType __Gen_Delegate_Imp364(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                PayType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The object is pushed first, then the PayType through translator.Push.
        /// </summary>
        public void __Gen_Delegate_Imp365(object p0, PayType p1)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The result is converted with GetObject, asking for object[], and then cast.
        /// </summary>
        public object[] __Gen_Delegate_Imp366(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                object[] __gen_ret = (object[])translator.GetObject(L, errFunc + 1, typeof(object[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Lua result is wrapped as a System.Action by GetDelegate, so the caller gets a C#
        /// delegate back from the Lua function's return value.
        /// </summary>
        public System.Action __Gen_Delegate_Imp367(object p0)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                System.Action __gen_ret = translator.GetDelegate<System.Action>(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The object[] parameter is spread out as separate Lua arguments after the five fixed
        /// ones, rather than passed as one value.
        /// </summary>
        public PurchaseInfo __Gen_Delegate_Imp368(PurchaseType p0, PayType p1, int p2, object p3, object p4, object[] p5)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                // A null array adds no arguments. Each element of a non-null array is pushed with
                // PushAny in index order.
                if(p5 != null) {
                    for(int __gen_i = 0; __gen_i < p5.Length; ++__gen_i) {
                        translator.PushAny(L, p5[__gen_i]);
                    }
                }
                
                // The argument count is the five fixed arguments plus the array length. For
                // example, an array of 3 gives 8 arguments, while a null or empty array gives 5.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5 + (p5 == null ? 0 : p5.Length), 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // One result is requested whatever the argument count, so it still sits at errFunc
                // + 1.
                PurchaseInfo __gen_ret = (PurchaseInfo)translator.GetObject(L, errFunc + 1, typeof(PurchaseInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Has eight fixed arguments, two type-specific pushes, two ints, a bool and three objects,
        /// followed by the spread object[] values.
        /// </summary>
        public PurchaseInfo __Gen_Delegate_Imp369(PurchaseType p0, PayType p1, int p2, int p3, bool p4, object p5, object p6, object p7, object[] p8)
        {
            lock (luaEnv.luaEnvLock) {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                translator.PushAny(L, p5);
                translator.PushAny(L, p6);
                translator.PushAny(L, p7);
                // The same spreading as in the five-fixed-argument form: each element becomes its
                // own argument after p7, and a null array adds none.
                if(p8 != null) {
                    for(int __gen_i = 0; __gen_i < p8.Length; ++__gen_i) {
                        translator.PushAny(L, p8[__gen_i]);
                    }
                }
                
                // For example, an array of 2 elements gives 8 + 2 = 10 arguments, while a null
                // array gives 8.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 8 + (p8 == null ? 0 : p8.Length), 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The PurchaseInfo result is converted and cast before lua_settop resets the stack
                // to the height it had before the call.
                PurchaseInfo __gen_ret = (PurchaseInfo)translator.GetObject(L, errFunc + 1, typeof(PurchaseInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
    }
}
