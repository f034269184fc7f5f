/*
 * A hint counts only during RECITAL. It takes the penalty off the remaining time and starts the
 * demo, while presses in any other state do nothing.
 */
using UnityEngine;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using strange.extensions.command.impl;

namespace Lorratro.Codebreaker.Controllers
{
    // Received input from the Hint Button, showing the code and reducing
    // the remaining time
	public class HintSelectedCommand : Command 
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public StartDemoSignal startDemoSignal { get; set; }
		[Inject] public TimerUpdatedSignal timerUpdatedSignal { get; set; }
		[Inject] public UpdateTimerSignal updateTimerSignal { get; set; }
		
		public override void Execute()
		{
			if (minigameModel.State == GameStates.RECITAL)
			{
				// For example, 30 seconds remaining with a 5-second penalty sends 25. The value is
				// not clamped here, so it can go below zero.
				updateTimerSignal.Dispatch(minigameModel.SecondsRemaining - difficultyModel.HintPenaltySeconds);
				startDemoSignal.Dispatch();
			}
		}
	}
}
