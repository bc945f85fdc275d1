// Stand-in for the Unity engine: the host loop (scene, frames, messages, coroutines, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal static long ids, frames;
		internal static double clock;
		internal static int depth;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Component> queue = new List<Component>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal class Call { public MonoBehaviour mb; public string name; public double due; }

		public static int LoadedScene = -1;
		public static bool QuitCalled;
		public static float FrameTime = 1 / 60f;
		public static event Action OnReset;
		public static event Action AfterLateUpdate;

		public static void Reset()
		{
			foreach (var g in scene.Concat(prefabs.Values)) { g.dead = true; foreach (var c in g.comps) c.dead = true; }
			scene.Clear(); queue.Clear(); doomed.Clear(); routines.Clear(); invokes.Clear(); prefabs.Clear();
			frames = 0; clock = 0; depth = 0; FrameTime = 1 / 60f; LoadedScene = -1; QuitCalled = false;
			Physics.pairs.Clear();
			Settings.Reset();
			OnReset?.Invoke();
		}

		public static void Awaken()
		{
			while (queue.Count > 0)
			{
				var c = queue[0];
				queue.RemoveAt(0);
				if (!c.dead && !c.awoken && !c.go.asset && c.go.activeInHierarchy) Wake(c);
			}
		}

		public static void Run(float seconds)
		{
			double end = clock + seconds - 1e-6;
			while (clock < end) Step();
		}

		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++) Frame();
		}

		static void Frame()
		{
			depth++;
			try
			{
				frames++;
				clock += FrameTime;
				Gizmos.lines.Clear();
				Debug.lines.Clear();
				Awaken();
				var live = Live();
				foreach (var m in live) if (!m.started && Alive(m)) { m.started = true; Msg(m, "Start"); }
				Each(live, "Update");
				foreach (var c in routines.ToArray()) if (!c.done && frames >= c.frame && clock >= c.until - 1e-6) Advance(c);
				routines.RemoveAll(c => c.done);
				foreach (var i in invokes.Where(i => clock >= i.due - 1e-6).ToArray())
				{
					invokes.Remove(i);
					if (i.mb) Msg(i.mb, i.name);
				}
				Each(live, "LateUpdate");
				Each(live, "OnGUI");
				Each(live, "OnDrawGizmos");
				AfterLateUpdate?.Invoke();
				// No FixedUpdate message is sent here. Physics steps once per frame using the
				// frame time rather than Time.fixedDeltaTime. Unity runs FixedUpdate and physics
				// on the fixed step, before Update.
				Physics.Simulate(FrameTime);
				Input.EndFrame();
			}
			finally { depth--; }
			Flush();
		}

		static List<MonoBehaviour> Live() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(Alive).ToList();
		static bool Alive(MonoBehaviour m) => !m.dead && m.awoken && m.enabled && m.go.activeInHierarchy;
		static void Each(List<MonoBehaviour> l, string msg) { foreach (var m in l) if (m.started && Alive(m)) Msg(m, msg); }

		// Messages
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static MethodInfo Method(Type t, string name, int argc)
		{
			if (methods.TryGetValue((t, name, argc), out var m)) return m;
			for (var k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && (x.GetParameters().Length == argc || x.GetParameters().Length == 0))
					.OrderBy(x => x.GetParameters().Length == argc ? 0 : 1).FirstOrDefault();
			return methods[(t, name, argc)] = m;
		}

		public static object Send(Component target, string message, params object[] args)
		{
			var m = Method(target.GetType(), message, args.Length);
			if (m == null) return null;
			depth++;
			try
			{
				var r = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
				if (r is IEnumerator e && target is MonoBehaviour mb) StartCo(mb, e);
				return r;
			}
			catch (TargetInvocationException x) { ExceptionDispatchInfo.Capture(x.InnerException).Throw(); throw; }
			finally { depth--; }
		}

		// Called for the engine's own messages: an exception is logged and the frame goes on, as in Unity.
		internal static void Msg(Component c, string message, params object[] args)
		{
			try { Send(c, message, args); }
			catch (Exception x) { Debug.LogException(x); }
		}

		// Lifecycle
		internal static void Added(Component c)
		{
			if (c is not MonoBehaviour) { c.awoken = true; return; }
			if (!c.go.asset && c.go.activeInHierarchy) Due(c);
		}

		/// <summary>
		/// Outside a frame, a new component waits in the queue for Awaken or the next frame before
		/// Awake and OnEnable run. Unity calls them at once, inside AddComponent or the GameObject
		/// constructor.
		/// </summary>
		static void Due(Component c) { if (depth > 0) Wake(c); else if (!queue.Contains(c)) queue.Add(c); }

		static void Wake(Component c)
		{
			c.awoken = true;
			Msg(c, "Awake");
			if (c is Behaviour b && b.enabled && !c.dead && c.go.activeInHierarchy) Msg(c, "OnEnable");
		}

		static IEnumerable<GameObject> Tree(GameObject g, bool all = false) =>
			new[] { g }.Concat(g.transform.children.Where(t => all || t.go.self).SelectMany(t => Tree(t.go, all)));

		internal static void ActiveChanged(GameObject g, bool on)
		{
			foreach (var o in Tree(g).ToList())
				foreach (var c in o.comps.ToList())
				{
					if (c is not MonoBehaviour m || c.dead || o.asset) continue;
					if (!on) { if (m.awoken && m.enabled) Msg(m, "OnDisable"); StopCo(m); }
					else if (!m.awoken) Due(m);
					else if (m.enabled) Msg(m, "OnEnable");
				}
		}

		internal static void MakeRect(GameObject g)
		{
			var o = g.transform;
			if (o is RectTransform) return;
			var r = new RectTransform { go = g, awoken = true, p = o.p, children = o.children, localPosition = o.localPosition, localRotation = o.localRotation, localScale = o.localScale };
			if (o.p is not null) o.p.children[o.p.children.IndexOf(o)] = r;
			foreach (var c in r.children) c.p = r;
			g.comps[0] = r;
			g.transform = r;
			o.dead = true;
		}

		public static void RegisterPrefab(string name, GameObject prefab)
		{
			foreach (var g in Tree(prefab, true)) { g.asset = true; scene.Remove(g); }
			queue.RemoveAll(c => c.go.asset);
			prefabs[name] = prefab;
		}

		// Destroy: at the end of the frame when game code asks, at once when the host does.
		internal static void Destroy(Object o)
		{
			if (!o) return;
			if (depth > 0) { if (!doomed.Contains(o)) doomed.Add(o); }
			else Kill(o);
		}

		static void Flush()
		{
			while (doomed.Count > 0)
			{
				var o = doomed[0];
				doomed.RemoveAt(0);
				Kill(o);
			}
		}

		/// <summary>
		/// No OnDestroy message is sent to any component destroyed here, unlike Unity, which sends
		/// one to each.
		/// </summary>
		static void Kill(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) ActiveChanged(g, false);
				foreach (var x in Tree(g, true).ToList())
				{
					x.dead = true;
					scene.Remove(x);
					foreach (var c in x.comps) { c.dead = true; if (c is MonoBehaviour m) StopCo(m); }
				}
				g.transform.p?.children.Remove(g.transform);
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				if (c is MonoBehaviour m)
				{
					if (m.awoken && m.enabled && m.go.activeInHierarchy) Msg(m, "OnDisable");
					StopCo(m);
				}
				c.go.comps.Remove(c);
				c.dead = true;
			}
			else o.dead = true;
		}

		// Instantiate: copy the object and its children; references into the copied hierarchy point into the copy.
		internal static Object Clone(Object o, Vector3? position, Quaternion rotation)
		{
			var src = o as GameObject ?? ((Component)o).go;
			var map = new Dictionary<Object, Object>();
			var top = Copy(src, map);
			foreach (var c in map.Values.OfType<Component>()) Redirect(c, map);
			top.name = src.name + "(Clone)";
			top.transform.p = null;
			if (position is Vector3 p) { top.transform.localPosition = p; top.transform.localRotation = rotation; }
			var all = Tree(top, true).ToList();
			scene.AddRange(all);
			depth++;
			try { foreach (var g in all) foreach (var c in g.comps.ToList()) if (!c.awoken && !c.dead && g.activeInHierarchy) Wake(c); }
			finally { depth--; }
			return map[o];
		}

		static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g);
			map[g] = n;
			foreach (var c in g.comps)
			{
				// The copy keeps every field, private ones included, and Redirect then remaps all
				// reference fields, lists, dictionaries and delegates. Unity's Instantiate copies
				// only serialized fields.
				var k = (Component)c.Copy();
				k.awoken = c is not MonoBehaviour;
				if (k is MonoBehaviour m) m.started = false;
				n.comps.Add(k);
				map[c] = k;
			}
			n.transform = (Transform)map[g.transform];
			foreach (var t in g.transform.children) Copy(t.go, map);
			return n;
		}

		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static void Redirect(Component c, Dictionary<Object, Object> map)
		{
			var t = c.GetType();
			if (!fields.TryGetValue(t, out var fs))
			{
				var l = new List<FieldInfo>();
				for (var k = t; k != typeof(Object); k = k.BaseType)
					l.AddRange(k.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => !f.FieldType.IsValueType && f.FieldType != typeof(string)));
				fields[t] = fs = l.ToArray();
			}
			foreach (var f in fs) f.SetValue(c, Map(f.GetValue(c), map));
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case Object o: return map.TryGetValue(o, out var n) ? n : o;
				case Array a:
					var b = (Array)a.Clone();
					for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
					return b;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var k = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) k.Add(Map(e, map));
					return k;
				case IDictionary dict:
					var nd = (IDictionary)Activator.CreateInstance(v.GetType());
					foreach (DictionaryEntry e in dict) nd[Map(e.Key, map)] = Map(e.Value, map);
					return nd;
				case Delegate d when d.Target is Object o2 && map.TryGetValue(o2, out var n2):
					return Delegate.CreateDelegate(d.GetType(), n2, d.Method);
				case Events.UnityEventBase u: return u.Copy(x => Map(x, map));
				default: return v;
			}
		}

		// Coroutines
		internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator e)
		{
			// An inactive owner gives null silently here. Unity logs an error and does not start
			// the coroutine.
			if (e == null || !mb || !mb.go.activeInHierarchy) return null;
			var c = new Coroutine { owner = mb };
			c.stack.Push(e);
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCo(MonoBehaviour mb)
		{
			foreach (var c in routines) if (c.owner == (object)mb) c.done = true;
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				var e = c.stack.Peek();
				bool more;
				depth++;
				try { more = e.MoveNext(); }
				catch (Exception x) { Debug.LogException(x); c.done = true; return; }
				finally { depth--; }
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				if (e.Current is IEnumerator n) { c.stack.Push(n); continue; }
				// Any other yielded value waits one frame, a Coroutine included. Unity makes a
				// yielded Coroutine wait until that coroutine ends.
				c.frame = frames + 1;
				c.until = e.Current is WaitForSeconds w ? clock + w.s : 0;
				return;
			}
		}
	}
}
