// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>False for null and for a destroyed object, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>Clones the whole tree of a game object; see Scene.Clone.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Scene.Clone((GameObject)original);
			clone.transform.localPosition = position;
			clone.transform.rotation = rotation;
			Scene.WakeTree(clone);
			return clone;
		}

		/// <summary>Destroys at once: a game object with its children, or one component.</summary>
		public static void Destroy(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go != null) {
				go.transform.Detach();
				go.MarkDestroyed();
			} else if (c != null) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else {
				obj.destroyed = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public bool isPrefab; // host-only: a prefab is never found, woken or sent a message

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Scene.roots.Add(transform);
		}

		/// <summary>Unity 3: each object has its own flag, and an inactive parent does not hide its children.</summary>
		public bool active {
			get { return activeSelf; }
			set {
				if (activeSelf == value) return;
				activeSelf = value;
				if (value && inScene) Scene.Wake(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform t in transform) t.gameObject.SetActiveRecursively(state);
		}

		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform t in transform) t.gameObject.MarkDestroyed();
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeSelf && inScene) Scene.Wake(c);
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method on every component that has it, private ones and ones without the parameter too.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!inScene) return;
			foreach (Component c in components.ToArray()) if (!c.destroyed) Scene.Call(c, methodName, value);
		}

		/// <summary>The first active scene object with the tag, in hierarchy order.</summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Scene.Objects()) if (go.activeSelf && go.tag == tag) return go;
			return null;
		}

		/// <summary>The first active scene object with the name, in hierarchy order.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.Objects()) if (go.activeSelf && go.name == name) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		/// <summary>Copies what public fields don't hold when the component is cloned.</summary>
		internal virtual void CopyFrom(Component source) { }
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;

		/// <summary>Turning it on calls OnEnable when the object is awake and active.</summary>
		public bool enabled {
			get { return enabledSelf; }
			set {
				if (enabledSelf == value) return;
				enabledSelf = value;
				if (value && awoken && gameObject.activeSelf && gameObject.inScene) Scene.Call(this, "OnEnable", null);
			}
		}

		internal override void CopyFrom(Component source) { enabledSelf = ((Behaviour)source).enabledSelf; }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now; Scene.Step resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) { Scene.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Translation only: position is the parent's position plus localPosition; rotation and
	/// scale are stored and never composed.</summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;

		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return parentT != null ? parentT.position + localPosition : localPosition; }
			set { localPosition = parentT != null ? value - parentT.position : value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>Keeps the world position, as in Unity.</summary>
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Detach();
				parentT = value;
				(value != null ? value.children : Scene.roots).Add(this);
				position = p;
			}
		}

		internal void Detach() { (parentT != null ? parentT.children : Scene.roots).Remove(this); }

		public Transform root { get { return parentT != null ? parentT.root : this; } }

		public Transform FindChild(string name)
		{
			foreach (Transform t in children) if (t.name == name) return t;
			return null;
		}

		/// <summary>A path of child names such as "a/b/c".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				if (t == null) return null;
				t = t.FindChild(part);
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
