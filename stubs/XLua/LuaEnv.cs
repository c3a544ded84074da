// Stand-in for xLua's LuaEnv, LuaTable, LuaFunction, DelegateBridgeBase and LuaException: one real
// Lua 5.4 state (KeraLua) with the CS and xlua globals that xLua gives scripts (CS.<Class> for C#
// classes, typeof(CS.<Class>) for its Type, xlua.hotfix to put a Lua function in place of a C#
// method through its hot-fix hooks).
using System;
using System.Collections.Generic;
using System.Text;
using KeraLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message) { }
	}

	/// <summary>
	/// Unlike xLua's LuaEnv, which is IDisposable, this one has no Dispose and no Tick, so the Lua
	/// state it opens is never closed.
	/// </summary>
	public class LuaEnv
	{
		public delegate byte[] CustomLoader(ref string filepath);

		private readonly KeraLua.Lua state;
		public readonly IntPtr rawL;
		public readonly object luaEnvLock = new object();
		public readonly ObjectTranslator translator;
		internal readonly int errorFuncRef;
		private readonly int getRef;
		private readonly List<CustomLoader> loaders = new List<CustomLoader>();

		// The helpers that the C# side builds on; written in Lua so that errors are raised by Lua itself.
		private const string Init = @"
local import_type, hotfix_set, obj_index, obj_newindex, invoke, cls_index, cls_newindex, invoke_static, new, searcher = ...
local E = {}
local select, error, rawget, rawset, setmetatable, type, pairs = select, error, rawget, rawset, setmetatable, type, pairs
local function chk(...)
	if select('#', ...) > 0 and (...) == E then error((select(2, ...)), 2) end
	return ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
import_type, hotfix_set, obj_index, obj_newindex, invoke = wrap(import_type), wrap(hotfix_set), wrap(obj_index), wrap(obj_newindex), wrap(invoke)
cls_index, cls_newindex, invoke_static, new = wrap(cls_index), wrap(cls_newindex), wrap(invoke_static), wrap(new)
table.insert(package.searchers, 2, wrap(searcher))

local proxies = {}
local function method_proxy(name)
	local p = proxies[name]
	if p == nil then
		p = function(self, ...) return invoke(self, name, ...) end
		proxies[name] = p
	end
	return p
end
local function make_obj_meta(meta, methods, getters, setters)
	meta.__index = function(o, k)
		local m = methods[k]
		if m ~= nil then return m end
		local g = getters[k]
		if g ~= nil then return g(o) end
		local kind, v = obj_index(o, k)
		if kind == 2 then return method_proxy(k) end
		return v
	end
	meta.__newindex = function(o, k, v)
		local s = setters[k]
		if s ~= nil then return s(o, v) end
		obj_newindex(o, k, v)
	end
end
local function make_cls_meta(cls, meta, getters, setters)
	meta.__index = function(c, k)
		local g = getters[k]
		if g ~= nil then return g() end
		local T = rawget(c, 'UnderlyingSystemType')
		local kind, v = cls_index(T, k)
		if kind == 2 then
			v = function(...) return invoke_static(T, k, ...) end
			rawset(c, k, v)
		end
		return v
	end
	meta.__newindex = function(c, k, v)
		local s = setters[k]
		if s ~= nil then return s(v) end
		cls_newindex(rawget(c, 'UnderlyingSystemType'), k, v)
	end
	if meta.__call == nil then
		meta.__call = function(c, ...) return new(rawget(c, 'UnderlyingSystemType'), ...) end
	end
	setmetatable(cls, meta)
end

local function namespace(prefix)
	return setmetatable({}, { __index = function(t, k)
		local full = prefix and (prefix .. '.' .. k) or k
		local c = import_type(full)
		if c == nil then c = namespace(full) end
		rawset(t, k, c)
		return c
	end })
end
CS = namespace(nil)
function typeof(cs) return rawget(cs, 'UnderlyingSystemType') end
xlua = {}
function xlua.hotfix(cs, field, func)
	local T = rawget(cs, 'UnderlyingSystemType')
	if type(field) == 'table' then
		for k, v in pairs(field) do hotfix_set(T, k, v) end
	else
		hotfix_set(T, field, func)
	end
end
local function errfunc(e)
	if type(e) == 'string' then return debug.traceback(e, 2) end
	return e
end
local function get(t, k) return t[k] end
return E, wrap, make_obj_meta, make_cls_meta, errfunc, get
";

		public LuaEnv()
		{
			state = new KeraLua.Lua(true);
			rawL = state.Handle;
			translator = new ObjectTranslator(this);
			ObjectTranslatorPool.Instance.Add(rawL, translator);
			lock (luaEnvLock)
			{
				state.NewTable();
				state.NewTable();
				state.PushString("v");
				state.SetField(-2, "__mode");
				state.SetMetaTable(-2);
				translator.cacheRef = state.Ref(LuaRegistry.Index);

				state.LoadBuffer(Encoding.UTF8.GetBytes(Init), "xlua");
				state.PushCFunction(translator.Raw(translator.ImportType));
				state.PushCFunction(translator.Raw(translator.HotfixSet));
				state.PushCFunction(translator.Raw(L => translator.ReflectIndex(L, false)));
				state.PushCFunction(translator.Raw(L => translator.ReflectNewIndex(L, false)));
				state.PushCFunction(translator.Raw(L => translator.Invoke(L, false)));
				state.PushCFunction(translator.Raw(L => translator.ReflectIndex(L, true)));
				state.PushCFunction(translator.Raw(L => translator.ReflectNewIndex(L, true)));
				state.PushCFunction(translator.Raw(L => translator.Invoke(L, true)));
				state.PushCFunction(translator.Raw(translator.New));
				state.PushCFunction(translator.Raw(Search));
				if (state.PCall(10, 6, 0) != LuaStatus.OK)
					throw new LuaException(state.ToString(-1, false));
				getRef = state.Ref(LuaRegistry.Index);
				errorFuncRef = state.Ref(LuaRegistry.Index);
				translator.makeClsMetaRef = state.Ref(LuaRegistry.Index);
				translator.makeObjMetaRef = state.Ref(LuaRegistry.Index);
				translator.wrapRef = state.Ref(LuaRegistry.Index);
				translator.errorRef = state.Ref(LuaRegistry.Index);
			}
		}

		public void AddLoader(CustomLoader loader)
		{
			loaders.Add(loader);
		}

		/// <summary>The searcher that require uses before the file system: asks each loader for the module.</summary>
		private int Search(IntPtr L)
		{
			string name = LuaAPI.lua_tostring(L, 1);
			foreach (CustomLoader loader in loaders)
			{
				string path = name;
				byte[] bytes = loader(ref path);
				if (bytes == null)
					continue;
				if (LuaAPI.S(L).LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
					return LuaAPI.luaL_error(L, LuaAPI.lua_tostring(L, -1));
				LuaAPI.lua_pushstring(L, path);
				return 2;
			}
			LuaAPI.lua_pushstring(L, "\n\tno custom loader has '" + name + "'");
			return 1;
		}

		public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
		{
			return DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);
		}

		public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
		{
			lock (luaEnvLock)
			{
				int oldTop = state.GetTop();
				int errFunc = LuaAPI.load_error_func(rawL, errorFuncRef);
				if (state.LoadBuffer(chunk, chunkName) != LuaStatus.OK)
					ThrowExceptionFromError(oldTop);
				if (env != null)
				{
					translator.Push(rawL, env);
					state.SetUpValue(-2, 1);
				}
				return CallFunction(errFunc, oldTop, 0);
			}
		}

		/// <summary>Calls the function at errFunc + 1 with the arguments above it; returns its results and restores the stack.</summary>
		internal object[] CallFunction(int errFunc, int oldTop, int nArgs)
		{
			if (state.PCall(nArgs, -1, errFunc) != LuaStatus.OK)
				ThrowExceptionFromError(oldTop);
			int top = state.GetTop();
			object[] results = new object[top - errFunc];
			for (int i = 0; i < results.Length; i++)
				results[i] = translator.GetObject(rawL, errFunc + 1 + i, typeof(object));
			state.SetTop(oldTop);
			return results;
		}

		/// <summary>Turns the error on top of the stack into an exception after restoring the stack to oldTop.</summary>
		public void ThrowExceptionFromError(int oldTop)
		{
			object err = translator.GetObject(rawL, -1, typeof(object));
			state.SetTop(oldTop);
			Exception e = err as Exception;
			if (e != null)
				throw e;
			// A nil error object gives the message "error object is nil" in this stub, where
			// xLua's LuaEnv uses "Unknown Lua Error".
			throw new LuaException(err == null ? "error object is nil" : err.ToString());
		}

		/// <summary>t[key] with Lua's own lookup (metatables included), in protected mode.</summary>
		internal object Get(int tableRef, object key, Type type)
		{
			lock (luaEnvLock)
			{
				int oldTop = state.GetTop();
				state.RawGetInteger(LuaRegistry.Index, getRef);
				state.RawGetInteger(LuaRegistry.Index, tableRef);
				translator.PushAny(rawL, key);
				if (state.PCall(2, 1, 0) != LuaStatus.OK)
					ThrowExceptionFromError(oldTop);
				object value = translator.GetObject(rawL, -1, type);
				state.SetTop(oldTop);
				return value;
			}
		}
	}

	/// <summary>
	/// Unlike xLua's LuaBase, which is IDisposable and frees its registry reference when disposed
	/// or finalized, this one never releases luaReference, so each table or function handed to C#
	/// stays referenced for the life of the state.
	/// </summary>
	public abstract class LuaBase
	{
		protected internal int luaReference;
		protected internal LuaEnv luaEnv;

		protected LuaBase(int reference, LuaEnv luaenv)
		{
			luaReference = reference;
			luaEnv = luaenv;
		}
	}

	public class LuaTable : LuaBase
	{
		public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

		public T Get<T>(string key)
		{
			object value = luaEnv.Get(luaReference, key, typeof(T));
			return value == null ? default(T) : (T)value;
		}
	}

	public class LuaFunction : LuaBase
	{
		public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

		public object[] Call(params object[] args)
		{
			lock (luaEnv.luaEnvLock)
			{
				IntPtr L = luaEnv.rawL;
				int oldTop = LuaAPI.lua_gettop(L);
				int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
				LuaAPI.lua_getref(L, luaReference);
				foreach (object arg in args)
					luaEnv.translator.PushAny(L, arg);
				return luaEnv.CallFunction(errFunc, oldTop, args.Length);
			}
		}

		/// <summary>Call for a delegate made from this function: its first result as the delegate's return type.</summary>
		internal object CallFor(Type returnType, object[] args)
		{
			object[] results = Call(args);
			if (returnType == typeof(void))
				return null;
			object r = results.Length > 0 ? results[0] : null;
			if (r == null)
				return returnType.IsValueType ? Activator.CreateInstance(returnType) : null;
			if (returnType.IsInstanceOfType(r))
				return r;
			if (returnType.IsEnum)
				return Enum.ToObject(returnType, r);
			return Convert.ChangeType(r, returnType);
		}
	}

	/// <summary>Base of the game's generated DelegateBridge: one Lua function, called through typed methods.</summary>
	public abstract class DelegateBridgeBase : LuaBase
	{
		protected int errorFuncRef;

		protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
		{
			errorFuncRef = luaenv.errorFuncRef;
		}
	}
}
