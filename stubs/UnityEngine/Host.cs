// Stand-in for the Unity engine (UnityEngine): Host-only. The part the engine plays around the scripts: the live
// objects, scenes and prefabs, the frame loop and the life cycle (Awake/OnEnable/Start/OnDisable/OnDestroy).
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	// Host-only: the whole class is the host's (the example's and the tests') handle on the engine.
	public static class Host
	{
		// Host-only: length of one frame.
		public static float FrameSeconds = 1f / 30f;

		// Host-only: where Debug.Log lines and caught exceptions go.
		public static Action<string> Log = Console.WriteLine;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static int buildDepth;     // > 0 while a scene (or an Instantiate copy) is built: Awake/OnEnable wait
		internal static int buildingPrefab; // > 0 while a prefab is built: new objects are assets
		internal static long frame;

		private static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static readonly List<Object> pendingDestroy = new List<Object>();
		private static readonly List<(int index, string name, bool additive)> pendingLoads = new List<(int, string, bool)>();

		// Host-only: registers a scene; build() creates its objects (Awake/OnEnable once the whole build is done).
		public static void RegisterScene(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = (name, build);
		}

		// Host-only: makes a prefab asset: a root named name, build(root) adds its components and children.
		// The tree is outside the world (no messages, not found, no physics); Instantiate(prefab) makes a live copy.
		public static GameObject BuildPrefab(string name, Action<GameObject> build)
		{
			GameObject root;
			buildingPrefab++;
			try
			{
				root = new GameObject(name);
				if (build != null)
					build(root);
			}
			finally
			{
				buildingPrefab--;
			}
			prefabs[name] = root;
			return root;
		}

		// Host-only: the prefab registered under that name, or null.
		public static GameObject GetPrefab(string name)
		{
			GameObject p;
			return name != null && prefabs.TryGetValue(name, out p) ? p : null;
		}

		// Host-only: one frame of FrameSeconds, in the order of the contract.
		public static void Step()
		{
			frame++;
			Time.Advance(FrameSeconds);
			Input.BeginFrame();

			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.hostOn && !mb.started && !mb.dying && !mb.destroyed)
				{
					mb.started = true;
					Messages.Call(mb, "Start");
				}
			}

			Physics2D.Simulate(Time.deltaTime);

			CallOnStarted("Update");
			Coroutines.RunFrame();
			Animator.Tick(Time.deltaTime);
			CallOnStarted("LateUpdate");
			Renderer.UpdateVisibility();

			FlushDestroys();
			FlushLoads();
		}

		// Host-only: Step() until that many seconds of unscaled time have passed.
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameSeconds - 1e-4);
			for (int i = 0; i < frames; i++)
				Step();
		}

		// Host-only: destroys every live object (OnDisable/OnDestroy called), forgets scenes, prefabs, pending loads,
		// coroutines, input; time back to 0, timeScale 1; drops the PlayerPrefs cache (the file is kept).
		public static void Reset()
		{
			foreach (GameObject root in roots.ToArray())
				if (!root.destroyed)
					DestroyNow(root);
			roots.Clear();
			scenes.Clear();
			prefabs.Clear();
			pendingDestroy.Clear();
			pendingLoads.Clear();
			Coroutines.Clear();
			Input.Reset();
			Time.Reset();
			PlayerPrefs.DropCache();
			Resources.Forget();
			buildDepth = 0;
			buildingPrefab = 0;
			frame = 0;
		}

		// Host-only: live root objects, in creation order.
		public static IEnumerable<GameObject> RootObjects
		{
			get
			{
				List<GameObject> live = new List<GameObject>();
				foreach (GameObject go in roots)
					if (!go.destroyed)
						live.Add(go);
				return live;
			}
		}

		// Host-only: live objects (not prefab assets, not destroyed), depth-first, for SYSTEMS.
		internal static IEnumerable<GameObject> AllObjects
		{
			get
			{
				List<GameObject> all = new List<GameObject>();
				foreach (GameObject root in roots.ToArray())
					Collect(root, all);
				return all;
			}
		}

		private static void Collect(GameObject go, List<GameObject> all)
		{
			if (go.destroyed)
				return;
			all.Add(go);
			foreach (Transform child in go._transform.children)
				Collect(child._gameObject, all);
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in AllObjects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
			return list;
		}

		private static void CallOnStarted(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.hostOn && mb.started && !mb.dying && !mb.destroyed)
					Messages.Call(mb, message);
		}

		// ---- life cycle ----

		internal static Component NewComponent(Type type)
		{
			return (Component)NewObject(type);
		}

		internal static object NewObject(Type type)
		{
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>Brings every component of the subtree in line with its activity (Awake, OnEnable, OnDisable).</summary>
		internal static void SyncTree(GameObject go)
		{
			if (buildDepth > 0 || go.isAsset || go.destroyed)
				return;
			foreach (Component c in go.components.ToArray())
				SyncComponent(c);
			foreach (Transform child in go._transform.children.ToArray())
				SyncTree(child._gameObject);
		}

		/// <summary>
		/// Awake once the object is first active in the hierarchy; then OnEnable + HostEnabled when it becomes enabled in an
		/// active hierarchy, OnDisable + HostDisabled when it stops being so. Deactivation stops its coroutines.
		/// </summary>
		internal static void SyncComponent(Component c)
		{
			if (buildDepth > 0)
				return;
			GameObject go = c._gameObject;
			if ((object)go == null || go.isAsset || c.destroyed)
				return;
			MonoBehaviour mb = c as MonoBehaviour;
			bool active = go.activeInHierarchy && !c.dying;
			if (active && !c.awoken)
			{
				c.awoken = true;
				if ((object)mb != null)
					Messages.Call(mb, "Awake");
				active = go.activeInHierarchy && !c.dying && !c.destroyed;
			}
			bool on = active && c.EnabledSelf;
			if (on && !c.hostOn)
			{
				c.hostOn = true;
				if ((object)mb != null)
					Messages.Call(mb, "OnEnable");
				CallHook(c, true);
			}
			else if (!on && c.hostOn)
			{
				c.hostOn = false;
				if ((object)mb != null)
					Messages.Call(mb, "OnDisable");
				CallHook(c, false);
			}
			if (!go.activeInHierarchy && (object)mb != null)
				Coroutines.StopAll(mb);
		}

		private static void CallHook(Component c, bool enabled)
		{
			try
			{
				if (enabled)
					c.HostEnabled();
				else
					c.HostDisabled();
			}
			catch (Exception e)
			{
				Messages.Report(e);
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		private static void FlushDestroys()
		{
			for (int guard = 0; pendingDestroy.Count > 0 && guard < 100; guard++)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch)
					if (o)
						DestroyNow(o);
			}
		}

		/// <summary>Destroys at once: OnDisable for the subtree, then OnDestroy (for what had awoken), then gone.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (!obj || obj.dying)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if ((object)go == null && (object)comp == null)
			{
				obj.destroyed = true;
				return;
			}
			if ((object)comp != null)
			{
				if (comp is Transform)
				{
					Log("Can't destroy Transform component of '" + comp.name + "'. Destroy the GameObject instead.");
					return;
				}
				comp.dying = true;
				SyncComponent(comp);
				if (comp is MonoBehaviour)
				{
					Coroutines.StopAll((MonoBehaviour)comp);
					Coroutines.CancelInvokes((MonoBehaviour)comp);
					if (comp.awoken)
						Messages.Call((MonoBehaviour)comp, "OnDestroy");
				}
				comp._gameObject.components.Remove(comp);
				comp.destroyed = true;
				return;
			}

			List<GameObject> tree = new List<GameObject>();
			Gather(go, tree);
			foreach (GameObject g in tree)
				g.dying = true;
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray())
				{
					c.dying = true;
					SyncComponent(c);
					if (c is MonoBehaviour)
					{
						Coroutines.StopAll((MonoBehaviour)c);
						Coroutines.CancelInvokes((MonoBehaviour)c);
					}
				}
			}
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && c.awoken)
						Messages.Call((MonoBehaviour)c, "OnDestroy");
			Transform t = go._transform;
			if ((object)t._parent != null)
				t._parent.children.Remove(t);
			else
				roots.Remove(go);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
		}

		private static void Gather(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go._transform.children.ToArray())
				Gather(child._gameObject, tree);
		}

		// ---- scenes ----

		internal static void QueueLoad(int index, string name, bool additive)
		{
			pendingLoads.Add((index, name, additive));
		}

		private static void FlushLoads()
		{
			var batch = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (var load in batch)
			{
				int index = load.index;
				if (load.name != null)
				{
					index = -1;
					foreach (var pair in scenes)
						if (pair.Value.name == load.name)
							index = pair.Key;
				}
				(string name, Action build) scene;
				if (!scenes.TryGetValue(index, out scene))
				{
					Log("Level '" + (load.name ?? index.ToString()) + "' (-1) couldn't be loaded because it has not been added to the build settings.");
					continue;
				}
				if (!load.additive)
				{
					foreach (GameObject root in roots.ToArray())
						if (!root.destroyed && !root.dontDestroyOnLoad)
							DestroyNow(root);
				}
				buildDepth++;
				try
				{
					if (scene.build != null)
						scene.build();
				}
				finally
				{
					buildDepth--;
				}
				if (buildDepth == 0)
					foreach (GameObject root in roots.ToArray())
						SyncTree(root);
			}
		}
	}
}
