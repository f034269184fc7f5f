/*
 * Declares a Strange signal whose Dispatch hands one float to each listener.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class UpdateTimerSignal : Signal<float> {}
}
