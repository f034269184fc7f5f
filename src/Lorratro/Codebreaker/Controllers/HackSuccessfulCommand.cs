/*
 * Ends a successful hack: marks the terminal as hacked and the minigame as succeeded, stops the
 * timer and input, then dispatches the outro signal rather than the game-over signal.
 */
using strange.extensions.command.impl;
using UnityEngine;

using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Common.Util;

namespace Lorratro.Codebreaker.Controllers
{
	/// <summary>
	/// Command triggered when the player finishes and successfully hacks a terminal.
	/// </summary>
	public class HackSuccessfulCommand : Command
	{

		[Inject]
		public IMinigameModel minigameModel { get; set; }

		[Inject]
		public ITerminalModel terminalModel { get; set; }
		
		[Inject]
		public GameOverSignal gameOverSignal { get; set; }
		
		[Inject]
		public StopTimerSignal stopTimerSignal { get; set; }
		
		[Inject]
		public DisableInputSignal disableInputSignal { get; set; }
		
		[Inject]
		public PlayOutroSignal playOutroSignal { get; set; }

		public override void Execute ()
		{
			// Both values are set before any dispatch, so handlers of the signals below see the
			// terminal as hacked and the state as SUCCESS.
			terminalModel.IsHacked = true;
			minigameModel.State = GameStates.SUCCESS;
			
			stopTimerSignal.Dispatch();
			disableInputSignal.Dispatch();
			
			playOutroSignal.Dispatch();
		}
	}
}
