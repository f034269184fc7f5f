// Stand-in for the Unity engine (UnityEngine): Screen (the size of the window in pixels).
namespace UnityEngine
{
	public static class Screen
	{
		private static int _width = 1024;
		private static int _height = 768;

		public static int width
		{
			get { return _width; }
			set { _width = value; } // Host-only: setter
		}

		public static int height
		{
			get { return _height; }
			set { _height = value; } // Host-only: setter
		}
	}
}
