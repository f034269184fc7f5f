// Stand-in for the Unity engine (UnityEngine): Time (scaled time, frame times, timeScale).
namespace UnityEngine
{
	public static class Time
	{
		private static double now;
		private static float scale = 1f;

		/// <summary>Scaled seconds since the start (frozen while timeScale is 0).</summary>
		public static float time { get { return (float)now; } }

		public static float deltaTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float frameSeconds)
		{
			unscaledDeltaTime = frameSeconds;
			deltaTime = frameSeconds * scale;
			now += deltaTime;
		}

		internal static void Reset()
		{
			now = 0;
			scale = 1f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
		}
	}
}
