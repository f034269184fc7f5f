/*
 * Holds the difficulty values for one game: the code length, a hard-mode flag, and the timings for
 * the demo, the hint penalty, the starting countdown and the restart delay.
 */
namespace Lorratro.Codebreaker.Models
{
	public interface IDifficultyModel
	{
		int CodeLength { get; set; }
		float DemoCharacterDisplaySeconds { get; set; }
		float HintPenaltySeconds { get; set; }
		bool IsHardMode { get; set; }
		float NewGameStartDelaySeconds { get; set; }
		float StartingCountdownSeconds { get; set; }
	}
}
