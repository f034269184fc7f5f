using strange.extensions.signal.impl;

namespace Lorratro.Main.Signals
{
	/// <summary>
	/// Flips the cutscene caption setting.
	/// </summary>
	public class ToggleCaptionsSignal : Signal
	{
	}
}
