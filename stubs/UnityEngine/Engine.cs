// Stand-in for the Unity engine: the engine's own loop (stand-in-only name `Engine`, driven by the host).
// Lifecycle messages by reflection (private ones included), the frame (Start, Update, Invoke, coroutines, LateUpdate,
// end-of-frame coroutines, destroys, clock), Instantiate's copy, and the filling-in that stands for the scenes and
// prefabs that are not shipped: serialized reference fields left null get blank objects, and an object that stands for
// scene or prefab content creates the child or component it is asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const double Epsilon = 1e-6;
		// Components added by the host or the game fill their fields; those made by filling fill theirs, down to this depth.
		const int MaxFillDepth = 2;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<MonoBehaviour, int> fillDepths = new Dictionary<MonoBehaviour, int>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> refFieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> collectionFieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> copyFieldCache = new Dictionary<Type, FieldInfo[]>();
		const double FixedStep = 0.02;
		static double fixedTime;
		// The depth of running game code at which the scene being loaded is built: what is made there is the scene's own content.
		static int sceneBuildDepth;
		// The game code that is running (a behaviour's message, coroutine or constructor), innermost on top.
		static readonly Stack<Component> running = new Stack<Component>();
		static readonly List<MonoBehaviour> sceneAwakes = new List<MonoBehaviour>();
		static int order;
		static bool inEndPhase;

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public double time;
			public float rate;
		}

		/// <summary>The live root objects of the scenes, in creation order.</summary>
		public static IEnumerable<GameObject> Roots
		{
			get
			{
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && !go.isAsset && go.transform.parent == null) yield return go;
			}
		}

		/// <summary>Runs one frame and advances the clock by 1/60 s.</summary>
		public static void Frame()
		{
			SceneManager.FinishAsync();
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
			{
				if (b.destroyed || b.started || !b.awakened || !b.isActiveAndEnabled) continue;
				b.started = true;
				object r = Call(b, "Start");
				if (r is IEnumerator e && !b.destroyed && b.go.activeInHierarchy) StartCoroutine(b, e, null);
				// Unity tells each object as it starts that the application is not paused.
				if (!b.destroyed && Has(b, "OnApplicationPause", out MethodInfo pause, false)) CallWith(b, pause, false);
			}
			// FixedUpdate on its own clock of 0.02 s steps, before Update.
			for (; fixedTime <= Time.scaledTime + Epsilon; fixedTime += FixedStep)
				foreach (MonoBehaviour b in list)
					if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
			inEndPhase = true;
			RunCoroutines(true);
			inEndPhase = false;
			RunDestroys();
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
			Time.Advance();
		}

		/// <summary>Destroys every object and clears the scenes, the clock and the PlayerPrefs cache, so that a test starts clean.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			fillDepths.Clear();
			sceneBuildDepth = 0;
			running.Clear();
			sceneAwakes.Clear();
			fixedTime = 0;
			SceneManager.Reset();
			Resources.Reset();
			PlayerPrefs.Reset();
			Application.quitRequested = false;
			Application.reachabilityFrame = -1;
			Time.Reset();
			Input.Reset();
		}

		internal static void Register(GameObject go)
		{
			go.order = order++;
			objects.Add(go);
			go.sceneName = SceneManager.loadingScene ?? SceneManager.activeSceneName;
			if (SceneManager.loadingScene != null && running.Count == sceneBuildDepth) go.isContent = true;
		}

		// ---- messages ----

		static MethodInfo[] Methods(Type type, string name)
		{
			(Type, string) key = (type, name);
			if (methodCache.TryGetValue(key, out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Members))
					if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1
						&& !list.Exists(x => SameParameters(x, m))) list.Add(m);
			return methodCache[key] = list.ToArray();
		}

		static bool SameParameters(MethodInfo a, MethodInfo b)
		{
			ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
			return pa.Length == pb.Length && (pa.Length == 0 || pa[0].ParameterType == pb[0].ParameterType);
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			running.Push(target as Component);
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
			finally
			{
				running.Pop();
			}
		}

		/// <summary>Calls the message method without arguments, if the behaviour has one.</summary>
		internal static object Call(MonoBehaviour b, string name)
		{
			foreach (MethodInfo m in Methods(b.GetType(), name))
				if (m.GetParameters().Length == 0) return Invoke(m, b, null);
			return null;
		}

		static bool Has(MonoBehaviour b, string name, out MethodInfo method, object value)
		{
			method = null;
			foreach (MethodInfo m in Methods(b.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{
					method = m;
					return true;
				}
				if (ps.Length == 0 && method == null) method = m;
			}
			return method != null;
		}

		static object CallWith(MonoBehaviour b, MethodInfo m, object value)
		{
			return Invoke(m, b, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		/// <summary>SendMessage to every behaviour of the object; true if one had the method.</summary>
		internal static bool SendTo(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed && Has(b, name, out MethodInfo m, value))
				{
					any = true;
					object r = CallWith(b, m, value);
					if (r is IEnumerator e && b.go.activeInHierarchy) StartCoroutine(b, e, null);
				}
			return any;
		}

		internal static IEnumerator CallForRoutine(MonoBehaviour b, string name, object value)
		{
			if (!Has(b, name, out MethodInfo m, value)) return null;
			return CallWith(b, m, value) as IEnumerator;
		}

		// ---- components and activation ----

		internal static Component AddComponent(GameObject go, Type type, int depth)
		{
			if (go == null) return null;
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
			{
				Debug.LogError("AddComponent asking for invalid type " + type);
				return null;
			}
			if (type == typeof(Transform)) return go.transform;
			foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && Existing(go, t) == null) AddComponent(go, t, depth);
			Component c = NewComponent(go, type);
			if (c is MonoBehaviour b)
			{
				fillDepths[b] = depth;
				// While the host builds a scene, Awake waits until every object of the scene is there, as in Unity.
				if (go.activeInHierarchy && SceneManager.loadingScene != null && running.Count == sceneBuildDepth) sceneAwakes.Add(b);
				else if (go.activeInHierarchy) Awaken(b);
				// A script on content that is not active yet wakes later, but has its serialized fields now, as in Unity.
				else if (go.isContent && !go.isAsset) Fill(b, depth);
			}
			return c;
		}

		static Component Existing(GameObject go, Type type)
		{
			foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		static Component NewComponent(GameObject go, Type type)
		{
			Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
			c.go = go;
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			running.Push(c);
			try
			{
				ctor?.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			finally
			{
				running.Pop();
			}
			go.components.Add(c);
			if (c is MonoBehaviour b) behaviours.Add(b);
			return c;
		}

		/// <summary>Runs Awake for the components of the scene that has just been built.</summary>
		internal static int BeginSceneBuild()
		{
			int outer = sceneBuildDepth;
			sceneBuildDepth = running.Count;
			return outer;
		}

		internal static void AwakenScene(int outerDepth)
		{
			sceneBuildDepth = outerDepth;
			MonoBehaviour[] list = sceneAwakes.ToArray();
			sceneAwakes.Clear();
			foreach (MonoBehaviour b in list)
				if (!b.destroyed && !b.awakened && b.go.activeInHierarchy) Awaken(b);
		}

		static void Awaken(MonoBehaviour b)
		{
			b.awakened = true;
			fillDepths.TryGetValue(b, out int depth);
			fillDepths.Remove(b);
			Fill(b, depth);
			Call(b, "Awake");
			if (!b.destroyed && b.isActiveAndEnabled) Call(b, "OnEnable");
		}

		/// <summary>Runs Awake/OnEnable or OnDisable for the part of the tree whose activeInHierarchy changed.</summary>
		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (go.destroyed || was == go.activeInHierarchy) return;
			bool now = !was;
			// As Unity loads a prefab's copy, every script's serialized fields are there before the first Awake.
			if (now)
				foreach (GameObject g in Subtree(go))
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && !b.destroyed && !b.awakened)
							Fill(b, fillDepths.TryGetValue(b, out int depth) ? depth : 0);
			foreach (GameObject g in Subtree(go))
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour b) || b.destroyed) continue;
					if (now)
					{
						if (!b.awakened) Awaken(b);
						else if (b.isActiveAndEnabled) Call(b, "OnEnable");
					}
					else if (b.awakened)
					{
						if (b.isEnabled) Call(b, "OnDisable");
						StopCoroutines(b, x => true);
					}
				}
		}

		// The object and the descendants that follow its active state.
		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			void Add(GameObject g)
			{
				list.Add(g);
				foreach (Transform t in g.transform.children.ToArray()) if (!t.destroyed && t.go.active) Add(t.go);
			}
			Add(go);
			return list;
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.awakened && !mb.destroyed && mb.go.activeInHierarchy)
				Call(mb, mb.isEnabled ? "OnEnable" : "OnDisable");
		}

		internal static IEnumerable<Component> Walk(GameObject go, bool includeInactive)
		{
			foreach (GameObject g in WalkObjects(go, includeInactive))
				foreach (Component c in g.components.ToArray())
					if (!c.destroyed) yield return c;
		}

		internal static IEnumerable<GameObject> WalkObjects(GameObject go, bool includeInactive)
		{
			if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) yield break;
			yield return go;
			foreach (Transform t in go.transform.children.ToArray())
				foreach (GameObject g in WalkObjects(t.go, includeInactive)) yield return g;
		}

		internal static IEnumerable<Object> LiveObjects(Type type)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name == null) return null;
			bool rootOnly = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			List<GameObject> candidates = new List<GameObject>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy && go.name == parts[0] && (!rootOnly || go.transform.parent == null))
					candidates.Add(go);
			if (parts.Length == 1) return candidates.Count > 0 ? candidates[0] : null;
			foreach (GameObject go in candidates)
			{
				Transform t = FindPath(go.transform, parts[1]);
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			// The game's own look-up of a path in its scene finds what the scene had, and below an active root it goes down
			// as Transform.Find does, inactive objects included, as Unity's does (MissionPopup turns off its effect and finds
			// it again by its path); the host's (a player looking at the screen) finds only what is there.
			if (running.Count == 0) return null;
			foreach (GameObject go in candidates)
			{
				Transform t = go.transform.Find(parts[1]);
				if (t != null) return t.go;
			}
			// A path that names a part of the prefab whose script is running: the prefab had it.
			if (candidates.Count == 0 && running.Count > 0 && running.Peek() is Component c && c && c.go.isContent)
				return c.transform.root.Find(name.TrimStart('/'))?.go;
			return null;
		}

		static Transform FindPath(Transform t, string path)
		{
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		// ---- the filling-in of content ----

		internal static Component CreateForContent(GameObject go, Type type)
		{
			if (go.destroyed || !go.isContent || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract
				|| type.ContainsGenericParameters || typeof(Transform).IsAssignableFrom(type)) return null;
			return AddComponent(go, type, 0);
		}

		internal static Transform CreateChildForContent(Transform parent, string name)
		{
			if (parent.destroyed || !parent.go.isContent || name.Length == 0) return null;
			return NewContentChild(parent.go, name).transform;
		}

		// The field's object: the child of that name the content already has (as a prefab's button row made it), else a new one.
		static GameObject ContentChild(GameObject owner, string name)
		{
			foreach (Transform c in owner.transform.children) if (!c.destroyed && c.name == name) return c.go;
			return NewContentChild(owner, name);
		}

		static GameObject NewContentChild(GameObject owner, string name)
		{
			GameObject child = new GameObject(name);
			child.isContent = true;
			child.layer = owner.layer;
			child.transform.SetParent(owner.transform, false);
			return child;
		}

		static FieldInfo[] ReferenceFields(Type type)
		{
			return SerializedFields(refFieldCache, type,
				f => typeof(Object).IsAssignableFrom(f.FieldType) && !f.IsDefined(typeof(HideInInspector), true));
		}

		static FieldInfo[] CollectionFields(Type type)
		{
			return SerializedFields(collectionFieldCache, type, f => (f.FieldType.IsArray
				|| f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(f.FieldType));
		}

		// The serialized fields of a game class (and its game base classes) that the filter keeps, found once per class.
		static FieldInfo[] SerializedFields(Dictionary<Type, FieldInfo[]> cache, Type type, Func<FieldInfo, bool> which)
		{
			if (cache.TryGetValue(type, out FieldInfo[] found)) return found;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Members))
					if (IsSerialized(f) && which(f))
						list.Add(f);
			return cache[type] = list.ToArray();
		}

		static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
		}

		static void Fill(MonoBehaviour b, int depth)
		{
			// Unity's serializer never leaves a serialized array or list null: it is empty when nothing was saved in it.
			foreach (FieldInfo f in CollectionFields(b.GetType()))
				if (f.GetValue(b) == null)
					f.SetValue(b, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			if (depth >= MaxFillDepth) return;
			foreach (FieldInfo f in ReferenceFields(b.GetType()))
			{
				if (f.GetValue(b) != null) continue;
				Object made = MakeFor(b.go, f.FieldType, f.Name, depth + 1);
				if ((object)made != null) f.SetValue(b, made);
			}
		}

		static Object MakeFor(GameObject owner, Type type, string name, int depth)
		{
			if (type.IsAbstract || type.ContainsGenericParameters) return null;
			if (type == typeof(GameObject)) return ContentChild(owner, name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (typeof(Transform).IsAssignableFrom(type) && type != typeof(Transform)) return null;
				Component existing = ExistingTarget(owner, type);
				if (existing != null) return existing;
				GameObject child = ContentChild(owner, name);
				return type == typeof(Transform) ? child.transform : Existing(child, type) ?? AddComponent(child, type, depth);
			}
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor == null) return null;
			try
			{
				Object o = (Object)ctor.Invoke(null);
				o.name = name;
				return o;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		// A game script's reference to another game script points, in a scene, at the one that is there: the one on this
		// object or above it, or the single instance of a class that keeps a static reference to its own instance.
		static Component ExistingTarget(GameObject owner, Type type)
		{
			if (type.Assembly.GetName().Name != "Assembly-CSharp") return null;
			for (Transform t = owner.transform; t != null; t = t.parent)
			{
				Component c = Existing(t.go, type);
				if (c != null) return c;
			}
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (f.FieldType == type)
				{
					if (f.GetValue(null) is Component kept && kept) return kept;   // the instance it keeps, even while hidden
					foreach (Object o in LiveObjects(type)) return (Component)o;
					break;
				}
			// Otherwise the one object of that class in the scenes, if there is exactly one.
			List<Object> live = new List<Object>(LiveObjects(type));
			return live.Count == 1 ? (Component)live[0] : null;
		}

		// ---- Instantiate ----

		internal static Object Copy(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return CopyTree(go, out _);
			if (original is Component c)
			{
				CopyTree(c.go, out Dictionary<Object, Object> map);
				return map[c];
			}
			return original.CloneObject();
		}

		static GameObject CopyTree(GameObject original, out Dictionary<Object, Object> map)
		{
			map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneNode(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			original.content?.Invoke(root);
			root.isAsset = false;
			ActiveChanged(root, false);
			return root;
		}

		static GameObject CloneNode(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.isAsset = parent == null; // keeps the copy asleep until every field is copied
			dst.isContent = src.isContent;
			dst.active = src.active;
			dst.layer = src.layer;
			dst.tag = src.tag;
			map[src] = dst;
			map[src.transform] = dst.transform;
			if (parent != null) dst.transform.SetParent(parent, false);
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.ToArray())
				if (!(c is Transform) && !c.destroyed) map[c] = NewComponent(dst, c.GetType());
			foreach (Transform t in src.transform.children.ToArray())
				if (!t.destroyed) CloneNode(t.go, dst.transform, map);
			return dst;
		}

		static FieldInfo[] CopiedFields(Type type)
		{
			if (copyFieldCache.TryGetValue(type, out FieldInfo[] found)) return found;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool ownCode = t.Assembly.GetName().Name == "Assembly-CSharp";
				foreach (FieldInfo f in t.GetFields(Members))
					if (!f.IsStatic && !f.IsLiteral && !f.IsNotSerialized && Serializable(f.FieldType)
						&& (!ownCode || f.IsPublic || f.IsDefined(typeof(SerializeField), true))) list.Add(f);
			}
			return copyFieldCache[type] = list.ToArray();
		}

		// The kinds of value the engine serializes, so that Instantiate copies them.
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer || t.IsGenericType) return false;
			if (t.Assembly == typeof(object).Assembly) return false;
			return t.IsValueType || t.IsSerializable;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).isEnabled = sb.isEnabled;
			foreach (FieldInfo f in CopiedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case null:
					return null;
				case Object o:
					return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case Array a:
					Array arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(arr.GetValue(i), map), i);
					return arr;
				case IList list when value.GetType().IsGenericType:
					IList copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) copy.Add(CopyValue(item, map));
					return copy;
				case object o when !(o is Delegate) && o.GetType().IsClass && o.GetType().IsSerializable && o.GetType().Assembly != typeof(object).Assembly:
					// A serializable class (NGUI's event delegate, say) is copied with it, its references into the copy remapped.
					object clone = RuntimeHelpers.GetUninitializedObject(o.GetType());
					for (Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(Members))
							if (!f.IsStatic) f.SetValue(clone, f.IsNotSerialized ? f.GetValue(o) : CopyValue(f.GetValue(o), map));
					return clone;
				default:
					return value;
			}
		}

		// ---- destroying ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.scaledTime + delay));
		}

		internal static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> pair in pendingDestroys.ToArray())
				if (pair.Value <= Time.scaledTime + Epsilon)
				{
					pendingDestroys.Remove(pair);
					if (pair.Key) DestroyNow(pair.Key);
				}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>(WalkObjects(go, true));
				foreach (GameObject g in tree)
				{
					bool active = g.activeInHierarchy;
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && b.awakened && b.isEnabled && active) Call(b, "OnDisable");
				}
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && b.awakened) Call(b, "OnDestroy");
				Transform parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
				}
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b && b.awakened)
				{
					if (b.isActiveAndEnabled) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				Debug.LogError("Coroutine couldn't be started because the routine is null");
				return null;
			}
			if (owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == (object)owner && !c.done && match(c)) Finish(c);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			c.stack.Clear();
			coroutines.Remove(c);
		}

		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				running.Push(c.owner);
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(c);
					return;
				}
				finally
				{
					running.Pop();
				}
				if (c.done) return;
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) Finish(c);
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator inner && !(current is CustomYieldInstruction))
				{
					c.stack.Push(inner);
					continue;
				}
				c.wait = current is WaitForSeconds w ? Time.scaledTime + w.seconds : current;
				c.waitFrame = Time.frameCount;
				c.waitInEndPhase = inEndPhase;
				return;
			}
		}

		static bool Ready(Coroutine c, bool endPhase)
		{
			object w = c.wait;
			if (w is WaitForEndOfFrame) return endPhase && (Time.frameCount > c.waitFrame || !c.waitInEndPhase);
			if (endPhase) return false;
			switch (w)
			{
				case double until:
					return Time.scaledTime + Epsilon >= until && Time.frameCount > c.waitFrame;
				case Coroutine other:
					return other.done;
				case AsyncOperation op:
					return op.isDone;
				case CustomYieldInstruction custom:
					return !custom.keepWaiting;
				case null:
					return Time.frameCount > c.waitFrame;
			}
			PropertyInfo isDone = w.GetType().GetProperty("isDone", typeof(bool));
			if (isDone != null) return (bool)isDone.GetValue(w);
			return Time.frameCount > c.waitFrame;
		}

		static void RunCoroutines(bool endPhase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || c.owner.go == null || c.owner.go.destroyed) { Finish(c); continue; }
				if (Ready(c, endPhase)) Step(c);
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, name = name, time = Time.scaledTime + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return invokes.Exists(i => i.owner == (object)owner && (name == null || i.name == name));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.time > Time.scaledTime + Epsilon) continue;
				if (i.rate < 0f) invokes.Remove(i);
				else i.time += Math.Max(i.rate, Time.frameStep);
				bool found = false;
				foreach (MethodInfo m in Methods(i.owner.GetType(), i.name))
					if (m.GetParameters().Length == 0)
					{
						found = true;
						object r = Invoke(m, i.owner, null);
						if (r is IEnumerator e && i.owner.go.activeInHierarchy) StartCoroutine(i.owner, e, null);
						break;
					}
				if (!found) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
			}
		}
	}
}
