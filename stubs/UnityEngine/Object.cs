// Stand-in for the Unity engine's object model (Object, GameObject): scene membership, active state,
// components, Find, tags, Instantiate clones and deferred Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		internal bool destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Only the same reference is Equals here, so a destroyed object is == null but not
		/// Equals(null); Unity's Equals treats it as null, like ==.
		/// </summary>
		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			PlayerLoop.destroyQueue.Add(obj);
		}

		static Object Copy(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = source.Clone(null);
			if (original is Component)
				return copy.components[source.components.IndexOf((Component)original)];
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Copy(original);
			Transform t = copy is Component ? ((Component)copy).transform : ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		// Components of active scene objects only.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in PlayerLoop.scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							found.Add(c);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool m_activeSelf = true;

		public GameObject(string name) : this(name, true)
		{
		}

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				PlayerLoop.scene.Add(this);
		}

		// A prefab: an object outside the scene, seen by no Find, that Instantiate copies into it.
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, false);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag; Unity also runs the components' OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			m_activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Finds the component type by its class name in the loaded assemblies.
		public Component AddComponent(string className)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(className);
				if (type != null && typeof(Component).IsAssignableFrom(type))
					return AddComponent(type);
			}
			throw new ArgumentException("no component class " + className);
		}

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.m_gameObject = this;
			components.Add(c);
			if (c is Behaviour)
				PlayerLoop.behaviours.Add((Behaviour)c);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Copies the object, its components and children into the scene.
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, true);
			copy.components.Clear();
			copy.tag = tag;
			copy.m_activeSelf = m_activeSelf;
			foreach (Component c in components)
				copy.Attach(c.Copy());
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in PlayerLoop.scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// An undefined tag simply finds nothing here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.scene)
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}
}
