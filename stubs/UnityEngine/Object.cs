// Stand-in for the Unity engine (UnityEngine): UnityEngine.Object, the base of every engine object
// (null semantics for destroyed objects, Instantiate, Destroy, DontDestroyOnLoad, FindObjectsOfType).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string _name = "";
		internal bool destroyed;
		internal bool dying; // being destroyed: OnDisable/OnDestroy under way

		public string name
		{
			get { return GetNameCore(); }
			set { SetNameCore(value); }
		}

		internal virtual string GetNameCore() { return _name; }
		internal virtual void SetNameCore(string value) { _name = value; }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && (object)o == null)
				return false;
			return this == o;
		}

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Copies a GameObject (with its whole subtree), or the GameObject of a component (returning the copy's
		/// matching component), or a ScriptableObject. Components are made anew, then their serialized fields copied;
		/// references into the copied tree point at the copies. The copy is live: Awake/OnEnable run at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original);
		}

		/// <summary>Destroys the object at the end of the frame (a GameObject with its whole subtree).</summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			Host.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj)
				return;
			Host.DestroyNow(obj);
		}

		/// <summary>Keeps the object's root through single scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
				go = ((Component)target).gameObject;
			if (!go)
				return;
			Transform t = go.transform;
			while ((object)t._parent != null)
				t = t._parent;
			t.gameObject.dontDestroyOnLoad = true;
		}

		/// <summary>Every object of type T on an active GameObject (components), in hierarchy order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.AllObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				T asGo = (Object)go as T;
				if ((object)asGo != null)
					found.Add(asGo);
				foreach (Component c in go.components)
				{
					T asT = c as T;
					if ((object)asT != null && !c.destroyed)
						found.Add(asT);
				}
			}
			return found.ToArray();
		}
	}
}

namespace UnityEngine
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>
	/// Instantiate's copying: a new tree of new objects, each component made anew (so field initialisers run), then its
	/// serialized fields copied: public or [SerializeField] fields (not readonly, not [NonSerialized]) of serializable
	/// types (numbers, strings, enums, engine structs, engine objects, [Serializable] classes, lists and arrays of these),
	/// the same rule for game and engine types. References to objects inside the copied tree point at the copies.
	/// </summary>
	internal static class Cloner
	{
		private static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Instantiate(Object original)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject source = original as GameObject;
			if ((object)source == null && original is Component)
				source = ((Component)original)._gameObject;
			if ((object)source == null)
			{
				Object copy = (Object)Host.NewObject(original.GetType());
				copy._name = original._name + "(Clone)";
				CopyFields(original, copy, map);
				return copy;
			}
			GameObject root;
			Host.buildDepth++;
			try
			{
				root = CopyTree(source, null, map);
				root._name = source._name + "(Clone)";
				Transform st = source._transform;
				root._transform._localPosition = st.position;
				root._transform._localEuler = st.eulerAngles;
				foreach (var pair in map)
				{
					Component from = pair.Key as Component;
					if ((object)from != null && !(from is Transform))
						CopyFields(from, pair.Value, map);
				}
			}
			finally
			{
				Host.buildDepth--;
			}
			Host.SyncTree(root);
			return map[original];
		}

		private static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src._name);
			map[src] = go;
			go.tag = src.tag;
			go.layer = src.layer;
			go._activeSelf = src._activeSelf;
			Transform t = go._transform, st = src._transform;
			map[st] = t;
			t._localPosition = st._localPosition;
			t._localEuler = st._localEuler;
			t._localScale = st._localScale;
			if ((object)parent != null)
			{
				Host.roots.Remove(go);
				t._parent = parent;
				parent.children.Add(t);
			}
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component nc = Host.NewComponent(c.GetType());
				nc._gameObject = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.children.ToArray())
				CopyTree(child._gameObject, t, map);
			return go;
		}

		private static bool IsBase(Type t)
		{
			return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(Transform);
		}

		private static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
		{
			if (src is Behaviour)
				((Behaviour)dst)._enabled = ((Behaviour)src)._enabled;
			for (Type t = src.GetType(); !IsBase(t); t = t.BaseType)
				CopyDeclaredFields(t, src, dst, map, depth);
		}

		private static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || !IsSerializable(f.FieldType))
					continue;
				f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
			}
		}

		/// <summary>Whether the engine would serialize a game field of this type.</summary>
		private static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t == typeof(string) || t.IsEnum)
				return true;
			if (typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsValueType && t.Assembly == engine)
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
				return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly;
		}

		private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
				return null;
			Object o = v as Object;
			if ((object)o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type vt = v.GetType();
			if (vt.IsValueType || v is string || v is Delegate || depth > 8)
				return v;
			if (vt.IsArray && vt.GetArrayRank() == 1)
			{
				Array from = (Array)v;
				Array to = Array.CreateInstance(vt.GetElementType(), from.Length);
				for (int i = 0; i < from.Length; i++)
					to.SetValue(CopyValue(from.GetValue(i), map, depth + 1), i);
				return to;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList from = (IList)v;
				IList to = (IList)Activator.CreateInstance(vt);
				foreach (object item in from)
					to.Add(CopyValue(item, map, depth + 1));
				return to;
			}
			// A [Serializable] class: a new instance with its serialized fields copied.
			object made = Host.NewObject(vt);
			for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
				CopyDeclaredFields(t, v, made, map, depth + 1);
			return made;
		}
	}
}
