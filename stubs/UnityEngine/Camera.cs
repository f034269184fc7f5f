// Stand-in for the Unity engine (UnityEngine): Camera (always orthographic, looking down -z at its position).
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		[SerializeField]
		internal float m_OrthographicSize = 5f;

		/// <summary>Half the height of the view in world units.</summary>
		public float orthographicSize
		{
			get { return m_OrthographicSize; }
			set { m_OrthographicSize = value; }
		}

		/// <summary>Screen width over height.</summary>
		public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.AllObjects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy)
						continue;
					foreach (Component c in go.components)
					{
						Camera cam = c as Camera;
						if ((object)cam != null && cam.enabled)
							return cam;
					}
				}
				return null;
			}
		}

		private float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		/// <summary>Pixels (0,0 bottom left) to world; z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float ppu = PixelsPerUnit;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / ppu, c.y + (position.y - Screen.height / 2f) / ppu, c.z + position.z);
		}

		/// <summary>World to pixels (0,0 bottom left); z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float ppu = PixelsPerUnit;
			return new Vector3((position.x - c.x) * ppu + Screen.width / 2f, (position.y - c.y) * ppu + Screen.height / 2f, position.z - c.z);
		}
	}
}
