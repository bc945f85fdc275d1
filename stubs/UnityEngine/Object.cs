// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		internal readonly long id = ++Host.ids;
		string n = "";
		public virtual string name { get => n; set => n = value; }
		public static implicit operator bool(Object o) => o is not null && !o.dead;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b ? this == b : o == null && !this;
		public override int GetHashCode() => id.GetHashCode();
		public override string ToString() => name;
		internal Object Copy() => (Object)MemberwiseClone();

		public static void Destroy(Object o) => Host.Destroy(o);
		public static Object Instantiate(Object o) => Host.Clone(o, null, default);
		public static T Instantiate<T>(T o, Vector3 position, Quaternion rotation) where T : Object => (T)Host.Clone(o, position, rotation);
		public static Object[] FindObjectsOfType(Type t) =>
			Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).Where(c => t.IsInstanceOfType(c) && !c.dead).ToArray();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true, asset;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; internal set; }
		internal GameObject(GameObject src) { name = src.name; tag = src.tag; layer = src.layer; self = src.self; }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { go = this, awoken = true };
			comps.Add(transform);
			Host.scene.Add(this);
			foreach (var t in components) AddComponent(t);
		}
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.p is null || transform.p.go.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
		}
		public Component AddComponent(Type t)
		{
			if (t == typeof(RectTransform) || t.Namespace == "UnityEngine.UI" || t == typeof(Canvas)) Host.MakeRect(this);
			if (typeof(Transform).IsAssignableFrom(t)) return transform;
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) is null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			comps.Add(c);
			Host.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type t) => comps.FirstOrDefault(t.IsInstanceOfType);
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			if (includeInactive || activeInHierarchy) Collect(l, includeInactive);
			return l.ToArray();
		}
		void Collect<T>(List<T> l, bool all)
		{
			l.AddRange(comps.OfType<T>());
			foreach (var c in transform.children) if (all || c.go.self) c.go.Collect(l, all);
		}
		/// <summary>
		/// Matches the name exactly. Unity also reads a name containing slashes as a path through
		/// parents.
		/// </summary>
		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag that no object has gives null here, whatever the tag. Unity throws when the tag is
		/// not defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		bool en = true;
		public bool enabled
		{
			get => en;
			set
			{
				if (en == value) return;
				en = value;
				if (this is MonoBehaviour && awoken && !dead && go.activeInHierarchy) Host.Msg(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCo(this, routine);
		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Call { mb = this, name = methodName, due = Host.clock + time });
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal long frame;
		internal double until;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float s;
		public WaitForSeconds(float seconds) { s = seconds; }
	}
}
