/*
 * Commands that run the Codebreaker round flow as signal-bound Strange commands. Round ready
 * dispatches the demo signal. The demo command sets the state, blocks input, stops the timer,
 * keeps itself alive through a coroutine for the length of the code's playback, then dispatches
 * demo finished. Recital sets the RECITAL state, then starts the timer and unlocks input. The
 * standalone command waits a second before starting the minigame and a new game.
 */
using System.Collections;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using Lorratro.Common.Util;
using strange.extensions.command.impl;
using UnityEngine;
using Lorratro.Game.Signals;

namespace Lorratro.Codebreaker.Controllers
{
	public class NewRoundCommand : Command
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }

		public override void Execute ()
		{
		}
	}


	public class RoundReadyCommand  : Command
	{
		[Inject] public IMinigameModel minigameModel { get; set; }

		[Inject] public IDifficultyModel difficultyModel { get; set; }
		
		[Inject] public StartDemoSignal startDemoSignal { get; set; }

		public override void Execute ()
		{
			startDemoSignal.Dispatch();
		}

	}

	public class StartDemoCommand : Command
	{
		[Inject] public IRoutineRunner routineRunner { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public ITerminalModel codeModel { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public ShowDisplayCharacterSignal showDisplayCharacterSignal { get; set; }
		[Inject] public DisableInputSignal disableInputSignal { get; set; }
		[Inject] public StopTimerSignal stopTimerSignal { get; set; }
		[Inject] public DemoFinishedSignal demoFinishedSignal { get; set; }

		public override void Execute()
		{
			// A demo started straight from SETUP is recorded as INTRO; a demo from any other state
			// is recorded as DEMO.
			if (minigameModel.State == GameStates.SETUP)
			{
				minigameModel.State = GameStates.INTRO;
			}
			else
			{
				minigameModel.State = GameStates.DEMO;
			}
			// Input and the timer are halted while the code plays, so the player can't enter
			// characters or lose time during the demo.
			disableInputSignal.Dispatch();
			stopTimerSignal.Dispatch();

			// Retain stops the command from finishing when Execute returns; the Release call in
			// DemoTimer ends it once the wait is over.
			Retain();
			routineRunner.StartCoroutine(DemoTimer());
		}

		IEnumerator DemoTimer ()
		{
			// The wait scales with the code: for example, 4 characters at 0.5 seconds each give a
			// 2 second demo.
			float totalDemoTime = codeModel.SequenceCharacterIndexes.Count * difficultyModel.DemoCharacterDisplaySeconds;
			yield return new WaitForSeconds(totalDemoTime);
			// Release is called before the finished signal, so this command is closed out before
			// listeners react.
			Release();
			demoFinishedSignal.Dispatch();
		}
	}
	public class StartMinigameStandaloneCommand : Command
	{
		[Inject] public IRoutineRunner routineRunner { get; set; }
		[Inject] public NewGameSignal newGameSignal { get; set; }
		[Inject] public StartMinigameSignal startMinigameSignal { get; set; }

		public override void Execute ()
		{
			// Retained for the same reason as the demo command: the coroutine calls Release after
			// its delay.
			Retain();
			routineRunner.StartCoroutine (StandaloneGameDelay ());
		}

		/// <summary>
		/// Waits one second, then starts the minigame and a new game with no strikes.
		/// </summary>
		IEnumerator StandaloneGameDelay ()
		{
			yield return new WaitForSeconds(1);
			startMinigameSignal.Dispatch(0);
			newGameSignal.Dispatch(0);
			Release();
		}
	}
	public class StartRecitalCommand :  Command
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public StartTimerSignal startTimerSignal { get; set; }
		[Inject] public EnableInputSignal enableInputSignal { get; set; }
		[Inject] public AIRoundInputSignal aIRoundInputSignal { get; set; }
		
		public override void Execute()
		{
			// The state changes before the timer and input signals go out, so their listeners see
			// RECITAL.
			minigameModel.State = GameStates.RECITAL;
			startTimerSignal.Dispatch();
			enableInputSignal.Dispatch();
		}
		
	}
}
