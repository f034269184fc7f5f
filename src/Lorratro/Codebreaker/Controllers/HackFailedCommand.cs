/*
 * Ends a failed hack: marks the minigame as failed, adds a strike to the terminal, stops the timer
 * and player input, and only then dispatches the game-over signal.
 */
using strange.extensions.command.impl;
using UnityEngine;

using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Common.Util;

namespace Lorratro.Codebreaker.Controllers
{
	/// <summary>
	/// Command triggered when the player fails to hack the terminal.
	/// </summary>
	public class HackFailedCommand : Command
	{
		[Inject]
		public IMinigameModel minigameModel { get; set; }

		[Inject]
		public ITerminalModel terminalModel { get; set; }
		
		[Inject]
		public GameOverSignal gameOverSignal { get; set; }
		
		[Inject]
		public DisableInputSignal disableInputSignal { get; set; }
		
		[Inject]
		public StopTimerSignal stopTimerSignal { get; set; }

		public override void Execute ()
		{
			// Set before any signal is dispatched, so handlers of the signals below already see
			// the failed state.
			minigameModel.State = GameStates.FAIL;
			
			// Increment the strike counter
			terminalModel.NumStrikes++;
			
			stopTimerSignal.Dispatch();
			disableInputSignal.Dispatch();
			
			gameOverSignal.Dispatch();
		}

	}
}
