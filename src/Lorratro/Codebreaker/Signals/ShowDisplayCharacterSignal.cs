/*
 * Declares a Strange signal whose Dispatch hands one int to each listener.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class ShowDisplayCharacterSignal : Signal<int> {}
}
