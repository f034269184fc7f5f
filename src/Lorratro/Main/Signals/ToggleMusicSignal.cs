using strange.extensions.signal.impl;

namespace Lorratro.Main.Signals
{
	/// <summary>
	/// Flips the music mute setting.
	/// </summary>
	public class ToggleMusicSignal : Signal
	{
	}
}
