// Stand-in for the Unity engine: the scene, the lifecycle messages, prefab cloning, coroutines and the
// frame driver. Host-only: Unity itself runs this part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host-only: the loaded scene and the frame loop.</summary>
	public static class Scene
	{
		public const float frameTime = 0.02f;
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float since;
		}
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Forgets the last scene: objects, prefabs, loaded assets, time, input and routines.</summary>
		public static void Reset()
		{
			roots.Clear();
			routines.Clear();
			frame = 0;
			Resources.Reset();
			Input.touches = new Touch[0];
			Input.inputString = "";
			GUI.fields.Clear();
			FacebookAndroidManager.Reset();
		}

		/// <summary>Every scene object (prefabs left out) in hierarchy order.</summary>
		public static List<GameObject> Objects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (Transform r in roots.ToArray()) if (!r.gameObject.isPrefab) Collect(r, list);
			return list;
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform c in t.children) Collect(c, list);
		}

		/// <summary>One frame: physics with FixedUpdate, Update, coroutines, OnGUI; then the typed text is cleared.</summary>
		public static void Step()
		{
			frame++;
			Run("FixedUpdate");
			foreach (GameObject go in Objects()) {
				Rigidbody rb = go.rigidbody;
				if (rb && go.activeSelf) rb.Step();
			}
			Run("Update");
			RunRoutines();
			GUI.fields.Clear();
			Run("OnGUI");
			Input.inputString = "";
		}

		static void Run(string message)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in list) {
				if (!Live(b)) continue;
				if (!b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
				if (Live(b)) Call(b, message, null);
			}
		}

		static bool Live(Behaviour b) { return b && b.enabled && b.gameObject.activeSelf; }

		/// <summary>Awake once, then OnEnable, for each component of an object that turns active.</summary>
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed) Call(c, "OnEnable", null);
		}

		internal static void WakeTree(GameObject go)
		{
			if (go.activeSelf) Wake(go);
			foreach (Transform t in go.transform) WakeTree(t.gameObject);
		}

		/// <summary>Calls a message on a component: a method of that name in its class or a base class,
		/// private or not, with the argument or without a parameter.</summary>
		internal static void Call(Component target, string method, object arg)
		{
			Type type = target.GetType();
			MethodInfo[] found;
			if (!methods.TryGetValue((type, method), out found)) {
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == method && m.GetParameters().Length <= 1) list.Add(m);
				methods[(type, method)] = found = list.ToArray();
			}
			MethodInfo plain = null;
			foreach (MethodInfo m in found) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) {
					if (plain == null) plain = m;
				} else if (arg != null) {
					object value = arg;
					Type p = ps[0].ParameterType;
					if (!p.IsInstanceOfType(arg)) {
						if (!(arg is IConvertible) || !typeof(IConvertible).IsAssignableFrom(p)) continue;
						value = Convert.ChangeType(arg, p);
					}
					m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new object[] { value }, null);
					return;
				}
			}
			if (plain != null) plain.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Clones a tree: names, tags, flags and transforms kept; each component a new instance
		/// with its public fields copied, references into the tree pointed at the clones.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component src = pair.Key as Component;
				if (src == null || src is Transform) continue;
				Component dst = (Component)pair.Value;
				foreach (FieldInfo f in src.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0) f.SetValue(dst, Remap(f.GetValue(src), map));
				dst.CopyFrom(src);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.activeSelf = src.activeSelf;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.rotation = src.transform.rotation;
			go.transform.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				Component clone = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in src.transform) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array a = value as Array;
			if (a == null) return value;
			Array copy = (Array)a.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			r.frame = frame;
			r.since = Time.time;
			return r.body.MoveNext();
		}

		/// <summary>Resumes each routine whose wait is over: WaitForSeconds on Time.time, a WWW once
		/// done, null after one frame. A routine stops with its owner's object.</summary>
		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject || !r.owner.gameObject.activeSelf) {
					routines.Remove(r);
					continue;
				}
				object wait = r.body.Current;
				WaitForSeconds seconds = wait as WaitForSeconds;
				WWW www = wait as WWW;
				if (r.frame == frame) continue;
				if (seconds != null && Time.time < r.since + seconds.seconds - frameTime / 2) continue;
				if (www != null && !www.isDone) continue;
				if (!Advance(r)) routines.Remove(r);
			}
		}
	}
}
