using UnityEngine;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using strange.extensions.command.impl;

namespace Lorratro.Codebreaker.Controllers
{
    // STEP 1
    // Start the minigame, after the Common minigame start command
    // executed by the context
	public class CodebreakerStartCommand : Command 
	{
		[Inject] public IMinigameModel minigameModel { get; set; }
		[Inject] public CodebreakerStartedSignal codebreakerStartedSignal { get; set; }
		
		public override void Execute()
		{
			// State is set before the dispatch, so the load chain started by the signal already
			// sees LOADING.
			minigameModel.State = GameStates.LOADING;

			codebreakerStartedSignal.Dispatch();
		}
	}
}
