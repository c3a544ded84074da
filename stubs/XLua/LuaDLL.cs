// Stand-in for xLua's native API surface (XLua.LuaDLL): each call is handed to the Lua 5.4 C API
// through the KeraLua package. Only the calls that the game's generated code makes are here.
using System;
using System.Text;
using KeraLua;

namespace XLua
{
	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}
}

namespace XLua.LuaDLL
{
	public delegate int lua_CSFunction(IntPtr L);

	public static class Lua
	{
		internal static KeraLua.Lua S(IntPtr L) { return KeraLua.Lua.FromIntPtr(L); }

		/// <summary>
		/// A C# function called from Lua must not raise a Lua error itself (the error would jump over
		/// the .NET frames). luaL_error records the message here; the dispatcher that called the C#
		/// function hands it to Lua, which raises it on its own side.
		/// </summary>
		[ThreadStatic] internal static object pendingError;

		public static int luaL_error(IntPtr L, string message)
		{
			pendingError = message ?? "error";
			return 0;
		}

		public static int load_error_func(IntPtr L, int reference)
		{
			KeraLua.Lua s = S(L);
			s.RawGetInteger(LuaRegistry.Index, reference);
			return s.GetTop();
		}

		public static void lua_getref(IntPtr L, int reference) { S(L).RawGetInteger(LuaRegistry.Index, reference); }
		public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) { return (int)S(L).PCall(nArgs, nResults, errfunc); }
		public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
		public static void lua_settop(IntPtr L, int newTop) { S(L).SetTop(newTop); }
		public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)S(L).Type(index); }
		public static bool lua_isnil(IntPtr L, int index) { return S(L).Type(index) == LuaType.Nil; }

		public static void lua_pushboolean(IntPtr L, bool value) { S(L).PushBoolean(value); }
		public static bool lua_toboolean(IntPtr L, int index) { return S(L).ToBoolean(index); }

		public static void lua_pushnumber(IntPtr L, double value) { S(L).PushNumber(value); }
		public static double lua_tonumber(IntPtr L, int index) { return S(L).ToNumber(index); }

		public static void xlua_pushinteger(IntPtr L, int value) { S(L).PushInteger(value); }
		public static int xlua_tointeger(IntPtr L, int index) { return (int)lua_toint64(L, index); }
		public static void xlua_pushuint(IntPtr L, uint value) { S(L).PushInteger(value); }
		public static uint xlua_touint(IntPtr L, int index) { return (uint)lua_toint64(L, index); }
		public static void lua_pushint64(IntPtr L, long value) { S(L).PushInteger(value); }

		public static long lua_toint64(IntPtr L, int index)
		{
			KeraLua.Lua s = S(L);
			return s.IsInteger(index) ? s.ToInteger(index) : (long)s.ToNumber(index);
		}

		public static void lua_pushstring(IntPtr L, string value)
		{
			if (value == null)
				S(L).PushNil();
			else
				S(L).PushBuffer(Encoding.UTF8.GetBytes(value));
		}

		public static string lua_tostring(IntPtr L, int index)
		{
			byte[] bytes = lua_tobytes(L, index);
			return bytes == null ? null : Encoding.UTF8.GetString(bytes);
		}

		public static byte[] lua_tobytes(IntPtr L, int index)
		{
			KeraLua.Lua s = S(L);
			LuaType t = s.Type(index);
			if (t != LuaType.String && t != LuaType.Number)
				return null;
			return s.ToBuffer(index, false);
		}
	}
}
