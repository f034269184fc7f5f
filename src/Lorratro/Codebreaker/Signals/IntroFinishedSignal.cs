/*
 * Declares a payload-free Strange signal type, told apart from others only by its type.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class IntroFinishedSignal : Signal {}
}
