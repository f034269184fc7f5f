/*
 * Runs in the NewGameSignal chain and replaces the terminal model's code with CodeLength random
 * button indexes.
 */
using UnityEngine;
using Lorratro.Codebreaker.Models;
using strange.extensions.command.impl;
using System.Collections.Generic;

namespace Lorratro.Codebreaker.Controllers
{
    // Generates a random code for the current game
	public class GenerateCodeSequenceCommand : Command 
	{
		[Inject] public ITerminalModel codeModel { get; set; }
		[Inject] public IDifficultyModel difficultyModel { get; set; }
		[Inject] public IMinigameModel minigameModel { get; set; }
		
		public override void Execute()
		{
			// A fresh list discards the previous game's code instead of appending to it.
			codeModel.SequenceCharacterIndexes = new List<int>();

			int codeLength = difficultyModel.CodeLength;

			for (int i = 0; i < codeLength; i++)
			{
				// Integer Range excludes its maximum, so with NumInputs 4 each index is 0 to 3.
				// Repeated indexes are allowed.
				codeModel.SequenceCharacterIndexes.Add(Random.Range(0, codeModel.NumInputs));
			}
		}
	}
}
