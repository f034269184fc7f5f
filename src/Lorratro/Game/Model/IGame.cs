/*
 * Holds the totals shared across one run of a level, such as scenes loaded, stars, total time,
 * minigame fails and the amount of each gadget. It also declares hooks for entering and leaving an
 * alert, for the player being spotted and for reaching the goal.
 */
namespace Lorratro.Game.Model
{
	public interface IGame
	{
		int scenesLoaded { get; set; }
		LevelData levelData { get; set; }
		int stars { get; set; }
		float totalTime { get; set; }
		int minigameFails { get; set; }
		int danceAmount { get; set; }
		int concussionAmount { get; set; }
		int empAmount { get; set; }
		int flashAmount { get; set; }

		void EnterAlert();
		void ExitAlert();
		void PlayerSpotted();
		void GoalReached();
	}
}
