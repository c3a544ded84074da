// Stand-in for xLua's Utils: the registration calls that the game's Wrap files make to give Lua a
// class's methods, getters and setters (per object) and its constructor and statics (per class).
using System;
using KeraLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public static class Utils
	{
		// After BeginObjectRegister the stack holds: meta, methods, getters, setters.
		public const int OBJ_META_IDX = -4;
		public const int METHOD_IDX = -3;
		public const int GETTER_IDX = -2;
		public const int SETTER_IDX = -1;
		// After BeginClassRegister the stack holds: class table, its meta, static getters, static setters.
		public const int CLS_IDX = -4;
		public const int CLS_META_IDX = -3;
		public const int CLS_GETTER_IDX = -2;
		public const int CLS_SETTER_IDX = -1;

		public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
			int getter_count, int setter_count, int type_id = -1)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			s.NewTable();
			s.NewTable();
			s.NewTable();
			s.NewTable();
		}

		public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer,
			LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
		{
			translator.EndObjectRegister(type, L);
		}

		public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count,
			int static_getter_count, int static_setter_count)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			s.NewTable();
			s.NewTable();
			if (creator != null)
			{
				ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
				s.SetField(-2, "__call");
			}
			s.NewTable();
			s.NewTable();
		}

		public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
		{
			translator.EndClassRegister(type, L);
		}

		public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			idx = s.AbsIndex(idx);
			ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
			s.SetField(idx, name);
		}

		public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			idx = s.AbsIndex(idx);
			translator.PushAny(L, obj);
			s.SetField(idx, name);
		}
	}
}
