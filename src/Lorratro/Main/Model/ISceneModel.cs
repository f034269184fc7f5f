/*
 * Holds scene numbers and scene name strings as two separate arrays.
 */
namespace Lorratro.Main.Model
{
	public interface ISceneModel
	{
		int[] sceneNumber { get; set; }
		string[] sceneString { get; set; }
	}
}
