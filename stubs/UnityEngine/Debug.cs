// Stand-in for the Unity engine (UnityEngine): Debug (prints a line through Host.Log).
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log(message == null ? "Null" : message.ToString());
		}
	}
}
