// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object
// (`== null` true once destroyed, implicit bool, Destroy at the end of the frame, Instantiate, DontDestroyOnLoad).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId = 1;
		int instanceId = nextInstanceId++;
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { return NameOf(); }
			set { SetName(value); }
		}

		internal virtual string NameOf() { return objectName; }
		internal virtual void SetName(string value) { objectName = value; }

		internal Object CloneObject()
		{
			Object o = (Object)MemberwiseClone();
			o.instanceId = nextInstanceId++;
			return o;
		}

		static bool IsAlive(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null) return !IsAlive(b);
			if ((object)b == null) return !IsAlive(a);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return IsAlive(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !IsAlive(this); }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (IsAlive(obj)) Engine.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (IsAlive(obj)) Engine.DestroyNow(obj); }
		/// <summary>
		/// The flag is ignored, so an asset is destroyed like any other object, whereas Unity
		/// refuses to destroy an asset unless the flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Given a child, this marks that child's root, unlike Unity, which keeps only root
			// objects and warns and does nothing when given a child.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Engine.Copy(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.LiveObjects(type)) return o;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Engine.LiveObjects(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
	}
}
