// Stand-in for the Unity engine: GameObject (components, active flags, layer, tag, Find, SendMessage by reflection).
// A GameObject that "stands for scene or prefab content" creates what is asked of it (see Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform _transform;
		internal bool active = true;
		internal bool dontDestroyOnLoad;
		internal bool isContent;
		internal bool isAsset;
		// A prefab's content from the host's prefab table, built on each copy (see Resources.prefabTable).
		internal Action<GameObject> content;
		internal string sceneName;
		internal int order;
		/// <summary>
		/// A plain field in this stub, so any int is kept, where Unity's layer property accepts
		/// only 0 to 31.
		/// </summary>
		public int layer;
		string _tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is kept as the tag in this stub, where Unity rejects a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag { get { return _tag; } set { _tag = value; } }
		public bool CompareTag(string tag) { return _tag == tag; }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = _transform; t != null; t = t.parent)
				{
					if (!t.go.active) return false;
					if (t.parent == null && t.go.isAsset) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (destroyed || active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, was);
		}

		public static GameObject Find(string name) { return Engine.FindGameObject(name); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType, 0); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return Engine.CreateForContent(this, type);
		}

		public T GetComponentInChildren<T>()
		{
			foreach (Component c in Engine.Walk(this, false))
				if (c is T t) return t;
			return (T)(object)Engine.CreateForContent(this, typeof(T));
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in Engine.Walk(this, includeInactive)) if (c is T t) list.Add(t);
			return list.ToArray();
		}

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.SendTo(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
