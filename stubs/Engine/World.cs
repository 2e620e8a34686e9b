// Stand-in for the Unity engine: the object registry, life cycle by reflection, messages, coroutines, cloning and destroying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingScene;
		internal static int suspend;   // > 0 while a scene is built or a copy is made: messages wait
		internal static readonly List<Exception> errors = new List<Exception>();

		internal static void Register(GameObject g) { all.Add(g); }

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject g in all.ToArray()) if (!g.destroyed && !g.IsAsset) yield return g;
		}

		internal static IEnumerable<Object> LiveObjectsOfType(Type type)
		{
			foreach (GameObject g in LiveObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.components.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static List<GameObject> Hierarchy(GameObject g)
		{
			List<GameObject> l = new List<GameObject>();
			Collect(g.transform, l);
			return l;
		}
		private static void Collect(Transform t, List<GameObject> l)
		{
			l.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Collect(c, l);
		}

		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int i = path.IndexOf('/');
				string rootName = i < 0 ? path : path.Substring(0, i);
				foreach (GameObject g in LiveObjects())
				{
					if (g.transform.parent != null || g.name != rootName) continue;
					Transform t = i < 0 ? g.transform : g.transform.Find(path.Substring(i + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject g in LiveObjects()) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		// ---- life cycle ----

		private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		private static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
			m = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
			methodCache[key] = m;
			return m;
		}

		// Calls a method by name with 0 or 1 argument; script exceptions are reported and the frame goes on, as in the engine.
		internal static object Invoke(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = hasArg ? FindMethod(mb.GetType(), name, 1) : null;
			object[] args = null;
			if (m == null) m = FindMethod(mb.GetType(), name, 0);
			else args = new object[] { arg };
			if (m == null) return null;
			try
			{
				if (args != null)
				{
					Type pt = m.GetParameters()[0].ParameterType;
					if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible) args[0] = Convert.ChangeType(arg, pt);
				}
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); return null; }
			catch (Exception e) when (e is InvalidCastException || e is FormatException || e is ArgumentException) { Report(e); return null; }
		}

		internal static void Report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		private static void Call(MonoBehaviour mb, string name)
		{
			object r = Invoke(mb, name, null, false);
			if (r is IEnumerator e) StartCoroutine(mb, e);
		}

		// Sends Awake / OnEnable / OnDisable to every script of g and below whose state changed.
		internal static void Refresh(GameObject g)
		{
			if (suspend > 0 || ReferenceEquals(g, null) || g.destroyed || g.IsAsset) return;
			foreach (GameObject o in Hierarchy(g))
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour mb) UpdateState(mb);
		}

		private static void UpdateState(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.go.dying || mb.go.IsAsset) return;
			if (!mb.awoken && mb.go.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.destroyed || mb.go.dying) return;
			bool should = mb.awoken && mb.enabled && mb.go.activeInHierarchy;
			if (should && !mb.enableSent) { mb.enableSent = true; Call(mb, "OnEnable"); }
			else if (!should && mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
		}

		// Calls a per-frame method on every live, active and enabled script (Start first, once).
		internal static void Each(string name)
		{
			foreach (GameObject g in LiveObjects())
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || !Runs(mb)) continue;
					if (!mb.started) { mb.started = true; Call(mb, "Start"); if (!Runs(mb)) continue; }
					if (name == "OnGUI") GUI.BeginCall();
					if (name != "Start") Call(mb, name);
				}
		}
		private static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enableSent && mb.enabled && mb.go.activeInHierarchy && !mb.go.dying; }

		/// <summary>
		/// Unity's SendMessage by default logs an error when no script on the object has the named
		/// method; here a missing receiver goes unreported, because Invoke just returns null.
		/// </summary>
		internal static void SendMessage(GameObject g, string name, object value, bool hasArg)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					object r = Invoke(mb, name, value, hasArg);
					if (r is IEnumerator e) StartCoroutine(mb, e);
				}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = mb };
			c.stack.Push(routine);
			coroutines.Add(c);
			RunStep(c);
			return c;
		}

		private static void RunStep(Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			try { c.Step(); }
			catch (Exception e) { Report(e); c.done = true; }
			if (c.done) coroutines.Remove(c);
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == (object)mb && which(c)) { c.done = true; coroutines.Remove(c); }
		}

		internal static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.lastFrame != Time.frameCount && c.Ready) RunStep(c);
			}
		}

		// ---- destroying ----

		internal static void ScheduleDestroy(Object o, float delay)
		{
			// Unity logs an error when asked to destroy an asset such as a prefab; this stub drops
			// the request silently.
			if (o is GameObject g && g.IsAsset) return;
			pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + delay));
		}

		internal static void EndOfFrame()
		{
			foreach (var p in pendingDestroy.ToArray())
				if (p.Value <= Time.time + 1e-5f) { pendingDestroy.Remove(p); DestroyNow(p.Key); }
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			if (o is GameObject g)
			{
				List<GameObject> h = Hierarchy(g);
				foreach (GameObject x in h) x.dying = true;
				foreach (GameObject x in h)
					foreach (Component c in x.components.ToArray())
						if (c is MonoBehaviour mb && mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
				foreach (GameObject x in h)
					foreach (Component c in x.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				foreach (GameObject x in h)
				{
					foreach (Component c in x.components) { c.destroyed = true; if (c is MonoBehaviour mb) StopCoroutines(mb, _ => true); }
					x.destroyed = true;
					all.Remove(x);
				}
			}
			else if (o is Component c)
			{
				// Unity logs an error when asked to destroy a Transform component; here the call
				// just returns and the component stays.
				if (c is Transform) return;
				if (c is MonoBehaviour mb)
				{
					if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
					if (mb.awoken) Call(mb, "OnDestroy");
					StopCoroutines(mb, _ => true);
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}

		// ---- scenes ----

		internal static string currentScene = "";

		internal static void LoadScene(string name)
		{
			foreach (GameObject g in LiveObjects())
				if (!g.destroyed && g.transform.parent == null && !g.keep) DestroyNow(g);
			pendingDestroy.RemoveAll(p => p.Key.destroyed);
			currentScene = name;
			if (scenes.TryGetValue(name, out Action build))
			{
				suspend++;
				try { build(); }
				finally { suspend--; }
			}
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
			foreach (GameObject g in LiveObjects()) if (g.transform.parent == null) Refresh(g);
		}

		// ---- cloning ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null) return original.ShallowCopy();

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			suspend++;
			try
			{
				copy = CopyObject(srcRoot, null, map);
				copy.name = srcRoot.name + "(Clone)";
				foreach (var pair in map)
					if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { suspend--; }
			Refresh(copy);
			return (Object)map[original];
		}

		private static GameObject CopyObject(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name);
			map[src] = g;
			map[src.transform] = g.transform;
			g.tag = src.tag;
			g.layer = src.layer;
			g.activeSelfFlag = src.activeSelfFlag;
			if (parent != null) g.transform.SetParent(parent, false);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) CopyObject(ch.gameObject, g.transform, map);
			return g;
		}

		private static readonly HashSet<Type> baseTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		private static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
			for (Type t = src.GetType(); t != null && !baseTypes.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, t)) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
		}

		// Engine stand-in types copy all their state; game types, as the engine serializes them, their public and
		// [SerializeField] fields of serializable types (others keep what their initialiser gave the copy).
		private static bool Serialized(FieldInfo f, Type declaring)
		{
			if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral) return false;
			if (StandIn(declaring)) return true;
			if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) return false;
			return SerializableType(f.FieldType);
		}

		private static bool StandIn(Type t) { return t.Assembly == typeof(World).Assembly && t.Namespace == "UnityEngine"; }

		private static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || StandIn(t)) return true;
			// Unity does not serialize a list or array whose elements are themselves lists or
			// arrays, but the recursion here accepts such nesting (int[][] or List<List<int>>), so
			// Clone copies these fields where Unity would leave the copy's own initial value.
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		private static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v is Delegate) return v;
			if (v is Object o) return map.TryGetValue(o, out object n) ? n : o;
			if (depth > 7) return v;
			if (v is Array a)
			{
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) r.Add(CopyValue(x, map, depth + 1));
				return r;
			}
			bool standIn = StandIn(t);
			if (!standIn && !SerializableType(t)) return v;
			if (!t.IsValueType && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return v;
			object copy = Activator.CreateInstance(t, true);
			for (Type x = t; x != null && x != typeof(object) && x != typeof(ValueType); x = x.BaseType)
				foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (standIn ? !f.IsDefined(typeof(NonSerializedAttribute), false) : Serialized(f, x))
						f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
			return copy;
		}

		// ---- reset ----

		internal static void Clear()
		{
			foreach (GameObject g in LiveObjects()) if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
			all.Clear();
			prefabs.Clear();
			scenes.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			pendingScene = null;
			currentScene = "";
			suspend = 0;
			errors.Clear();
		}
	}
}
