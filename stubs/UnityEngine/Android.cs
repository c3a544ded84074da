// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). Each Java class is served by a .NET
// class registered under the Java class name in AndroidJavaRegistry (stubs/SDKs registers them); calls reach its
// members by name through reflection. An unregistered class, or a member its stand-in lacks, does nothing and
// returns the default.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class AndroidJavaRegistry
	{
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();

		public static void Register(string javaClassName, Type standIn)
		{
			classes[javaClassName] = standIn;
		}

		internal static Type Find(string javaClassName)
		{
			Type standIn;
			return javaClassName != null && classes.TryGetValue(javaClassName, out standIn) ? standIn : null;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		Type _standIn;
		object _instance;

		AndroidJavaObject()
		{
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			_standIn = AndroidJavaRegistry.Find(className);
			// An unregistered class name leaves this object empty, so every later call returns the
			// default in this stub. Unity instead throws an AndroidJavaException when the Java
			// class is not found.
			if (_standIn == null) return;
			args = Unwrap(args);
			foreach (ConstructorInfo ctor in _standIn.GetConstructors())
			{
				if (Matches(ctor.GetParameters(), args))
				{
					_instance = Run(() => ctor.Invoke(Adapt(ctor.GetParameters(), args)));
					return;
				}
			}
		}

		// AndroidJavaClass: the class itself, for its static members.
		internal AndroidJavaObject(Type standIn)
		{
			_standIn = standIn;
		}

		static AndroidJavaObject Wrap(object instance)
		{
			return instance as AndroidJavaObject ?? new AndroidJavaObject { _standIn = instance.GetType(), _instance = instance };
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, false, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Convert<T>(Invoke(methodName, false, args));
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, true, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Convert<T>(Invoke(methodName, true, args));
		}

		public T Get<T>(string fieldName)
		{
			return Convert<T>(GetMember(fieldName, false));
		}

		public void Set<T>(string fieldName, T val)
		{
			SetMember(fieldName, false, val);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Convert<T>(GetMember(fieldName, true));
		}

		public void SetStatic<T>(string fieldName, T val)
		{
			SetMember(fieldName, true, val);
		}

		/// <summary>
		/// Empty in this stub, unlike Unity, where Dispose releases the underlying Java object
		/// reference.
		/// </summary>
		public void Dispose()
		{
		}

		BindingFlags Flags(bool isStatic)
		{
			return BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
		}

		bool Usable(bool isStatic)
		{
			return _standIn != null && (isStatic || _instance != null);
		}

		object Invoke(string methodName, bool isStatic, object[] args)
		{
			if (!Usable(isStatic)) return null;
			object[] plain = Unwrap(args ?? new object[0]);
			foreach (MethodInfo method in _standIn.GetMethods(Flags(isStatic)))
			{
				if (method.Name == methodName && !method.IsGenericMethodDefinition && Matches(method.GetParameters(), plain))
				{
					object target = isStatic ? null : _instance;
					return Run(() => method.Invoke(target, Adapt(method.GetParameters(), plain)));
				}
			}
			// When no method matches by name and argument types, this stub returns null, which the
			// typed Call turns into the default. Unity throws an AndroidJavaException for a
			// missing Java method.
			return null;
		}

		object GetMember(string name, bool isStatic)
		{
			if (!Usable(isStatic)) return null;
			object target = isStatic ? null : _instance;
			FieldInfo field = _standIn.GetField(name, Flags(isStatic));
			if (field != null) return field.GetValue(target);
			PropertyInfo property = _standIn.GetProperty(name, Flags(isStatic));
			if (property != null && property.CanRead) return Run(() => property.GetValue(target));
			// A missing field or property gives the default in this stub, unlike Unity, which
			// throws an AndroidJavaException.
			return null;
		}

		void SetMember(string name, bool isStatic, object value)
		{
			if (!Usable(isStatic)) return;
			object target = isStatic ? null : _instance;
			value = Unwrap(new[] { value })[0];
			FieldInfo field = _standIn.GetField(name, Flags(isStatic));
			if (field != null && Fits(field.FieldType, value))
			{
				field.SetValue(target, value);
				return;
			}
			PropertyInfo property = _standIn.GetProperty(name, Flags(isStatic));
			if (property != null && property.CanWrite && Fits(property.PropertyType, value))
			{
				Run(() => { property.SetValue(target, value); return null; });
			}
		}

		// A Java object passed on is handed over as the stand-in's own object.
		static object[] Unwrap(object[] args)
		{
			var plain = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				var wrapped = args[i] as AndroidJavaObject;
				plain[i] = wrapped != null ? wrapped._instance : args[i];
			}
			return plain;
		}

		static bool Fits(Type type, object value)
		{
			return value == null ? !type.IsValueType || Nullable.GetUnderlyingType(type) != null : type.IsInstanceOfType(value);
		}

		static bool Matches(ParameterInfo[] parameters, object[] args)
		{
			if (parameters.Length != args.Length) return false;
			for (int i = 0; i < args.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				if (!Fits(type, args[i]) && !(args[i] != null && type.IsAssignableFrom(typeof(AndroidJavaObject)))) return false;
			}
			return true;
		}

		// A parameter typed as AndroidJavaObject gets the wrapper back.
		static object[] Adapt(ParameterInfo[] parameters, object[] args)
		{
			var adapted = (object[])args.Clone();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i])) adapted[i] = Wrap(args[i]);
			}
			return adapted;
		}

		static object Run(Func<object> call)
		{
			try
			{
				return call();
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static T Convert<T>(object value)
		{
			if (value == null) return default(T);
			if (!(value is string) && !value.GetType().IsPrimitive && typeof(T).IsAssignableFrom(typeof(AndroidJavaObject)))
			{
				return (T)(object)Wrap(value);
			}
			if (value is T) return (T)value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T)))
			{
				return (T)System.Convert.ChangeType(value, typeof(T));
			}
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(AndroidJavaRegistry.Find(className))
		{
		}
	}
}
