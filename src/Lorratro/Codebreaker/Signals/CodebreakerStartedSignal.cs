/*
 * Signal with no payload, so its listeners take no arguments.
 */
using strange.extensions.signal.impl;
using Lorratro.Codebreaker.Models;
using Lorratro.Codebreaker.Views;

namespace Lorratro.Codebreaker.Signals
{
	public class CodebreakerStartedSignal : Signal
	{
		public CodebreakerStartedSignal() {}
	}
}
