using UnityEngine;

namespace Lorratro.Codebreaker.Models
{
	/// <summary>
	/// Model to store game state and timing.
	/// </summary>
	public class MinigameModel : IMinigameModel
	{
		public MinigameModel() {}

		public GameStates State { get; set; }
		/// <summary>
		/// TimerMediator shows this value on TimerUpdatedSignal, so set it before dispatching.
		/// </summary>
		public float SecondsRemaining { get; set; }
	}
}
