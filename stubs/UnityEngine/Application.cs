// Stand-in for the Unity engine (UnityEngine): Application (scene loading, carried out at the end of the frame).
namespace UnityEngine
{
	public static class Application
	{
		/// <summary>At the end of the frame: destroys every root not kept by DontDestroyOnLoad, then builds the scene.</summary>
		public static void LoadLevel(int index) { Host.QueueLoad(index, null, false); }

		public static void LoadLevel(string name) { Host.QueueLoad(-1, name, false); }

		/// <summary>At the end of the frame: builds the scene beside what is there.</summary>
		public static void LoadLevelAdditive(int index) { Host.QueueLoad(index, null, true); }

		public static void LoadLevelAdditive(string name) { Host.QueueLoad(-1, name, true); }
	}
}
