// Stand-in for the Unity engine (UnityEngine): renderers, sprites and materials as plain state, and
// OnBecameVisible/OnBecameInvisible against the main camera's view.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Something drawn. Its bounds are those of a 1x1-unit placeholder: centred on the object,
	/// as large as its scale.
	/// </summary>
	public class Renderer : Component
	{
		[SerializeField]
		internal bool m_Enabled = true;
		[SerializeField]
		internal Material[] m_Materials = { new Material() };
		[SerializeField]
		internal int m_SortingLayerID;

		// Whether it was last found in the main camera's view (starts invisible).
		internal bool hostVisible;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material[] materials
		{
			get { return m_Materials; }
			set { m_Materials = value ?? new Material[0]; }
		}

		public int sortingLayerID
		{
			get { return m_SortingLayerID; }
			set { m_SortingLayerID = value; }
		}

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		/// <summary>
		/// Each frame (called by the host): an enabled renderer on an active object is visible while its
		/// bounds overlap Camera.main's view; on a change its object gets OnBecameVisible or
		/// OnBecameInvisible. A renderer whose object went inactive turns invisible without a message.
		/// </summary>
		internal static void UpdateVisibility()
		{
			Camera cam = Camera.main;
			bool haveView = cam != null;
			float left = 0, right = 0, bottom = 0, top = 0;
			if (haveView)
			{
				Vector3 c = cam.transform.position;
				float halfHeight = cam.orthographicSize;
				float halfWidth = Screen.height > 0 ? halfHeight * Screen.width / Screen.height : halfHeight;
				left = c.x - halfWidth;
				right = c.x + halfWidth;
				bottom = c.y - halfHeight;
				top = c.y + halfHeight;
			}

			List<Renderer> renderers = new List<Renderer>();
			foreach (GameObject go in Host.AllObjects)
				renderers.AddRange(go.GetComponents<Renderer>());

			foreach (Renderer r in renderers)
			{
				if (r == null)
					continue;
				GameObject go = r.gameObject;
				bool active = go != null && go.activeInHierarchy;
				bool visible = false;
				if (active && r.m_Enabled && haveView)
				{
					Vector3 p = r.transform.position;
					Vector3 s = r.transform.lossyScale;
					float hx = Math.Abs(s.x) / 2f;
					float hy = Math.Abs(s.y) / 2f;
					visible = p.x + hx >= left && p.x - hx <= right && p.y + hy >= bottom && p.y - hy <= top;
				}
				if (visible == r.hostVisible)
					continue;
				r.hostVisible = visible;
				if (active)
					go.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		[SerializeField]
		internal Sprite m_Sprite;
		[SerializeField]
		internal Color m_Color = new Color(1f, 1f, 1f, 1f);

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}

	/// <summary>
	/// A blank placeholder image, known by its name.
	/// </summary>
	public sealed class Sprite : Object
	{
		public Sprite()
		{
		}
	}

	/// <summary>
	/// A blank placeholder material, known by its name.
	/// </summary>
	public class Material : Object
	{
		[SerializeField]
		internal int m_RenderQueue = 2000;

		public Material()
		{
		}

		public int renderQueue
		{
			get { return m_RenderQueue; }
			set { m_RenderQueue = value; }
		}
	}
}
