/*
 * Declares a payload-free Strange signal type; dispatching it passes no arguments to listeners.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class HackSuccessfulSignal : Signal {}
}
