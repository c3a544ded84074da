// Stand-in for xLua's ObjectTranslator and ObjectTranslatorPool: C# objects travel to Lua as
// userdata holding a handle (the same object always comes back as the same userdata), Lua values
// come back as C# values. Classes get their Lua side from a Wrap file's registration when the game
// has one (XLua.CSObjectWrap.<Name>Wrap.__Register), else from reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public class ObjectTranslatorPool
	{
		public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();

		private readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

		internal void Add(IntPtr L, ObjectTranslator translator) { lock (translators) translators[L] = translator; }

		public ObjectTranslator Find(IntPtr L)
		{
			lock (translators)
			{
				ObjectTranslator t;
				if (translators.TryGetValue(L, out t))
					return t;
				// A coroutine runs on its own thread pointer; its main state names the translator.
				KeraLua.Lua s = LuaAPI.S(L);
				if (s != null && translators.TryGetValue(s.MainThread.Handle, out t))
					return t;
				return null;
			}
		}
	}

	public partial class ObjectTranslator
	{
		internal readonly LuaEnv luaEnv;
		private readonly List<object> objects = new List<object>();
		private readonly Stack<int> freeHandles = new Stack<int>();
		private readonly Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		private readonly Dictionary<Type, int> typeMetas = new Dictionary<Type, int>();
		private readonly Dictionary<Type, int> classTables = new Dictionary<Type, int>();
		private readonly HashSet<Type> wrapsTried = new HashSet<Type>();
		private readonly List<Delegate> keepAlive = new List<Delegate>();
		private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		internal int cacheRef, errorRef, wrapRef, makeObjMetaRef, makeClsMetaRef;
		private KeraLua.LuaFunction gcFunction, toStringFunction, eqFunction;

		internal ObjectTranslator(LuaEnv env)
		{
			luaEnv = env;
			gcFunction = Collect;
			toStringFunction = ObjToString;
			eqFunction = ObjEquals;
		}

		// ---- C# functions into Lua ----

		/// <summary>Pushes a C# function as a Lua function; an error it reports is raised on the Lua side.</summary>
		internal void PushCSFunction(IntPtr L, LuaDLL.lua_CSFunction f)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			KeraLua.LuaFunction raw = l => Dispatch(f, l);
			keepAlive.Add(raw);
			s.RawGetInteger(LuaRegistry.Index, wrapRef);
			s.PushCFunction(raw);
			s.PCall(1, 1, 0);
		}

		internal KeraLua.LuaFunction Raw(LuaDLL.lua_CSFunction f)
		{
			KeraLua.LuaFunction raw = l => Dispatch(f, l);
			keepAlive.Add(raw);
			return raw;
		}

		private int Dispatch(LuaDLL.lua_CSFunction f, IntPtr L)
		{
			object saved = LuaAPI.pendingError;
			LuaAPI.pendingError = null;
			int n;
			try
			{
				n = f(L);
			}
			catch (Exception e)
			{
				LuaAPI.pendingError = e;
				n = 0;
			}
			object err = LuaAPI.pendingError;
			LuaAPI.pendingError = saved;
			if (err == null)
				return n;
			KeraLua.Lua s = LuaAPI.S(L);
			s.RawGetInteger(LuaRegistry.Index, errorRef);
			if (err is string)
				LuaAPI.lua_pushstring(L, (string)err);
			else
				PushObject(L, err);
			return 2;
		}

		// ---- C# to Lua ----

		public void Push(IntPtr L, object o) { PushAny(L, o); }

		public void PushAny(IntPtr L, object o)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			switch (o)
			{
				case null: s.PushNil(); return;
				case bool b: s.PushBoolean(b); return;
				case string str: LuaAPI.lua_pushstring(L, str); return;
				case byte[] bytes: s.PushBuffer(bytes); return;
				case int i: s.PushInteger(i); return;
				case long l: s.PushInteger(l); return;
				case uint ui: s.PushInteger(ui); return;
				case short sh: s.PushInteger(sh); return;
				case ushort us: s.PushInteger(us); return;
				case byte by: s.PushInteger(by); return;
				case sbyte sb: s.PushInteger(sb); return;
				case char c: s.PushInteger(c); return;
				case ulong ul: s.PushInteger((long)ul); return;
				case float f: s.PushNumber(f); return;
				case double d: s.PushNumber(d); return;
				// A decimal reaches Lua as a floating-point number in this stub, which can round
				// it. xLua instead pushes a decimal as a userdata that keeps the full value.
				case decimal m: s.PushNumber((double)m); return;
				// An enum value reaches Lua as its plain integer in this stub. In xLua, enum
				// values are userdata objects of the enum's type.
				case Enum e: s.PushInteger(Convert.ToInt64(e)); return;
				case LuaBase lb: s.RawGetInteger(LuaRegistry.Index, lb.luaReference); return;
			}
			PushObject(L, o);
		}


		internal void PushObject(IntPtr L, object o)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			bool byReference = !o.GetType().IsValueType;
			int h;
			if (byReference && handles.TryGetValue(o, out h))
			{
				s.RawGetInteger(LuaRegistry.Index, cacheRef);
				if (s.RawGetInteger(-1, h) == LuaType.UserData)
				{
					s.Remove(-2);
					return;
				}
				s.Pop(2);
				handles.Remove(o);    // its old userdata is being collected; that handle goes with it
			}
			if (freeHandles.Count > 0)
			{
				h = freeHandles.Pop();
				objects[h] = o;
			}
			else
			{
				h = objects.Count;
				objects.Add(o);
			}
			IntPtr block = s.NewUserData(4);
			Marshal.WriteInt32(block, h);
			PushTypeMeta(L, o.GetType());
			s.SetMetaTable(-2);
			if (byReference)
			{
				handles[o] = h;
				s.RawGetInteger(LuaRegistry.Index, cacheRef);
				s.PushCopy(-2);
				s.RawSetInteger(-2, h);
				s.Pop(1);
			}
		}

		private int Collect(IntPtr L)
		{
			int h = Handle(L, 1);
			if (h < 0)
				return 0;
			object o = objects[h];
			objects[h] = null;
			freeHandles.Push(h);
			int current;
			if (o != null && handles.TryGetValue(o, out current) && current == h)
				handles.Remove(o);
			return 0;
		}

		private int ObjToString(IntPtr L)
		{
			object o = FastGetCSObj(L, 1);
			LuaAPI.lua_pushstring(L, o == null ? "null" : o.ToString());
			return 1;
		}

		private int ObjEquals(IntPtr L)
		{
			LuaAPI.S(L).PushBoolean(Equals(FastGetCSObj(L, 1), FastGetCSObj(L, 2)));
			return 1;
		}

		/// <summary>The handle held by one of this translator's userdata, or -1.</summary>
		private int Handle(IntPtr L, int index)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			if (s.Type(index) != LuaType.UserData || !s.GetMetaTable(index))
				return -1;
			s.PushString("__csobj");
			bool ours = s.RawGet(-2) == LuaType.Boolean;
			s.Pop(2);
			if (!ours)
				return -1;
			return Marshal.ReadInt32(s.ToUserData(index));
		}

		// ---- Lua to C# ----

		public object FastGetCSObj(IntPtr L, int index)
		{
			int h = Handle(L, index);
			return h < 0 ? null : objects[h];
		}

		public void Update(IntPtr L, int index, object o)
		{
			int h = Handle(L, index);
			if (h >= 0)
				objects[h] = o;
		}

		public void Get<T>(IntPtr L, int index, out T value)
		{
			object o = GetObject(L, index, typeof(T));
			value = o == null ? default(T) : (T)o;
		}

		public T GetDelegate<T>(IntPtr L, int index) where T : class
		{
			return (T)GetObject(L, index, typeof(T));
		}

		public bool Assignable<T>(IntPtr L, int index) { return Assignable(L, index, typeof(T)); }

		public bool Assignable(IntPtr L, int index, Type type)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			switch (s.Type(index))
			{
				case LuaType.None:
				case LuaType.Nil: return !type.IsValueType || t != type;
				case LuaType.Boolean: return t == typeof(bool) || t == typeof(object);
				case LuaType.Number: return t.IsPrimitive && t != typeof(bool) || t.IsEnum || t == typeof(decimal) || t == typeof(object);
				case LuaType.String: return t == typeof(string) || t == typeof(byte[]) || t == typeof(object);
				case LuaType.Function: return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction) || t == typeof(object);
				// A table is assignable only to LuaTable or object in this stub. xLua also accepts
				// a table for List, Dictionary, array, class and struct parameters.
				case LuaType.Table: return t == typeof(LuaTable) || t == typeof(object);
				case LuaType.UserData:
					object o = FastGetCSObj(L, index);
					return o != null && t.IsInstanceOfType(o);
			}
			return false;
		}

		public object GetObject(IntPtr L, int index, Type type)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			index = s.AbsIndex(index);
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			switch (s.Type(index))
			{
				case LuaType.None:
				case LuaType.Nil:
					return null;
				case LuaType.Boolean:
					return s.ToBoolean(index);
				case LuaType.Number:
					if (t == typeof(object))
						return s.IsInteger(index) ? (object)s.ToInteger(index) : s.ToNumber(index);
					if (t.IsEnum)
						return Enum.ToObject(t, LuaAPI.lua_toint64(L, index));
					if (t == typeof(float) || t == typeof(double) || t == typeof(decimal))
						return Convert.ChangeType(s.ToNumber(index), t);
					if (t.IsPrimitive)
						return Convert.ChangeType(LuaAPI.lua_toint64(L, index), t);
					if (t == typeof(string))
						return LuaAPI.lua_tostring(L, index);
					return s.ToNumber(index);
				case LuaType.String:
					if (t == typeof(byte[]))
						return LuaAPI.lua_tobytes(L, index);
					return LuaAPI.lua_tostring(L, index);
				// A table always comes back as a LuaTable in this stub, whatever type is asked
				// for. xLua can instead build a List, Dictionary, array, class or struct from the
				// table's contents.
				case LuaType.Table:
					s.PushCopy(index);
					return new LuaTable(s.Ref(LuaRegistry.Index), luaEnv);
				case LuaType.Function:
					s.PushCopy(index);
					LuaFunction fn = new LuaFunction(s.Ref(LuaRegistry.Index), luaEnv);
					if (typeof(Delegate).IsAssignableFrom(t))
						return MakeDelegate(t, fn);
					return fn;
				case LuaType.UserData:
					return FastGetCSObj(L, index);
			}
			return null;
		}

		/// <summary>A delegate of the given type whose calls go to the Lua function.</summary>
		private static Delegate MakeDelegate(Type delegateType, LuaFunction fn)
		{
			MethodInfo invoke = delegateType.GetMethod("Invoke");
			ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
			Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
			Expression call = Expression.Call(Expression.Constant(fn), typeof(LuaFunction).GetMethod("CallFor", BindingFlags.NonPublic | BindingFlags.Instance), Expression.Constant(invoke.ReturnType, typeof(Type)), args);
			Expression body = invoke.ReturnType == typeof(void) ? (Expression)call : Expression.Convert(call, invoke.ReturnType);
			return Expression.Lambda(delegateType, body, ps).Compile();
		}

		// ---- types and classes ----

		private static Type FindType(string name)
		{
			lock (typeCache)
			{
				Type t;
				if (typeCache.TryGetValue(name, out t))
					return t;
				t = Type.GetType(name);
				if (t == null)
				{
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					{
						t = a.GetType(name);
						if (t != null)
							break;
					}
				}
				typeCache[name] = t;
				return t;
			}
		}

		/// <summary>Runs the game's Wrap registration for the type, if it has one.</summary>
		private void TryWrap(IntPtr L, Type type)
		{
			if (!wrapsTried.Add(type))
				return;
			Type wrap = FindType("XLua.CSObjectWrap." + type.FullName.Replace(".", "").Replace("+", "") + "Wrap");
			MethodInfo register = wrap == null ? null : wrap.GetMethod("__Register", BindingFlags.Public | BindingFlags.Static);
			if (register != null)
				register.Invoke(null, new object[] { L });
		}

		internal void PushTypeMeta(IntPtr L, Type type)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			int r;
			if (!typeMetas.ContainsKey(type))
				TryWrap(L, type);
			if (!typeMetas.TryGetValue(type, out r))
			{
				s.NewTable();
				s.NewTable();
				s.NewTable();
				s.NewTable();
				EndObjectRegister(type, L);
				r = typeMetas[type];
			}
			s.RawGetInteger(LuaRegistry.Index, r);
		}

		/// <summary>Pushes the class table of a type (what CS.Name gives).</summary>
		internal void PushClass(IntPtr L, Type type)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			int r;
			if (!classTables.ContainsKey(type))
				TryWrap(L, type);
			if (!classTables.TryGetValue(type, out r))
			{
				s.NewTable();
				s.NewTable();
				s.NewTable();
				s.NewTable();
				PushAny(L, type);
				s.SetField(-5, "UnderlyingSystemType");
				EndClassRegister(type, L);
				r = classTables[type];
			}
			s.RawGetInteger(LuaRegistry.Index, r);
		}

		/// <summary>Stack: meta, methods, getters, setters. Makes meta the type's metatable and pops all four.</summary>
		internal void EndObjectRegister(Type type, IntPtr L)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			int top = s.GetTop();
			s.PushBoolean(true);
			s.SetField(top - 3, "__csobj");
			s.PushCFunction(gcFunction);
			s.SetField(top - 3, "__gc");
			s.PushCFunction(toStringFunction);
			s.SetField(top - 3, "__tostring");
			s.PushCFunction(eqFunction);
			s.SetField(top - 3, "__eq");
			s.PushCopy(top - 3);
			s.Rotate(top - 3, 1);
			s.RawGetInteger(LuaRegistry.Index, makeObjMetaRef);
			s.Rotate(top - 2, 1);
			// stack: meta, fn, meta, methods, getters, setters
			if (s.PCall(4, 0, 0) != LuaStatus.OK)
				throw new LuaException(LuaAPI.lua_tostring(L, -1));
			typeMetas[type] = s.Ref(LuaRegistry.Index);
		}

		/// <summary>Stack: class table, its meta, getters, setters. Joins them and pops all four.</summary>
		internal void EndClassRegister(Type type, IntPtr L)
		{
			KeraLua.Lua s = LuaAPI.S(L);
			int top = s.GetTop();
			s.PushCopy(top - 3);
			classTables[type] = s.Ref(LuaRegistry.Index);
			s.RawGetInteger(LuaRegistry.Index, makeClsMetaRef);
			s.Rotate(top - 3, 1);
			if (s.PCall(4, 0, 0) != LuaStatus.OK)
				throw new LuaException(LuaAPI.lua_tostring(L, -1));
		}

		// ---- reflection: members that no Wrap file registers ----

		private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic;

		internal int ImportType(IntPtr L)
		{
			Type t = FindType(LuaAPI.lua_tostring(L, 1));
			if (t == null)
				return 0;
			PushClass(L, t);
			return 1;
		}

		/// <summary>(target, key) → kind, value: kind 1 a field or property value, kind 2 a method of that name.</summary>
		internal int ReflectIndex(IntPtr L, bool isStatic)
		{
			object target = FastGetCSObj(L, 1);
			string key = LuaAPI.lua_tostring(L, 2);
			Type type = isStatic ? target as Type : target == null ? null : target.GetType();
			if (type == null || key == null)
				return 0;
			BindingFlags flags = Members | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			object instance = isStatic ? null : target;
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(key, flags | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					LuaAPI.xlua_pushinteger(L, 1);
					PushAny(L, f.GetValue(instance));
					return 2;
				}
				PropertyInfo p = t.GetProperty(key, flags | BindingFlags.DeclaredOnly);
				if (p != null && p.GetIndexParameters().Length == 0 && p.CanRead)
				{
					LuaAPI.xlua_pushinteger(L, 1);
					PushAny(L, p.GetValue(instance));
					return 2;
				}
				if (t.GetMethods(flags | BindingFlags.DeclaredOnly).Any(m => m.Name == key))
				{
					LuaAPI.xlua_pushinteger(L, 2);
					return 1;
				}
			}
			return 0;
		}

		/// <summary>(target, key, value): sets a field or property.</summary>
		internal int ReflectNewIndex(IntPtr L, bool isStatic)
		{
			object target = FastGetCSObj(L, 1);
			string key = LuaAPI.lua_tostring(L, 2);
			Type type = isStatic ? target as Type : target == null ? null : target.GetType();
			BindingFlags flags = Members | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			object instance = isStatic ? null : target;
			for (Type t = type; t != null && key != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(key, flags | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(instance, GetObject(L, 3, f.FieldType));
					return 0;
				}
				PropertyInfo p = t.GetProperty(key, flags | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite)
				{
					p.SetValue(instance, GetObject(L, 3, p.PropertyType));
					return 0;
				}
			}
			return LuaAPI.luaL_error(L, "no member " + key + " to set on " + type);
		}

		/// <summary>(target, name, args...): calls the method whose parameters the arguments fit.</summary>
		internal int Invoke(IntPtr L, bool isStatic)
		{
			object target = FastGetCSObj(L, 1);
			string name = LuaAPI.lua_tostring(L, 2);
			Type type = isStatic ? target as Type : target == null ? null : target.GetType();
			if (type == null)
				return LuaAPI.luaL_error(L, "call of " + name + " on nil");
			BindingFlags flags = Members | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			int first = 3, count = LuaAPI.lua_gettop(L) - 2;
			foreach (MethodInfo m in type.GetMethods(flags))
			{
				if (m.Name != name || m.IsGenericMethodDefinition || !Fits(L, first, count, m.GetParameters()))
					continue;
				object result = m.Invoke(isStatic ? null : target, Args(L, first, m.GetParameters()));
				if (m.ReturnType == typeof(void))
					return 0;
				PushAny(L, result);
				return 1;
			}
			return LuaAPI.luaL_error(L, "no method " + name + " of " + type + " takes these arguments");
		}

		/// <summary>(Type, args...): constructs an instance of a class that no Wrap file registers.</summary>
		internal int New(IntPtr L)
		{
			Type type = FastGetCSObj(L, 1) as Type;
			int count = LuaAPI.lua_gettop(L) - 1;
			if (type != null && type.IsValueType && count == 0)
			{
				PushAny(L, Activator.CreateInstance(type));
				return 1;
			}
			foreach (ConstructorInfo c in type == null ? new ConstructorInfo[0] : type.GetConstructors())
			{
				if (!Fits(L, 2, count, c.GetParameters()))
					continue;
				PushAny(L, c.Invoke(Args(L, 2, c.GetParameters())));
				return 1;
			}
			return LuaAPI.luaL_error(L, "invalid arguments to " + type + " constructor!");
		}

		private bool Fits(IntPtr L, int first, int count, ParameterInfo[] ps)
		{
			if (ps.Length != count)
				return false;
			for (int i = 0; i < count; i++)
				if (!Assignable(L, first + i, ps[i].ParameterType))
					return false;
			return true;
		}

		private object[] Args(IntPtr L, int first, ParameterInfo[] ps)
		{
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = GetObject(L, first + i, ps[i].ParameterType);
			return args;
		}

		/// <summary>(Type, method name, function or nil): sets or clears the class's hot-fix hooks for that method.</summary>
		internal int HotfixSet(IntPtr L)
		{
			Type type = FastGetCSObj(L, 1) as Type;
			string name = LuaAPI.lua_tostring(L, 2);
			KeraLua.Lua s = LuaAPI.S(L);
			bool clear = s.Type(3) == LuaType.Nil || s.Type(3) == LuaType.None;
			if (type == null || name == null || (!clear && s.Type(3) != LuaType.Function))
				return LuaAPI.luaL_error(L, "xlua.hotfix: expects a class, a method name and a function or nil");
			int set = 0;
			for (int n = 0; ; n++)
			{
				string fieldName = name == ".ctor" ? "_c__Hotfix" + n + "_ctor" : "__Hotfix" + n + "_" + name;
				FieldInfo field = type.GetField(fieldName, BindingFlags.Static | Members);
				if (field == null)
					break;
				object bridge = null;
				if (!clear)
				{
					s.PushCopy(3);
					bridge = Activator.CreateInstance(field.FieldType, s.Ref(LuaRegistry.Index), luaEnv);
				}
				field.SetValue(null, bridge);
				set++;
			}
			if (set == 0)
				return LuaAPI.luaL_error(L, "xlua.hotfix: " + type + " has no hot-fix hook for " + name);
			return 0;
		}
	}
}
