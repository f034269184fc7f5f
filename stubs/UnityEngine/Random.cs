// Stand-in for the Unity engine (UnityEngine): Random.Range.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random source = new System.Random();

		/// <summary>A float in [min, max], both ends included.</summary>
		public static float Range(float min, float max)
		{
			float t = source.Next(0, (1 << 24) + 1) / (float)(1 << 24); // 0 and 1 both reachable
			return min + t * (max - min);
		}

		/// <summary>An int in [min, max): the maximum excluded (min itself if max &lt;= min).</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : source.Next(min, max);
		}
	}
}
