/*
 * Plain settable difficulty values with no defaults or checks, so every number stays zero until it
 * is assigned.
 */
using UnityEngine;

namespace Lorratro.Codebreaker.Models
{
	/// <summary>
	/// Model to store all difficulty values.
	/// </summary>
	public class DifficultyModel : IDifficultyModel
	{
		public DifficultyModel() {}

		public float DemoCharacterDisplaySeconds { get; set; }
		public float HintPenaltySeconds { get; set; }
		public bool IsHardMode { get; set; }
		public float NewGameStartDelaySeconds { get; set; }
		public float StartingCountdownSeconds { get; set; }
		public int CodeLength { get; set; }
	}
}
