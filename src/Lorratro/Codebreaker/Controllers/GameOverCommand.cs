using System.Collections;

using strange.extensions.command.impl;
using UnityEngine;

using Lorratro.Codebreaker.Models;
using Lorratro.Game.Signals;
using Lorratro.Common.Util;

namespace Lorratro.Codebreaker.Controllers
{
	/// <summary>
	/// Command triggered when the minigame ends.
	/// </summary>
	public class GameOverCommand : Command
	{
		
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		
		[Inject]
		public IMinigameModel minigameModel { get; set; }
		
		[Inject]
		public IConfigModel configModel { get; set; }
		
		[Inject]
		public EndMinigameSignal endMinigameSignal { get; set; }

		/// <summary>
		/// Reads the state set by the hack commands: success ends at once with true, failure ends
		/// with false after the configured delay.
		/// </summary>
		public override void Execute ()
		{
			// Check if we were successful
			if(minigameModel.State == GameStates.SUCCESS)
			{
				endMinigameSignal.Dispatch(true);
			}
			else
			{
				// Otherwise, we can end the game after a delay
				routineRunner.StartCoroutine(EndGameDelay());
			}
		}
		
		/// <summary>
		/// Wait a few seconds before sending the endMinigameSignal.
		/// </summary>
		private IEnumerator EndGameDelay() {
			yield return new WaitForSeconds(configModel.ConfigAsset.GameOverDelaySeconds);
			endMinigameSignal.Dispatch(false);
		}
	}
}
