/*
 * Lets C# code call one referenced Lua function through typed methods, each matching one parameter
 * and return shape. Every method takes the environment lock, pushes the error handler and then the
 * function held by luaReference, and pushes the arguments with a conversion chosen by their C#
 * type. It then runs a protected call, converts any single result back to C#, and resets the
 * stack. The methods share luaEnv's raw Lua state, its translator, and the references errorFuncRef
 * and luaReference. A Lua error is raised as a C# exception before any result is read.
 */
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public partial class DelegateBridge : DelegateBridgeBase
	{
		
		/// <summary>
		/// Calls the Lua function with an object and a bool and returns its one result as a bool;
		/// every method below repeats this same sequence of steps.
		/// </summary>
		public bool __Gen_Delegate_Imp624(object p0, bool p1)
		{
			// The lock serializes all use of the single Lua state; a C# lock is reentrant, so a
			// Lua callback that reaches another bridge method on the same thread does not
			// deadlock.
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				// The error handler goes onto the stack first and errFunc is its index, because
				// lua_pcall needs the handler below the function it protects. Example: with 3
				// values already on the stack, the handler sits at 4, the function at 5, and p0
				// and p1 at 6 and 7.
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				// Pushes the Lua function this bridge wraps; the arguments must follow it in
				// parameter order.
				LuaAPI.lua_getref(L, luaReference);
				// PushAny chooses the Lua representation from the object's runtime type, since the
				// static type here is only object.
				translator.PushAny(L, p0);
				LuaAPI.lua_pushboolean(L, p1);
				
				// Two arguments, one result. Lua pads a missing result with nil and drops extra
				// results, so exactly one value lands at errFunc + 1, the slot the function
				// occupied.
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// lua_toboolean follows Lua truth rules: only nil and false give false, so a Lua 0
				// or an empty string returns true, and a function that returns nothing yields
				// false.
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				// Drops the handler, function slot and result in one step; in the example above
				// the stack returns to height 3. The C# result must be read before this line,
				// because the slot is gone afterwards.
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Five arguments and no result. The ints go through xlua_pushinteger, and the LPDirection
		/// value goes through the translator's typed Push.
		/// </summary>
		public void __Gen_Delegate_Imp625(object p0, int p1, int p2, LPDirection p3, bool p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaAPI.xlua_pushinteger(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				// Push is the typed overload for LPDirection, unlike PushAny, which inspects the
				// runtime type.
				translator.Push(L, p3);
				LuaAPI.lua_pushboolean(L, p4);
				
				// An nresults of 0 discards anything the Lua function returns, so only the handler
				// remains above errFunc - 1 afterwards.
				int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// Even with no result, settop is still needed to pop the handler.
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// The ref parameter travels both ways: its current value is passed in as the second
		/// argument, and the Lua function's single return value replaces it.
		/// </summary>
		public void __Gen_Delegate_Imp626(object p0, ref BaseHoldSequence p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// If the Lua function returns nothing, the padded nil is what gets converted and
				// written back into p1.
				p1 = (BaseHoldSequence)translator.GetObject(L, errFunc + 1, typeof(BaseHoldSequence));
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Returns a Category read with the translator's typed Get overload; that overload is used
		/// for the types that are pushed with Push rather than PushAny.
		/// </summary>
		public Category __Gen_Delegate_Imp627(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// The out form fills __gen_ret directly from the stack slot, with no cast from
				// object as the GetObject calls need.
				translator.Get(L, errFunc + 1, out Category __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Two objects plus a Category argument; nothing is returned, so nresults is 0.
		/// </summary>
		public void __Gen_Delegate_Imp628(object p0, object p1, Category p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.Push(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Same shape as the previous method, with a Notification as the third argument.
		/// </summary>
		public void __Gen_Delegate_Imp629(object p0, object p1, Notification p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.Push(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Returns the Lua result as a plain object, with no narrowing cast.
		/// </summary>
		public object __Gen_Delegate_Imp630(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// Requests the result as object, so no cast follows, unlike the typed GetObject
				// calls further down.
				object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// LPDirection is pushed with its typed Push between two PushAny arguments; the order of
		/// the pushes is the order of the Lua parameters.
		/// </summary>
		public void __Gen_Delegate_Imp631(object p0, LPDirection p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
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
		/// One argument and one result; the result is read as a BossCategory with the typed Get.
		/// </summary>
		public BossCategory __Gen_Delegate_Imp632(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out BossCategory __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// No arguments, so pcall is told 0 and the function itself is the only value above the
		/// handler.
		/// </summary>
		public ScorePack __Gen_Delegate_Imp633()
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				
				// With nargs 0 the function sits at errFunc + 1, and its result replaces it there.
				int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// GetObject returns object, so this explicit cast produces the typed result; a
				// non-null value of another type would make the cast throw InvalidCastException.
				ScorePack __gen_ret = (ScorePack)translator.GetObject(L, errFunc + 1, typeof(ScorePack));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// A MissionType goes through Push and an int through xlua_pushinteger; three arguments, no
		/// result.
		/// </summary>
		public void __Gen_Delegate_Imp634(object p0, MissionType p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Returns the Lua result as a System.Collections.IEnumerator cast from GetObject; the int
		/// p2 is pushed as a Lua integer.
		/// </summary>
		public System.Collections.IEnumerator __Gen_Delegate_Imp635(object p0, object p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Six arguments: the Vector3 has its own push helper, and each float is widened to a Lua
		/// number by lua_pushnumber.
		/// </summary>
		public void __Gen_Delegate_Imp636(object p0, object p1, UnityEngine.Vector3 p2, float p3, float p4, float p5)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// The Vector3 goes through its dedicated helper rather than the generic Push.
				translator.PushUnityEngineVector3(L, p2);
				LuaAPI.lua_pushnumber(L, p3);
				LuaAPI.lua_pushnumber(L, p4);
				LuaAPI.lua_pushnumber(L, p5);
				
				// nargs must equal the six pushes above, because Lua finds the function nargs + 1
				// slots below the top; a smaller count would make an argument the callee.
				int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Five arguments ending in a Vector3 and a float; the returned IEnumerator is converted
		/// the same way as in the earlier IEnumerator method.
		/// </summary>
		public System.Collections.IEnumerator __Gen_Delegate_Imp637(object p0, object p1, object p2, UnityEngine.Vector3 p3, float p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				translator.PushUnityEngineVector3(L, p3);
				LuaAPI.lua_pushnumber(L, p4);
				
				int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// No arguments; the result is cast to CollectPack after GetObject.
		/// </summary>
		public CollectPack __Gen_Delegate_Imp638()
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				
				int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				CollectPack __gen_ret = (CollectPack)translator.GetObject(L, errFunc + 1, typeof(CollectPack));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// The argument order is object, int, bool, TutorialControl.TutorialType; the nested type
		/// is pushed with the typed Push.
		/// </summary>
		public void __Gen_Delegate_Imp639(object p0, int p1, bool p2, TutorialControl.TutorialType p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaAPI.xlua_pushinteger(L, p1);
				LuaAPI.lua_pushboolean(L, p2);
				translator.Push(L, p3);
				
				int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// A Category as the second argument and an int as the third; no result.
		/// </summary>
		public void __Gen_Delegate_Imp640(object p0, Category p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// The reverse of the previous shape: an object and an int go in, and a Category comes out
		/// through the typed Get.
		/// </summary>
		public Category __Gen_Delegate_Imp641(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaAPI.xlua_pushinteger(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out Category __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Two objects go in, and a TutorialControl.TutorialStepInfo comes out through the typed
		/// Get.
		/// </summary>
		public TutorialControl.TutorialStepInfo __Gen_Delegate_Imp642(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out TutorialControl.TutorialStepInfo __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Same shape as the previous method, with TutorialControl.LevelStartTutorialData as the
		/// result type.
		/// </summary>
		public TutorialControl.LevelStartTutorialData __Gen_Delegate_Imp643(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out TutorialControl.LevelStartTutorialData __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// No arguments; the result is a TutorialManager taken with GetObject and a cast.
		/// </summary>
		public TutorialManager __Gen_Delegate_Imp644()
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				
				int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				TutorialManager __gen_ret = (TutorialManager)translator.GetObject(L, errFunc + 1, typeof(TutorialManager));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// One object goes in, and a TutorialControl comes out through GetObject and a cast.
		/// </summary>
		public TutorialControl __Gen_Delegate_Imp645(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				TutorialControl __gen_ret = (TutorialControl)translator.GetObject(L, errFunc + 1, typeof(TutorialControl));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// One object goes in, and a TutorialManager.TutorialStep comes out through the typed Get;
		/// the next method passes the same type back in with Push.
		/// </summary>
		public TutorialManager.TutorialStep __Gen_Delegate_Imp646(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out TutorialManager.TutorialStep __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Pushes a TutorialManager.TutorialStep after the object; nothing is returned.
		/// </summary>
		public void __Gen_Delegate_Imp647(object p0, TutorialManager.TutorialStep p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Four arguments and a bool result, read with lua_toboolean as in the first method.
		/// </summary>
		public bool __Gen_Delegate_Imp648(object p0, TutorialManager.TutorialStep p1, bool p2, TutorialControl.TutorialType p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				LuaAPI.lua_pushboolean(L, p2);
				translator.Push(L, p3);
				
				int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Same as the previous method, without the TutorialType argument.
		/// </summary>
		public bool __Gen_Delegate_Imp649(object p0, TutorialManager.TutorialStep p1, bool p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				LuaAPI.lua_pushboolean(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Two arguments and a bool result; nil or false from Lua becomes false.
		/// </summary>
		public bool __Gen_Delegate_Imp650(object p0, TutorialManager.TutorialStep p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// A step value and an int pushed as a Lua integer; no result.
		/// </summary>
		public void __Gen_Delegate_Imp651(object p0, TutorialManager.TutorialStep p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// An int goes in, and a TutorialManager.TutorialStep comes out through the typed Get.
		/// </summary>
		public TutorialManager.TutorialStep __Gen_Delegate_Imp652(object p0, int p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaAPI.xlua_pushinteger(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out TutorialManager.TutorialStep __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns a UnityEngine.Vector2 built by the typed Get from the single result slot.
		/// </summary>
		public UnityEngine.Vector2 __Gen_Delegate_Imp653(object p0, object p1, bool p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				LuaAPI.lua_pushboolean(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out UnityEngine.Vector2 __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Pushes a FingerAnimState with the typed Push; no result.
		/// </summary>
		public void __Gen_Delegate_Imp654(object p0, FingerAnimState p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				
				int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// Both Vector2 arguments use the dedicated Vector2 push helper, followed by a bool.
		/// </summary>
		public void __Gen_Delegate_Imp655(object p0, UnityEngine.Vector2 p1, UnityEngine.Vector2 p2, bool p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushUnityEngineVector2(L, p1);
				translator.PushUnityEngineVector2(L, p2);
				LuaAPI.lua_pushboolean(L, p3);
				
				int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// No arguments; the Tutorial_Root result comes through GetObject and a cast.
		/// </summary>
		public Tutorial_Root __Gen_Delegate_Imp656()
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				
				int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				Tutorial_Root __gen_ret = (Tutorial_Root)translator.GetObject(L, errFunc + 1, typeof(Tutorial_Root));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// One object goes in, and a UIRoot comes out through GetObject and a cast.
		/// </summary>
		public UIRoot __Gen_Delegate_Imp657(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				UIRoot __gen_ret = (UIRoot)translator.GetObject(L, errFunc + 1, typeof(UIRoot));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// The result must convert to a List&lt;BlockSwap.Set&gt;; the typeof passed to GetObject
		/// and the cast name the same closed generic type.
		/// </summary>
		public System.Collections.Generic.List<BlockSwap.Set> __Gen_Delegate_Imp658(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<BlockSwap.Set> __gen_ret = (System.Collections.Generic.List<BlockSwap.Set>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BlockSwap.Set>));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Two HyperCategory values are pushed with the typed Push after the object; no result.
		/// </summary>
		public void __Gen_Delegate_Imp659(object p0, HyperCategory p1, HyperCategory p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.Push(L, p2);
				
				int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
			}
		}
		
		
		/// <summary>
		/// The only method here whose first argument is not an object: p0 goes through the typed
		/// Push, and the result comes back through the typed Get as the same type.
		/// </summary>
		public HyperCategory __Gen_Delegate_Imp660(HyperCategory p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				var translator = luaEnv.translator;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				translator.Push(L, p0);
				
				int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				translator.Get(L, errFunc + 1, out HyperCategory __gen_ret);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
	}
}
