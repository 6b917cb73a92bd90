// Stand-in for the Unity engine (UnityEngine.dll): objects, components and messages, only as far as the game calls them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			var t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.localRotation);
		}

		// A clone of a prefab or object: a copy of each component, then Awake on the clone.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var src = (GameObject)original;
			var go = new GameObject(src.name + "(Clone)") { tag = src.tag };
			go.transform.localScale = src.transform.localScale;
			go.transform.position = position;
			go.transform.localRotation = rotation;
			foreach (var c in src.components)
				if (!(c is Transform))
					go.Attach((Component)c.MemberwiseClone());
			foreach (var c in go.components.ToArray())
				Engine.Send(c, "Awake");
			return go;
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal readonly bool prefab;

		public GameObject(string name) : this(name, false) { }

		// Stand-in: a prefab is not in the scene; it runs, draws and is found only as a clone.
		public GameObject(string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			Attach(transform);
			if (!prefab)
				Engine.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			c.started = false;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (!prefab)
				Engine.Send(c, "Awake");
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray())
				Engine.Send(c, methodName, value);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.After(time, this, () => Engine.Send(this, methodName), repeatRate);
		}

		public static void print(object message) { System.Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// No rotation or scale is passed down to children: a child's position is its parent's plus its own.
	public class Transform : Component
	{
		Transform _parent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		// The world position stays when the parent changes, as in Unity.
		public Transform parent
		{
			get { return _parent; }
			set { var p = position; _parent = value; position = p; }
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
	}
}
