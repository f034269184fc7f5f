/*
 * Signal that passes one int to each listener when dispatched.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class NewGameSignal : Signal<int>
	{
		public NewGameSignal() {}
	}
}
