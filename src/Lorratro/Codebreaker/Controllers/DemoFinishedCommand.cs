/*
 * Bound to DemoFinishedSignal, it dispatches StartRecitalSignal on every run whatever the current
 * game state, so each finished demo hands control back to the recital.
 */
using UnityEngine;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using strange.extensions.command.impl;
using Lorratro.Codebreaker.Views;

namespace Lorratro.Codebreaker.Controllers
{
    // Notified when the demo has finished. Starts the recital
	public class DemoFinishedCommand : Command 
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public StartRecitalSignal startRecitalSignal { get; set; }
		[Inject] public PlayIntroSignal playIntroSignal { get; set; }
		public override void Execute()
		{
			startRecitalSignal.Dispatch();
		}
	}
}
