// Stand-in for the Unity engine (UnityEngine): ScriptableObject, a data asset (see Resources.Load).
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
