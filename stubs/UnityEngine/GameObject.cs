// Stand-in for the Unity engine (UnityEngine): GameObject (name, tag, layer, activity, components in order).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform _transform;
		internal bool _activeSelf = true;
		internal bool isAsset;
		internal bool dontDestroyOnLoad;
		private string _tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			_name = name;
			isAsset = Host.buildingPrefab > 0;
			_transform = new Transform();
			_transform._gameObject = this;
			components.Add(_transform);
			if (!isAsset)
				Host.roots.Add(this);
		}

		public Transform transform { get { return _transform; } }

		/// <summary>
		/// Any int is accepted as a layer in this stub, while Unity allows only 0 to 31 and reports
		/// an error for other values.
		/// </summary>
		public int layer { get; set; }

		public string tag
		{
			get { return _tag; }
			// Any string is accepted as a tag here, and null becomes "Untagged"; Unity throws for
			// a tag that is not defined in the tag list.
			set { _tag = value ?? "Untagged"; }
		}

		public bool activeSelf { get { return _activeSelf; } }

		/// <summary>Active itself and all its parents; prefab assets are never active in a hierarchy.</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset)
					return false;
				for (Transform t = _transform; (object)t != null; t = t._parent)
					if (!t._gameObject._activeSelf || t._gameObject.dying)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			_activeSelf = value;
			Host.SyncTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a new component (after any [RequireComponent] ones missing); Awake/OnEnable run at once.</summary>
		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
				throw new ArgumentException("AddComponent: " + componentType + " is not a concrete component type");
			if (componentType == typeof(Transform))
				return _transform;
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in new[] { req.m_Type0 })
				{
					if (needed != null && !needed.IsAbstract && GetComponent(needed) == null)
						AddComponent(needed);
				}
			}
			Component c = Host.NewComponent(componentType);
			c._gameObject = this;
			components.Add(c);
			Host.SyncComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		/// <summary>This object or a child (depth first), active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in _transform.children)
			{
				T found = child._gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		/// <summary>This object and its subtree, depth first; inactive objects only if includeInactive.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}

		private void CollectInChildren<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			foreach (Transform child in _transform.children)
				child._gameObject.CollectInChildren(found, includeInactive);
		}

		/// <summary>This object or a parent, nearest first, active objects only.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; (object)t != null; t = t._parent)
			{
				if (!t._gameObject.activeInHierarchy)
					continue;
				T found = t._gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>Calls the most derived method of that name on each MonoBehaviour here (with the argument if it takes one).</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && !mb.destroyed)
					Messages.Call(mb, methodName, value, true);
			}
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>The first active object of that name (a path "a/b" is looked up from a root).</summary>
		public static GameObject Find(string name)
		{
			if (name == null)
				return null;
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject root in Host.roots)
				{
					if (root.destroyed || root._name != parts[0])
						continue;
					Transform t = root._transform;
					for (int i = 1; i < parts.Length && (object)t != null; i++)
						t = t.Find(parts[i]);
					if ((object)t != null && t._gameObject.activeInHierarchy)
						return t._gameObject;
				}
				return null;
			}
			foreach (GameObject go in Host.AllObjects)
				if (go._name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.AllObjects)
				if (go._tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}
}
