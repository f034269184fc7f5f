// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy, local/world position, scale, z rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// 2D transform: the world point of a local point p is parent.TransformPoint(localPosition + R(z) * (scale * p)).
	/// Only the z angle rotates; x and y euler angles are kept as given (and added up the chain).
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 _localPosition;
		internal Vector3 _localEuler;
		internal Vector3 _localScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition
		{
			get { return _localPosition; }
			set { _localPosition = value; }
		}

		public Vector3 position
		{
			get { return (object)_parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = (object)_parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Vector3 localScale
		{
			get { return _localScale; }
			set { _localScale = value; }
		}

		/// <summary>The product of the scales up the chain.</summary>
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = _localScale;
				for (Transform t = _parent; (object)t != null; t = t._parent)
					s = new Vector3(s.x * t._localScale.x, s.y * t._localScale.y, s.z * t._localScale.z);
				return s;
			}
		}

		public Vector3 localEulerAngles
		{
			get { return Wrap(_localEuler); }
			set { _localEuler = value; }
		}

		public Vector3 eulerAngles
		{
			get { return Wrap(WorldEuler()); }
			set { _localEuler = (object)_parent == null ? value : value - _parent.WorldEuler(); }
		}

		private Vector3 WorldEuler()
		{
			Vector3 e = _localEuler;
			for (Transform t = _parent; (object)t != null; t = t._parent)
				e = e + t._localEuler;
			return e;
		}

		private static float Wrap(float a)
		{
			a %= 360f;
			if (a < 0f)
				a += 360f;
			return a;
		}

		private static Vector3 Wrap(Vector3 e) { return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }

		/// <summary>Local point of this transform to world.</summary>
		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = LocalToParent(position);
			return (object)_parent == null ? p : _parent.TransformPoint(p);
		}

		/// <summary>World point to this transform's local space.</summary>
		internal Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = (object)_parent == null ? position : _parent.InverseTransformPoint(position);
			return ParentToLocal(p);
		}

		private Vector3 LocalToParent(Vector3 p)
		{
			float sx = p.x * _localScale.x, sy = p.y * _localScale.y, sz = p.z * _localScale.z;
			float a = _localEuler.z * Mathf.Deg2Rad;
			float c = Mathf.Cos(a), s = Mathf.Sin(a);
			return new Vector3(_localPosition.x + c * sx - s * sy, _localPosition.y + s * sx + c * sy, _localPosition.z + sz);
		}

		private Vector3 ParentToLocal(Vector3 p)
		{
			float dx = p.x - _localPosition.x, dy = p.y - _localPosition.y, dz = p.z - _localPosition.z;
			float a = -_localEuler.z * Mathf.Deg2Rad;
			float c = Mathf.Cos(a), s = Mathf.Sin(a);
			float rx = c * dx - s * dy, ry = s * dx + c * dy;
			return new Vector3(Div(rx, _localScale.x), Div(ry, _localScale.y), Div(dz, _localScale.z));
		}

		private static float Div(float v, float d) { return d == 0f ? 0f : v / d; }

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		/// <summary>Moves this transform under parent (null: a root), keeping its world position, rotation and scale if asked.</summary>
		internal void SetParent(Transform parent, bool worldPositionStays)
		{
			if ((object)parent == (object)_parent)
				return;
			for (Transform t = parent; (object)t != null; t = t._parent)
				if ((object)t == this)
					return; // would make a cycle
			Vector3 worldPos = position;
			Vector3 worldEuler = WorldEuler();
			Vector3 worldScale = lossyScale;
			if ((object)_parent != null)
				_parent.children.Remove(this);
			else
				Host.roots.Remove(_gameObject);
			_parent = parent;
			if ((object)parent != null)
				parent.children.Add(this);
			else if (!_gameObject.isAsset && !_gameObject.destroyed)
				Host.roots.Add(_gameObject);
			if (worldPositionStays)
			{
				if ((object)parent == null)
				{
					_localScale = worldScale;
					_localEuler = worldEuler;
					_localPosition = worldPos;
				}
				else
				{
					Vector3 ps = parent.lossyScale;
					_localScale = new Vector3(ps.x == 0f ? _localScale.x : worldScale.x / ps.x,
						ps.y == 0f ? _localScale.y : worldScale.y / ps.y, ps.z == 0f ? _localScale.z : worldScale.z / ps.z);
					_localEuler = worldEuler - parent.WorldEuler();
					_localPosition = parent.InverseTransformPoint(worldPos);
				}
			}
			Host.SyncTree(_gameObject);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A direct child by name (inactive too); "a/b" walks down.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
				{
					if (child._gameObject._name == part)
					{
						next = child;
						break;
					}
				}
				if ((object)next == null)
					return null;
				t = next;
			}
			return t;
		}

		/// <summary>The direct children, in sibling order (a copy, so the loop may change them).</summary>
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
