/*
 * Payload-free signal that SignalContext.Launch dispatches once base startup completes.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Common.Signals
{
	public class StartSignal : Signal
	{
	}
}
