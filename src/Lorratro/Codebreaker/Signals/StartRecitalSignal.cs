/*
 * Declares a payload-free Strange signal type that listeners and bindings identify by type.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class StartRecitalSignal : Signal {}
}
