using Lorratro.Codebreaker.Views;
using System.Collections.Generic;
using UnityEngine;

namespace Lorratro.Codebreaker.Models
{
	/// <summary>
	/// Model to store a terminal's state.
	/// </summary>
	public class TerminalModel : ITerminalModel
	{
		public TerminalModel() {}

		// terminal details
		public int CurrentSequenceIndex { get; set; }
		public int Id { get; set; }
		public bool IsHacked { get; set; }
		public int NumInputs { get; set; }
		public int NumStrikes { get; set; }
		/// <summary>
		/// Null until assigned; the constructor creates no list, so set it before use.
		/// </summary>
		public List<int> SequenceCharacterIndexes { get; set; }
	}
}
