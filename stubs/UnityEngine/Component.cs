// Stand-in for the Unity engine (UnityEngine): Component (the base of everything on a GameObject) and Behaviour (enabled).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;
		// Life-cycle state kept by the host: Awake done, "enabled in an active hierarchy" (OnEnable/HostEnabled done), Start done.
		internal bool awoken;
		internal bool hostOn;
		internal bool started;

		internal override string GetNameCore() { return (object)_gameObject != null ? _gameObject._name : _name; }
		internal override void SetNameCore(string value)
		{
			if ((object)_gameObject != null)
				_gameObject._name = value;
			else
				_name = value;
		}

		public Transform transform { get { return (object)_gameObject != null ? _gameObject._transform : null; } }
		public GameObject gameObject { get { return _gameObject; } }

		public string tag
		{
			get { return _gameObject.tag; }
			set { _gameObject.tag = value; }
		}

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }

		// The engine's old shortcut properties: the first such component on this object.
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>Whether the component itself counts as enabled (Behaviour: its enabled flag).</summary>
		internal virtual bool EnabledSelf { get { return true; } }

		// Host-only: called when the component becomes enabled in an active hierarchy (the OnEnable moment).
		internal virtual void HostEnabled() { }

		// Host-only: called when it stops being so (deactivation, disable, destroy).
		internal virtual void HostDisabled() { }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				Host.SyncComponent(this);
			}
		}

		internal override bool EnabledSelf { get { return _enabled; } }

		public bool isActiveAndEnabled
		{
			get { return _enabled && !destroyed && (object)_gameObject != null && _gameObject.activeInHierarchy; }
		}
	}
}
