/*
 * Simulates an opponent's round. After a random wait, if the game is still in RECITAL, it reports
 * success or failure with equal odds.
 */
using UnityEngine;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using strange.extensions.command.impl;
using System.Collections;
using Lorratro.Common.Util;

namespace Lorratro.Codebreaker.Controllers
{
    public class AIRoundInputCommand : Command 
	{
		[Inject] public IRoutineRunner routineRunner { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public HackSuccessfulSignal roundCompletedSignal { get; set; }
		[Inject] public HackFailedSignal roundFailedSignal { get; set; }
		
		public override void Execute()
		{
			// Retain keeps the command alive while the coroutine waits, and it is released after
			// the delay.
			Retain ();
			routineRunner.StartCoroutine(UpdateAI());
		}

		IEnumerator UpdateAI()
		{
			// Float Range includes both ends, so the wait is 1 to 9 seconds.
			float randomTime = Random.Range(1f, 9f);

			yield return new WaitForSeconds(randomTime);

			Release();
			if(minigameModel.State == GameStates.RECITAL)
			{
				// Integer Range excludes its maximum, so the result is 0 or 1.
				if (Random.Range(0,2) == 0)
				{
					roundCompletedSignal.Dispatch();
				}
				else
				{
					roundFailedSignal.Dispatch();
				}

			}

		}
	}
}
