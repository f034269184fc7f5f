using System.Collections;

using strange.extensions.command.impl;
using UnityEngine;

using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Common.Util;

namespace Lorratro.Codebreaker.Controllers
{
	/// <summary>
	/// Command triggered when the minigame loads and is ready for play.
	/// </summary>
	public class GameSetupFinishedCommand : Command
	{
		
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		
		[Inject]
		public IDifficultyModel difficultyModel { get; set; }
		
		[Inject]
		public NewGameReadySignal newGameReadySignal { get; set; }
		
		[Inject]
		public StartDemoSignal startDemoSignal { get; set; }
		
		[Inject]
		public PlayIntroSignal playIntroSignal { get; set; }

		public override void Execute ()
		{
			Retain();
			
			// Notify other models that the game is ready
			newGameReadySignal.Dispatch();
			
			// Go straight to the intro; nothing is left to wait for
			Release();
			playIntroSignal.Dispatch();
		}

		/// <summary>
		/// Wait a few seconds before starting.
		/// </summary>
		private IEnumerator StartDelay() {
			yield return new WaitForSeconds(difficultyModel.NewGameStartDelaySeconds);
			Release();
			playIntroSignal.Dispatch();
		}
	}
}
