/*
 * Checks one keypad press against the next expected character of the code. A correct press reports
 * success, shows that character and advances CurrentSequenceIndex, or dispatches
 * HackSuccessfulSignal on the last character. A wrong press reports failure and dispatches
 * HackFailedSignal at once.
 */
using UnityEngine;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Signals;
using strange.extensions.command.impl;

namespace Lorratro.Codebreaker.Controllers
{
    // Notified of keypad presses. Evaluates the input against the code
    // and finishes the round once the whole code has been entered.
	public class KeypadPressedCommand : Command 
	{
		/// <summary>
		/// Injected from the KeypadPressedSignal payload.
		/// </summary>
		[Inject] public int ButtonIndex { get; set; }
		[Inject] public ITerminalModel codeModel { get; set; }
		[Inject] public ShowDisplayCharacterSignal showDisplayCharacterSignal { get; set; }
		[Inject] public HackSuccessfulSignal roundCompletedSignal { get; set; }
		[Inject] public HackFailedSignal roundFailedSignal { get; set; }
		[Inject] public InputEvaluatedSignal inputEvaluatedSignal { get; set; }
		
		public override void Execute()
		{
			// CurrentSequenceIndex must lie within SequenceCharacterIndexes.
			int expectedInputIndex = codeModel.SequenceCharacterIndexes[codeModel.CurrentSequenceIndex];

			if (ButtonIndex == expectedInputIndex)
			{
				SuccessfulInput();
			}
			else
			{
				FailedInput();
			}
		}

		void SuccessfulInput()
		{
			inputEvaluatedSignal.Dispatch(true);
			showDisplayCharacterSignal.Dispatch(codeModel.CurrentSequenceIndex);

			// With a code of length 4 and index 3, 3 + 1 >= 4 completes the round, so the index
			// never moves past the last character.
			if (codeModel.CurrentSequenceIndex + 1 >= codeModel.SequenceCharacterIndexes.Count)
			{
				roundCompletedSignal.Dispatch();
			}
			else
			{
				codeModel.CurrentSequenceIndex += 1;
			}
		}

		void FailedInput()
		{
			inputEvaluatedSignal.Dispatch(false);
			roundFailedSignal.Dispatch();
		}
	}
}
