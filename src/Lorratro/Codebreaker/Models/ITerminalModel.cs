/*
 * Holds the progress of one terminal: its id, a hacked flag, counts of inputs and strikes, and a
 * list of character indexes with the current position in that list.
 */
using System.Collections.Generic;

namespace Lorratro.Codebreaker.Models
{
	public interface ITerminalModel
	{
		int CurrentSequenceIndex { get; set; }
		int Id { get; set; }
		bool IsHacked { get; set; }
		int NumInputs { get; set; }
		int NumStrikes { get; set; }
		List<int> SequenceCharacterIndexes { get; set; }
	}
}
