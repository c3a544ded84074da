/*
 * Calls one Lua function, held by luaReference, from C# under many fixed signatures, converting
 * arguments and return values between the two sides. Each method takes luaEnv.luaEnvLock and
 * pushes the error handler from errorFuncRef. It then pushes the function and the arguments in
 * parameter order and runs lua_pcall. If the call fails, it throws through
 * luaEnv.ThrowExceptionFromError. If it succeeds, it reads any result from the slot just above the
 * handler and trims the stack back to its height before the call. The methods share the Lua state
 * and its translator, so the whole sequence depends on the lock and on exact stack positions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
	/// <summary>
	/// Sends p0 and p1 to the Lua function and discards any results. Stack trace with a starting
	/// top of 3: the handler lands at 4 (errFunc = 4), the function at 5, p0 at 6 and p1 at 7.
	/// After the call nothing is left above 4, and settop(3) restores the original height.
	/// </summary>
	public void __Gen_Delegate_Imp549(object p0, BossCategory p1)
	{
		// The Lua state is shared, so the push, call and pop sequence must not interleave with
		// another thread's call on the same state, or the fixed stack offsets below would point at
		// the wrong slots.
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			// The handler is pushed before the function so lua_pcall can use it as its message
			// handler. The returned index is the anchor for every later offset: the function and
			// first result sit at errFunc + 1, and errFunc - 1 is the height before this call.
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			// The function must sit directly below its arguments, because lua_pcall takes the
			// function from just under the pushed argument count.
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			// A nonzero status means the Lua side raised an error. Zero results are requested, so
			// Lua drops whatever the function returns.
			if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			// This pops the error handler as well, leaving the stack exactly as it was before the
			// method ran.
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// One result is requested, so after a successful call the returned value replaces the function
	/// at errFunc + 1. If the Lua function returns nothing, Lua fills that slot with nil.
	/// </summary>
	public ChainLock __Gen_Delegate_Imp550(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			// The value must be read before settop, because settop discards the slot it lives in.
			ChainLock __gen_ret = (ChainLock)translator.GetObject(L, errFunc + 1, typeof(ChainLock));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// Both object arguments go through PushAny, which chooses the conversion at runtime. The float
	/// is widened to a Lua number.
	/// </summary>
	public void __Gen_Delegate_Imp551(object p0, object p1, float p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			LuaAPI.lua_pushnumber(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// Vector3 is pushed through the translator's dedicated Vector3 push rather than the general
	/// Push. The enumerator returned here is converted from the Lua result.
	/// </summary>
	public System.Collections.IEnumerator __Gen_Delegate_Imp552(object p0, UnityEngine.Vector3 p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushUnityEngineVector3(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// lua_toboolean follows Lua truth rules: only nil and false give false. A Lua function that
	/// returns nothing therefore yields false here, because the requested result slot is filled
	/// with nil.
	/// </summary>
	public bool __Gen_Delegate_Imp553(object p0, float p1, object p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaAPI.lua_pushnumber(L, p1);
			translator.PushAny(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// Same shape as the BossCategory variant above, differing only in the second argument's type.
	/// </summary>
	public void __Gen_Delegate_Imp554(object p0, ThiefCategory p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// The typed Push for LPDirection is chosen at compile time, unlike PushAny for p0.
	/// </summary>
	public BaseHold __Gen_Delegate_Imp555(object p0, LPDirection p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			BaseHold __gen_ret = (BaseHold)translator.GetObject(L, errFunc + 1, typeof(BaseHold));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The list is whatever the translator builds from the single Lua return value.
	/// </summary>
	public System.Collections.Generic.List<BaseHold> __Gen_Delegate_Imp556(object p0, LPDirection p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			System.Collections.Generic.List<BaseHold> __gen_ret = (System.Collections.Generic.List<BaseHold>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BaseHold>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The two directions are pushed in order, so the Lua function receives them as its second and
	/// third parameters, after p0.
	/// </summary>
	public System.Collections.Generic.List<BaseHold> __Gen_Delegate_Imp557(object p0, LPDirection p1, LPDirection p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			translator.Push(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			System.Collections.Generic.List<BaseHold> __gen_ret = (System.Collections.Generic.List<BaseHold>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<BaseHold>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The array is converted from the Lua return value at errFunc + 1 and cast to BaseHold[].
	/// </summary>
	public BaseHold[] __Gen_Delegate_Imp558(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			BaseHold[] __gen_ret = (BaseHold[])translator.GetObject(L, errFunc + 1, typeof(BaseHold[]));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// This pushes three arguments: the runtime-typed object, the typed Fly.Indexer, and the float
	/// as a Lua number.
	/// </summary>
	public void __Gen_Delegate_Imp559(object p0, Fly.Indexer p1, float p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			LuaAPI.lua_pushnumber(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// Four arguments: with errFunc = 4, the function is at 5 and the arguments are at 6 through 9.
	/// After lua_pcall(L, 4, 1, ...), the enumerator's source value is alone at 5.
	/// </summary>
	public System.Collections.IEnumerator __Gen_Delegate_Imp560(object p0, UnityEngine.Vector3 p1, Fly.Indexer p2, float p3)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushUnityEngineVector3(L, p1);
			translator.Push(L, p2);
			LuaAPI.lua_pushnumber(L, p3);
			
			if (LuaAPI.lua_pcall(L, 4, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// Both flags become Lua booleans, so the Lua side sees true or false rather than numbers.
	/// </summary>
	public void __Gen_Delegate_Imp561(object p0, Category p1, bool p2, bool p3)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			LuaAPI.lua_pushboolean(L, p2);
			LuaAPI.lua_pushboolean(L, p3);
			
			if (LuaAPI.lua_pcall(L, 4, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// With zero arguments the function is the only thing above the handler. Its single result
	/// takes the function's slot at errFunc + 1.
	/// </summary>
	public Flyweights __Gen_Delegate_Imp562()
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			
			if (LuaAPI.lua_pcall(L, 0, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			Flyweights __gen_ret = (Flyweights)translator.GetObject(L, errFunc + 1, typeof(Flyweights));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The GameObject is produced by converting the Lua return through GetObject, then cast.
	/// </summary>
	public UnityEngine.GameObject __Gen_Delegate_Imp563(object p0, Fly.Indexer p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// This is the void counterpart of the GameObject and bool variants taking the same two
	/// parameters; it requests zero results.
	/// </summary>
	public void __Gen_Delegate_Imp564(object p0, Fly.Indexer p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// As with the other bool variants, a missing or nil Lua return gives false.
	/// </summary>
	public bool __Gen_Delegate_Imp565(object p0, Fly.Indexer p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// This takes one argument and returns one SpriteText converted from the Lua result.
	/// </summary>
	public SpriteText __Gen_Delegate_Imp566(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			SpriteText __gen_ret = (SpriteText)translator.GetObject(L, errFunc + 1, typeof(SpriteText));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// One argument, one result.
	/// </summary>
	public Equipment __Gen_Delegate_Imp567(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			// This return uses the translator's Get with an out parameter instead of GetObject
			// plus a cast; the conversion is picked by the declared type of __gen_ret.
			Equipment __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// Equipment is pushed with the typed Push, matching the typed Get used to read it back in the
	/// previous method.
	/// </summary>
	public void __Gen_Delegate_Imp568(object p0, Equipment p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// Rect3D is pushed with the typed Push, and nothing is returned.
	/// </summary>
	public void __Gen_Delegate_Imp569(object p0, Rect3D p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// The float and the bool are pushed with the raw LuaAPI calls rather than through the
	/// translator.
	/// </summary>
	public void __Gen_Delegate_Imp570(object p0, float p1, bool p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaAPI.lua_pushnumber(L, p1);
			LuaAPI.lua_pushboolean(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// Category and HyperCategory are pushed in that order after p0.
	/// </summary>
	public void __Gen_Delegate_Imp571(object p0, Category p1, HyperCategory p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			translator.Push(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// This pushes three arguments and requests zero results.
	/// </summary>
	public void __Gen_Delegate_Imp572(object p0, Equipment p1, bool p2)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			LuaAPI.lua_pushboolean(L, p2);
			
			if (LuaAPI.lua_pcall(L, 3, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// The result is read back through the typed Get, like Equipment above.
	/// </summary>
	public Movement __Gen_Delegate_Imp573(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			Movement __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	public void __Gen_Delegate_Imp574(object p0, Movement p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 0, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// Two runtime-typed arguments go in, and an LPDirection comes back through the typed Get.
	/// </summary>
	public LPDirection __Gen_Delegate_Imp575(object p0, object p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LPDirection __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The Jewel is converted with GetObject, then cast.
	/// </summary>
	public Jewel __Gen_Delegate_Imp576(object p0, LPDirection p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			Jewel __gen_ret = (Jewel)translator.GetObject(L, errFunc + 1, typeof(Jewel));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The array is converted with GetObject, then cast to Jewel[].
	/// </summary>
	public Jewel[] __Gen_Delegate_Imp577(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			Jewel[] __gen_ret = (Jewel[])translator.GetObject(L, errFunc + 1, typeof(Jewel[]));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The nested Jewel.Offset type is read back with the typed Get.
	/// </summary>
	public Jewel.Offset __Gen_Delegate_Imp578(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			Jewel.Offset __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The float argument is pushed as a Lua number. The Vector3 result is filled in through the
	/// out overload of Get.
	/// </summary>
	public UnityEngine.Vector3 __Gen_Delegate_Imp579(object p0, float p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaAPI.lua_pushnumber(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// False is returned when the Lua function returns nil, false or nothing.
	/// </summary>
	public bool __Gen_Delegate_Imp580(object p0, Category p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// There are no arguments: lua_pcall(L, 0, 1, ...) leaves the Category source value at errFunc
	/// + 1.
	/// </summary>
	public Category __Gen_Delegate_Imp581()
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			
			if (LuaAPI.lua_pcall(L, 0, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			Category __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The by-ref parameter is passed to Lua as a value, and Lua's single return value is then
	/// written back into p1. The Lua function must return the new value for the caller to see a
	/// change.
	/// </summary>
	public void __Gen_Delegate_Imp582(object p0, ref HyperCategory p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
			// One result is requested even though the method is void, because that result carries
			// the updated p1.
			if (LuaAPI.lua_pcall(L, 2, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			// This overwrites the caller's variable with whatever the translator makes of the
			// returned slot, including the nil case when Lua returns nothing.
			translator.Get(L, errFunc + 1, out p1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
	/// <summary>
	/// The two object arguments go through PushAny, followed by the typed HyperCategory and the
	/// float.
	/// </summary>
	public System.Collections.IEnumerator __Gen_Delegate_Imp583(object p0, object p1, HyperCategory p2, float p3)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.Push(L, p2);
			LuaAPI.lua_pushnumber(L, p3);
			
			if (LuaAPI.lua_pcall(L, 4, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// Each array element is sent as its own Lua argument rather than as one table, so the Lua
	/// function sees a variable argument list after p0.
	/// </summary>
	public int __Gen_Delegate_Imp584(object p0, LPDirection[] p1)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// A null array is treated as having no elements, so nothing extra is pushed.
			if (p1 != null) { for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++) { translator.Push(L, p1[__gen_i]); } }
			
			// The argument count must match what was pushed. For three directions this is 1 + 3 =
			// 4. For a null or empty array it is 1, so only p0 is passed.
			if (LuaAPI.lua_pcall(L, 1 + (p1 == null ? 0 : p1.Length), 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			// The integer is read from the single result slot before the stack is trimmed.
			int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The single LPDirection is pushed with the typed Push, not PushAny, so the function sits at
	/// errFunc + 1 with one typed argument above it.
	/// </summary>
	public LPDirection __Gen_Delegate_Imp585(LPDirection p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.Push(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LPDirection __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
	/// <summary>
	/// The dictionary is whatever GetObject converts the Lua return into, then cast.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, object> __Gen_Delegate_Imp586(object p0)
	{
		lock (luaEnv.luaEnvLock)
		{
			var L = luaEnv.rawL;
			int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
			var translator = luaEnv.translator;
			LuaAPI.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
			if (LuaAPI.lua_pcall(L, 1, 1, errFunc) != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			System.Collections.Generic.Dictionary<string, object> __gen_ret = (System.Collections.Generic.Dictionary<string, object>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, object>));
			LuaAPI.lua_settop(L, errFunc - 1);
			return __gen_ret;
		}
	}
    }
}
