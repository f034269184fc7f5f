// Stand-in for the Unity engine (UnityEngine): Input (the mouse, set by the host).
namespace UnityEngine
{
	public static class Input
	{
		private static Vector3 asked;
		private static bool askedHeld;
		private static bool held, wasHeld;

		/// <summary>The mouse position in pixels (0,0 bottom left).</summary>
		public static Vector3 mousePosition { get; private set; }

		/// <summary>Held (button 0 only).</summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }

		/// <summary>Pressed in this frame.</summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }

		/// <summary>Released in this frame.</summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }

		// Host-only: where the mouse is and whether button 0 is held; the edges are computed at the start of the next frame.
		public static void SetMouse(Vector3 screenPosition, bool held)
		{
			asked = screenPosition;
			askedHeld = held;
		}

		internal static void BeginFrame()
		{
			wasHeld = held;
			held = askedHeld;
			mousePosition = asked;
		}

		internal static void Reset()
		{
			asked = Vector3.zero;
			askedHeld = held = wasHeld = false;
			mousePosition = Vector3.zero;
		}
	}
}
