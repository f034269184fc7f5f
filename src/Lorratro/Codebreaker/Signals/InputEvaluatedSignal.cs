/*
 * Declares a Strange signal whose Dispatch hands one bool to each listener.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
    public class InputEvaluatedSignal : Signal<bool> {}
}
