// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what src/ calls, plus what the host needs to build a scene.
// Written from the scripts' calls; Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.doomed.Add(obj);
		}

		// Only GameObjects are instantiated: the copy lands at the scene's root.
		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Copy(original.name + "(Clone)");
			Engine.Wake(copy);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Engine.kept.Add((GameObject)target);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		// A new object joins the scene at its root, as in the engine.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.roots.Add(this);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Wake(this);
			else if (was && !activeInHierarchy)
				Engine.Sleep();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, which calls Awake and OnEnable at once on a MonoBehaviour added to an
			// active object, this stub calls neither here; they come only when the object is later
			// woken.
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		// Active objects only; null when none has the name.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.All())
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		// Copies the components' field values and the children.
		internal GameObject Copy(string copyName)
		{
			GameObject copy = new GameObject(copyName) { activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			// The component copy is shallow: a field pointing into the original's hierarchy still
			// points there in the clone, whereas Unity's Instantiate redirects such references to
			// the clone's matching objects.
			foreach (Component c in components)
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(child.gameObject.name).transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour m)
				m.awoken = m.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
					Engine.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, destroyed;

		public void Invoke(string methodName, float time)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.time + time, order = Engine.order++ });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Timer t in Engine.timers.Concat(Engine.firing))
				if (t.owner == this && t.method == methodName)
					t.cancelled = true;
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(r => r.owner == this);
		}
	}

	// Position is the parent's position plus localPosition: no parent rotation or scale.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Quaternion rotation { get; }
		public int childCount => children.Count;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Detach();
			parent = p;
			if (p == null)
				Engine.roots.Add(gameObject);
			else
				p.children.Add(this);
			if (worldPositionStays)
				position = world;
		}

		internal void Detach()
		{
			if (parent == null)
				Engine.roots.Remove(gameObject);
			else
				parent.children.Remove(this);
		}
	}
}
