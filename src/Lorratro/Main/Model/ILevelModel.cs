/*
 * Holds the number of the level that is currently selected.
 */
namespace Lorratro.Main.Model
{
	public interface ILevelModel
	{
		int currentLevel { get; set; }
	}
}
