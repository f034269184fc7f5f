/*
 * Signal with no payload, so its listeners take no arguments.
 */
using strange.extensions.signal.impl;

namespace Lorratro.Codebreaker.Signals
{
	public class GameLoadedSignal : Signal
	{
		public GameLoadedSignal() {}
	}
}
