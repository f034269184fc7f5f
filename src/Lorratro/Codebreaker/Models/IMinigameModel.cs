/*
 * Holds the minigame's current phase and the countdown time it has left.
 */
namespace Lorratro.Codebreaker.Models
{
	public interface IMinigameModel
	{
		GameStates State { get; set; }
		float SecondsRemaining { get; set; }
	}
}
